/*
 * Demonstrates outlining in both directions on a region-by-year table. Expanding a region row
 * inserts country rows, and expanding an outline-mode row inserts child columns; both are filled
 * with random numbers. Init lays out the labels and marks which rows and columns can expand.
 * grid_BeforeExpand fills children only on the first expansion.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Zusammenfassung für frmGrid.
	/// </summary>
	public class frmGrid : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		private dalneVia.GridCol gridCol1;
		private dalneVia.GridCol gridCol2;
		private dalneVia.GridCol colFirst;
		private dalneVia.GridCol colName;
		private dalneVia.GridRow rowFirst;
		private dalneVia.GridRow rowName;
		private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmGrid()
		{
			InitializeComponent();
		}

		public void Init()
		{
			// Adds five rows and five columns to the two designer rows and columns, giving indices
			// 0 to 6. grid[col,row] puts regions down column 1 and years across row 1.
			grid.AddCols(5);
			grid.AddRows(5);

			grid[1,1].Value = "Region/Datum";

			grid[1,2].Value = "Europa";
			grid[1,3].Value = "Afrika";
			grid[1,4].Value = "Amerika";
			grid[1,5].Value = "Asien";

			grid[2,1].Value = "2000";
			grid[3,1].Value = "2001";
			grid[4,1].Value = "2002";
			grid[5,1].Value = "2003";

			// Columns and rows 2 to 6 become expandable, which includes row 6, one below the last
			// region.
			for(int c=2; c<grid.Cols.Count; c++)
			{
				grid.Cols[c].Outline.HasChild = true;
				grid.Rows[c].Outline.HasChild = true;
			}		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
        {
			this.grid = new dalneVia.Grid();
			this.colFirst = new dalneVia.GridCol();
			this.colName = new dalneVia.GridCol();
			this.rowFirst = new dalneVia.GridRow();
			this.rowName = new dalneVia.GridRow();
			this.gridCol1 = new dalneVia.GridCol();
			this.gridCol2 = new dalneVia.GridCol();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grid.BackColorFixedGradient = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.grid.Cols.AddRange(new dalneVia.GridCol[] {
															  this.colFirst,
															  this.colName});
			this.grid.Location = new System.Drawing.Point(8, 8);
			this.grid.Name = "grid";
			this.grid.PreferredColWidth = 120;
			this.grid.Rows.AddRange(new dalneVia.GridRow[] {
															  this.rowFirst,
															  this.rowName});
			this.grid.Scrollbar = dalneVia.eScrollbar.Both;
			this.grid.ScrollbarVisible = dalneVia.eScrollbarVisible.Always;
			this.grid.Size = new System.Drawing.Size(254, 117);
			this.grid.TabIndex = 0;
			this.grid.BeforeExpand += new dalneVia.OnBeforeExpand(this.grid_BeforeExpand);
			// 
			// colFirst
			// 
			this.colFirst.AutoNumber = true;
			this.colFirst.Fixed = true;
			this.colFirst.Name = "colFirst";
			this.colFirst.Width = 25;
			// 
			// colName
			// 
			this.colName.Name = "colName";
			this.colName.OutlineMode = true;
			this.colName.Width = 80;
			// 
			// rowFirst
			// 
			this.rowFirst.Fixed = true;
			this.rowFirst.Height = 20;
			this.rowFirst.Name = "rowFirst";
			this.rowFirst.OutlineMode = true;
			// 
			// rowName
			// 
			this.rowName.Height = 48;
			this.rowName.Name = "rowName";
			this.rowName.OutlineMode = true;
			// 
			// gridCol1
			// 
			this.gridCol1.Fixed = true;
			this.gridCol1.Name = "gridCol1";
			// 
			// gridCol2
			// 
			this.gridCol2.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.gridCol2.BackColorCellGradient = System.Drawing.Color.Blue;
			this.gridCol2.Name = "gridCol2";
			this.gridCol2.WidthPercent = 100;
			this.gridCol2.WidthType = dalneVia.eWidthType.Percent;
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(314, 37);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(210, 186);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "richTextBox1";
			this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
			// 
			// frmGrid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(545, 256);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.richTextBox1,
																		  this.grid});
			this.DockPadding.All = 8;
			this.Name = "frmGrid";
			this.Text = "frmGrid";
			this.ResumeLayout(false);

		}
		#endregion

		private void grid_BeforeExpand(object sender, dalneVia.BeforeExpandEventArgs e)
		{
			Random rnd = new Random();
			
			if(!e.FirstTime) return;
			// The corner label cell at column 1, row 1 never expands.
			if(e.Column==1 && e.Row==1) return;

			string[,] cont = new string[4,5];
			cont[0,0] = "Deutschland";
			cont[0,1] = "Frankreich";
			cont[0,2] = "Italien";
			cont[0,3] = "Spanien";
			cont[0,4] = "Schweiz";

			cont[1,0] = "Kenia";
			cont[1,1] = "Südafrika";
			cont[1,2] = "Ghana";
			cont[1,3] = "Ägypten";
			cont[1,4] = "Algerien";

			cont[2,0] = "Kanada";
			cont[2,1] = "Mexiko";
			cont[2,2] = "Bolivien";
			cont[2,3] = "Peru";
			cont[2,4] = "Brasilien";
	
			cont[3,0] = "Japan";
			cont[3,1] = "Indien";
			cont[3,2] = "Taiwan";
			cont[3,3] = "China";
			cont[3,4] = "Singapur";


			if(grid.Cols[e.Column].OutlineMode){
				// Nummer der Region: Zeilen der obersten Ebene ab Europa, aufgeklappte Länder zählen nicht
				int region = -1;
				for(int rw=2; rw<=e.Row; rw++) if(grid.Rows[rw].Outline.Level == 0) region++;
				if(region > 3) return;		// die Zeile unter Asien hat keine Länder
				// Example: with Europe at row 2 already expanded into rows 3 to 6, Africa sits at
				// row 7. Rows 2 and 7 are level 0, so region is 1. Its four child rows get the
				// first four names of that region and random values below 10000 in columns 2 to 5.
				grid.Rows[e.Row].Outline.AddChilds(4);
				for(int col=2; col<6; col++){
					for(int rw=0; rw<4; rw++){
						grid[1,rw+e.Row+1].Value = cont[region,rw];
						grid[col, rw + e.Row + 1].Value = rnd.Next(10000);
					}
				}
			}
			
			// A row in outline mode expands sideways: five child columns follow e.Column, and rows
			// 2 to 5 of the four columns after it get random values.
			if(grid.Rows[e.Row].OutlineMode){
				grid.Cols[e.Column].Outline.AddChilds(5);
				for(int col=0; col<4; col++){
					for(int rw=2; rw<6; rw++)
						grid[col+e.Column+1, rw].Value = rnd.Next(10000);
				}
			}
		}

		private void richTextBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Breaks into an attached debugger on a mouse press in the text box; without a
			// debugger it does nothing.
			if(System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
		}
	}
}

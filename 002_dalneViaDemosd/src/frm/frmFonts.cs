/*
 * Fills a grid with randomly picked installed font families and sizes, one sample sentence per
 * row, then sorts the rows by family name. Init must run after construction. The click handler
 * only logs focus and scroll positions to the console.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Zeigt die installierten Fonts an und demonstriert Verwendung verschiedener Typen auf einem Grid.
	/// </summary>
	public class frmFonts : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		private dalneVia.GridCol colNo;
		private dalneVia.GridCol colName;
		private dalneVia.GridCol colSize;
		private dalneVia.GridCol colText;
		private dalneVia.GridRow rowTitle;
		private System.ComponentModel.IContainer components = null;

		public frmFonts()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		public void Init()
		{
			GridRow row;
			InstalledFontCollection fonts = new InstalledFontCollection();
			System.Drawing.FontFamily ff;
			int ifcount = fonts.Families.GetLength(0);
			int fsize;
			int ftextW = 0;

			// Graphics anlegen fürs messen
			Graphics gr = this.CreateGraphics();
			Random r = new Random();

			byte [] fntSize = new byte[]{8,9,10,12,14,16,20,24,36,48,72};

			string str = "The quick brown fox jump over the lazy dogs 0123456789";

			// Eight rows per installed family, but each row picks its family at random, so
			// families can repeat or be missing.
			grid.AddRows(ifcount*8);
			grid.Rows[0].Height = 12;
			// Walks from the last row down to 1, skipping the fixed title row 0.
			for(int rw = grid.Rows.Count-1; rw>0; rw--)
			{
				row = grid.Rows[rw];
				try{
					ff  = fonts.Families[r.Next(ifcount)];
					fsize   = fntSize[r.Next(fntSize.Length)];
					// Building a bold font throws for a family without a bold style. The catch
					// then marks the row's first cell with "Exception".
					row.Font = new Font(ff, fsize, FontStyle.Bold);
					grid.Cells["colNo"    , rw].Value = rw;
					grid.Cells["colName"  , rw].Value = ff.Name;
					grid.Cells["colSize"  , rw].Value = fsize;
					grid.Cells["colText"  , rw].Value = str;
					row[0].Value                = "1234";
					ftextW = (int)gr.MeasureString(ff.Name, row.Font).Width;
					// Column 1 widens to the widest measured name. Names 400 pixels or wider are
					// ignored, so one long name cannot stretch the column.
					if(grid.Cols[1].Width<ftextW && ftextW<400) grid.Cols[1].Width = ftextW;
					// The sample text cell uses the same family at 10 points, regular, so it stays
					// readable whatever size the row uses.
					grid.Cells[3,rw].Font = new Font(ff, 10);
				} catch{
					grid.Cells[0, rw].Value = "Exception";
				}
			}
			gr.Dispose();
			// Sorting runs after every row is filled, leaving rows in descending family-name
			// order.
			grid.Cols["colName"].Sort(eSortDirection.Descending);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmFonts));
			this.grid = new dalneVia.Grid();
			this.colNo = new dalneVia.GridCol();
			this.colName = new dalneVia.GridCol();
			this.colSize = new dalneVia.GridCol();
			this.colText = new dalneVia.GridCol();
			this.rowTitle = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Cols.AddRange(new dalneVia.GridCol[] {
															  this.colNo,
															  this.colName,
															  this.colSize,
															  this.colText});
			this.grid.ControlEditInfo.Control = null;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedColType = dalneVia.eFixedColType.Sortable | dalneVia.eFixedColType.Sizeable;
			this.grid.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grid.ForeColorFixed = System.Drawing.Color.Blue;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new dalneVia.GridRow[] {
															  this.rowTitle});
			this.grid.Size = new System.Drawing.Size(244, 148);
			this.grid.TabIndex = 1;
			this.grid.FocusCellChanged += new dalneVia.OnFocusCellChanged(this.grid_FocusCellChanged);
			this.grid.Click += new System.EventHandler(this.grid_Click);
			// 
			// colNo
			// 
			this.colNo.AutoNumber = true;
			this.colNo.Fixed = true;
			this.colNo.Name = "colNo";
			// 
			// colName
			// 
			this.colName.Name = "colName";
			// 
			// colSize
			// 
			this.colSize.Name = "colSize";
			// 
			// colText
			// 
			this.colText.Name = "colText";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// frmFonts
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(244, 148);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grid});
			this.Name = "frmFonts";
			this.Text = "Fonts";
			this.ResumeLayout(false);

		}
		#endregion

		private void grid_FocusCellChanged(object sender, dalneVia.FocusCellChangedEventArgs e)
		{
			
		}

		private void grid_Click(object sender, System.EventArgs e)
		{
			Console.Write("FocusCell: "+grid.FocusCell+"  ");
			Console.Write("TopRow   : "+grid.TopRow.Row+"  ");
			Console.Write("LeftCol  : "+grid.LeftCol.Column);
			Console.WriteLine("");
		}
	}
}

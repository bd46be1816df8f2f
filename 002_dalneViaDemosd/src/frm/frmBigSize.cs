/*
 * Fills a custom grid and a standard DataGrid side by side with generated "row.column" text. Init
 * adds 25 columns and 4000 rows to the grid and fills them inside BeginUpdate/EndUpdate while a
 * progress bar counts the columns. It then hides the bottom panel and binds the DataGrid to a
 * 100×100 DataTable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using dalneVia;
using System.Data;

namespace grdDemo.frm
{
	/// <summary>
	/// Zusammenfassung für frmBigSize.
	/// </summary>
	public class frmBigSize : System.Windows.Forms.Form
	{
		private Panel pnlTop;
		private ProgressBar prbBar;
		private Panel pnlBottom;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Splitter splitter1;
		private dalneVia.Grid grid;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmBigSize()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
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

		public void Init ()
		{
			DataTable table = new DataTable();
			grid.BeginUpdate();
			// automatisch 25 Spalten und 4000 Zeilen anlegen
			grid.AddCols(25);
			grid.AddRows(4000);
			grid.ScrollMode = eScrollMode.ColsAndRows;
			grid.ScrollSmooth = -1;
			
			// Fixed
			grid.Rows[0].Fixed = true;
			grid.Cols[0].Fixed = true;

			// Spaltenbreite
			for (int i = 0; i < grid.Cols.Count;i++)
				grid.Cols[i].WidthType = eWidthType.None;

			prbBar.Visible = true;
			// The bar's maximum is the column count, and after column c its value is Count - c.
			// With 25 columns, the first column filled (c = 24) gives 1, and column 0 gives 25.
			prbBar.Maximum = grid.Cols.Count;
			// Daten
			for (int c = grid.Cols.Count-1 ; c >=0  ; c--)
			{
				for (int r = grid.Rows.Count-1 ; r >=0  ; r--)
					grid.Cells[c, r].Value = r+"."+c;
				prbBar.Value = grid.Cols.Count-c;
			}
			grid.EndUpdate();
			pnlBottom.Visible = false;

			pnlTop.Height = this.ClientSize.Width;

			int cols = 100;
			int rows = 100;
			string[] values = new string[cols];
			for (int i = 0; i <cols;i++)
				table.Columns.Add("col " + i);

			for (int r = 0; r <rows ; r++)
			{
				for (int c = 0; c <cols ; c++)
					values[c] = r + "." + c;
				// One array is reused for every row; DataRowCollection.Add copies its items into
				// the new row, so overwriting the array afterwards does not change rows already
				// added.
				table.Rows.Add(values);
			}
			dataGrid1.DataSource = table;
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTop = new System.Windows.Forms.Panel();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.grid = new dalneVia.Grid();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.prbBar = new System.Windows.Forms.ProgressBar();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.dataGrid1,
																				 this.splitter1,
																				 this.grid});
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(404, 177);
			this.pnlTop.TabIndex = 0;
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(192, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(212, 177);
			this.dataGrid1.TabIndex = 9;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(188, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 177);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// grid
			// 
			this.grid.BackColorColAlternate = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.grid.Dock = System.Windows.Forms.DockStyle.Left;
			this.grid.FixedColType = dalneVia.eFixedColType.Moveable | dalneVia.eFixedColType.Sizeable;
			this.grid.ForeColorCell = System.Drawing.Color.Blue;
			this.grid.Name = "grid";
			this.grid.Scrollbar = dalneVia.eScrollbar.Both;
			this.grid.SelectionMode = dalneVia.eSelectionMode.MultipleEx;
			this.grid.Size = new System.Drawing.Size(188, 177);
			this.grid.TabIndex = 7;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.prbBar});
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 168);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(404, 9);
			this.pnlBottom.TabIndex = 1;
			// 
			// prbBar
			// 
			this.prbBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.prbBar.Name = "prbBar";
			this.prbBar.Size = new System.Drawing.Size(404, 9);
			this.prbBar.TabIndex = 8;
			// 
			// frmBigSize
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(404, 177);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlBottom,
																		  this.pnlTop});
			this.Name = "frmBigSize";
			this.Text = "100.000 Cells";
			this.pnlTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}

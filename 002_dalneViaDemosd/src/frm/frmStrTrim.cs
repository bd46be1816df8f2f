/*
 * Shows the same two long texts once per StringTrimming mode, one column per mode, so the modes
 * can be compared side by side. The designer code supplies a fixed number column, a fixed title
 * row and a horizontal scrollbar. Init sets the grid-wide trimming to None, adds one column per
 * mode and one row per text, then gives each new column its own mode, width 120, its mode name as
 * title and the texts below.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Je Spalte eine Art der Textkürzung (StringTrimming) auf denselben langen Text.
	/// </summary>
	public class frmStrTrim : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		private dalneVia.GridCol colNo;
		private dalneVia.GridRow rowTitle;
		private System.ComponentModel.IContainer components = null;

		public frmStrTrim() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void Init() {
			string[] Buf = {
				"The quick brown fox jump over the lazy dogs 0123456789",
				"C:\\Programme\\dalneVia\\Demos\\Grid\\Bilder\\Autos\\bmw1er_1.jpg"
						   };
			StringTrimming[] trims = {
				StringTrimming.None,
				StringTrimming.Character,
				StringTrimming.Word,
				StringTrimming.EllipsisCharacter,
				StringTrimming.EllipsisWord,
				StringTrimming.EllipsisPath
									 };

			grid.StringTrimming = StringTrimming.None;
			grid.AddCols(trims.Length);
			grid.AddRows(Buf.Length);
			for (int i = 0; i < trims.Length; i++) {
				// c skips the fixed columns. If one column is fixed, mode i = 2 (Word) lands in
				// column 3.
				int c = grid.FixedColCount + i;
				grid.Cols[c].StringTrimming = trims[i];
				grid.Cols[c].Width = 120;
				grid[c, 0].Value = trims[i].ToString();
				// Text t goes into the row just past the fixed rows plus t.
				for (int t = 0; t < Buf.Length; t++) grid[c, grid.FixedRowCount + t].Value = Buf[t];
			}
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent() {
			this.grid = new dalneVia.Grid();
			this.colNo = new dalneVia.GridCol();
			this.rowTitle = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Cols.AddRange(new object[] {this.colNo});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedColType = dalneVia.eFixedColType.Sizeable;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new object[] {this.rowTitle});
			this.grid.Scrollbar = dalneVia.eScrollbar.Horizontal;
			this.grid.Size = new System.Drawing.Size(600, 209);
			this.grid.TabIndex = 0;
			// 
			// colNo
			// 
			this.colNo.AutoNumber = true;
			this.colNo.Fixed = true;
			this.colNo.Name = "colNo";
			this.colNo.Width = 30;
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// frmStrTrim
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(600, 209);
			this.Controls.Add(this.grid);
			this.Name = "frmStrTrim";
			this.Text = "String Trimming";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

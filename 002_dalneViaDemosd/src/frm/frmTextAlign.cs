/*
 * Demonstrates the grid's text alignment options. Every non-fixed cell is filled with the same
 * sample sentence. Horizontal alignment is then set by column (Near, Center, Far) and vertical
 * alignment by row, giving all nine combinations side by side. The columns and rows are created
 * and named in InitializeComponent. Init addresses cells by those names, so it has to run after
 * the constructor.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Summary description for frmTextAlign.
	/// </summary>
	public class frmTextAlign : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		private dalneVia.GridCol colNo;
		private dalneVia.GridCol colLeft;
		private dalneVia.GridCol colCenter;
		private dalneVia.GridCol colRight;
		private dalneVia.GridRow rowTitle;
		private dalneVia.GridRow rowTop;
		private dalneVia.GridRow rowCenter;
		private dalneVia.GridRow rowBottom;
		private System.ComponentModel.IContainer components = null;

		public frmTextAlign() {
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
			string Buf = "The quick brown fox jump over the lazy dogs 0123456789";

			// Rest befuellen
			for(int i=grid.FixedColCount; i<grid.Cols.Count; i++) {
				for(int t=grid.FixedRowCount; t<grid.Rows.Count; t++) grid.Cells[i,t].Value = Buf;
			}

			// These per-cell settings match the alignments the columns and rows already set in
			// InitializeComponent. Cells are looked up by the Name strings given to each GridCol
			// and GridRow.
			grid.Cells["colLeft"  , "rowTop"   ].StringAlignHorz = 
			grid.Cells["colLeft"  , "rowCenter"].StringAlignHorz = 
			grid.Cells["colLeft"  , "rowBottom"].StringAlignHorz = eContentAlign.Near;
			grid.Cells["colCenter", "rowTop"   ].StringAlignHorz = 
			grid.Cells["colCenter", "rowCenter"].StringAlignHorz = 
			grid.Cells["colCenter", "rowBottom"].StringAlignHorz = eContentAlign.Center;
			grid.Cells["colRight" , "rowTop"   ].StringAlignHorz = 
			grid.Cells["colRight" , "rowCenter"].StringAlignHorz = 
			grid.Cells["colRight" , "rowBottom"].StringAlignHorz = eContentAlign.Far;

			grid.Cells["colLeft"  , "rowTop"   ].StringAlignVert = 
			grid.Cells["colCenter", "rowTop"   ].StringAlignVert = 
			grid.Cells["colRight" , "rowTop"   ].StringAlignVert = eContentAlign.Near;
			grid.Cells["colLeft"  , "rowCenter"].StringAlignVert = 
			grid.Cells["colCenter", "rowCenter"].StringAlignVert = 
			grid.Cells["colRight" , "rowCenter"].StringAlignVert = eContentAlign.Center;
			grid.Cells["colLeft"  , "rowBottom"].StringAlignVert = 
			grid.Cells["colCenter", "rowBottom"].StringAlignVert = 
			grid.Cells["colRight" , "rowBottom"].StringAlignVert = eContentAlign.Far;
		}

		private void InitializeComponent() {
			this.grid = new dalneVia.Grid();
			this.colNo = new dalneVia.GridCol();
			this.colLeft = new dalneVia.GridCol();
			this.colCenter = new dalneVia.GridCol();
			this.colRight = new dalneVia.GridCol();
			this.rowTitle = new dalneVia.GridRow();
			this.rowTop = new dalneVia.GridRow();
			this.rowCenter = new dalneVia.GridRow();
			this.rowBottom = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.BackColorColAlternate = System.Drawing.Color.Empty;
			this.grid.BackColorRowAlternate = System.Drawing.Color.Empty;
			this.grid.Cols.AddRange(new object[] {this.colNo, this.colLeft, this.colCenter, this.colRight});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedColType = dalneVia.eFixedColType.Sizeable;
			this.grid.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new object[] {this.rowTitle, this.rowTop, this.rowCenter, this.rowBottom});
			this.grid.Scrollbar = dalneVia.eScrollbar.Horizontal;
			this.grid.Size = new System.Drawing.Size(496, 209);
			this.grid.TabIndex = 0;
			// 
			// colNo
			// 
			this.colNo.BackColorFixed = System.Drawing.Color.Gray;
			this.colNo.Fixed = true;
			this.colNo.ForeColorFixed = System.Drawing.Color.White;
			this.colNo.Name = "colNo";
			this.colNo.StringAlignHorz = dalneVia.eContentAlign.Center;
			// 
			// colLeft
			// 
			this.colLeft.BackColorFixed = System.Drawing.Color.Gray;
			this.colLeft.ForeColorFixed = System.Drawing.Color.White;
			this.colLeft.Name = "colLeft";
			this.colLeft.StringAlignHorz = dalneVia.eContentAlign.Near;
			this.colLeft.Width = 120;
			// 
			// colCenter
			// 
			this.colCenter.BackColorFixed = System.Drawing.Color.Gray;
			this.colCenter.ForeColorFixed = System.Drawing.Color.White;
			this.colCenter.Name = "colCenter";
			this.colCenter.StringAlignHorz = dalneVia.eContentAlign.Center;
			this.colCenter.Width = 120;
			// 
			// colRight
			// 
			this.colRight.BackColorFixed = System.Drawing.Color.Gray;
			this.colRight.ForeColorFixed = System.Drawing.Color.White;
			this.colRight.Name = "colRight";
			this.colRight.StringAlignHorz = dalneVia.eContentAlign.Far;
			this.colRight.Width = 120;
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Height = 32;
			this.rowTitle.Name = "rowTitle";
			this.rowTitle.StringAlignVert = dalneVia.eContentAlign.Center;
			// 
			// rowTop
			// 
			this.rowTop.BackColorFixed = System.Drawing.Color.Gray;
			this.rowTop.Height = 48;
			this.rowTop.Name = "rowTop";
			this.rowTop.StringAlignVert = dalneVia.eContentAlign.Near;
			// 
			// rowCenter
			// 
			this.rowCenter.BackColorFixed = System.Drawing.Color.Gray;
			this.rowCenter.Height = 48;
			this.rowCenter.Name = "rowCenter";
			this.rowCenter.StringAlignVert = dalneVia.eContentAlign.Center;
			// 
			// rowBottom
			// 
			this.rowBottom.BackColorFixed = System.Drawing.Color.Gray;
			this.rowBottom.Height = 48;
			this.rowBottom.Name = "rowBottom";
			this.rowBottom.StringAlignVert = dalneVia.eContentAlign.Far;
			// 
			// frmTextAlign
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(496, 209);
			this.Controls.Add(this.grid);
			this.Name = "frmTextAlign";
			this.Text = "Text-Alignment";
			this.ResumeLayout(false);

		}
	}
}

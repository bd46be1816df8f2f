/*
 * Shows a grid filling the form beside a PropertyGrid docked right, with a splitter between them.
 * The constructor only builds the controls. Init must be called afterwards: it adds five columns
 * and twenty rows, fills the header and body cells with text, and then hands the grid to the
 * PropertyGrid, so edits there act on this grid instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Ein Grid neben einem PropertyGrid, das seine Eigenschaften live bearbeitet.
	/// </summary>
	public class frmProp : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		private dalneVia.GridCol colNo;
		private dalneVia.GridRow rowTitle;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.PropertyGrid propGrid;
		private System.ComponentModel.IContainer components = null;

		public frmProp() {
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
			grid.AddCols(5);
			grid.AddRows(20);
			// The indexer takes the column first and the row second, as the loop bounds show. For
			// i = 3 and t = 2 the cell text is "2.3".
			for (int i = grid.FixedColCount; i < grid.Cols.Count; i++) {
				grid[i, 0].Value = "Spalte " + i;
				for (int t = grid.FixedRowCount; t < grid.Rows.Count; t++) grid[i, t].Value = t + "." + i;
			}
			propGrid.SelectedObject = grid;
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent() {
			this.grid = new dalneVia.Grid();
			this.colNo = new dalneVia.GridCol();
			this.rowTitle = new dalneVia.GridRow();
			this.splitter = new System.Windows.Forms.Splitter();
			this.propGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Cols.AddRange(new object[] {this.colNo});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new object[] {this.rowTitle});
			this.grid.Size = new System.Drawing.Size(397, 409);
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
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter.Location = new System.Drawing.Point(397, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 409);
			this.splitter.TabIndex = 1;
			// 
			// propGrid
			// 
			this.propGrid.Dock = System.Windows.Forms.DockStyle.Right;
			this.propGrid.Location = new System.Drawing.Point(400, 0);
			this.propGrid.Name = "propGrid";
			this.propGrid.Size = new System.Drawing.Size(240, 409);
			this.propGrid.TabIndex = 2;
			// 
			// frmProp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(640, 409);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.propGrid);
			this.Name = "frmProp";
			this.Text = "Property-Editor";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Bilder in Zellen neben ihren Namen.
	/// </summary>
	public class frmPics : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		private dalneVia.GridCol colNo;
		private dalneVia.GridCol colName;
		private dalneVia.GridCol colBild;
		private dalneVia.GridRow rowTitle;
		private System.ComponentModel.IContainer components = null;

		public frmPics() {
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
			string[] aPics = new string[18] {"bmw1er_1","bmw3er_1","bmw5er_1","polo_1","polo_2","polo_3","golf_1","golf_2","passat_1","mb140_1","mb140_2","mbSlk_1","boxster_1","boxster_2","ka_1","ka_2","smart_1","smart_2"};
			Graphics g = grid.CreateGraphics();
			try
			{
				Bitmap picture;
				GridRow r;

				// Row 0 is the fixed title row; one row per car is appended after it.
				grid["colName", 0].Value = "Name";
				grid["colBild", 0].Value = "Bild";

				foreach (string s in aPics)
				{
					grid.AddRows(1);
					r = grid.Rows[grid.Rows.Count - 1];
					picture = new Bitmap(Application.StartupPath + "/pics/cars/" + s + ".jpg");

					// Scales from the picture's own resolution to the screen's, e.g. 300 pixels at
					// 72 dpi on a 96 dpi screen gives 400.
					r.Height = (int)(g.DpiY * picture.Height / picture.VerticalResolution);
					int wNew = (int)(g.DpiX * picture.Width / picture.HorizontalResolution);
					// The column only grows, so it ends as wide as the widest picture.
					if (colBild.Width < wNew)
						colBild.Width = wNew;

					r["colName"].Value = s;
					r["colBild"].Image = picture;
				}
			}
			finally
			{
				// The Graphics is needed only for its DPI and is released even if a picture fails
				// to load.
				g.Dispose();
			}
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent() {
			this.grid = new dalneVia.Grid();
			this.colNo = new dalneVia.GridCol();
			this.colName = new dalneVia.GridCol();
			this.colBild = new dalneVia.GridCol();
			this.rowTitle = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Cols.AddRange(new object[] {this.colNo, this.colName, this.colBild});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new object[] {this.rowTitle});
			this.grid.Size = new System.Drawing.Size(496, 409);
			this.grid.TabIndex = 0;
			// 
			// colNo
			// 
			this.colNo.AutoNumber = true;
			this.colNo.Fixed = true;
			this.colNo.Name = "colNo";
			this.colNo.Width = 30;
			// 
			// colName
			// 
			this.colName.Name = "colName";
			this.colName.Width = 120;
			// 
			// colBild
			// 
			this.colBild.Name = "colBild";
			this.colBild.StringAlignHorz = dalneVia.eContentAlign.Center;
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// frmPics
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(496, 409);
			this.Controls.Add(this.grid);
			this.Name = "frmPics";
			this.Text = "Bilder";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Fills a docked grid with ten columns and a hundred rows of randomly coloured cells; Init must be
 * called after construction, and it leaves about one cell in three empty and transparent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace grdDemo.frm
{
	public class frmColors : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmColors()
		{
			InitializeComponent();
		}

		// Den verwendeten Ressourcen bereinigen.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmColors));
			this.grid = new dalneVia.Grid();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grid.BackgroundImage")));
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(4, 4);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(313, 195);
			this.grid.TabIndex = 0;
			// 
			// frmColors
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(321, 203);
			this.Controls.Add(this.grid);
			this.DockPadding.All = 4;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "frmColors";
			this.Text = "Colors";
			this.ResumeLayout(false);

		}
		#endregion

		#region Initialisieren Datensatz/Control bzw. Form

		public void Init()
		{
			Random rnd = new Random();
			dalneVia.GridCell cell;
			// 378 random bytes give six per cell (back RGB, then fore RGB), so there are 63 colour
			// sets; ind wraps to 0 after 63 cells because 378 is an exact multiple of 6.
			byte[] colors = new byte[378];
			int ind = 0;

			// The cell writes are bracketed by BeginUpdate and EndUpdate, which must stay paired.
			grid.BeginUpdate();
			grid.AddCols(10);
            grid.AddRows(100);
			rnd.NextBytes(colors);
			for (int ix = grid.Cols.Count - 1; ix >= 0; ix--) 
			{
				for (int iy = grid.Rows.Count - 1; iy >= 0; iy--) 
				{
					cell = grid.Cells[ix, iy];
					if (rnd.Next(3) == 1)
					{
						cell.BackColorCell = Color.Transparent;
						cell.Value = null;
					}
					else
					{
						// Text is row then column, e.g. iy 5 and ix 2 give "5.2".
						cell.Value = iy.ToString() + "." + ix.ToString();
						cell.BackColorCell = Color.FromArgb(colors[ind], colors[ind + 1], colors[ind + 2]);
						cell.ForeColorCell = Color.FromArgb(colors[ind + 3], colors[ind + 4], colors[ind + 5]);
					}
					// ind advances for transparent cells too, so each cell consumes its six bytes
					// whether used or not.
					ind += 6;
                    if (ind == colors.Length)
						ind = 0;
				}
			}
			grid.EndUpdate();
		}
		#endregion
	}
}

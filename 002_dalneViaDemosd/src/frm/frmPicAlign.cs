/*
 * Shows one image in every non-fixed cell of a 3 by 3 grid, with one column each for near, center
 * and far horizontal alignment, and one row each for near, center and far vertical alignment. The
 * hidden picBox only holds the image taken from the form resources. Init, which must be called
 * after construction, sizes the cells from that image, fills them, and then sets alignment by
 * column and by row.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm
{
    public partial class frmPicAlign : System.Windows.Forms.Form
    {
		//Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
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
		#region Windows-Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPicAlign));
            this.colCenter = new dalneVia.GridCol();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.rowUp = new dalneVia.GridRow();
            this.colRight = new dalneVia.GridCol();
            this.rowCenter = new dalneVia.GridRow();
            this.colLeft = new dalneVia.GridCol();
            this.colNo = new dalneVia.GridCol();
            this.rowTitle = new dalneVia.GridRow();
            this.rowDown = new dalneVia.GridRow();
            this.grid = new dalneVia.Grid();
            this.SuspendLayout();
            //colCenter
            //
            this.colCenter.Name = "colCenter";
            //picBox
            //
            this.picBox.Image = ((System.Drawing.Image)(resources.GetObject("picBox.Image")));
            this.picBox.Location = new System.Drawing.Point(296, 200);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(128, 128);
            this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBox.TabIndex = 1;
            this.picBox.TabStop = false;
            this.picBox.Visible = false;
            //rowUp
            //
            this.rowUp.Name = "rowUp";
            //colRight
            //
            this.colRight.Name = "colRight";
            //rowCenter
            //
            this.rowCenter.Name = "rowCenter";
            //colLeft
            //
            this.colLeft.Name = "colLeft";
            //colNo
            //
            this.colNo.Fixed = true;
            this.colNo.Name = "colNo";
            //rowTitle
            //
            this.rowTitle.Fixed = true;
            this.rowTitle.Name = "rowTitle";
            //rowDown
            //
            this.rowDown.Name = "rowDown";
            //grid
            //
            this.grid.CellHomeVisible = true;
            this.grid.CellPadding.All = 8;
            this.grid.Cols.AddRange(new dalneVia.GridCol[] { this.colNo, this.colLeft, this.colCenter, this.colRight });
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.FixedRowType = dalneVia.eFixedRowType.Sizeable;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MaxColWidth = 180;
            this.grid.MaxRowHeight = 180;
            this.grid.MinColWidth = 8;
            this.grid.MinRowHeight = 8;
            this.grid.Name = "grid";
            this.grid.Rows.AddRange(new dalneVia.GridRow[] { this.rowTitle, this.rowUp, this.rowCenter, this.rowDown });
            this.grid.Scrollbar = dalneVia.eScrollbar.Both;
            this.grid.ScrollbarVisible = dalneVia.eScrollbarVisible.Required;
            this.grid.SelectionType = dalneVia.eSelectionType.None;
            this.grid.Size = new System.Drawing.Size(464, 365);
            this.grid.StringTrimming = System.Drawing.StringTrimming.None;
            this.grid.TabIndex = 0;
            //frmPicAlign
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(464, 365);
            this.Controls.Add(this.picBox);
            this.Controls.Add(this.grid);
            this.Name = "frmPicAlign";
            this.Text = "Picture-Alignment";
            this.ResumeLayout(false);

        }
		#endregion

        private Grid grid;
        private GridRow rowDown;
        private GridRow rowTitle;
        private GridCol colNo;
        private GridCol colLeft;
        private GridRow rowCenter;
        private GridCol colRight;
        private GridRow rowUp;
        private PictureBox picBox;
        private GridCol colCenter;
        private System.ComponentModel.IContainer components = null;

        public frmPicAlign()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public void Init()
        {
            Image img = this.picBox.Image;
            for (int row = grid.FixedRowCount; row < grid.Rows.Count; row++)
                grid.Rows[row].Height = img.Height + 24;
            for (int col = grid.FixedColCount; col < grid.Cols.Count; col++)
                grid.Cols[col].Width = img.Width + 24;
            // The outer variable walks the non-fixed columns and the inner one walks the non-fixed
            // rows, so each cell is addressed column first and its text reads column.row.
            for (int row = grid.FixedColCount; row < grid.Cols.Count; row++)
            {
                for (int col = grid.FixedRowCount; col < grid.Rows.Count; col++)
                {
                    // new Bitmap(img) gives each cell its own copy of the image.
                    grid.Cells[row, col].Image = new Bitmap(img);
                    grid.Cells[row, col].Value = row.ToString() + "." + col.ToString();
                }
            }
            // Every row, the fixed title row included, gets the horizontal alignment that belongs
            // to its column.
            foreach (GridRow row in grid.Rows)
            {
                row["colLeft"].ImageAlignHorz = eContentAlign.Near;
                row["colCenter"].ImageAlignHorz = eContentAlign.Center;
                row["colRight"].ImageAlignHorz = eContentAlign.Far;
            }
            foreach (GridCol col in grid.Cols)
            {
                col["rowUp"].ImageAlignVert = eContentAlign.Near;
                col["rowCenter"].ImageAlignVert = eContentAlign.Center;
                col["rowDown"].ImageAlignVert = eContentAlign.Far;
            }
        }
    }
}

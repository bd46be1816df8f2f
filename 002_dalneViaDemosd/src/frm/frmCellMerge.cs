/*
 * Builds a car list in which equal neighbouring cells merge. Two fixed title rows are filled from
 * comma lists. Each data string then becomes a new row holding text cells and one picture loaded
 * from pics/cars under the startup path. Pictures are scaled to screen DPI through a Graphics
 * object, which sets the row height and widens the picture column.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Zusammenfassung für frmCellMerge.
	/// </summary>
	public class frmCellMerge : System.Windows.Forms.Form
	{
		private Grid grid;
		private dalneVia.GridRow rowTitle1;
		private dalneVia.GridRow rowTitle2;
		private dalneVia.GridCol colNo;
		private dalneVia.GridCol colMarke;
		private dalneVia.GridCol colFabrikat;
		private dalneVia.GridCol ColBaujahr;
		private dalneVia.GridCol colPreis;
		private dalneVia.GridCol colLeistung;
		private dalneVia.GridCol colAbgase;
		private dalneVia.GridRow gridRow1;
		private dalneVia.GridRow gridRow2;
		private dalneVia.GridRow gridRow3;
		private dalneVia.GridRow gridRow4;
		private dalneVia.GridCol colBild;
	
		public frmCellMerge()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();
		}

		public void Init ()
		{
			// The Graphics is only needed for the screen DPI, and the finally block disposes it
			// even if loading a picture throws.
			System.Drawing.Graphics g = CreateGraphics(); 
			try
			{

				Bitmap picture;
				GridRow r;
				string[] values;

				string strRow1 = "Marke,Modell,Preis,Abgas,Farbe,Baujahr,Bild"; // 7 Spalten
				string strRow2 = "Name,Name,Preis,Abgas,Farbe,Datum,Bild"; // 7 Spalten
				string[] data = 
				{
					"BMW,1er,320,wenig,wenig,2002,bmw1er_1",
					"BMW,3er,455,mittel,schwarz,2000,bmw3er_1",
					"BMW,5er,582,viel,silber,2000,bmw5er_1",
					"VW,Polo,212,mittel,silber,2002,polo_1",
					"VW,Polo,218,mittel,mittel,2003,polo_2",
					"VW,Polo,212,mittel,schwarz,2001,polo_3",
					"VW,Golf,304,viel,silber,2002,golf_1",
					"VW,Golf,288,gelb,gelb,2002,golf_2",
					"VW,Passat,438,viel,grün,2002,passat_1",
					"Mercedes,A140,225,viel,silber,2001,mb140_1",
					"Mercedes,A140,220,viel,silber,2002,mb140_2",
					"Mercedes,SLK,512,sehr viel,schwarz,2002,mbSlk_1",
					"Posche,Boxster,630,schwarz,schwarz,2001,boxster_1",
					"Posche,Boxster,612,schwarz,schwarz,2003,boxster_2",
					"Ford,Ka,218,mittel,blau,2002,ka_1",
					"Ford,Ka,240,mittel,rot,2003,ka_2",
					"Smart,ForTwo,185,wenig,schwarz,2003,smart_1",
					"Smart,ForTwo,197,wenig,grau,2003,smart_2"
				};

				grid.StringAlignHorz = grid.StringAlignVert = eContentAlign.Center;
				grid.CellPadding.All = 4;

				// Every column merges, and the designer names are cleared so the title loop can
				// rename the columns. The title "Bild" becomes "colBild", which the picture code
				// looks up, so changing strRow1 must keep that title.
				foreach (GridCol col in grid.Cols)
				{
					col.CellMerge = true;
					col.Name = null;
				}
				// Titelzeile
				int i = 1;
				// Titles start at column 1 because column 0 is the fixed auto-number column; the
				// seven titles fill columns 1 to 7.
				foreach(string s in strRow1.Split(','))
				{
					grid[i, 0].Value = s;
					grid.Cols[i++].Name = "col" + s;
				}
				// ErgänzungsZeile
				i = 1;
				foreach(string s in strRow2.Split(','))
					grid[i++, 1].Value = s;

				//ArtikelZeilen
				foreach(string sd in data)
				{
					// Each data string is appended as a new last row and filled from column 1
					// onward.
					grid.AddRows(1);
					r = grid.Rows[grid.Rows.Count - 1];
					values = sd.Split(',');
					i = 1;
					foreach(string s in values)
					{
						// Entries containing an underscore are picture file names; all other
						// entries are plain text.
						if (s.IndexOf("_") == -1)
						{
							r[i++].Value = s;
						}
						else 
						{
							// A missing or unreadable file throws here, which ends Init after the
							// Graphics has been disposed.
							picture = new Bitmap(Application.StartupPath + "/pics/cars/" + s + ".jpg");

							// Converts the picture's size from its own resolution to screen
							// pixels. For example, 150 px at 72 dpi on a 96 dpi screen gives 96 *
							// 150 / 72 = 200 px.
							r.Height = (int)(g.DpiY * picture.Height /picture.VerticalResolution);
							int wNew = (int)(g.DpiX * picture.Width / picture.HorizontalResolution);
							// The width only grows, so the column ends up as wide as the widest
							// picture.
							if (grid.Cols["colBild"].Width < wNew)
								grid.Cols["colBild"].Width = wNew;

							r[i].Image = picture;
							i++;
						}
					}
				}
				// Enables merging on every row, including the data rows just added.
				foreach (GridRow row in grid.Rows)
					row.CellMerge = true;
			}
			finally
			{
				g.Dispose();
			}
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.colNo = new dalneVia.GridCol();
			this.colMarke = new dalneVia.GridCol();
			this.colFabrikat = new dalneVia.GridCol();
			this.colBild = new dalneVia.GridCol();
			this.ColBaujahr = new dalneVia.GridCol();
			this.colLeistung = new dalneVia.GridCol();
			this.colAbgase = new dalneVia.GridCol();
			this.colPreis = new dalneVia.GridCol();
			this.gridRow3 = new dalneVia.GridRow();
			this.gridRow4 = new dalneVia.GridRow();
			this.rowTitle1 = new dalneVia.GridRow();
			this.rowTitle2 = new dalneVia.GridRow();
			this.gridRow1 = new dalneVia.GridRow();
			this.gridRow2 = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.BackColorCellGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.grid.BackColorFixedGradient = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.grid.BackColorFocus = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.grid.BackColorHighlight = System.Drawing.Color.Yellow;
			this.grid.CellHomeVisible = true;
			this.grid.Cols.AddRange(new dalneVia.GridCol[] {
															  this.colNo,
															  this.colMarke,
															  this.colFabrikat,
															  this.colBild,
															  this.ColBaujahr,
															  this.colLeistung,
															  this.colAbgase,
															  this.colPreis});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedColType = dalneVia.eFixedColType.Moveable | dalneVia.eFixedColType.Sizeable;
			this.grid.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grid.Location = new System.Drawing.Point(8, 8);
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new dalneVia.GridRow[] {
															 this.gridRow3,
															 this.gridRow4});
			this.grid.Scrollbar = dalneVia.eScrollbar.Both;
			this.grid.ScrollbarVisible = dalneVia.eScrollbarVisible.Required;
			this.grid.SelectionType = dalneVia.eSelectionType.Free;
			this.grid.Size = new System.Drawing.Size(459, 195);
			this.grid.TabIndex = 0;
			// 
			// colNo
			// 
			this.colNo.AutoNumber = true;
			this.colNo.Fixed = true;
			this.colNo.Name = "colNo";
			// 
			// colMarke
			// 
			this.colMarke.Name = "colMarke";
			// 
			// colFabrikat
			// 
			this.colFabrikat.Name = "colFabrikat";
			// 
			// colBild
			// 
			this.colBild.Name = "colBild";
			// 
			// ColBaujahr
			// 
			this.ColBaujahr.Name = "ColBaujahr";
			// 
			// colLeistung
			// 
			this.colLeistung.Name = "colLeistung";
			// 
			// colAbgase
			// 
			this.colAbgase.Name = "colAbgase";
			// 
			// colPreis
			// 
			this.colPreis.Name = "colPreis";
			// 
			// gridRow3
			// 
			this.gridRow3.CellMerge = true;
			this.gridRow3.Fixed = true;
			this.gridRow3.Height = 20;
			this.gridRow3.Name = "gridRow3";
			// 
			// gridRow4
			// 
			this.gridRow4.CellMerge = true;
			this.gridRow4.Fixed = true;
			this.gridRow4.Height = 20;
			this.gridRow4.Name = "gridRow4";
			// 
			// rowTitle1
			// 
			this.rowTitle1.CellMerge = true;
			this.rowTitle1.Fixed = true;
			this.rowTitle1.Name = "rowTitle1";
			// 
			// rowTitle2
			// 
			this.rowTitle2.CellMerge = true;
			this.rowTitle2.Fixed = true;
			this.rowTitle2.Name = "rowTitle2";
			// 
			// gridRow1
			// 
			this.gridRow1.Fixed = true;
			this.gridRow1.Name = "gridRow1";
			// 
			// gridRow2
			// 
			this.gridRow2.Fixed = true;
			this.gridRow2.Name = "gridRow2";
			// 
			// frmCellMerge
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(475, 211);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grid});
			this.DockPadding.All = 8;
			this.Name = "frmCellMerge";
			this.Text = "Cell-Merge";
			this.ResumeLayout(false);

		}
		#endregion

	}
}

/*
 * Fills a grid with cell spanning turned on with randomly placed integers, names and dates. The
 * first loop writes 1000 random cells and stores each value in the cell's Tag. The second loop
 * randomly clears cells or restores them from Tag, so that empty and filled cells alternate. At
 * runtime, Backspace clears the focused cell and Space puts a new random value into it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Zusammenfassung für frmCellSpan.
	/// </summary>
	public class frmCellSpan : System.Windows.Forms.Form
	{
		private Grid grid;
		private dalneVia.GridRow rowTitle;
		private System.Windows.Forms.Panel panel1;
		private dalneVia.GridCol gridCol1;
		private dalneVia.GridCol gridCol2;
		private dalneVia.GridCol gridCol3;
		private dalneVia.GridCol gridCol4;
		private dalneVia.GridCol gridCol5;
		private dalneVia.GridRow gridRow1;
		private dalneVia.GridRow gridRow2;
		private dalneVia.GridRow gridRow3;
		private dalneVia.GridRow gridRow4;
		private dalneVia.GridRow gridRow5;
		private dalneVia.GridRow gridRow6;
		private dalneVia.GridRow gridRow7;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public frmCellSpan()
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
			System.Random rnd = new System.Random();
			int colIndex, rowIndex;
			// 1 January of the current year; adding 0 to 364 days gives dates within the first 365
			// days of that year.
			DateTime dtBase = new DateTime(DateTime.Today.Year,1,1);
			string[] names = {
				"Karsten Wiesental",
				"Sacha Taugenicht",
				"Sabine Friedefreude",
				"Petra Möchtegern",
				"Monika Kannnichtmehr",
				"Thomas Eierkuchen",
				"Andreas Dampfschifffahrt",
				"Jo Bad",
				"Uwe Ein",
				"Lars Brunnhuber"
							 };

			grid.AddRows(500);

			// zufällig Spalte und Zeile finden in denen Daten eingetragen werden dürfen
			// 3 Datenarten:
			// 1 = Zahlen (Integer)
			// 2 = Namen (String)
			// 3 = Datum (DateTime)
			for (int i = 1000; i > 0; i--)
			{
				// Random.Next excludes its upper bound, so only non-fixed columns and rows are
				// chosen.
				colIndex = rnd.Next(grid.FixedColCount, grid.Cols.Count);
				rowIndex = rnd.Next(grid.FixedRowCount, grid.Rows.Count);
				// The values 0, 1 and 2 select the kinds that the comment above numbers 1 to 3.
				switch (rnd.Next(3))
				{
					case 0:
						grid[colIndex, rowIndex].Value = rnd.Next(int.MaxValue);
						break;
					case 1:
						grid[colIndex, rowIndex].Value = names[rnd.Next(names.Length)];
						break;
					case 2:
						grid[colIndex, rowIndex].Value = dtBase.AddDays(rnd.Next(365));
						grid[colIndex, rowIndex].FormatString = "dd.MM.yyyy";
						break;
				}
				// A cell chosen more than once keeps the value written last, and that value is
				// what the next loop restores.
				grid[colIndex, rowIndex].Tag = grid[colIndex, rowIndex].Value;
			}
			// ganz Zufällig, werden Einträge gelöscht bzw. wieder eingetragen
			for (int k = 0; k < 10000; k++)
			{
				colIndex = rnd.Next(grid.FixedColCount, grid.Cols.Count);
				// Rows below index 25 are never touched, so they keep the values written by the
				// first loop.
				rowIndex = rnd.Next(25, grid.Rows.Count);
				// Each pick has an even chance of clearing the cell or restoring its remembered
				// value.
				if (rnd.Next(2) == 0)
					grid[colIndex, rowIndex].Value = null;
				else
					grid[colIndex, rowIndex].Value = grid[colIndex, rowIndex].Tag;
			}
		}


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.grid = new dalneVia.Grid();
			this.gridCol1 = new dalneVia.GridCol();
			this.gridCol2 = new dalneVia.GridCol();
			this.gridCol3 = new dalneVia.GridCol();
			this.gridCol4 = new dalneVia.GridCol();
			this.gridCol5 = new dalneVia.GridCol();
			this.gridRow1 = new dalneVia.GridRow();
			this.gridRow2 = new dalneVia.GridRow();
			this.gridRow3 = new dalneVia.GridRow();
			this.gridRow4 = new dalneVia.GridRow();
			this.gridRow5 = new dalneVia.GridRow();
			this.gridRow6 = new dalneVia.GridRow();
			this.gridRow7 = new dalneVia.GridRow();
			this.rowTitle = new dalneVia.GridRow();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.grid.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.grid.BackColorCellGradient = System.Drawing.Color.White;
			this.grid.BackColorColAlternate = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.grid.BackColorFixedGradient = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.grid.CellGradientMode = dalneVia.eGradientMode.Horizontal;
			this.grid.CellHomeVisible = true;
			this.grid.CellPadding.All = 0;
			this.grid.CellSpan = true;
			this.grid.Cols.AddRange(new dalneVia.GridCol[] {
															  this.gridCol1,
															  this.gridCol2,
															  this.gridCol3,
															  this.gridCol4,
															  this.gridCol5});
			this.grid.Location = new System.Drawing.Point(4, 27);
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new dalneVia.GridRow[] {
															 this.gridRow1,
															 this.gridRow2,
															 this.gridRow3,
															 this.gridRow4,
															 this.gridRow5,
															 this.gridRow6,
															 this.gridRow7});
			this.grid.Scrollbar = dalneVia.eScrollbar.Both;
			this.grid.Size = new System.Drawing.Size(719, 400);
			this.grid.TabIndex = 0;
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
			// 
			// gridCol1
			// 
			this.gridCol1.AutoNumber = true;
			this.gridCol1.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.gridCol1.BackColorFixed = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.gridCol1.BackColorFixedGradient = System.Drawing.Color.Gray;
			this.gridCol1.Fixed = true;
			this.gridCol1.Name = "gridCol1";
			this.gridCol1.Width = 60;
			this.gridCol1.WidthPercent = 20;
			// 
			// gridCol2
			// 
			this.gridCol2.BackColorFixed = System.Drawing.Color.Silver;
			this.gridCol2.BackColorFixedGradient = System.Drawing.Color.Red;
			this.gridCol2.Fixed = true;
			this.gridCol2.Name = "gridCol2";
			this.gridCol2.WidthPercent = 10;
			this.gridCol2.WidthType = dalneVia.eWidthType.Percent;
			// 
			// gridCol3
			// 
			this.gridCol3.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.gridCol3.BackColorCellGradient = System.Drawing.Color.Yellow;
			this.gridCol3.BackColorFixed = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.gridCol3.BackColorFixedGradient = System.Drawing.Color.CornflowerBlue;
			this.gridCol3.Name = "gridCol3";
			this.gridCol3.StringAlignHorz = dalneVia.eContentAlign.Near;
			this.gridCol3.WidthPercent = 20;
			this.gridCol3.WidthType = dalneVia.eWidthType.Percent;
			// 
			// gridCol4
			// 
			this.gridCol4.Name = "gridCol4";
			this.gridCol4.StringAlignHorz = dalneVia.eContentAlign.Center;
			this.gridCol4.WidthPercent = 30;
			this.gridCol4.WidthType = dalneVia.eWidthType.Percent;
			// 
			// gridCol5
			// 
			this.gridCol5.Name = "gridCol5";
			this.gridCol5.StringAlignHorz = dalneVia.eContentAlign.Far;
			this.gridCol5.WidthPercent = 40;
			this.gridCol5.WidthType = dalneVia.eWidthType.Percent;
			// 
			// gridRow1
			// 
			this.gridRow1.BackColorFixed = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.gridRow1.BackColorFixedGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(128)));
			this.gridRow1.Fixed = true;
			this.gridRow1.Height = 32;
			this.gridRow1.Name = "gridRow1";
			// 
			// gridRow2
			// 
			this.gridRow2.Fixed = true;
			this.gridRow2.Height = 32;
			this.gridRow2.Name = "gridRow2";
			// 
			// gridRow3
			// 
			this.gridRow3.Height = 32;
			this.gridRow3.Name = "gridRow3";
			// 
			// gridRow4
			// 
			this.gridRow4.Height = 32;
			this.gridRow4.Name = "gridRow4";
			// 
			// gridRow5
			// 
			this.gridRow5.Height = 32;
			this.gridRow5.Name = "gridRow5";
			// 
			// gridRow6
			// 
			this.gridRow6.Height = 32;
			this.gridRow6.Name = "gridRow6";
			// 
			// gridRow7
			// 
			this.gridRow7.Height = 32;
			this.gridRow7.Name = "gridRow7";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.grid});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(724, 433);
			this.panel1.TabIndex = 3;
			// 
			// frmCellSpan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(724, 433);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.Name = "frmCellSpan";
			this.Text = "Cell-Span";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Backspace clears only the focused cell, and leaves its Tag unchanged.
			if (e.KeyCode == Keys.Back)
				grid[grid.FocusCell].Value = null;
			if (e.KeyCode == Keys.Space)
			{
				string[] names = {
									 "Xarsten Wiesental",
									 "Xacha Taugenicht",
									 "Xabine Friedefreude",
									 "Xetra Möchtegern",
									 "Xonika Kannnichtmehr",
									 "Xhomas Eierkuchen",
									 "Xndreas Dampfschifffahrt",
									 "Xo Bad",
									 "Xwe Ein",
									 "Xars Brunnhuber"
								 };

				GridCell c = grid[grid.FocusCell];
				System.Random rnd = new System.Random();
				DateTime dtBase = new DateTime(DateTime.Today.Year,1,1);
				switch (rnd.Next(3))
				{
					case 0:
						c.Value = rnd.Next(int.MaxValue);
						break;
					case 1:
						c.Value = names[rnd.Next(names.Length)];
						// Only names get a random per-cell alignment; numbers and dates leave the
						// cell's alignment as it was.
						switch (rnd.Next(3))
						{
							case 0:
								c.StringAlignHorz = eContentAlign.Near;
								break;
							case 1:
								c.StringAlignHorz = eContentAlign.Center;
								break;
							case 2:
								c.StringAlignHorz = eContentAlign.Far;
								break;
						}
						break;
					case 2:
						c.Value = dtBase.AddDays(rnd.Next(365));
						// Dates are shown as two-digit day, two-digit month and four-digit year,
						// separated by dots.
						c.FormatString = "dd.MM.yyyy";
						break;
				}
			}
		}
	}
}

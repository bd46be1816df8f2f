/*
 * Fills a sortable grid with random sample data and sorts it by name. The designer code adds a
 * fixed number column, three data columns and a fixed title row, and sets the fixed columns to
 * sortable, moveable and sizeable. Init, called after construction, writes the titles, adds fifty
 * rows holding a name, a number and a date each, and then sorts ascending by colName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Sortieren: Klick auf einen Spaltenkopf sortiert auf- bzw. absteigend.
	/// </summary>
	public class frmSort : System.Windows.Forms.Form
	{
		private dalneVia.Grid grid;
		private dalneVia.GridCol colNo;
		private dalneVia.GridCol colName;
		private dalneVia.GridCol colNumber;
		private dalneVia.GridCol colDate;
		private dalneVia.GridRow rowTitle;
		private System.ComponentModel.IContainer components = null;

		public frmSort() {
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
			System.Random rnd = new System.Random();
			// Dates are offsets of 0 to 364 days from January 1 of the current year, so in a leap
			// year December 31 never appears.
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

			// Titelzeile
			grid["colName", 0].Value = "Name";
			// Cells can also be addressed by column name and row index.
			grid["colNumber", 0].Value = "Zahl";
			grid["colDate", 0].Value = "Datum";

			// je Spalte eine Datenart: Namen, Zahlen, Datum
			grid.AddRows(50);
			for (int r = grid.FixedRowCount; r < grid.Rows.Count; r++) {
				grid["colName", r].Value = names[rnd.Next(names.Length)];
				grid["colNumber", r].Value = rnd.Next(100000);
				grid["colDate", r].Value = dtBase.AddDays(rnd.Next(365));
				// The date format is set on each cell, row by row, rather than once for the
				// column.
				grid["colDate", r].FormatString = "dd.MM.yyyy";
			}
			// Sorting runs after every row is filled, so the form opens in name order.
			colName.Sort(eSortDirection.Ascending);
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent() {
			this.grid = new dalneVia.Grid();
			this.colNo = new dalneVia.GridCol();
			this.colName = new dalneVia.GridCol();
			this.colNumber = new dalneVia.GridCol();
			this.colDate = new dalneVia.GridCol();
			this.rowTitle = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Cols.AddRange(new object[] {this.colNo, this.colName, this.colNumber, this.colDate});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedColType = dalneVia.eFixedColType.Sortable | dalneVia.eFixedColType.Moveable | dalneVia.eFixedColType.Sizeable;
			this.grid.Name = "grid";
			this.grid.Rows.AddRange(new object[] {this.rowTitle});
			this.grid.Size = new System.Drawing.Size(496, 309);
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
			this.colName.Width = 160;
			// 
			// colNumber
			// 
			this.colNumber.Name = "colNumber";
			this.colNumber.Width = 100;
			// 
			// colDate
			// 
			this.colDate.Name = "colDate";
			this.colDate.Width = 100;
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// frmSort
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(496, 309);
			this.Controls.Add(this.grid);
			this.Name = "frmSort";
			this.Text = "Sort";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

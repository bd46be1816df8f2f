/*
 * Builds a dialog with three side-by-side grids that show the same column of random first names,
 * bound to a ComboBox in three ways: display only, edit only, and both. The constructor only
 * builds the designer layout; Init must be called afterwards to add the data rows and attach the
 * combo boxes. Init looks up each combo column by the Name string set in InitializeComponent, so
 * the two must stay in sync.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm
{
	public class frmCtrlCombobox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;

		private dalneVia.GridRow rowDispFixed;
		private dalneVia.GridRow rowEditFixed;
		private dalneVia.GridRow rowDispEditFixed;

		private dalneVia.GridCol colDispEditNo;
		private dalneVia.GridCol colEditNo;
		private dalneVia.GridCol colDispNo;
		
		private dalneVia.Grid grdDisp;
		private dalneVia.Grid grdEdit;
		private dalneVia.Grid grdDispEdit;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private dalneVia.GridCol colDispCombo;
		private dalneVia.GridCol colEditCombo;
		private dalneVia.GridCol colDispEditCombo;

		public frmCtrlCombobox()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Gives each grid 20 added rows, then binds a fresh ComboBox's SelectedItem to that grid's
		/// combo column and fills each non-fixed row with a name picked from t.
		/// </summary>
		public void Init()
		{
			ComboBox cbx;
			System.Random rnd = new Random();
			string[] t = { "Gabi", "Thomas", "Andreas", "Torsten", "Claus", "Martina", "Bettina", "Manfred", "Joachim", "Peter" };
			cbx = new ComboBox();
			cbx.Dock = DockStyle.Top;
			cbx.Items.AddRange(t);
			// DropDownList lets the user pick only listed names, which matches the values written
			// into the cells.
			cbx.DropDownStyle = ComboBoxStyle.DropDownList;
			grdDisp.PreferredRowHeight = 24;
			grdDisp.AddRows(20);
			grdDisp.Cols["colDispCombo"].ControlDisplayInfo.Control = cbx;
			grdDisp.Cols["colDispCombo"].ControlDisplayInfo.PropertyName = "SelectedItem";
			// Skips the fixed header row from the designer, so only the 20 added rows receive a
			// name; rnd.Next(10) yields an index from 0 to 9.
			foreach (GridRow row in grdDisp.Rows)
				if (!row.Fixed)
					row["colDispCombo"].Value = t[rnd.Next(t.Length)];

			cbx = new ComboBox();
			cbx.Dock = DockStyle.Top;
			cbx.Items.AddRange(t);
			cbx.DropDownStyle = ComboBoxStyle.DropDownList;
			// The designer sets no row height for grdEdit, so Init sets it here.
			grdEdit.PreferredRowHeight = 24;
			grdEdit.AddRows(20);
			grdEdit.Cols["colEditCombo"].ControlEditInfo.Control = cbx;
			grdEdit.Cols["colEditCombo"].ControlEditInfo.PropertyName = "SelectedItem";
			foreach (GridRow row in grdEdit.Rows)
				if (!row.Fixed)
					row["colEditCombo"].Value = t[rnd.Next(t.Length)];
			
			cbx = new ComboBox();
			cbx.Dock = DockStyle.Top;
			cbx.Items.AddRange(t);
			cbx.DropDownStyle = ComboBoxStyle.DropDownList;
			grdDispEdit.PreferredRowHeight = 24;
			grdDispEdit.AddRows(20);
			grdDispEdit.Cols["colDispEditCombo"].ControlDisplayInfo.Control = cbx;
			grdDispEdit.Cols["colDispEditCombo"].ControlDisplayInfo.PropertyName = "SelectedItem";
			// The edit binding gets its own ComboBox instead of sharing the one used for display.
			cbx = new ComboBox();
			cbx.Dock = DockStyle.Top;
			cbx.Items.AddRange(t);
			cbx.DropDownStyle = ComboBoxStyle.DropDownList;
			grdDispEdit.Cols["colDispEditCombo"].ControlEditInfo.Control = cbx;
			grdDispEdit.Cols["colDispEditCombo"].ControlEditInfo.PropertyName = "SelectedItem";
			foreach (GridRow row in grdDispEdit.Rows)
				if (!row.Fixed)
					row["colDispEditCombo"].Value = t[rnd.Next(t.Length)];
		}

		/// <summary>
		/// Returns a string of random lowercase ASCII letters whose length is rnd.Next(max), so
		/// from 0 to max-1; for example, max 5 gives 0 to 4 letters, and max 0 gives an empty
		/// string.
		/// </summary>
		public static string RandomString(Random rnd, int max)
		{
			int len = rnd.Next(max);
			byte[] buf = new byte[max];
			for (int i = 0; i < len; ++i)
				buf[i] = (byte)rnd.Next(97, 123);
			return System.Text.Encoding.ASCII.GetString(buf, 0, len);
		}
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Other components are released only on an explicit Dispose, not when called from the
			// finalizer.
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
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdDisp = new dalneVia.Grid();
			this.colDispNo = new dalneVia.GridCol();
			this.colDispCombo = new dalneVia.GridCol();
			this.rowDispFixed = new dalneVia.GridRow();
			this.grdEdit = new dalneVia.Grid();
			this.colEditNo = new dalneVia.GridCol();
			this.colEditCombo = new dalneVia.GridCol();
			this.rowEditFixed = new dalneVia.GridRow();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.grdDispEdit = new dalneVia.Grid();
			this.colDispEditNo = new dalneVia.GridCol();
			this.colDispEditCombo = new dalneVia.GridCol();
			this.rowDispEditFixed = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grdDisp
			// 
			this.grdDisp.Cols.AddRange(new dalneVia.GridCol[] {this.colDispNo,
																 this.colDispCombo});
			this.grdDisp.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDisp.Location = new System.Drawing.Point(8, 24);
			this.grdDisp.Name = "grdDisp";
			this.grdDisp.PreferredRowHeight = 24;
			this.grdDisp.Rows.AddRange(new dalneVia.GridRow[] {this.rowDispFixed});
			this.grdDisp.SelectionType = dalneVia.eSelectionType.Row;
			this.grdDisp.Size = new System.Drawing.Size(120, 248);
			this.grdDisp.TabIndex = 0;
			// 
			// colDispNo
			// 
			this.colDispNo.AutoNumber = true;
			this.colDispNo.Fixed = true;
			this.colDispNo.Name = "colDispNo";
			this.colDispNo.Width = 25;
			this.colDispNo.WidthPercent = 35;
			// 
			// colDispCombo
			// 
			this.colDispCombo.Name = "colDispCombo";
			this.colDispCombo.WidthPercent = 100;
			this.colDispCombo.WidthType = dalneVia.eWidthType.Percent;
			// 
			// rowDispFixed
			// 
			this.rowDispFixed.Fixed = true;
			this.rowDispFixed.Name = "rowDispFixed";
			// 
			// grdEdit
			// 
			this.grdEdit.Cols.AddRange(new dalneVia.GridCol[] {this.colEditNo,
																 this.colEditCombo});
			this.grdEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdEdit.Location = new System.Drawing.Point(136, 24);
			this.grdEdit.Name = "grdEdit";
			this.grdEdit.Rows.AddRange(new dalneVia.GridRow[] {this.rowEditFixed});
			this.grdEdit.SelectionType = dalneVia.eSelectionType.Row;
			this.grdEdit.Size = new System.Drawing.Size(120, 248);
			this.grdEdit.TabIndex = 0;
			// 
			// colEditNo
			// 
			this.colEditNo.AutoNumber = true;
			this.colEditNo.Fixed = true;
			this.colEditNo.Name = "colEditNo";
			this.colEditNo.Width = 25;
			this.colEditNo.WidthPercent = 35;
			// 
			// colEditCombo
			// 
			this.colEditCombo.Name = "colEditCombo";
			this.colEditCombo.WidthPercent = 100;
			this.colEditCombo.WidthType = dalneVia.eWidthType.Percent;
			// 
			// rowEditFixed
			// 
			this.rowEditFixed.Fixed = true;
			this.rowEditFixed.Name = "rowEditFixed";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "nur Anzeige";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(136, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "nur Editieren";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(264, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Anzeige+Editieren";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grdDispEdit
			// 
			this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {this.colDispEditNo,
																	 this.colDispEditCombo});
			this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDispEdit.Location = new System.Drawing.Point(264, 24);
			this.grdDispEdit.Name = "grdDispEdit";
			this.grdDispEdit.PreferredRowHeight = 24;
			this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {this.rowDispEditFixed});
			this.grdDispEdit.SelectionType = dalneVia.eSelectionType.Row;
			this.grdDispEdit.Size = new System.Drawing.Size(120, 248);
			this.grdDispEdit.TabIndex = 3;
			// 
			// colDispEditNo
			// 
			this.colDispEditNo.AutoNumber = true;
			this.colDispEditNo.Fixed = true;
			this.colDispEditNo.Name = "colDispEditNo";
			this.colDispEditNo.Width = 25;
			this.colDispEditNo.WidthPercent = 35;
			// 
			// colDispEditCombo
			// 
			this.colDispEditCombo.Name = "colDispEditCombo";
			this.colDispEditCombo.WidthPercent = 100;
			this.colDispEditCombo.WidthType = dalneVia.eWidthType.Percent;
			// 
			// rowDispEditFixed
			// 
			this.rowDispEditFixed.Fixed = true;
			this.rowDispEditFixed.Name = "rowDispEditFixed";
			// 
			// frmCtrlCombobox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(398, 275);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.label3,
																		  this.grdDispEdit,
																		  this.grdDisp,
																		  this.grdEdit,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCtrlCombobox";
			this.Text = "frmCtrlCheckbox";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

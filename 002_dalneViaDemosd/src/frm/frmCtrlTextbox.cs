/*
 * Shows three grids side by side that each bind a text column to a TextBox: one only for display,
 * one only for editing, and one for both. The constructor builds the grids, columns and a fixed
 * header row through InitializeComponent. Init must be called afterwards to attach the TextBoxes
 * and fill 20 added rows per grid with random lowercase text from RandomString.
 */
namespace grdDemo.frm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Text;
	using System.Windows.Forms;
	using dalneVia;


	public class frmCtrlTextbox : System.Windows.Forms.Form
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
		private dalneVia.GridCol colDispText;
		private dalneVia.GridCol colEditText;
		private dalneVia.GridCol colDispEditText;

		private System.ComponentModel.Container components = null;

		public frmCtrlTextbox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Must run after the constructor, because each Cols[...] lookup uses a column Name string
		/// set in InitializeComponent, so the two must stay in step.
		/// </summary>
		public void Init()
		{
			TextBox txt;
			System.Random rnd = new Random();

			txt = new TextBox();
			txt.Dock = DockStyle.Fill;
			grdDisp.AddRows(20);
			grdDisp.Cols["colDispText"].ControlDisplayInfo.Control = txt;
			grdDisp.Cols["colDispText"].ControlDisplayInfo.PropertyName = "Text";

			foreach (GridRow row in this.grdDisp.Rows)
			{
				// Skips the header row the designer marked Fixed, so only the 20 added rows get
				// text.
				if (!row.Fixed)
					row["colDispText"].Value = RandomString(rnd,20);
			}

			txt = new TextBox();
			txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
			txt.Dock = DockStyle.Fill;
			grdEdit.AddRows(20);
			grdEdit.Cols["colEditText"].ControlEditInfo.Control = txt;
			grdEdit.Cols["colEditText"].ControlEditInfo.PropertyName = "Text";

			foreach (GridRow row in this.grdEdit.Rows)
			{
				if (!row.Fixed)
					row["colEditText"].Value = RandomString(rnd,20);
			}

			txt = new TextBox();
			txt.Dock = DockStyle.Fill;
			grdDispEdit.AddRows(20);
			grdDispEdit.Cols["colDispEditText"].ControlDisplayInfo.Control = txt;
			grdDispEdit.Cols["colDispEditText"].ControlDisplayInfo.PropertyName = "Text";
			// A second TextBox is assigned for editing, so this grid holds separate controls for
			// displaying and editing the same column.
			txt = new TextBox();
			txt.Dock = DockStyle.Fill;
			grdDispEdit.Cols["colDispEditText"].ControlEditInfo.Control = txt;
			grdDispEdit.Cols["colDispEditText"].ControlEditInfo.PropertyName = "Text";

			foreach (GridRow row in this.grdDispEdit.Rows)
			{
				if (!row.Fixed)
					row["colDispEditText"].Value = RandomString(rnd,20);
			}
		}

		/// <summary>
		/// Returns n lowercase ASCII letters, with n drawn from 0 to max-1; the values 97 to 122
		/// map to 'a' to 'z'. With max 20 the result has 0 to 19 letters, so an empty string is
		/// possible, and only the first n bytes of the buffer are decoded.
		/// </summary>
		public static string RandomString(Random rnd, int max)
		{
			Int32 n = rnd.Next(max);
			Byte[] b = new Byte[max];
			for (Int32 i=0; i<n; i++)
				b[i] = (Byte)rnd.Next(97,123);
			return Encoding.ASCII.GetString(b,0,n);
		}
  
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdDisp = new dalneVia.Grid();
			this.colDispNo = new dalneVia.GridCol();
			this.colDispText = new dalneVia.GridCol();
			this.rowDispFixed = new dalneVia.GridRow();
			this.grdEdit = new dalneVia.Grid();
			this.colEditNo = new dalneVia.GridCol();
			this.colEditText = new dalneVia.GridCol();
			this.rowEditFixed = new dalneVia.GridRow();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.grdDispEdit = new dalneVia.Grid();
			this.colDispEditNo = new dalneVia.GridCol();
			this.colDispEditText = new dalneVia.GridCol();
			this.rowDispEditFixed = new dalneVia.GridRow();
			this.SuspendLayout();
			// 
			// grdDisp
			// 
			this.grdDisp.Cols.AddRange(new dalneVia.GridCol[] {
            this.colDispNo,
            this.colDispText});
			this.grdDisp.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDisp.Location = new System.Drawing.Point(16, 24);
			this.grdDisp.Name = "grdDisp";
			this.grdDisp.PreferredRowHeight = 24;
			this.grdDisp.Rows.AddRange(new dalneVia.GridRow[] {
            this.rowDispFixed});
			this.grdDisp.SelectionType = dalneVia.eSelectionType.Row;
			this.grdDisp.Size = new System.Drawing.Size(80, 248);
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
			// colDispText
			// 
			this.colDispText.Name = "colDispText";
			this.colDispText.WidthPercent = 100;
			this.colDispText.WidthType = dalneVia.eWidthType.Percent;
			// 
			// rowDispFixed
			// 
			this.rowDispFixed.Fixed = true;
			this.rowDispFixed.Name = "rowDispFixed";
			// 
			// grdEdit
			// 
			this.grdEdit.Cols.AddRange(new dalneVia.GridCol[] {
            this.colEditNo,
            this.colEditText});
			this.grdEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdEdit.Location = new System.Drawing.Point(104, 24);
			this.grdEdit.Name = "grdEdit";
			this.grdEdit.Rows.AddRange(new dalneVia.GridRow[] {
            this.rowEditFixed});
			this.grdEdit.SelectionType = dalneVia.eSelectionType.Row;
			this.grdEdit.Size = new System.Drawing.Size(128, 248);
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
			// colEditText
			// 
			this.colEditText.Name = "colEditText";
			this.colEditText.WidthPercent = 100;
			this.colEditText.WidthType = dalneVia.eWidthType.Percent;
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
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "nur Anzeige";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(104, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "nur Editieren";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(232, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(160, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Anzeige+Editieren";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grdDispEdit
			// 
			this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {
            this.colDispEditNo,
            this.colDispEditText});
			this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDispEdit.Location = new System.Drawing.Point(240, 24);
			this.grdDispEdit.Name = "grdDispEdit";
			this.grdDispEdit.PreferredRowHeight = 24;
			this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {
            this.rowDispEditFixed});
			this.grdDispEdit.SelectionType = dalneVia.eSelectionType.Row;
			this.grdDispEdit.Size = new System.Drawing.Size(152, 248);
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
			// colDispEditText
			// 
			this.colDispEditText.Name = "colDispEditText";
			this.colDispEditText.WidthPercent = 100;
			this.colDispEditText.WidthType = dalneVia.eWidthType.Percent;
			// 
			// rowDispEditFixed
			// 
			this.rowDispEditFixed.Fixed = true;
			this.rowDispEditFixed.Name = "rowDispEditFixed";
			// 
			// frmCtrlTextbox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(398, 275);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label3,
            this.grdDispEdit,
            this.label2,
            this.label1,
            this.grdDisp,
            this.grdEdit});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCtrlTextbox";
			this.Text = "frmCtrlCheckbox";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

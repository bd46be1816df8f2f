/*
 * Demonstrates check boxes in three grids. In the first, a check box is only the display control
 * of a bool column; in the second, it is only the edit control; in the third, designer check boxes
 * set on the grid itself do both through CheckState. Init must run after construction: it adds
 * twenty rows to each grid, gives every non-fixed row a random value and sets custom edit keys on
 * the third grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace grdDemo.frm
{
	public class frmCtrlCheckbox : System.Windows.Forms.Form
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
		private dalneVia.GridCol colDispCheck;
		private dalneVia.GridCol colEditCheck;
		private dalneVia.GridCol colDispEditCheck;
		private dalneVia.Grid grdDisp;
		private dalneVia.Grid grdEdit;
		private dalneVia.Grid grdDispEdit;
		private System.Windows.Forms.ComboBox colCombo;
		private dalneVia.GridRow gridRow1;
		private System.Windows.Forms.CheckBox chkDisplay;
		private System.Windows.Forms.CheckBox chkEdit;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCtrlCheckbox()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

		}


		public void Init()
		{
			CheckBox disp;
			
			Random rnd = new Random();

			// Each grid gets its own new CheckBox; disp is reassigned below, so the first two
			// grids never share one control.
			disp = new CheckBox();
            disp.Dock = DockStyle.Fill;
			disp.Text = "...";
			disp.CheckAlign = ContentAlignment.MiddleCenter;
            grdDisp.AddRows(20);
			grdDisp.Cols["colDispCheck"].ControlDisplayInfo.Control = disp;
			// The cell values written below are bool to match the Checked property named here.
			grdDisp.Cols["colDispCheck"].ControlDisplayInfo.PropertyName = "Checked";
			// Fixed rows are skipped; rnd.Next(2) != 0 gives true or false with equal odds.
			foreach (dalneVia.GridRow row in grdDisp.Rows) 
                if (!row.Fixed) row["colDispCheck"].Value = rnd.Next(2) != 0;

			disp = new CheckBox();
            disp.Dock = DockStyle.Fill;
			disp.Text = "...";
			grdEdit.AddRows(20);
            grdEdit.Cols["colEditCheck"].ControlEditInfo.Control = disp;
			grdEdit.Cols["colEditCheck"].ControlEditInfo.PropertyName = "Checked";
			foreach (dalneVia.GridRow row in grdEdit.Rows) 
                if (!row.Fixed) row["colEditCheck"].Value = rnd.Next(2) != 0;

			grdDispEdit.AddRows(20);
			// Custom keys for this grid: Shift+F3 begins editing, Shift+Alt+Q ends it and Ctrl+F12
			// cancels.
			grdDispEdit.ControlEditInfo.KeyEditBegin.Modifier = Keys.Shift;
			grdDispEdit.ControlEditInfo.KeyEditBegin.Key = Keys.F3;
            grdDispEdit.ControlEditInfo.KeyEditEnd.Modifier = Keys.Shift | Keys.Alt;
			grdDispEdit.ControlEditInfo.KeyEditEnd.Key = Keys.Q;
			grdDispEdit.ControlEditInfo.KeyEditCancel.Modifier = Keys.Control;
			grdDispEdit.ControlEditInfo.KeyEditCancel.Key = Keys.F12;
			// Enum.GetValues yields Unchecked, Checked and Indeterminate in value order, so
			// rnd.Next(3) of 0, 1 or 2 picks one CheckState value to match the CheckState binding
			// set in the designer.
			foreach (dalneVia.GridRow row in grdDispEdit.Rows) 
				if (!row.Fixed) 
                    row["colDispEditCheck"].Value = Enum.GetValues(typeof(CheckState)).GetValue(rnd.Next(3));
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode f?r die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor ge?ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCtrlCheckbox));
			this.grdDisp = new dalneVia.Grid();
			this.rowDispFixed = new dalneVia.GridRow();
			this.colDispNo = new dalneVia.GridCol();
			this.colDispCheck = new dalneVia.GridCol();
			this.grdEdit = new dalneVia.Grid();
			this.rowEditFixed = new dalneVia.GridRow();
			this.colEditNo = new dalneVia.GridCol();
			this.colEditCheck = new dalneVia.GridCol();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.grdDispEdit = new dalneVia.Grid();
			this.gridRow1 = new dalneVia.GridRow();
			this.chkDisplay = new System.Windows.Forms.CheckBox();
			this.colDispEditNo = new dalneVia.GridCol();
			this.colDispEditCheck = new dalneVia.GridCol();
			this.chkEdit = new System.Windows.Forms.CheckBox();
			this.rowDispEditFixed = new dalneVia.GridRow();
			this.colCombo = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// grdDisp
			// 
			this.grdDisp.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Bottom);
			this.grdDisp.BottomRow = this.rowDispFixed;
			this.grdDisp.Cols.AddRange(new dalneVia.GridCol[] {
																 this.colDispNo,
																 this.colDispCheck});
			this.grdDisp.ControlEditInfo.Control = null;
			this.grdDisp.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDisp.LeftCol = this.colDispCheck;
			this.grdDisp.Location = new System.Drawing.Point(16, 24);
			this.grdDisp.Name = "grdDisp";
			this.grdDisp.PreferredRowHeight = 24;
			this.grdDisp.RightCol = this.colDispCheck;
			this.grdDisp.Rows.AddRange(new dalneVia.GridRow[] {
																 this.rowDispFixed});
			this.grdDisp.SelectionType = dalneVia.eSelectionType.Single;
			this.grdDisp.Size = new System.Drawing.Size(80, 288);
			this.grdDisp.TabIndex = 0;
			this.grdDisp.TopRow = this.rowDispFixed;
			// 
			// rowDispFixed
			// 
			this.rowDispFixed.Fixed = true;
			this.rowDispFixed.Name = "rowDispFixed";
			// 
			// colDispNo
			// 
			this.colDispNo.AutoNumber = true;
			this.colDispNo.Fixed = true;
			this.colDispNo.Name = "colDispNo";
			this.colDispNo.Width = 25;
			this.colDispNo.WidthPercent = ((sbyte)(35));
			// 
			// colDispCheck
			// 
			this.colDispCheck.Name = "colDispCheck";
			this.colDispCheck.WidthPercent = ((sbyte)(100));
			this.colDispCheck.WidthType = dalneVia.eWidthType.Percent;
			// 
			// grdEdit
			// 
			this.grdEdit.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Bottom);
			this.grdEdit.BottomRow = this.rowEditFixed;
			this.grdEdit.Cols.AddRange(new dalneVia.GridCol[] {
																 this.colEditNo,
																 this.colEditCheck});
			this.grdEdit.ControlEditInfo.Control = null;
            this.grdEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdEdit.LeftCol = this.colEditCheck;
			this.grdEdit.Location = new System.Drawing.Point(104, 24);
			this.grdEdit.Name = "grdEdit";
			this.grdEdit.RightCol = this.colEditCheck;
			this.grdEdit.Rows.AddRange(new dalneVia.GridRow[] {
																 this.rowEditFixed});
			this.grdEdit.SelectionType = dalneVia.eSelectionType.Single;
			this.grdEdit.Size = new System.Drawing.Size(88, 288);
			this.grdEdit.TabIndex = 0;
			this.grdEdit.TopRow = this.rowEditFixed;
			// 
			// rowEditFixed
			// 
			this.rowEditFixed.Fixed = true;
			this.rowEditFixed.Name = "rowEditFixed";
			// 
			// colEditNo
			// 
			this.colEditNo.AutoNumber = true;
			this.colEditNo.Fixed = true;
			this.colEditNo.Name = "colEditNo";
			this.colEditNo.Width = 25;
			this.colEditNo.WidthPercent = ((sbyte)(35));
			// 
			// colEditCheck
			// 
			this.colEditCheck.Name = "colEditCheck";
			this.colEditCheck.WidthPercent = ((sbyte)(100));
			this.colEditCheck.WidthType = dalneVia.eWidthType.Percent;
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
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "nur Editieren";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(208, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Anzeige+Editieren";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grdDispEdit
			// 
			this.grdDispEdit.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.grdDispEdit.BottomRow = this.gridRow1;
			this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {
																	 this.colDispEditNo,
																	 this.colDispEditCheck});
			this.grdDispEdit.ControlDisplayInfo.Control = this.chkDisplay;
			this.grdDispEdit.ControlDisplayInfo.PropertyName = "CheckState";
			this.grdDispEdit.ControlEditInfo.Control = this.chkEdit;
			this.grdDispEdit.ControlEditInfo.PropertyName = "CheckState";
			this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDispEdit.LeftCol = this.colDispEditCheck;
			this.grdDispEdit.Location = new System.Drawing.Point(200, 24);
			this.grdDispEdit.Name = "grdDispEdit";
			this.grdDispEdit.PreferredRowHeight = 24;
			this.grdDispEdit.RightCol = this.colDispEditCheck;
			this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {
																	 this.rowDispEditFixed,
																	 this.gridRow1});
			this.grdDispEdit.SelectionType = dalneVia.eSelectionType.Single;
			this.grdDispEdit.Size = new System.Drawing.Size(208, 288);
			this.grdDispEdit.TabIndex = 3;
			this.grdDispEdit.TopRow = this.gridRow1;
			// 
			// gridRow1
			// 
			this.gridRow1.Height = 24;
			this.gridRow1.Name = "gridRow1";
			// 
			// chkDisplay
			// 
			this.chkDisplay.BackColor = System.Drawing.Color.Yellow;
			this.chkDisplay.Name = "chkDisplay";
			this.chkDisplay.Size = new System.Drawing.Size(80, 24);
			this.chkDisplay.TabIndex = 6;
			this.chkDisplay.Text = "checkBox1";
			this.chkDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// colDispEditNo
			// 
			this.colDispEditNo.AutoNumber = true;
			this.colDispEditNo.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.colDispEditNo.BackColorCellGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.colDispEditNo.Fixed = true;
			this.colDispEditNo.Name = "colDispEditNo";
			this.colDispEditNo.Width = 25;
			this.colDispEditNo.WidthPercent = ((sbyte)(35));
			// 
			// colDispEditCheck
			// 
			this.colDispEditCheck.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.colDispEditCheck.BackColorCellGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.colDispEditCheck.CellGradientMode = dalneVia.eGradientMode.Vertical;
			this.colDispEditCheck.Name = "colDispEditCheck";
			this.colDispEditCheck.WidthPercent = ((sbyte)(100));
			this.colDispEditCheck.WidthType = dalneVia.eWidthType.Percent;
			// 
			// chkEdit
			// 
			this.chkEdit.Name = "chkEdit";
			this.chkEdit.Size = new System.Drawing.Size(80, 24);
			this.chkEdit.TabIndex = 6;
			this.chkEdit.Text = "checkBox1";
			this.chkEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rowDispEditFixed
			// 
			this.rowDispEditFixed.Fixed = true;
			this.rowDispEditFixed.Name = "rowDispEditFixed";
			// 
			// colCombo
			// 
			this.colCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colCombo.Items.AddRange(new object[] {
														  this.rowDispEditFixed});
			this.colCombo.MaxDropDownItems = 12;
			this.colCombo.Name = "colCombo";
			this.colCombo.Size = new System.Drawing.Size(0, 20);
			this.colCombo.TabIndex = 5;
			// 
			// frmCtrlCheckbox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(414, 323);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label3,
																		  this.grdDispEdit,
																		  this.grdDisp,
																		  this.grdEdit,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCtrlCheckbox";
			this.Text = "frmCtrlCheckbox";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

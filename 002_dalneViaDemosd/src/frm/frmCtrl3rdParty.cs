/*
 * Shows a twenty-row grid whose second column has a custom vertical button as its edit control and
 * no display control. Init must be called after construction to add the rows and attach the
 * button. Clicking the button writes the grid's current focus cell into the label under the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace grdDemo.frm
{
	public class frmCtrl3rdParty : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label3;
		private dalneVia.GridRow rowDispEditFixed;
		private dalneVia.GridCol colDispEditNo;
		private dalneVia.Grid grdDispEdit;
		private dalneVia.GridCol colDispEdit3rdParty;
		private System.Windows.Forms.Label labClickMsg;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCtrl3rdParty()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

		}


		public void Init()
		{

			grdDispEdit.PreferredRowHeight = 64;
			grdDispEdit.AddRows(20);
			// Clearing the display control leaves the button assigned to this column only through
			// ControlEditInfo.
			grdDispEdit.Cols["colDispEdit3rdParty"].ControlDisplayInfo.Control = null;

			usrButtonVert butDisplayEdit = new usrButtonVert();
			butDisplayEdit.BackColor = SystemColors.ControlDark;
			butDisplayEdit.ForeColor = Color.Yellow;
			butDisplayEdit.TextAlign = ContentAlignment.MiddleRight;
            butDisplayEdit.Dock = DockStyle.Left;
			butDisplayEdit.Text = "<...Thanks...>";
			// One button instance serves every row of the column, so the handler cannot learn the
			// row from sender and reads FocusCell instead.
			butDisplayEdit.Click += new EventHandler(btnVert_Click);
			grdDispEdit.Cols["colDispEdit3rdParty"].ControlEditInfo.Control = butDisplayEdit;
		}

		private void btnVert_Click(object sender, EventArgs e)
		{
			// FocusCell's X is the column and its Y the row, in that order in the message.
			Point pos = grdDispEdit.FocusCell;
			labClickMsg.Text = "Clicked ---> Spalte " + pos.X + ", Zeile " + pos.Y;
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
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.grdDispEdit = new dalneVia.Grid();
			this.colDispEditNo = new dalneVia.GridCol();
			this.colDispEdit3rdParty = new dalneVia.GridCol();
			this.rowDispEditFixed = new dalneVia.GridRow();
			this.labClickMsg = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.label3.Location = new System.Drawing.Point(16, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(368, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "btnVert (3rd Party): Anzeige+Editieren";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grdDispEdit
			// 
			this.grdDispEdit.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {
																	 this.colDispEditNo,
																	 this.colDispEdit3rdParty});
			this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDispEdit.Location = new System.Drawing.Point(8, 24);
			this.grdDispEdit.Name = "grdDispEdit";
			this.grdDispEdit.PreferredRowHeight = 24;
			this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {
																	 this.rowDispEditFixed});
			this.grdDispEdit.SelectionType = dalneVia.eSelectionType.Single;
			this.grdDispEdit.Size = new System.Drawing.Size(376, 216);
			this.grdDispEdit.TabIndex = 3;
			// 
			// colDispEditNo
			// 
			this.colDispEditNo.AutoNumber = true;
			this.colDispEditNo.Fixed = true;
			this.colDispEditNo.Name = "colDispEditNo";
			this.colDispEditNo.Width = 25;
			this.colDispEditNo.WidthPercent = ((sbyte)(35));
			// 
			// colDispEdit3rdParty
			// 
			this.colDispEdit3rdParty.Name = "colDispEdit3rdParty";
			this.colDispEdit3rdParty.WidthPercent = ((sbyte)(100));
			this.colDispEdit3rdParty.WidthType = dalneVia.eWidthType.Percent;
			// 
			// rowDispEditFixed
			// 
			this.rowDispEditFixed.Fixed = true;
			this.rowDispEditFixed.Name = "rowDispEditFixed";
			// 
			// labClickMsg
			// 
			this.labClickMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labClickMsg.Location = new System.Drawing.Point(8, 248);
			this.labClickMsg.Name = "labClickMsg";
			this.labClickMsg.Size = new System.Drawing.Size(368, 16);
			this.labClickMsg.TabIndex = 5;
			this.labClickMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmCtrl3rdParty
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 261);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.labClickMsg,
																		  this.label3,
																		  this.grdDispEdit});
			this.Name = "frmCtrl3rdParty";
			this.Text = "frmCtrlUsercontrol";
			this.ResumeLayout(false);
		}
		#endregion

	}
}

/*
 * Edits one clsGridCar through a name text box, a sorted drop-down list, a colour swatch panel set
 * through a colour dialog, a date picker and a picture box. Reading myValue builds a new
 * clsGridCar from these controls, and writing it loads all five from one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace grdDemo.frm
{
	public class usrCar : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labName;
		private System.Windows.Forms.Label labStr;
		public System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label labBaujahr;
		public System.Windows.Forms.DateTimePicker dteBaujahr;
		private System.Windows.Forms.PictureBox picBild;
		private System.Windows.Forms.Button btnFarbe;
		public System.Windows.Forms.ComboBox cboHersteller;
		private System.Windows.Forms.Label labFarbe;
		private System.Windows.Forms.Panel pnlFarbe;
		private System.ComponentModel.Container components = null;

		#region Constructor
		public usrCar()
		{
			InitializeComponent(); 
		}
		#endregion

		#region Member
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Hersteller is the list's SelectedIndex, so it depends on the sorted item order and is -1
		/// when nothing is selected.
		/// </summary>
		public clsGridCar myValue {
			get {
				return new clsGridCar(this.txtName.Text, 
										this.cboHersteller.SelectedIndex, 
										this.pnlFarbe.BackColor, 
										this.dteBaujahr.Value, 
										this.picBild.Image ) ;
			}
			set {
				this.txtName.Text = value.Name ; 
				// An index outside -1 to Items.Count-1 throws, so the list must be filled before
				// assigning.
				this.cboHersteller.SelectedIndex = value.Hersteller ; 
				this.pnlFarbe.BackColor = value.Farbe ; 
				// A date before the picker's MinDate of 1972-01-01 throws
				// ArgumentOutOfRangeException.
				this.dteBaujahr.Value = value.Baujahr ; 
				this.picBild.Image = value.Bild ; 
			}
		}

		public override string Text {
			get {
				return this.txtName.Text ; 
			}
			set {
				System.Diagnostics.Debugger.Break() ; 
			}
		}
		#endregion


		#region Vom Windows-Formular-Designer generierter Code
		private void InitializeComponent()
		{
			this.labName = new System.Windows.Forms.Label();
			this.labStr = new System.Windows.Forms.Label();
			this.labFarbe = new System.Windows.Forms.Label();
			this.labBaujahr = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cboHersteller = new System.Windows.Forms.ComboBox();
			this.dteBaujahr = new System.Windows.Forms.DateTimePicker();
			this.picBild = new System.Windows.Forms.PictureBox();
			this.btnFarbe = new System.Windows.Forms.Button();
			this.pnlFarbe = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// labName
			// 
			this.labName.Location = new System.Drawing.Point(0, 8);
			this.labName.Name = "labName";
			this.labName.Size = new System.Drawing.Size(44, 12);
			this.labName.TabIndex = 0;
			this.labName.Text = "Name";
			// 
			// labStr
			// 
			this.labStr.Location = new System.Drawing.Point(0, 32);
			this.labStr.Name = "labStr";
			this.labStr.Size = new System.Drawing.Size(56, 12);
			this.labStr.TabIndex = 0;
			this.labStr.Text = "Hersteller";
			// 
			// labFarbe
			// 
			this.labFarbe.Location = new System.Drawing.Point(0, 52);
			this.labFarbe.Name = "labFarbe";
			this.labFarbe.Size = new System.Drawing.Size(44, 12);
			this.labFarbe.TabIndex = 1;
			this.labFarbe.Text = "Farbe";
			// 
			// labBaujahr
			// 
			this.labBaujahr.Location = new System.Drawing.Point(0, 76);
			this.labBaujahr.Name = "labBaujahr";
			this.labBaujahr.Size = new System.Drawing.Size(44, 12);
			this.labBaujahr.TabIndex = 2;
			this.labBaujahr.Text = "Baujahr";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(48, 0);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(112, 20);
			this.txtName.TabIndex = 3;
			this.txtName.Text = "";
			// 
			// cboHersteller
			// 
			this.cboHersteller.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboHersteller.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHersteller.Location = new System.Drawing.Point(48, 24);
			this.cboHersteller.Name = "cboHersteller";
			this.cboHersteller.Size = new System.Drawing.Size(112, 21);
			this.cboHersteller.Sorted = true;
			this.cboHersteller.TabIndex = 5;
			// 
			// dteBaujahr
			// 
			this.dteBaujahr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dteBaujahr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dteBaujahr.Location = new System.Drawing.Point(48, 72);
			this.dteBaujahr.MinDate = new System.DateTime(1972, 1, 1, 0, 0, 0, 0);
			this.dteBaujahr.Name = "dteBaujahr";
			this.dteBaujahr.Size = new System.Drawing.Size(112, 20);
			this.dteBaujahr.TabIndex = 8;
			// 
			// picBild
			// 
			this.picBild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picBild.Location = new System.Drawing.Point(168, 4);
			this.picBild.Name = "picBild";
			this.picBild.Size = new System.Drawing.Size(128, 84);
			this.picBild.TabIndex = 9;
			this.picBild.TabStop = false;
			// 
			// btnFarbe
			// 
			this.btnFarbe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFarbe.Location = new System.Drawing.Point(136, 48);
			this.btnFarbe.Name = "btnFarbe";
			this.btnFarbe.Size = new System.Drawing.Size(24, 20);
			this.btnFarbe.TabIndex = 7;
			this.btnFarbe.Text = "...";
			this.btnFarbe.Click += new System.EventHandler(this.btnFarbe_Click);
			// 
			// pnlFarbe
			// 
			this.pnlFarbe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlFarbe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlFarbe.Location = new System.Drawing.Point(48, 48);
			this.pnlFarbe.Name = "pnlFarbe";
			this.pnlFarbe.Size = new System.Drawing.Size(80, 20);
			this.pnlFarbe.TabIndex = 10;
			// 
			// usrCar
			// 
			this.Controls.Add(this.pnlFarbe);
			this.Controls.Add(this.btnFarbe);
			this.Controls.Add(this.picBild);
			this.Controls.Add(this.dteBaujahr);
			this.Controls.Add(this.cboHersteller);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.labBaujahr);
			this.Controls.Add(this.labFarbe);
			this.Controls.Add(this.labName);
			this.Controls.Add(this.labStr);
			this.Name = "usrCar";
			this.Size = new System.Drawing.Size(300, 92);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnFarbe_Click(object sender, System.EventArgs e)
		{
			ColorDialog objDlg = new ColorDialog() ; 
			// The dialog opens on the current swatch colour. Only OK changes the swatch; Cancel
			// keeps it.
			objDlg.Color = this.pnlFarbe.BackColor ; 
			objDlg.SolidColorOnly = true ; 

			if(objDlg.ShowDialog() == DialogResult.OK) 
				this.pnlFarbe.BackColor = objDlg.Color ; 
			
			objDlg.Dispose() ; 
		}
	}
}

/*
 * Fills one grid with 80 rows of random car records and shows and edits each through a usrCar user
 * control bound to its myValue property. Init is called after the constructor. It builds two
 * usrCar instances, one for display and one for editing, and loads both manufacturer combos from
 * the same list. It then sets custom edit keys and gives each non-fixed row a clsGridCar built
 * from random picks of model, manufacturer index, color, date and an image file under the
 * application's pics/cars folder.
 */
namespace grdDemo.frm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using dalneVia;

	public class frmCtrlUsercontrol : System.Windows.Forms.Form
	{
		private dalneVia.GridRow rowDispEditFixed;
		private dalneVia.GridCol colDispEditNo;
		private dalneVia.Grid grdDispEdit;
		private dalneVia.GridCol colDispEditUserctrl;

		private System.ComponentModel.Container components = null;

		public frmCtrlUsercontrol()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void Init()
		{
			const int anzahl = 80;
			usrCar dc;
			System.Random rnd = new Random();

			string startupPath = Application.StartupPath;

			string[] aModelle = new string[10] {"A170","Golf","320i","Beetle","Multivan","Carisma","Astra","Boxster","Chroma","C1"};
			string[] aHersteller = new string[10] {"VW","Opel","Mercedes","Fiat","Porsche","Toyota","Ford","Peugeot","Citroen","Renault"};
			string[] aFarbe = new string[10] {"Blau","Gelb","Schwarz","Grau","Weiß","Rot","Grün","Rosa","Lila","Dunkelgrau"};
			string[] aDatum = new string[10] {"1.1.1982","30.4.1983","10.10.1992","15.5.1994","6.12.1997","30.12.1999","2.7.2000","24.11.2002","17.3.2004","27.10.2005"};
			string[] aPics = new string[18] {"bmw1er_1","bmw3er_1","bmw5er_1","polo_1","polo_2","polo_3","golf_1","golf_2","passat_1","mb140_1","mb140_2","mbSlk_1","boxster_1","boxster_2","ka_1","ka_2","smart_1","smart_2"};

			dc = new usrCar();
			// Row height follows the user control's height plus 4 pixels; for example, a 100-pixel
			// control gives 104-pixel rows.
			grdDispEdit.PreferredRowHeight = dc.Height+4;
			// Existing rows, including the one the designer added, are removed before the 80 new
			// ones are added.
			grdDispEdit.Rows.Clear();
			grdDispEdit.AddRows(anzahl);
			dc.Dock = DockStyle.Fill;
			dc.BackColor = System.Drawing.SystemColors.Control; //*** nur wichtig falls benutzerdefinierte farben nicht verschw. sollen
			dc.cboHersteller.Items.AddRange(aHersteller);
			grdDispEdit.Cols["colDispEditUserctrl"].ControlDisplayInfo.Control = dc;
			grdDispEdit.Cols["colDispEditUserctrl"].ControlDisplayInfo.PropertyName = "myValue";

			////*************** fuer zweilides beispiel 
			dc = new usrCar();
			dc.Dock = DockStyle.Fill;
			dc.BackColor = System.Drawing.SystemColors.Control; //*** nur wichtig falls benutzerdefinierte farben nicht verschw. sollen
			dc.cboHersteller.Items.AddRange(aHersteller);
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.Control = dc;
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.PropertyName = "myValue";
			// Editing begins with Ctrl+F5, ends with Alt+F6 and is cancelled with Shift+F7.
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.KeyEditBegin.Key = System.Windows.Forms.Keys.F5;
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.KeyEditBegin.Modifier = System.Windows.Forms.Keys.Control;
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.KeyEditEnd.Key = System.Windows.Forms.Keys.F6;
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.KeyEditEnd.Modifier = System.Windows.Forms.Keys.Alt;
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.KeyEditCancel.Key = System.Windows.Forms.Keys.F7;
			grdDispEdit.Cols["colDispEditUserctrl"].ControlEditInfo.KeyEditCancel.Modifier = System.Windows.Forms.Keys.Shift;
			////*************** fuer zweilides beispiel

			foreach (GridRow row in this.grdDispEdit.Rows)
				if (!row.Fixed)
				{
					string modell;
					int hersteller;
					Color farbe;
					DateTime datum;
					Bitmap pic;

					modell = aModelle[rnd.Next(aModelle.Length)];
					// Stored as an index from 0 to 9 into aHersteller, the same list loaded into
					// both combos, rather than as the name.
					hersteller = rnd.Next(aHersteller.Length);
					farbe = Color.FromName(aFarbe[rnd.Next(aFarbe.Length)]);
					// Parsed with the de-DE culture so the strings read as day.month.year; for
					// example, 30.4.1983 is 30 April 1983.
					datum = System.DateTime.Parse(aDatum[rnd.Next(aDatum.Length)], new System.Globalization.CultureInfo("de-DE"));
					// A missing or unreadable image file makes the Bitmap constructor throw, which
					// stops Init partway through the rows.
					pic = new Bitmap(startupPath+@"/pics/cars/"+aPics[rnd.Next(aPics.Length)]+".jpg");
																													 
					row["colDispEditUserctrl"].Value = new clsGridCar(modell,hersteller,farbe,datum,pic);
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCtrlUsercontrol));
			this.grdDispEdit = new dalneVia.Grid();
			this.rowDispEditFixed = new dalneVia.GridRow();
			this.colDispEditNo = new dalneVia.GridCol();
			this.colDispEditUserctrl = new dalneVia.GridCol();
			this.SuspendLayout();
			// 
			// grdDispEdit
			// 
			this.grdDispEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grdDispEdit.BottomRow = this.rowDispEditFixed;
			this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {
            this.colDispEditNo,
            this.colDispEditUserctrl});
			this.grdDispEdit.ControlEditInfo.Control = null;
			this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDispEdit.LeftCol = this.colDispEditUserctrl;
			this.grdDispEdit.Location = new System.Drawing.Point(8, 8);
			this.grdDispEdit.Name = "grdDispEdit";
			this.grdDispEdit.PreferredRowHeight = 24;
			this.grdDispEdit.RightCol = this.colDispEditUserctrl;
			this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {
            this.rowDispEditFixed});
			this.grdDispEdit.SelectionType = dalneVia.eSelectionType.Row;
			this.grdDispEdit.Size = new System.Drawing.Size(296, 360);
			this.grdDispEdit.TabIndex = 3;
			this.grdDispEdit.TopRow = this.rowDispEditFixed;
			// 
			// rowDispEditFixed
			// 
			this.rowDispEditFixed.Fixed = true;
			this.rowDispEditFixed.Name = "rowDispEditFixed";
			// 
			// colDispEditNo
			// 
			this.colDispEditNo.AutoNumber = true;
			this.colDispEditNo.Fixed = true;
			this.colDispEditNo.Name = "colDispEditNo";
			this.colDispEditNo.Width = 25;
			this.colDispEditNo.WidthPercent = 35;
			// 
			// colDispEditUserctrl
			// 
			this.colDispEditUserctrl.Name = "colDispEditUserctrl";
			this.colDispEditUserctrl.WidthPercent = 100;
			this.colDispEditUserctrl.WidthType = dalneVia.eWidthType.Percent;
			// 
			// frmCtrlUsercontrol
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 373);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.grdDispEdit});
			this.Name = "frmCtrlUsercontrol";
			this.Text = "frmCtrlUsercontrol";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

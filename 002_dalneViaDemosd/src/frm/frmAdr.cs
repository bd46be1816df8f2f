/*
 * Shows address records in a grid, with an editor panel below for the selected record, and stores
 * the list in a binary file in the current directory. Init fills the header row from the column
 * names and calls DoLoad, which reads a row count and then that many clsAdr objects, each
 * displaying itself into a grid row. Selecting a row puts that row's Tag into vCurrAdr and shows
 * it in the editor. Leaving an edited field writes the editor back through clsAdr.Modify and
 * redisplays the row, or appends a new row when no record is current. A trailing row named rowLast
 * is the insertion point, and the sort and move handlers keep it at the end.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace grdDemo.frm {
	/// <summary>
	/// Address list with detail editor.
	/// </summary>
	public class frmAdr : System.Windows.Forms.Form {
		#region v-Var
		private System.Windows.Forms.Splitter splSplitter;
		internal System.Windows.Forms.TextBox txtFax;
		private dalneVia.GridCol colInternet;
		private System.Windows.Forms.Label labMobil;
		private dalneVia.GridCol colStadt;
		private System.Windows.Forms.Panel pnlListe;
		private System.Windows.Forms.MenuItem mnuCut;
		private dalneVia.GridCol colNachname;
		internal System.Windows.Forms.DateTimePicker dteGeburtstag;
		internal System.Windows.Forms.TextBox txtMobil;
		private System.Windows.Forms.GroupBox fraAdr;
		internal System.Windows.Forms.TextBox txtNachname;
		private System.Windows.Forms.Label labInternet;
		internal System.Windows.Forms.TextBox txtStadt;
		private dalneVia.GridCol colMittelfeld;
		private System.Windows.Forms.Button btnSave;
		private dalneVia.GridCol colPLZ;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.Panel pnlAdr;
		/// <summary>
		/// Record shown in the editor, taken from the selected row's Tag; null means the selected
		/// row holds no record, so the next field edit creates a new one.
		/// </summary>
		private clsAdr vCurrAdr;
		private System.Windows.Forms.MenuItem mnuPaste;
		internal System.Windows.Forms.TextBox txtTelefon;
		internal System.Windows.Forms.TextBox txtVorname;
		private System.Windows.Forms.Label labFax;
		private dalneVia.GridCol colStrasse;
		private System.Windows.Forms.Label LabMittelfeld;
		internal System.Windows.Forms.TextBox txtPLZ;
		private dalneVia.Grid grdList;
		private System.Windows.Forms.MenuItem mnuEdit;
		private dalneVia.GridCol colPostfach;
		private dalneVia.GridCol colMobil;
		private System.Windows.Forms.GroupBox fraAnschrift;
		private System.Windows.Forms.MenuItem mnuNew;
		private dalneVia.GridCol colEMail;
		internal System.Windows.Forms.TextBox txtPostfach;
		internal System.Windows.Forms.TextBox txtMittelfeld;
		private System.Windows.Forms.Label labStrasse;
		private System.Windows.Forms.Label labEmail;
		private dalneVia.GridCol colGeburtstag;
		private System.Windows.Forms.Label labNachname;
		/// <summary>
		/// Trailing row without a record; new and pasted records are inserted at its index, which
		/// pushes it down.
		/// </summary>
		private dalneVia.GridRow rowLast;
		internal System.Windows.Forms.ContextMenu mnuListe;
		private System.Windows.Forms.GroupBox fraKomm;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set by edits, paste and delete, cleared after load and save, and checked when the form
		/// closes.
		/// </summary>
		private bool vChanged;
		private System.Windows.Forms.MenuItem mnuCopy;
		private dalneVia.GridCol colNo;
		private System.Windows.Forms.ImageList imgImages;
		internal System.Windows.Forms.TextBox txtEmail;
		internal System.Windows.Forms.TextBox txtStrasse;
		private dalneVia.GridCol colTelefon;
		private dalneVia.GridCol colVorname;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.Label labVorname;
		internal System.Windows.Forms.TextBox txtInternet;
		private System.Windows.Forms.Label labGeburtstag;
		private dalneVia.GridRow rowTitle;
		private System.Windows.Forms.Label labTelefon;
		private dalneVia.GridCol colFax;
		private System.Windows.Forms.Label labStadt;
		private System.Windows.Forms.GroupBox fraSonstiges;
		private System.Windows.Forms.Label labPostfach;
		private System.Windows.Forms.Label labPLZ;
		#endregion

		#region v-Constructor
		public frmAdr() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			vCurrAdr = null;
		}
		#endregion

		#region v-Methods
		public void Init() {
			// Header text is each column's name without its first three characters, e.g.
			// colVorname gives Vorname; fixed columns such as colNo keep their own header.
			for (int i = grdList.FixedColCount; i < grdList.Cols.Count; i++)
				grdList.Cells[i, 0].Value = grdList.Cols[i].Name.Substring(3);
			DoLoad();
			// Selects the first row below the fixed rows; with no loaded records that row is
			// rowLast.
			grdList.Rows[grdList.FixedRowCount].Selected = true;
		}
		#endregion

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAdr));
			this.labPLZ = new System.Windows.Forms.Label();
			this.labPostfach = new System.Windows.Forms.Label();
			this.fraSonstiges = new System.Windows.Forms.GroupBox();
			this.labStadt = new System.Windows.Forms.Label();
			this.colFax = new dalneVia.GridCol();
			this.labTelefon = new System.Windows.Forms.Label();
			this.rowTitle = new dalneVia.GridRow();
			this.labGeburtstag = new System.Windows.Forms.Label();
			this.txtInternet = new System.Windows.Forms.TextBox();
			this.labVorname = new System.Windows.Forms.Label();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.colVorname = new dalneVia.GridCol();
			this.colTelefon = new dalneVia.GridCol();
			this.txtStrasse = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.imgImages = new System.Windows.Forms.ImageList(this.components);
			this.colNo = new dalneVia.GridCol();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.fraKomm = new System.Windows.Forms.GroupBox();
			this.mnuListe = new System.Windows.Forms.ContextMenu();
			this.rowLast = new dalneVia.GridRow();
			this.labNachname = new System.Windows.Forms.Label();
			this.colGeburtstag = new dalneVia.GridCol();
			this.labEmail = new System.Windows.Forms.Label();
			this.labStrasse = new System.Windows.Forms.Label();
			this.txtMittelfeld = new System.Windows.Forms.TextBox();
			this.txtPostfach = new System.Windows.Forms.TextBox();
			this.colEMail = new dalneVia.GridCol();
			this.mnuNew = new System.Windows.Forms.MenuItem();
			this.fraAnschrift = new System.Windows.Forms.GroupBox();
			this.colMobil = new dalneVia.GridCol();
			this.colPostfach = new dalneVia.GridCol();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.grdList = new dalneVia.Grid();
			this.txtPLZ = new System.Windows.Forms.TextBox();
			this.LabMittelfeld = new System.Windows.Forms.Label();
			this.colStrasse = new dalneVia.GridCol();
			this.labFax = new System.Windows.Forms.Label();
			this.txtVorname = new System.Windows.Forms.TextBox();
			this.txtTelefon = new System.Windows.Forms.TextBox();
			this.mnuPaste = new System.Windows.Forms.MenuItem();
			this.pnlAdr = new System.Windows.Forms.Panel();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.colPLZ = new dalneVia.GridCol();
			this.btnSave = new System.Windows.Forms.Button();
			this.colMittelfeld = new dalneVia.GridCol();
			this.txtStadt = new System.Windows.Forms.TextBox();
			this.labInternet = new System.Windows.Forms.Label();
			this.txtNachname = new System.Windows.Forms.TextBox();
			this.fraAdr = new System.Windows.Forms.GroupBox();
			this.txtMobil = new System.Windows.Forms.TextBox();
			this.dteGeburtstag = new System.Windows.Forms.DateTimePicker();
			this.colNachname = new dalneVia.GridCol();
			this.mnuCut = new System.Windows.Forms.MenuItem();
			this.pnlListe = new System.Windows.Forms.Panel();
			this.colStadt = new dalneVia.GridCol();
			this.labMobil = new System.Windows.Forms.Label();
			this.colInternet = new dalneVia.GridCol();
			this.txtFax = new System.Windows.Forms.TextBox();
			this.splSplitter = new System.Windows.Forms.Splitter();
			this.fraSonstiges.SuspendLayout();
			this.fraKomm.SuspendLayout();
			this.fraAnschrift.SuspendLayout();
			this.pnlAdr.SuspendLayout();
			this.fraAdr.SuspendLayout();
			this.pnlListe.SuspendLayout();
			this.SuspendLayout();
			// 
			// labPLZ
			// 
			this.labPLZ.Location = new System.Drawing.Point(8, 48);
			this.labPLZ.Name = "labPLZ";
			this.labPLZ.Size = new System.Drawing.Size(68, 17);
			this.labPLZ.TabIndex = 2;
			this.labPLZ.Text = "&PLZ";
			// 
			// labPostfach
			// 
			this.labPostfach.Location = new System.Drawing.Point(8, 72);
			this.labPostfach.Name = "labPostfach";
			this.labPostfach.Size = new System.Drawing.Size(68, 17);
			this.labPostfach.TabIndex = 6;
			this.labPostfach.Text = "&Postfach";
			// 
			// fraSonstiges
			// 
			this.fraSonstiges.Controls.Add(this.btnSave);
			this.fraSonstiges.Controls.Add(this.dteGeburtstag);
			this.fraSonstiges.Controls.Add(this.labGeburtstag);
			this.fraSonstiges.Location = new System.Drawing.Point(292, 160);
			this.fraSonstiges.Name = "fraSonstiges";
			this.fraSonstiges.Size = new System.Drawing.Size(236, 60);
			this.fraSonstiges.TabIndex = 3;
			this.fraSonstiges.TabStop = false;
			this.fraSonstiges.Text = "Sonstiges";
			// 
			// labStadt
			// 
			this.labStadt.Location = new System.Drawing.Point(116, 48);
			this.labStadt.Name = "labStadt";
			this.labStadt.Size = new System.Drawing.Size(44, 17);
			this.labStadt.TabIndex = 4;
			this.labStadt.Text = "Stadt";
			this.labStadt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// colFax
			// 
			this.colFax.Name = "colFax";
			// 
			// labTelefon
			// 
			this.labTelefon.Location = new System.Drawing.Point(8, 28);
			this.labTelefon.Name = "labTelefon";
			this.labTelefon.Size = new System.Drawing.Size(68, 17);
			this.labTelefon.TabIndex = 0;
			this.labTelefon.Text = "&Telefon";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// labGeburtstag
			// 
			this.labGeburtstag.Location = new System.Drawing.Point(8, 28);
			this.labGeburtstag.Name = "labGeburtstag";
			this.labGeburtstag.Size = new System.Drawing.Size(72, 17);
			this.labGeburtstag.TabIndex = 0;
			this.labGeburtstag.Text = "&Geburtstag";
			// 
			// txtInternet
			// 
			this.txtInternet.Location = new System.Drawing.Point(60, 96);
			this.txtInternet.MaxLength = 25;
			this.txtInternet.Name = "txtInternet";
			this.txtInternet.Size = new System.Drawing.Size(164, 23);
			this.txtInternet.TabIndex = 7;
			this.txtInternet.Text = "";
			this.txtInternet.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// labVorname
			// 
			this.labVorname.Location = new System.Drawing.Point(8, 28);
			this.labVorname.Name = "labVorname";
			this.labVorname.Size = new System.Drawing.Size(68, 17);
			this.labVorname.TabIndex = 0;
			this.labVorname.Text = "&Vorname";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.Text = "-";
			// 
			// colVorname
			// 
			this.colVorname.Name = "colVorname";
			// 
			// colTelefon
			// 
			this.colTelefon.Name = "colTelefon";
			// 
			// txtStrasse
			// 
			this.txtStrasse.Location = new System.Drawing.Point(72, 20);
			this.txtStrasse.MaxLength = 15;
			this.txtStrasse.Name = "txtStrasse";
			this.txtStrasse.Size = new System.Drawing.Size(200, 23);
			this.txtStrasse.TabIndex = 1;
			this.txtStrasse.Text = "";
			this.txtStrasse.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(60, 120);
			this.txtEmail.MaxLength = 25;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(164, 23);
			this.txtEmail.TabIndex = 9;
			this.txtEmail.Text = "";
			this.txtEmail.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// imgImages
			// 
			this.imgImages.ImageSize = new System.Drawing.Size(16, 16);
			this.imgImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgImages.ImageStream")));
			this.imgImages.TransparentColor = System.Drawing.SystemColors.Window;
			// 
			// colNo
			// 
			this.colNo.AutoNumber = true;
			this.colNo.Fixed = true;
			this.colNo.Name = "colNo";
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 1;
			this.mnuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.mnuCopy.Text = "Kopieren";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// fraKomm
			// 
			this.fraKomm.Controls.Add(this.txtEmail);
			this.fraKomm.Controls.Add(this.labEmail);
			this.fraKomm.Controls.Add(this.txtInternet);
			this.fraKomm.Controls.Add(this.labInternet);
			this.fraKomm.Controls.Add(this.txtFax);
			this.fraKomm.Controls.Add(this.labFax);
			this.fraKomm.Controls.Add(this.txtTelefon);
			this.fraKomm.Controls.Add(this.labTelefon);
			this.fraKomm.Controls.Add(this.txtMobil);
			this.fraKomm.Controls.Add(this.labMobil);
			this.fraKomm.Location = new System.Drawing.Point(292, 0);
			this.fraKomm.Name = "fraKomm";
			this.fraKomm.Size = new System.Drawing.Size(236, 156);
			this.fraKomm.TabIndex = 2;
			this.fraKomm.TabStop = false;
			this.fraKomm.Text = "Kommunikation";
			// 
			// mnuListe
			// 
			this.mnuListe.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuCut,
																					 this.mnuCopy,
																					 this.mnuPaste,
																					 this.mnuDelete,
																					 this.menuItem5,
																					 this.mnuNew,
																					 this.mnuEdit});
			this.mnuListe.Popup += new System.EventHandler(this.mnuListe_Popup);
			// 
			// rowLast
			// 
			this.rowLast.Name = "rowLast";
			// 
			// labNachname
			// 
			this.labNachname.Location = new System.Drawing.Point(8, 52);
			this.labNachname.Name = "labNachname";
			this.labNachname.Size = new System.Drawing.Size(68, 17);
			this.labNachname.TabIndex = 2;
			this.labNachname.Text = "&Nachname";
			// 
			// colGeburtstag
			// 
			this.colGeburtstag.FormatString = "dd.MM.yyyy";
			this.colGeburtstag.Name = "colGeburtstag";
			// 
			// labEmail
			// 
			this.labEmail.Location = new System.Drawing.Point(8, 124);
			this.labEmail.Name = "labEmail";
			this.labEmail.Size = new System.Drawing.Size(68, 17);
			this.labEmail.TabIndex = 8;
			this.labEmail.Text = "&E-Mail";
			// 
			// labStrasse
			// 
			this.labStrasse.Location = new System.Drawing.Point(8, 24);
			this.labStrasse.Name = "labStrasse";
			this.labStrasse.Size = new System.Drawing.Size(68, 17);
			this.labStrasse.TabIndex = 0;
			this.labStrasse.Text = "Straße";
			// 
			// txtMittelfeld
			// 
			this.txtMittelfeld.Location = new System.Drawing.Point(88, 72);
			this.txtMittelfeld.MaxLength = 15;
			this.txtMittelfeld.Name = "txtMittelfeld";
			this.txtMittelfeld.Size = new System.Drawing.Size(184, 23);
			this.txtMittelfeld.TabIndex = 5;
			this.txtMittelfeld.Text = "";
			this.txtMittelfeld.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// txtPostfach
			// 
			this.txtPostfach.Location = new System.Drawing.Point(72, 68);
			this.txtPostfach.MaxLength = 15;
			this.txtPostfach.Name = "txtPostfach";
			this.txtPostfach.Size = new System.Drawing.Size(200, 23);
			this.txtPostfach.TabIndex = 7;
			this.txtPostfach.Text = "";
			this.txtPostfach.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// colEMail
			// 
			this.colEMail.Name = "colEMail";
			// 
			// mnuNew
			// 
			this.mnuNew.Index = 5;
			this.mnuNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mnuNew.Text = "Neu";
			this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// fraAnschrift
			// 
			this.fraAnschrift.Controls.Add(this.txtPLZ);
			this.fraAnschrift.Controls.Add(this.labPLZ);
			this.fraAnschrift.Controls.Add(this.txtStrasse);
			this.fraAnschrift.Controls.Add(this.labStrasse);
			this.fraAnschrift.Controls.Add(this.txtPostfach);
			this.fraAnschrift.Controls.Add(this.labPostfach);
			this.fraAnschrift.Controls.Add(this.labStadt);
			this.fraAnschrift.Controls.Add(this.txtStadt);
			this.fraAnschrift.Location = new System.Drawing.Point(4, 116);
			this.fraAnschrift.Name = "fraAnschrift";
			this.fraAnschrift.Size = new System.Drawing.Size(280, 104);
			this.fraAnschrift.TabIndex = 1;
			this.fraAnschrift.TabStop = false;
			this.fraAnschrift.Text = "An&schrift";
			// 
			// colMobil
			// 
			this.colMobil.Name = "colMobil";
			// 
			// colPostfach
			// 
			this.colPostfach.Name = "colPostfach";
			// 
			// mnuEdit
			// 
			this.mnuEdit.Index = 6;
			this.mnuEdit.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			this.mnuEdit.Text = "Ändern";
			this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
			// 
			// grdList
			// 
			this.grdList.BackColorCell = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.grdList.BackColorCellGradient = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.grdList.BackColorFixedGradient = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.grdList.BackColorRowAlternate = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.grdList.CellFrameType = dalneVia.eCellFrameType.Flat;
			this.grdList.CellFrameWidth = 2;
			this.grdList.CellGradientMode = dalneVia.eGradientMode.Vertical;
			this.grdList.CellHomeVisible = true;
			this.grdList.Cols.AddRange(new object[] {
														this.colNo,
														this.colVorname,
														this.colNachname,
														this.colMittelfeld,
														this.colStrasse,
														this.colPLZ,
														this.colStadt,
														this.colPostfach,
														this.colTelefon,
														this.colFax,
														this.colMobil,
														this.colInternet,
														this.colEMail,
														this.colGeburtstag});
			this.grdList.ContextMenu = this.mnuListe;
			this.grdList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdList.FixedColType = dalneVia.eFixedColType.Sortable | dalneVia.eFixedColType.Moveable | dalneVia.eFixedColType.Sizeable;
			this.grdList.FixedGradientMode = dalneVia.eGradientMode.Vertical;
			this.grdList.FixedRowType = dalneVia.eFixedRowType.Moveable | dalneVia.eFixedRowType.Sizeable;
			this.grdList.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdList.HideSelection = dalneVia.eHighlight.Focused;
			this.grdList.Location = new System.Drawing.Point(0, 0);
			this.grdList.Name = "grdList";
			this.grdList.Rows.AddRange(new object[] {
														this.rowTitle,
														this.rowLast});
			this.grdList.Scrollbar = dalneVia.eScrollbar.Both;
			this.grdList.ScrollbarVisible = dalneVia.eScrollbarVisible.Required;
			this.grdList.Size = new System.Drawing.Size(598, 135);
			this.grdList.StringAlignVert = dalneVia.eContentAlign.Center;
			this.grdList.TabIndex = 0;
			this.grdList.AfterSelectionChange += new dalneVia.OnAfterSelectionChange(this.grdList_AfterSelectionChange);
			this.grdList.BeforeColumnSort += new dalneVia.OnBeforeColumnSort(this.grdList_BeforeColumnSort);
			this.grdList.AfterColumnSort += new dalneVia.OnAfterColumnSort(this.grdList_AfterColumnSort);
			this.grdList.BeforeRowMove += new dalneVia.OnBeforeRowMove(this.grdList_BeforeRowMove);
			// 
			// txtPLZ
			// 
			this.txtPLZ.Location = new System.Drawing.Point(72, 44);
			this.txtPLZ.MaxLength = 6;
			this.txtPLZ.Name = "txtPLZ";
			this.txtPLZ.Size = new System.Drawing.Size(48, 23);
			this.txtPLZ.TabIndex = 3;
			this.txtPLZ.Text = "";
			this.txtPLZ.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// LabMittelfeld
			// 
			this.LabMittelfeld.Location = new System.Drawing.Point(8, 76);
			this.LabMittelfeld.Name = "LabMittelfeld";
			this.LabMittelfeld.Size = new System.Drawing.Size(68, 17);
			this.LabMittelfeld.TabIndex = 4;
			this.LabMittelfeld.Text = "&Mittelfeld";
			// 
			// colStrasse
			// 
			this.colStrasse.Name = "colStrasse";
			// 
			// labFax
			// 
			this.labFax.Location = new System.Drawing.Point(8, 52);
			this.labFax.Name = "labFax";
			this.labFax.Size = new System.Drawing.Size(68, 17);
			this.labFax.TabIndex = 2;
			this.labFax.Text = "Fa&x";
			// 
			// txtVorname
			// 
			this.txtVorname.Location = new System.Drawing.Point(88, 24);
			this.txtVorname.MaxLength = 15;
			this.txtVorname.Name = "txtVorname";
			this.txtVorname.Size = new System.Drawing.Size(184, 23);
			this.txtVorname.TabIndex = 1;
			this.txtVorname.Text = "";
			this.txtVorname.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// txtTelefon
			// 
			this.txtTelefon.Location = new System.Drawing.Point(60, 24);
			this.txtTelefon.MaxLength = 15;
			this.txtTelefon.Name = "txtTelefon";
			this.txtTelefon.Size = new System.Drawing.Size(164, 23);
			this.txtTelefon.TabIndex = 1;
			this.txtTelefon.Text = "";
			this.txtTelefon.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// mnuPaste
			// 
			this.mnuPaste.Index = 2;
			this.mnuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.mnuPaste.Text = "Einfügen";
			this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			// 
			// pnlAdr
			// 
			this.pnlAdr.Controls.Add(this.fraAnschrift);
			this.pnlAdr.Controls.Add(this.fraSonstiges);
			this.pnlAdr.Controls.Add(this.fraKomm);
			this.pnlAdr.Controls.Add(this.fraAdr);
			this.pnlAdr.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlAdr.Location = new System.Drawing.Point(0, 143);
			this.pnlAdr.Name = "pnlAdr";
			this.pnlAdr.Size = new System.Drawing.Size(598, 228);
			this.pnlAdr.TabIndex = 2;
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 3;
			this.mnuDelete.Text = "Löschen";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// colPLZ
			// 
			this.colPLZ.Name = "colPLZ";
			// 
			// btnSave
			// 
			this.btnSave.ImageIndex = 0;
			this.btnSave.ImageList = this.imgImages;
			this.btnSave.Location = new System.Drawing.Point(204, 32);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(28, 24);
			this.btnSave.TabIndex = 2;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// colMittelfeld
			// 
			this.colMittelfeld.Name = "colMittelfeld";
			// 
			// txtStadt
			// 
			this.txtStadt.Location = new System.Drawing.Point(164, 44);
			this.txtStadt.MaxLength = 15;
			this.txtStadt.Name = "txtStadt";
			this.txtStadt.Size = new System.Drawing.Size(108, 23);
			this.txtStadt.TabIndex = 5;
			this.txtStadt.Text = "";
			this.txtStadt.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// labInternet
			// 
			this.labInternet.Location = new System.Drawing.Point(8, 100);
			this.labInternet.Name = "labInternet";
			this.labInternet.Size = new System.Drawing.Size(68, 17);
			this.labInternet.TabIndex = 6;
			this.labInternet.Text = "&Internet";
			// 
			// txtNachname
			// 
			this.txtNachname.Location = new System.Drawing.Point(88, 48);
			this.txtNachname.MaxLength = 15;
			this.txtNachname.Name = "txtNachname";
			this.txtNachname.Size = new System.Drawing.Size(184, 23);
			this.txtNachname.TabIndex = 3;
			this.txtNachname.Text = "";
			this.txtNachname.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// fraAdr
			// 
			this.fraAdr.Controls.Add(this.txtNachname);
			this.fraAdr.Controls.Add(this.labNachname);
			this.fraAdr.Controls.Add(this.txtVorname);
			this.fraAdr.Controls.Add(this.labVorname);
			this.fraAdr.Controls.Add(this.txtMittelfeld);
			this.fraAdr.Controls.Add(this.LabMittelfeld);
			this.fraAdr.Location = new System.Drawing.Point(4, 0);
			this.fraAdr.Name = "fraAdr";
			this.fraAdr.Size = new System.Drawing.Size(280, 108);
			this.fraAdr.TabIndex = 0;
			this.fraAdr.TabStop = false;
			this.fraAdr.Text = "Adresse";
			// 
			// txtMobil
			// 
			this.txtMobil.Location = new System.Drawing.Point(60, 72);
			this.txtMobil.MaxLength = 15;
			this.txtMobil.Name = "txtMobil";
			this.txtMobil.Size = new System.Drawing.Size(164, 23);
			this.txtMobil.TabIndex = 5;
			this.txtMobil.Text = "";
			this.txtMobil.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// dteGeburtstag
			// 
			this.dteGeburtstag.CustomFormat = "dd.MMM.yyyy";
			this.dteGeburtstag.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dteGeburtstag.Location = new System.Drawing.Point(80, 24);
			this.dteGeburtstag.MaxDate = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
			this.dteGeburtstag.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dteGeburtstag.Name = "dteGeburtstag";
			this.dteGeburtstag.Size = new System.Drawing.Size(100, 23);
			this.dteGeburtstag.TabIndex = 1;
			this.dteGeburtstag.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// colNachname
			// 
			this.colNachname.Name = "colNachname";
			// 
			// mnuCut
			// 
			this.mnuCut.Index = 0;
			this.mnuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.mnuCut.Text = "Ausschneiden";
			this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
			// 
			// pnlListe
			// 
			this.pnlListe.Controls.Add(this.grdList);
			this.pnlListe.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlListe.Location = new System.Drawing.Point(0, 0);
			this.pnlListe.Name = "pnlListe";
			this.pnlListe.Size = new System.Drawing.Size(598, 135);
			this.pnlListe.TabIndex = 0;
			// 
			// colStadt
			// 
			this.colStadt.Name = "colStadt";
			// 
			// labMobil
			// 
			this.labMobil.Location = new System.Drawing.Point(8, 76);
			this.labMobil.Name = "labMobil";
			this.labMobil.Size = new System.Drawing.Size(68, 17);
			this.labMobil.TabIndex = 4;
			this.labMobil.Text = "M&obil";
			// 
			// colInternet
			// 
			this.colInternet.Name = "colInternet";
			// 
			// txtFax
			// 
			this.txtFax.Location = new System.Drawing.Point(60, 48);
			this.txtFax.MaxLength = 15;
			this.txtFax.Name = "txtFax";
			this.txtFax.Size = new System.Drawing.Size(164, 23);
			this.txtFax.TabIndex = 3;
			this.txtFax.Text = "";
			this.txtFax.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Validating);
			// 
			// splSplitter
			// 
			this.splSplitter.BackColor = System.Drawing.Color.LightGray;
			this.splSplitter.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splSplitter.Location = new System.Drawing.Point(0, 135);
			this.splSplitter.Name = "splSplitter";
			this.splSplitter.Size = new System.Drawing.Size(598, 8);
			this.splSplitter.TabIndex = 1;
			this.splSplitter.TabStop = false;
			// 
			// frmAdr
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(604, 377);
			this.Controls.Add(this.pnlListe);
			this.Controls.Add(this.splSplitter);
			this.Controls.Add(this.pnlAdr);
			this.DockPadding.Bottom = 6;
			this.DockPadding.Right = 6;
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "frmAdr";
			this.Text = "Adressen";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAdr_Closing);
			this.fraSonstiges.ResumeLayout(false);
			this.fraKomm.ResumeLayout(false);
			this.fraAnschrift.ResumeLayout(false);
			this.pnlAdr.ResumeLayout(false);
			this.fraAdr.ResumeLayout(false);
			this.pnlListe.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmAdr_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Yes saves and then closes, No closes without saving, Cancel keeps the form open.
			if(vChanged) {
				DialogResult vResult = MessageBox.Show(this, "Änderungen speichern ?", "Speichern...",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				if(vResult == DialogResult.Yes)
					btnSave_Click(this, new System.EventArgs());
				if(vResult == DialogResult.Cancel)
					e.Cancel = true;
			}
		}

		private void DoLoad() {
			// Path depends on the process's current directory at call time, not on where the
			// executable lies.
			string vPathToFile = System.Environment.CurrentDirectory + "\\tblAdr.dat";
			BinaryFormatter vFormatter = new BinaryFormatter();
			FileStream	vStreamRead = null;
			try {
				int vRows;
				vStreamRead = new FileStream(vPathToFile, FileMode.Open);
				// File layout is an int count followed by that many serialized clsAdr objects, the
				// order btnSave_Click writes them in.
				vRows = (int)vFormatter.Deserialize(vStreamRead);
				// All rows are inserted at once directly after the fixed rows, so rowLast stays
				// last; record i fills row FixedRowCount + i.
				grdList.AddRows(vRows, grdList.FixedRowCount);
				for(int i = 0; i < vRows; i++) {
					clsAdr x = (clsAdr)vFormatter.Deserialize(vStreamRead);
					x.Display(grdList, grdList.FixedRowCount + i);
				}
				vChanged = false;
			}
			catch(FileNotFoundException) {}
			catch(Exception ex) {
				MessageBox.Show(this, ex.Message, "Laden...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally {
				if(vStreamRead != null) vStreamRead.Close();
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e) {
			clsAdr w;
			// Count excludes the fixed rows and rowLast; e.g. one title row, three records and
			// rowLast make 5 rows, giving 3.
			int vRows = grdList.Rows.Count - grdList.FixedRowCount - 1;
			string vPathToFile = System.Environment.CurrentDirectory + "\\tblAdr.dat";
			BinaryFormatter vFormatter = new BinaryFormatter();
			FileStream	vStreamWrite = new FileStream(vPathToFile, FileMode.OpenOrCreate);
			try {
				vFormatter.Serialize(vStreamWrite, vRows);
				for(int i = 0; i < grdList.Rows.Count; i++) {
					// Rows without a Tag, such as the title row and rowLast, are not written.
					if(grdList.Rows[i].Tag != null) {
						w = grdList.Rows[i].Tag as clsAdr;
						vFormatter.Serialize(vStreamWrite, w);
					}
				}
			}
			finally {
				vStreamWrite.Close();
			}
			vChanged = false;
		}

		private void txt_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			bool AddOrModify = false;

			// A TextBox counts only when it is not empty, while the date picker always counts, so
			// leaving an empty field on rowLast adds no record.
			if(sender.GetType() == typeof(TextBox)) {
				if(((TextBox)sender).Text != "") AddOrModify = true;
			} else if(sender.GetType() == typeof(DateTimePicker)) AddOrModify = true;

			if(AddOrModify) {
				int vNewRow;

				// No current record: create one at rowLast's index, fill it from the editor and
				// select its row, so the record becomes current and later fields update it.
				if(vCurrAdr == null) {
					vNewRow = grdList.Rows["rowLast"].Row;
					grdList.AddRows(1, vNewRow);
					vCurrAdr = new clsAdr();
					vCurrAdr.Modify(this);
					vCurrAdr.Display(grdList, vNewRow);
					grdList.Selection.Clear();
					grdList.Rows[vNewRow].Selected = true;
				} else if(grdList.Selection.Rows.Count > 0){
					vNewRow = grdList.Selection.Rows[0].Row;
					vCurrAdr.Modify(this);
					vCurrAdr.Display(grdList, vNewRow);
				}
				vChanged = true;
			}
		}

		private void mnuListe_Popup(object sender, System.EventArgs e) {
			bool IsEmpty = false;

			// Every item except paste is enabled; paste is enabled only when the clipboard holds a
			// clsAdr.
			mnuCopy.Enabled = mnuCut.Enabled = mnuEdit.Enabled	= mnuDelete.Enabled = !IsEmpty;
			IDataObject vData		= Clipboard.GetDataObject();
			mnuPaste.Enabled		= vData != null && vData.GetDataPresent(typeof(clsAdr));
		}

		private void mnuCut_Click(object sender, System.EventArgs e) {
			// Copy runs first so the clipboard has the record before its row is removed.
			mnuCopy_Click(sender, e);
			mnuDelete_Click(sender, e);
		}

		private void mnuCopy_Click(object sender, System.EventArgs e) {
			// Does nothing when the selected row holds no record.
			if(vCurrAdr != null) Clipboard.SetDataObject(new DataObject(((ICloneable)vCurrAdr).Clone()));
		}

		private void mnuPaste_Click(object sender, System.EventArgs e) {
			if(Clipboard.GetDataObject().GetDataPresent(typeof(clsAdr))) {
				int vNewRow = grdList.Rows["rowLast"].Row;
				ICloneable vClipAdr = (ICloneable)Clipboard.GetDataObject().GetData(typeof(clsAdr));
				// Each paste clones the clipboard object, giving its own record, which is inserted
				// just above rowLast.
				clsAdr vNewAdr = (clsAdr)vClipAdr.Clone();
				grdList.AddRows(1, vNewRow);
				vNewAdr.Display(grdList, vNewRow);
				grdList.Selection.Rows.Clear();
				grdList.Rows[vNewRow].Selected = true;
				vChanged = true;
			}
		}

		private void mnuDelete_Click(object sender, System.EventArgs e) {
			if(grdList.Selection.Rows.Count > 0 &&
				grdList.Selection.Rows[0].Name != "rowLast") {
				grdList.Rows.Remove(grdList.Selection.Rows[0]);
			}
			// Afterwards the first data row is selected, which is rowLast once the list is empty.
			grdList.Rows[grdList.FixedRowCount].Selected = true;
			vChanged = true;
		}

		private void mnuNew_Click(object sender, System.EventArgs e) {
			grdList.Selection.Clear();
			// rowLast holds no record, so once it is selected the editor's input is treated as a
			// new address.
			grdList.Rows["rowLast"].Selected = true;
			txtVorname.Focus();
		}

		private void mnuEdit_Click(object sender, System.EventArgs e) {
			txtVorname.Focus();
		}

		private void grdList_BeforeColumnSort(object sender, dalneVia.BeforeColumnSortEventArgs e) {
			// The last row, rowLast, is taken out so it is not sorted among the records;
			// AfterColumnSort appends and renames a fresh one.
			grdList.Rows.RemoveAt(grdList.Rows.Count - 1);
		}

		private void grdList_AfterColumnSort(object sender, dalneVia.AfterColumnSortEventArgs e) {
			grdList.AddRows(1);
			grdList.Rows[grdList.Rows.Count - 1].Name = "rowLast";
			grdList.Selection.Clear();
			grdList.Rows[grdList.FixedRowCount].Selected = true;
		}

		private void grdList_BeforeRowMove(object sender, dalneVia.BeforeRowMoveEventArgs e) {
			// Moving rowLast is refused, which keeps it at the end.
			e.Cancel = grdList.Rows[e.Row].Name == "rowLast";
		}

		private void grdList_AfterSelectionChange(object sender, dalneVia.AfterSelectionChangeEventArgs e) {
			// A row without a record displays a new empty clsAdr, which blanks the editor fields.
			vCurrAdr = (clsAdr)grdList.Rows[e.Row].Tag;
			if(vCurrAdr == null) new clsAdr().Display(this);
			else vCurrAdr.Display(this);
		}
	}
}

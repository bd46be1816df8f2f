/*
 * Fills a dalneVia grid with twenty sample invoice lines and gives each editable column one editor
 * control shared by all its rows. The constructor only builds the layout through
 * InitializeComponent, so Init has to run afterwards. Init sets the row height, adds 20 data rows
 * below the fixed header row, attaches a TextBox, NumericUpDowns, ComboBoxes and a DateTimePicker
 * as column editors, and writes random values. The quantity, weight and unit-price editors all
 * report changes to nmc_ValueChanged, which finds the focused cell and recomputes that row's total
 * as quantity times unit price.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Zusammenfassung für frmCtrlPosition.
	/// </summary>
	public class frmCtrlPosition : Form
	{
		private Label label1;
		private GridRow rowDispFixed;
		private GridCol colPosNo;
		private GridCol colPosMenge;
		private Grid grdPos;
		private GridCol colPosME;
		private GridCol colPosText;
		private GridCol colPosPE;
		private GridCol colPosGewicht;
		private GridCol colPosEinzel;
		private GridCol colPosGesamt;
		private GridCol colPosLiefDatum;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Initialisiert eine neue Instanz der Klasse frmCtrlPosition.
		/// </summary>
		/// <remarks>
		/// Der Konstruktor initialisiert die Komponenten des Fensters.
		/// </remarks>
		public frmCtrlPosition()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Initialisiert die Objekte der Grid
		/// </summary>
		public void Init()
		{
			// Random is created on each call with the default time-based seed, so each Init
			// produces different quantities, units, prices and dates.
			Random rnd=new Random();

			// Textbox
			TextBox txt;
			// Numerisches Updown
			NumericUpDown nmc;
			// ComboBox
			ComboBox cmb;
			// Datumsauswahl
			DateTimePicker dtp;

			// kleine Tabelle mit Anzeige von einigen Controls
			string[] s = {"Stk.","kg","mtr.","Tafel","Sack","Std.","qm","lfdm.","ltr.","Pckg.","cbm"};
			// Candidate quantities; each one is at or below the quantity editor's Maximum of 100
			// set further down.
			int[]    i = {1,2,5,10,20,25,100};
			// Twenty descriptions, one per row added by AddRows(20); the fill loop writes row k+1
			// for each entry, so this array's length has to stay within the number of added rows.
			string[] t = {"Amiga 1000, 68000, Tastatur, Maus, 512 kByte RAM, Diskette 3.5\", Kickstart 1.1, Workbench 1.2",
							 "IBM PC XT, 8088, 4.77 Mhz, 512 kByte RAM, Diskette 5.25\"",
							 "Apple Macintosh, 68000 8 Mhz, Diskette 3.5\" 800 kByte, MacOs, Finder",
							 "Atari ST, 68000 8 Mhz, Diskette 3.5\", TOS 1.0, GEM",
							 "Netzwerkkabel, CAT 5, Twisted Pair 2xRJ45, Länge 5 mtr.",
							 "Modem, 56k, seriell, Fabrikat Acer, Protokoll V.92",
							 "DVD-RW, Rohling, 25 Stk. Spindel, 4.7 Gbyte, 4x Speed",
							 "Drucker, 9 Nadel, Fabrikat Commodore, Typ MPS801",
							 "Netzwerkkarte, Fabrikat DLink, Ethernet 10/100 MBit, PCI32, LED-Anzeige",
							 "CPU, Fabrikat AMD, Typ Athon 64, 3000+, Sockel 939, 512 KByte L2-Cache",
							 "Festplatte, Fabrikat Western Digital, Typ WD360GD, 8 MByte Cache, 10.000 U/Min., Anschluß Serial-ATA, 3.55\", 1/3 Bauhöhe",
							 "Grafikkarte, 256 MByte GDDR3-SDRAM, AGP 8x, Proz. ATI Radeon X700 pro, TV-Out Schnittstelle",
							 "Arbeitsspeicher, 1024 MByte, Fabrikat Infinion, DDR-PC400, ECC, CL3, DRAM, Bauform DIMM 184-PIN",
							 "Betriebssystem, Linux, Fabrikat Suse, Version 9.3 Prof., 5 DVD's, Handbuch",
							 "DVB-T Receiver, Fabrikat Siemens, Typ M740 AV, Dual DVB-T Tuner, Fernbedienung, Ethernet, USB",
							 "Digitalkamera, Fabrikat Canon, Typ IXUS i5, 5 MPixel, SD-Karte 32 MB, eingebauter Blitz, 1.5\" Farbdisplay, Gewicht 100g",
							 "Speicherkarte, Fabrikat Corsair, 1024 MByte, Geschw. 40fach, Flash",
							 "DVD-Brenner, Fabrikat BenQ, DVD±RW-Laufwerk, IDE-Schnittstelle, Intern, CD:24x/ DVD:4x, Cache 2MByte",
							 "Motherboard, Fabrikat Asus, Typ A8N-SLI, Chipsatz nForce4, Sockel 939, ATA133+SATA150, Gigabit-Ethernet",
							 "Soundkarte, Fabrikat Creative, Typ Live 24Bit PCI, 7.1 Surround, DAC 24 Bit",
		                     };

			// Raised from the 24 set in InitializeComponent, before the 20 data rows are added.
			grdPos.PreferredRowHeight = 44;
			grdPos.AddRows(20);

			//////////////////////////////////////////////////////////
			txt = new TextBox();
			// One TextBox serves every row of the text column; it fills the cell without a border,
			// and the column's padding is set to zero below.
			txt.Dock = DockStyle.Fill;
			txt.BorderStyle = BorderStyle.None;
			txt.ScrollBars = ScrollBars.Vertical;
			txt.Multiline = true;
			txt.AcceptsReturn = true;

			// Row 0 is the fixed header row rowDispFixed, so writing there sets the column
			// caption; data rows start at 1.
			grdPos["colPosText", 0].Value = "Text";
			grdPos.Cols["colPosText"].CellPadding.All = 0;
			grdPos.Cols["colPosText"].ControlEditInfo.Control = txt;
			grdPos.Cols["colPosText"].ControlEditInfo.PropertyName = "Text";

			// Rows 1 to 4 get growing font sizes, 10 to 24 point, while the other rows keep the
			// grid's 8.25 pt Tahoma.
			grdPos["colPosText", 1].Font = new Font("Tahoma", 10);
			grdPos["colPosText", 2].Font = new Font("Tahoma", 12);
			grdPos["colPosText", 3].Font = new Font("Tahoma", 16);
			grdPos["colPosText", 4].Font = new Font("Tahoma", 24);

			//////////////////////////////////////////////////////////

			nmc = new NumericUpDown();
			nmc.Dock = DockStyle.Right;
			nmc.BorderStyle = BorderStyle.None;

			// Quantity steps by 0.25 up to 100 with two decimals; Minimum stays at the
			// NumericUpDown default of 0.
			nmc.Increment = new decimal(0.25);
			nmc.Maximum = new decimal(100);
			nmc.DecimalPlaces = 2;
			// All three numeric editors share this handler.
			nmc.ValueChanged += new EventHandler(nmc_ValueChanged);
			
			grdPos["colPosMenge", 0].Value = "Menge";
			grdPos.Cols["colPosMenge"].ControlEditInfo.Control = nmc;
			grdPos.Cols["colPosMenge"].ControlEditInfo.PropertyName = "Value";
 
			//////////////////////////////////////////////////////////

			nmc = new NumericUpDown();
			nmc.Dock = DockStyle.Right;
			nmc.BorderStyle = BorderStyle.None;

			nmc.Increment = new decimal(1);
			nmc.Maximum = new decimal(1000);
			nmc.DecimalPlaces = 3;
			// Hooked to the same handler, but the handler's switch has no case for colPosGewicht,
			// so weight changes leave the total as it is.
			nmc.ValueChanged += new EventHandler(nmc_ValueChanged);
			
			grdPos["colPosGewicht", 0].Value = "Gewicht";
			grdPos.Cols["colPosGewicht"].ControlEditInfo.Control = nmc;
			grdPos.Cols["colPosGewicht"].ControlEditInfo.PropertyName = "Value";

			//////////////////////////////////////////////////////////

			nmc = new NumericUpDown();
			nmc.Dock = DockStyle.Right;
			nmc.BorderStyle = BorderStyle.None;

			nmc.Increment = new decimal(0.01);
			// Unit prices from the fill loop reach at most 999.95, inside this Maximum of 1000.
			nmc.Maximum = new decimal(1000);
			nmc.DecimalPlaces = 2;
			nmc.ValueChanged += new EventHandler(nmc_ValueChanged);
			
			grdPos["colPosEinzel", 0].Value = "Einzelpreis";
			// The total column gets only a caption and no editor; its values are computed in the
			// fill loop and in nmc_ValueChanged.
			grdPos["colPosGesamt", 0].Value = "Gesamtpreis";
			grdPos.Cols["colPosEinzel"].ControlEditInfo.Control = nmc;
			grdPos.Cols["colPosEinzel"].ControlEditInfo.PropertyName = "Value";

			//////////////////////////////////////////////////////////

			cmb = new ComboBox();
			cmb.Dock = DockStyle.Right;
			// Both unit columns offer the same list s, and the random fill picks from s, so every
			// stored value matches an item.
			cmb.Items.AddRange(s);
			
			grdPos["colPosME", 0].Value = "Mengeneinheit";
			grdPos.Cols["colPosME"].ControlEditInfo.Control = cmb;
			// PropertyName SelectedItem pairs the cell with the ComboBox's chosen item.
			grdPos.Cols["colPosME"].ControlEditInfo.PropertyName = "SelectedItem";

			//////////////////////////////////////////////////////////

			cmb = new ComboBox();
			cmb.Dock = DockStyle.Right;
			cmb.Items.AddRange(s);
			
			grdPos["colPosPE", 0].Value = "Preiseinheit";
			grdPos.Cols["colPosPE"].ControlEditInfo.Control = cmb;
			grdPos.Cols["colPosPE"].ControlEditInfo.PropertyName = "SelectedItem";

			//////////////////////////////////////////////////////////

			dtp = new DateTimePicker();
			dtp.Format = DateTimePickerFormat.Short;
			dtp.Dock = DockStyle.Right;
			
			grdPos["colPosLiefDatum", 0].Value = "Lieferdatum";
			grdPos.Cols["colPosLiefDatum"].ControlEditInfo.Control = dtp;
			grdPos.Cols["colPosLiefDatum"].ControlEditInfo.PropertyName = "Value";

			//////////////////////////////////////////////////////////

			for (int k=0;k<t.Length;k++)
			{
				// Delivery dates fall 0 to 89 days after today, since Next(90) returns 0..89.
				DateTime da = DateTime.Today;

				grdPos["colPosText", k+1].Value = t[k];
				// Values are stored as boxed decimals because the total below and nmc_ValueChanged
				// unbox them with a decimal cast, which throws InvalidCastException for any other
				// boxed type.
				grdPos["colPosMenge", k+1].Value = (decimal) i[rnd.Next(i.Length)];
				grdPos["colPosME", k+1].Value = s[rnd.Next(s.Length)];

				grdPos["colPosPE", k+1].Value = s[rnd.Next(s.Length)];
				grdPos["colPosGewicht", k+1].Value = (decimal) rnd.Next(100);
				// Next(1000) yields 0..999, so prices run from 0.95 to 999.95; for example 437
				// becomes 437.95.
				grdPos["colPosEinzel", k+1].Value = (decimal)(rnd.Next(1000)+0.95);
				grdPos["colPosLiefDatum", k+1].Value = da.AddDays(rnd.Next(90));

				decimal u;

				// Total is quantity times unit price from the cells just written, for example 25 ×
				// 437.95 = 10948.75.
				u = (decimal) grdPos["colPosMenge", k+1].Value;
				u *= (decimal) grdPos["colPosEinzel", k+1].Value;
				grdPos["colPosGesamt", k+1].Value = u;

			}
		} 
		/// <summary>
		/// Bereinigt alle verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if( components != null ) 
					components.Dispose();
			base.Dispose( disposing );
		}
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdPos = new dalneVia.Grid();
			this.colPosNo = new dalneVia.GridCol();
			this.colPosMenge = new dalneVia.GridCol();
			this.colPosME = new dalneVia.GridCol();
			this.colPosText = new dalneVia.GridCol();
			this.colPosPE = new dalneVia.GridCol();
			this.colPosGewicht = new dalneVia.GridCol();
			this.colPosEinzel = new dalneVia.GridCol();
			this.colPosGesamt = new dalneVia.GridCol();
			this.colPosLiefDatum = new dalneVia.GridCol();
			this.rowDispFixed = new dalneVia.GridRow();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// grdPos
			// 
			this.grdPos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.grdPos.Cols.AddRange(new dalneVia.GridCol[] {
				this.colPosNo,
				this.colPosMenge,
				this.colPosME,
				this.colPosText,
				this.colPosPE,
				this.colPosGewicht,
				this.colPosEinzel,
				this.colPosGesamt,
				this.colPosLiefDatum});
			this.grdPos.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdPos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdPos.Location = new System.Drawing.Point(16, 24);
			this.grdPos.Name = "grdPos";
			this.grdPos.PreferredRowHeight = 24;
			this.grdPos.Rows.AddRange(new dalneVia.GridRow[] {
				this.rowDispFixed});
			this.grdPos.SelectionType = dalneVia.eSelectionType.Row;
			this.grdPos.Size = new System.Drawing.Size(600, 232);
			this.grdPos.TabIndex = 0;
			// 
			// colPosNo
			// 
			this.colPosNo.AutoNumber = true;
			this.colPosNo.Fixed = true;
			this.colPosNo.Name = "colPosNo";
			this.colPosNo.Width = 20;
			// 
			// colPosMenge
			// 
			this.colPosMenge.FormatString = "0.00";
			this.colPosMenge.Name = "colPosMenge";
			this.colPosMenge.StringAlignHorz = dalneVia.eContentAlign.Far;
			this.colPosMenge.Width = 60;
			// 
			// colPosME
			// 
			this.colPosME.Name = "colPosME";
			this.colPosME.Width = 60;
			// 
			// colPosText
			// 
			this.colPosText.Name = "colPosText";
			this.colPosText.WidthPercent = 100;
			this.colPosText.WidthType = dalneVia.eWidthType.Percent;
			// 
			// colPosPE
			// 
			this.colPosPE.Name = "colPosPE";
			this.colPosPE.Width = 60;
			// 
			// colPosGewicht
			// 
			this.colPosGewicht.FormatString = "0.00 kg";
			this.colPosGewicht.Name = "colPosGewicht";
			this.colPosGewicht.StringAlignHorz = dalneVia.eContentAlign.Far;
			this.colPosGewicht.Width = 50;
			// 
			// colPosEinzel
			// 
			this.colPosEinzel.FormatString = "C";
			this.colPosEinzel.Name = "colPosEinzel";
			this.colPosEinzel.StringAlignHorz = dalneVia.eContentAlign.Far;
			this.colPosEinzel.Width = 60;
			// 
			// colPosGesamt
			// 
			this.colPosGesamt.FormatString = "C";
			this.colPosGesamt.Name = "colPosGesamt";
			this.colPosGesamt.StringAlignHorz = dalneVia.eContentAlign.Far;
			// 
			// colPosLiefDatum
			// 
			this.colPosLiefDatum.FormatString = "dd.MM.yy";
			this.colPosLiefDatum.Name = "colPosLiefDatum";
			// 
			// rowDispFixed
			// 
			this.rowDispFixed.Fixed = true;
			this.rowDispFixed.Name = "rowDispFixed";
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(592, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Rechnungspositionen";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmCtrlPosition
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 261);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grdPos);
			this.Name = "frmCtrlPosition";
			this.Text = "frmCtrlRichText";
			this.ResumeLayout(false);

		}
		#endregion

		public void nmc_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown nmc;
			int i, j;
			decimal d,x;
			string s;

			// FocusCell gives the edited cell: X serves as the column index and Y as the row
			// index, so the total lands in the same row.
			i = grdPos.FocusCell.X;
			j = grdPos.FocusCell.Y;
			s = grdPos.Cols[i].Name;

			// Only the quantity and unit-price columns have a case; a change while any other
			// column has focus does nothing.
			switch (s)
			{
				case "colPosMenge":
					// The column's single NumericUpDown holds the value being edited, so the new
					// quantity comes from the control while the unit price comes from the cell.
					nmc = (NumericUpDown)grdPos.Cols["colPosMenge"].ControlEditInfo.Control;
					
					x = nmc.Value;
					d = (decimal)grdPos["colPosEinzel", j].Value;
					
					grdPos["colPosGesamt", j].Value = x*d;
					
					break;
				
				// Mirror of the quantity case: the stored quantity comes from the cell and the new
				// price from the control, for example 10 × 12.50 = 125.00.
				case "colPosEinzel":
					x = (decimal)grdPos["colPosMenge", j].Value;
					nmc = (NumericUpDown)grdPos.Cols["colPosEinzel"].ControlEditInfo.Control;
					
					d = nmc.Value;
					
					grdPos["colPosGesamt", j].Value = x*d;
					
					break;
			}
		}
	}
}

/*
 * Fills a dalneVia grid with one column per kind of WinForms control and wires events that keep
 * two of its columns in step. The constructor only builds the layout from InitializeComponent;
 * Init must be called afterwards to add 40 rows, attach controls to the columns and fill every
 * non-fixed row with random values. Most columns get two separate control instances, one assigned
 * as display control and one as edit control, each paired with the name of the control property to
 * use. Editing the TrackBar column copies its value into the ProgressBar column of the same row,
 * both while the edit control changes and after the edit ends.
 */
#pragma warning disable 1591
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using dalneVia;

namespace grdDemo.frm {
	public partial class frmCtrlControl : Form {
		private GridCol colRichTextBox;
		private GridCol colTrackBar;
		private GridCol colProgressBar;
		private GridCol colGrid;
		private GridCol colCheckBox;
		private GridCol colTextBox;
		private GridCol colListBox;
		private GridRow rowTitle;
		private Grid grid;
		private GridCol colButton;
		private GridCol colComboBox;
		private GridCol colFixed;
		private GridCol colNumeric;
		private GridCol colDateTime;

		/// <summary>
		/// Only builds the designer layout; no rows, headers or cell controls exist until Init
		/// runs.
		/// </summary>
		public frmCtrlControl() {
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container only when called from Dispose(), not from the finalizer,
		/// then lets Form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns a lowercase string whose length is rnd.Next(max), so 0 to max-1 characters; with
		/// max 20 a draw of 7 gives seven letters from 'a' to 'z'. A max of 0 yields an empty
		/// string, and a negative max makes Random.Next throw.
		/// </summary>
		public static string RandomString(Random rnd, int max) {
			int i = rnd.Next(max);
			byte [] str = new byte[max];
			for(int k = 0; k < i; k++)
				str[k] = (byte)rnd.Next('a', 'z'+1);
			return Encoding.ASCII.GetString(str, 0, i);
		}

		/// <summary>
		/// Relies on the columns built by InitializeComponent; row 0 is the fixed title row and
		/// receives the header captions.
		/// </summary>
		public void Init() {
			Random rnd = new Random();

			// Adding Bottom and Right to the anchor makes the grid grow and shrink with the form.
			this.grid.Anchor |= AnchorStyles.Bottom|AnchorStyles.Right;

			this.grid["colRichTextBox", 0].Value = "RichTextBox";
			this.grid["colComboBox", 0].Value = "ComboBox";
			this.grid["colCheckBox", 0].Value = "CheckBox";
			this.grid["colProgressBar", 0].Value = "ProgressBar";
			this.grid["colTrackBar", 0].Value = "TrackBar";
			this.grid["colButton", 0].Value = "Button";
			this.grid["colDateTime", 0].Value = "DateTimePicker";
			this.grid["colNumeric", 0].Value = "Numeric";
			this.grid["colGrid", 0].Value = "Grid";
			grid.BackColorCell = Color.LightSalmon;
			grid.PreferredRowHeight = 100;
			// Rows are added before any per-cell access below, so that the indexer at row 12 and
			// the fill loop have rows to address.
			grid.AddRows(40);

			// TrackBar erzeugen, an Spalte anfügen:
			TrackBar tb = new TrackBar();
			tb.Maximum = 100;
			this.grid.Cols["colTrackBar"].ControlDisplayInfo.Control = tb;
			this.grid.Cols["colTrackBar"].ControlDisplayInfo.PropertyName = "Value";

			// Weitere TrackBar zum Editieren erzeugen und anfügen:
			tb = new TrackBar();
			tb.Maximum = 100;
			// Only the edit TrackBar raises Trackbar_Changed, so the ProgressBar follows the
			// slider while it is being dragged.
			tb.ValueChanged += new EventHandler(this.Trackbar_Changed);
			this.grid.Cols["colTrackBar"].ControlEditInfo.Control = tb;
			this.grid.Cols["colTrackBar"].ControlEditInfo.PropertyName = "Value";

			// ProgressBar erzeugen, an Spalte anfügen:
			ProgressBar pb = new ProgressBar();
			pb.Minimum = 0;
			// Random values stay in 0 to 99, so they always fit below this maximum.
			pb.Maximum = 101;
			pb.Dock = DockStyle.Top;
			this.grid.Cols["colProgressBar"].ControlDisplayInfo.Control = pb;
			this.grid.Cols["colProgressBar"].ControlDisplayInfo.PropertyName = "Value";

			// RichEdit erzeugen, an Spalte anfügen:
			RichTextBox rtb = new RichTextBox();
			// The display control's Rtf is copied into every row at the end of Init, so the file
			// must load here; if LoadFile throws, Init stops and none of the later columns are set
			// up.
			rtb.LoadFile(Application.StartupPath + "\\RTFdemo.rtf");
			rtb.Dock = DockStyle.Fill;
			rtb.BorderStyle = BorderStyle.None;
			this.grid.Cols["colRichTextBox"].ControlDisplayInfo.Control = rtb;
			this.grid.Cols["colRichTextBox"].ControlDisplayInfo.PropertyName = "Rtf";

			// Weitere RichEdit zum Editieren erzeugen und anfügen:
			rtb = new RichTextBox();
			rtb.Dock = DockStyle.Fill;
			rtb.BorderStyle = BorderStyle.None;
			this.grid.Cols["colRichTextBox"].ControlEditInfo.Control = rtb;
			this.grid.Cols["colRichTextBox"].ControlEditInfo.PropertyName = "Rtf";

			// Button erzeugen, an Spalte anfügen:
			Button btn;
			btn = new Button();
			btn.ImageAlign = ContentAlignment.MiddleLeft;
			btn.TextAlign = ContentAlignment.MiddleRight;
			// Image.FromFile throws if the bitmap is not beside the executable, which also ends
			// Init early.
			btn.Image = Image.FromFile(Application.StartupPath + "/dalneVia.bmp");
			btn.BackColor = SystemColors.Control;
			btn.Dock = DockStyle.None;
			btn.Text = "...";
			btn.Width = 48;
			btn.Height = 40;
			this.grid.Cols["colButton"].CellPadding.All = 3;
			this.grid.Cols["colButton"].ControlDisplayInfo.Control = btn;

			btn = new Button();
			btn.TextAlign = ContentAlignment.MiddleRight;
			btn.BackColor = SystemColors.Control;
			btn.Dock = DockStyle.None;
			btn.Text = "Click me";
			btn.Width = 48;
			btn.Height = 40;
			// The click handler sits only on the edit button, so a cell has to be in edit mode
			// before a click reaches Button_Click.
			btn.Click += new EventHandler(this.Button_Click);
			this.grid.Cols["colButton"].CellPadding.All = 3;
			this.grid.Cols["colButton"].ControlEditInfo.Control = btn;

			// CheckBox erzeugen, an Spalte anfügen:
			CheckBox cb;
			cb = new CheckBox();
			cb.TextAlign = ContentAlignment.MiddleRight;
			cb.Text = "Checkbox";
			cb.SetBounds(2, 2, 96, 96);
			cb.Dock = DockStyle.None;
			this.grid.Cols["colCheckBox"].CellPadding.All = 4;
			this.grid.Cols["colCheckBox"].ControlDisplayInfo.Control = cb;
			this.grid.Cols["colCheckBox"].ControlDisplayInfo.PropertyName = "Checked";

			// Weitere CheckBox zum Editieren erzeugen, anfügen:
			cb = new CheckBox();
			cb.TextAlign = ContentAlignment.MiddleRight;
			cb.Text = "Checkbox";
			cb.SetBounds(2, 2, 96, 96);
			cb.Dock = DockStyle.None;
			this.grid.Cols["colCheckBox"].CellPadding.All = 4;
			this.grid.Cols["colCheckBox"].ControlEditInfo.Control = cb;
			this.grid.Cols["colCheckBox"].ControlEditInfo.PropertyName = "Checked";

			// Neue CheckBox an Zelle 12 anfügen:
			cb = new CheckBox();
			cb.Text = "Cellbox (ReadOnly)";
			cb.TextAlign = ContentAlignment.MiddleLeft;
			// A control set on a single cell, row 12 of the CheckBox column, instead of on the
			// whole column; row 12 exists because AddRows ran above.
			this.grid["colCheckBox", 12].ControlDisplayInfo.Control = cb;
			this.grid["colCheckBox", 12].ControlDisplayInfo.PropertyName = "Checked";

			// TextBox erzeugen, an Spalte anfügen:
			TextBox txt;
			txt = new TextBox();
			txt.Multiline = true;
			txt.AcceptsReturn = txt.AcceptsTab = true;
			txt.TextAlign = HorizontalAlignment.Right;
			txt.Dock = DockStyle.Right;
			txt.Size = new Size(72, 48);
			this.grid["colTextBox", 0].Value = "TextBox\nmit Multiline";
			this.grid.Cols["colTextBox"].CellPadding.All = 0;
			this.grid.Cols["colTextBox"].ControlDisplayInfo.Control = txt;
			this.grid.Cols["colTextBox"].ControlDisplayInfo.PropertyName = "Text";

			// Weitere TextBox zum Editieren erzeugen, an Spalte anfügen:
			txt = new TextBox();
			txt.Multiline = true;
			txt.AcceptsReturn = txt.AcceptsTab = true;
			txt.TextAlign = HorizontalAlignment.Right;
			txt.Dock = DockStyle.Right;
			txt.Size = new Size(72, 48);
			this.grid.Cols["colTextBox"].ControlEditInfo.Control = txt;
			this.grid.Cols["colTextBox"].ControlEditInfo.PropertyName = "Text";

			// ListBox erzeugen, an Spalte anfügen:
			ListBox lb;
			string [] s;
			lb = new ListBox();
			// The array is kept in s so the fill loop can pick random items from the same list.
			lb.Items.AddRange(s = new string[] { "[ReadOnly]", "Hund", "Katze", "Maus", "Frosch", "Vogel", "Elefant", "Tiger", "Fisch" });
			lb.Dock = DockStyle.Fill;
			this.grid.Cols["colListBox"].CellPadding.Left = 4;
			this.grid.Cols["colListBox"].CellPadding.Top = 4;
			this.grid.Cols["colListBox"].CellPadding.Right = 0;
			this.grid.Cols["colListBox"].CellPadding.Bottom = 0;
			lb.IntegralHeight = false;
			this.grid["colListBox", 0].Value = "ListBox";
			this.grid.Cols["colListBox"].ControlDisplayInfo.PropertyName = "SelectedItem";
			this.grid.Cols["colListBox"].ControlDisplayInfo.Control = lb;

			// ComboBox erzeugen, an Spalte anfügen:
			ComboBox cbx;
			string [] st;
			cbx = new ComboBox();
			cbx.Items.AddRange(st = new string[] { "Lena", "Jonas", "Paul", "Felix", "Sophie", "Clara", "Marie", "Lukas" });
			cbx.DropDownStyle = ComboBoxStyle.DropDownList;
			cbx.Dock = DockStyle.Top;
			this.grid.Cols["colComboBox"].BackColorCell = Color.LightBlue;
			this.grid.Cols["colComboBox"].ControlDisplayInfo.Control = cbx;
			this.grid.Cols["colComboBox"].ControlDisplayInfo.PropertyName = "SelectedItem";

			// Weitere ComboBox zum Editieren erzeugen, an Spalte anfügen:
			cbx = new ComboBox();
			// Both ComboBoxes share the same array st, so the edit control holds the same items
			// the display control shows.
			cbx.Items.AddRange(st);
			cbx.DropDownStyle= ComboBoxStyle.DropDownList;
			cbx.Dock = DockStyle.Top;
			this.grid.Cols["colComboBox"].ControlEditInfo.Control = cbx;
			this.grid.Cols["colComboBox"].ControlEditInfo.PropertyName = "SelectedItem";

			// Numeric erzeugen, an Spalte anfügen:
			NumericUpDown num;
			num = new NumericUpDown();
			num.Dock = DockStyle.Bottom;
			num.Maximum = 100;
			this.grid.Cols["colNumeric"].ControlDisplayInfo.Control = num;
			this.grid.Cols["colNumeric"].ControlDisplayInfo.PropertyName = "Value";

			// Weitere Numeric zum Editieren erzeugen, an Spalte anfügen:
			num = new NumericUpDown();
			num.Dock = DockStyle.Bottom;
			num.Maximum = 100;
			this.grid.Cols["colNumeric"].ControlEditInfo.Control = num;
			this.grid.Cols["colNumeric"].ControlEditInfo.PropertyName = "Value";

			// TrackBar erzeugen, an Spalte anfügen:
			tb = new TrackBar();
			tb.Maximum = 100;
			this.grid.Cols["colTrackBar"].ControlDisplayInfo.Control = tb;
			this.grid.Cols["colTrackBar"].ControlDisplayInfo.PropertyName = "Value";

			// Weitere TrackBar zum Editieren erzeugen und anfügen:
			tb = new TrackBar();
			tb.Maximum = 100;
			tb.ValueChanged += new EventHandler(this.Trackbar_Changed);
			this.grid.Cols["colTrackBar"].ControlEditInfo.Control = tb;
			this.grid.Cols["colTrackBar"].ControlEditInfo.PropertyName = "Value";

			DateTimePicker dtp = new DateTimePicker();
			dtp.Format = DateTimePickerFormat.Short;
			dtp.Dock = DockStyle.Top;
			this.grid.Cols["colDateTime"].ControlDisplayInfo.Control = dtp;
			this.grid.Cols["colDateTime"].ControlDisplayInfo.PropertyName = "Value";

			dtp = new DateTimePicker();
			dtp.Format = DateTimePickerFormat.Short;
			dtp.Dock = DockStyle.Top;
			this.grid.Cols["colDateTime"].ControlEditInfo.Control = dtp;
			this.grid.Cols["colDateTime"].ControlEditInfo.PropertyName = "Value";

			// GridInGrid erzeugen, an Spalte anfügen:
			GridInGrid gridInCell = new GridInGrid();
			gridInCell.Dock = DockStyle.Fill;
			gridInCell.Scrollbar = eScrollbar.None;
			this.grid.Cols["colGrid"].ControlDisplayInfo.Control = gridInCell;
			this.grid.Cols["colGrid"].ControlDisplayInfo.PropertyName = "myValue";

			// Weiteres GridInGrid zum Editieren erzeugen, an Spalte anfügen:
			gridInCell = new GridInGrid();
			gridInCell.Dock = DockStyle.Fill;
			gridInCell.Scrollbar = eScrollbar.Both;
			this.grid.Cols["colGrid"].ControlEditInfo.Control = gridInCell;
			this.grid.Cols["colGrid"].ControlEditInfo.PropertyName = "myValue";

			// Zellen und Controls einheitlich an Control anbinden:
			for (int row = grid.FixedRowCount; row < grid.Rows.Count; row++) {
				this.grid["colTextBox",row].Value = RandomString(rnd, 20);
				this.grid["colTrackBar",row].Value = rnd.Next(100);
				this.grid["colProgressBar",row].Value = rnd.Next(100);
				// Next(0,2) returns 0 or 1, giving a bool for the Checked property.
				this.grid["colCheckBox",row].Value = rnd.Next(0,2) != 0;
				this.grid["colButton",row].Value = RandomString(rnd, 12);
				// cbx is the edit ComboBox filled from st, so its item count equals st.Length and
				// the index stays in range; the same holds for lb and s on the next line.
				this.grid["colComboBox",row].Value = st[rnd.Next(cbx.Items.Count)];
				this.grid["colListBox",row].Value = s[rnd.Next(lb.Items.Count)];
				this.grid["colDateTime",row].Value = DateTime.Today + TimeSpan.FromDays(rnd.Next(366));
				// Cast to Decimal because NumericUpDown.Value is a decimal property.
				this.grid["colNumeric",row].Value = (Decimal)rnd.Next(100);
				this.grid["colDateTime",row].Value = DateTime.Now + new TimeSpan(rnd.Next(100), 0, 0, 0);
				this.grid["colGrid",row].Value = new GridInGrid();
				this.grid["colRichTextBox",row].Value = ((RichTextBox)grid.Cols["colRichTextBox"].ControlDisplayInfo.Control).Rtf;

			}
		}

		/// <summary>
		/// Column index is mapped back to the column name, so the check still holds if the column
		/// order changes.
		/// </summary>
		private void grid_CellAfterEdit(object sender, CellAfterEditEventArgs e) {
			if (this.grid.Cols[e.Column].Name == "colTrackBar")
				this.grid["colProgressBar",e.Row].Value = this.grid["colTrackBar",e.Row].Value;
		}

		/// <summary>
		/// Uses the focused cell's Y as the row, since the edit TrackBar sits in the focused cell
		/// while it changes.
		/// </summary>
		private void Trackbar_Changed(object sender, EventArgs e) {
			this.grid["colProgressBar", this.grid.FocusCell.Y].Value = ((TrackBar)sender).Value;
		}

		private void Button_Click(object sender, EventArgs e) {
			// FocusCell.X is the column index and FocusCell.Y the row index.
			MessageBox.Show("Klick in Spalte " + this.grid.FocusCell.X + ", Zeile " + this.grid.FocusCell.Y);
		}
	}
}
#pragma warning restore 1591

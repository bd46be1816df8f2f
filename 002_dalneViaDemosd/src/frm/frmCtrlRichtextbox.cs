/*
 * Shows one RTF document in three grids to contrast a RichTextBox used only to draw cells, only to
 * edit them, and for both. Init, run after the constructor, loads a fresh RichTextBox from
 * RTFdemo.rtf in the start folder for each role. It attaches each box to a text column as display
 * or edit control through the Rtf property, adds 20 rows and stores the loaded RTF in every
 * non-fixed row. The third grid also gets random outline children, and its KeyDown handler opens
 * the editor when E is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using dalneVia;


namespace grdDemo.frm
{
	/// <summary>
	/// Zusammenfassung für frmCtrlRichTextbox.
	/// </summary>
	public class frmCtrlRichtextbox : Form
	{
		private Label				label1;
		private Label				label2;
		private Label				label3;

		private GridRow				rowDispFixed;
		private GridRow				rowEditFixed;
		private GridRow				rowDispEditFixed;
		private GridCol				colDispEditNo;
		private GridCol				colEditNo;
		private GridCol				colDispNo;
		private Grid				grdDisp;
		private Grid				grdEdit;
		private Grid				grdDispEdit;
		private GridCol				colDispText;
		private GridCol				colEditText;
		private GridCol				colDispEditText;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Initialisiert eine neue Instanz der Klasse frmCtrlRichTextbox.
		/// </summary>
		/// <remarks>
		/// Der Konstruktor initialisiert die Komponenten des Fensters.
		/// </remarks>
		public frmCtrlRichtextbox()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Initialisiert die Objekte der Grid
		/// </summary>
		public void Init()
		{
			RichTextBox rtb;
			Random rnd=new Random();

			int		i;

			rtb = new RichTextBox();
			rtb.Dock = DockStyle.Fill;
			rtb.BorderStyle = BorderStyle.None;
			// LoadFile throws if RTFdemo.rtf is missing from the application folder, which stops
			// Init before any grid is filled.
			rtb.LoadFile(Application.StartupPath+"\\RTFdemo.rtf");

			grdDisp.PreferredRowHeight = 96;
			grdDisp.AddRows(20);
			// Only ControlDisplayInfo is set, so cells in this grid are drawn through the
			// RichTextBox but get no editor.
			grdDisp.Cols["colDispText"].ControlDisplayInfo.Control = rtb;
			grdDisp.Cols["colDispText"].ControlDisplayInfo.PropertyName = "Rtf";

			foreach (GridRow r in grdDisp.Rows)
			{
				// Skips the fixed header row so only data rows receive the RTF string.
				if (!r.Fixed)
				{
					r["colDispText"].Value = rtb.Rtf;
				}
			}
			
			rtb = new RichTextBox();
			rtb.Dock = DockStyle.Fill;
			rtb.BorderStyle = BorderStyle.None;
			rtb.LoadFile(Application.StartupPath+"\\RTFdemo.rtf");

			grdEdit.PreferredRowHeight = 64;
			grdEdit.AddRows(20);
			grdEdit.Cols["colEditText"].ControlEditInfo.Control = rtb;
			grdEdit.Cols["colEditText"].ControlEditInfo.PropertyName = "Rtf";

			foreach (GridRow r in grdEdit.Rows)
			{
				if (!r.Fixed)
				{
					r["colEditText"].Value = rtb.Rtf;
				}
			}

			rtb = new RichTextBox();
			rtb.Dock = DockStyle.Fill;
			rtb.BorderStyle = BorderStyle.None;
			rtb.LoadFile(Application.StartupPath+"\\RTFdemo.rtf");

			// Display and editing use two separate RichTextBox instances, both loaded from the
			// same file.
			grdDispEdit.Cols["colDispEditText"].ControlDisplayInfo.Control = rtb;
			grdDispEdit.Cols["colDispEditText"].ControlDisplayInfo.PropertyName = "Rtf";

			rtb = new RichTextBox();
			rtb.Dock = DockStyle.Fill;
			rtb.BorderStyle = BorderStyle.None;
			rtb.LoadFile(Application.StartupPath+"\\RTFdemo.rtf");

			grdDispEdit.Cols["colDispEditText"].ControlEditInfo.Control = rtb;
			grdDispEdit.Cols["colDispEditText"].ControlEditInfo.PropertyName = "Rtf";

			grdDispEdit.PreferredRowHeight = 96;
			grdDispEdit.AddRows(20);
			
			for (i=grdDispEdit.FixedRowCount;i<grdDispEdit.Rows.Count;i++)
			{
				GridRow r=grdDispEdit.Rows[i];
				// Next(12) returns 0..11; at outline level 0 the values 5..11 add children (7 in
				// 12), at level 1 only 6..11, so deeper rows branch less; each branch adds 1 to 4
				// children. Rows.Count is read again on every pass.
				if (rnd.Next(12)>4+r.Outline.Level) r.Outline.AddChilds(rnd.Next(4)+1);
				// Index 0 is colDispEditNo, the first column added.
				r[0].Value = "Zeile "+r.Row;
			}
			foreach (GridRow r in grdDispEdit.Rows)
			{
				if (!r.Fixed)
				{
					// rtb is the edit control here, loaded from the same file, so every row gets
					// identical content.
					r["colDispEditText"].Value = rtb.Rtf;
				}
			}
		} 
		/// <summary>
		/// Zufällige Zeichenkette erzeugen
		/// </summary>
		/// <param name="rnd">Würfelobjekt</param>
		/// <param name="max">Maximallänge</param>
		/// <returns>Zeichenkette</returns>
		public static string RandomString(Random rnd, int max)
		{
			// Next(max) gives 0..max-1, so the result is shorter than max; max 0 gives an empty
			// string and a negative max makes Next throw.
			int length=rnd.Next(max); 
			byte[] bytes = new byte[max];  
			for (int index = 0; index < length; index++) 
			{ 
				// Zufallszahl ermitteln
				bytes[index] = (byte)rnd.Next(97, 123);	// ASCII-Code ermitteln
			}
			return System.Text.Encoding.ASCII.GetString(bytes, 0, length);	// Code umwandeln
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCtrlRichtextbox));
			this.grdDisp = new dalneVia.Grid();
			this.rowDispFixed = new dalneVia.GridRow();
			this.colDispNo = new dalneVia.GridCol();
			this.colDispText = new dalneVia.GridCol();
			this.grdEdit = new dalneVia.Grid();
			this.rowEditFixed = new dalneVia.GridRow();
			this.colEditNo = new dalneVia.GridCol();
			this.colEditText = new dalneVia.GridCol();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.grdDispEdit = new dalneVia.Grid();
			this.rowDispEditFixed = new dalneVia.GridRow();
			this.colDispEditNo = new dalneVia.GridCol();
			this.colDispEditText = new dalneVia.GridCol();
			this.SuspendLayout();
			// 
			// grdDisp
			// 
			this.grdDisp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.grdDisp.BottomRow = this.rowDispFixed;
			this.grdDisp.Cols.AddRange(new dalneVia.GridCol[] {
															this.colDispNo,
															this.colDispText});
			this.grdDisp.ControlEditInfo.Control = null;
			this.grdDisp.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDisp.LeftCol = this.colDispText;
			this.grdDisp.Location = new System.Drawing.Point(16, 24);
			this.grdDisp.Name = "grdDisp";
			this.grdDisp.PreferredRowHeight = 24;
			this.grdDisp.RightCol = this.colDispText;
			this.grdDisp.Rows.AddRange(new dalneVia.GridRow[] {
															 this.rowDispFixed});
			this.grdDisp.SelectionType = dalneVia.eSelectionType.Row;
			this.grdDisp.Size = new System.Drawing.Size(200, 106);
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
			this.colDispNo.WidthPercent = 35;
			// 
			// colDispText
			// 
			this.colDispText.Name = "colDispText";
			this.colDispText.WidthPercent = 100;
			this.colDispText.WidthType = dalneVia.eWidthType.Percent;
			// 
			// grdEdit
			// 
			this.grdEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.grdEdit.BottomRow = this.rowEditFixed;
			this.grdEdit.Cols.AddRange(new dalneVia.GridCol[] {
															 this.colEditNo,
															 this.colEditText});
			this.grdEdit.ControlEditInfo.Control = null;
			this.grdEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdEdit.LeftCol = this.colEditText;
			this.grdEdit.Location = new System.Drawing.Point(224, 24);
			this.grdEdit.Name = "grdEdit";
			this.grdEdit.RightCol = this.colEditText;
			this.grdEdit.Rows.AddRange(new dalneVia.GridRow[] {
															 this.rowEditFixed});
			this.grdEdit.SelectionType = dalneVia.eSelectionType.Row;
			this.grdEdit.Size = new System.Drawing.Size(216, 106);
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
			this.colEditNo.WidthPercent = 35;
			// 
			// colEditText
			// 
			this.colEditText.Name = "colEditText";
			this.colEditText.WidthPercent = 100;
			this.colEditText.WidthType = dalneVia.eWidthType.Percent;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "nur Anzeige";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "nur Editieren";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label3.Location = new System.Drawing.Point(448, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(168, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Anzeige+Editieren";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// grdDispEdit
			// 
			this.grdDispEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.grdDispEdit.BottomRow = this.rowDispEditFixed;
			this.grdDispEdit.Cols.AddRange(new dalneVia.GridCol[] {
																 this.colDispEditNo,
																 this.colDispEditText});
			this.grdDispEdit.ControlEditInfo.Control = null;
			this.grdDispEdit.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grdDispEdit.LeftCol = this.colDispEditText;
			this.grdDispEdit.Location = new System.Drawing.Point(448, 24);
			this.grdDispEdit.Name = "grdDispEdit";
			this.grdDispEdit.PreferredRowHeight = 24;
			this.grdDispEdit.RightCol = this.colDispEditText;
			this.grdDispEdit.Rows.AddRange(new dalneVia.GridRow[] {
																 this.rowDispEditFixed});
			this.grdDispEdit.ScrollSmooth = -1;
			this.grdDispEdit.SelectionType = dalneVia.eSelectionType.Row;
			this.grdDispEdit.Size = new System.Drawing.Size(176, 106);
			this.grdDispEdit.TabIndex = 3;
			this.grdDispEdit.TopRow = this.rowDispEditFixed;
			this.grdDispEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDispEdit_KeyDown);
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
			// colDispEditText
			// 
			this.colDispEditText.Name = "colDispEditText";
			this.colDispEditText.OutlineMode = true;
			this.colDispEditText.WidthPercent = 100;
			this.colDispEditText.WidthType = dalneVia.eWidthType.Percent;
			// 
			// frmCtrlRichtextbox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 133);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.grdDispEdit);
			this.Controls.Add(this.grdDisp);
			this.Controls.Add(this.grdEdit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "frmCtrlRichtextbox";
			this.Text = "frmCtrlRichText";
			this.ResumeLayout(false);

		}
		#endregion

		private void grdDispEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Pressing E calls BeginEdit on the outline grid.
			if (e.KeyCode==Keys.E) grdDispEdit.BeginEdit();		
		}

	}
}

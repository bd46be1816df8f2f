#pragma warning disable 1591

namespace grdDemo.frm {
	
	
	/// <summary>
	/// Zusammenfassung für frmCtrlControl.
	/// </summary>
	public partial class frmCtrlControl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		
		#region Vom Windows Form-Designer generierter Code
		
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCtrlControl));
			this.colDateTime = new dalneVia.GridCol();
			this.colNumeric = new dalneVia.GridCol();
			this.colFixed = new dalneVia.GridCol();
			this.colComboBox = new dalneVia.GridCol();
			this.colButton = new dalneVia.GridCol();
			this.grid = new dalneVia.Grid();
			this.rowTitle = new dalneVia.GridRow();
			this.colListBox = new dalneVia.GridCol();
			this.colTextBox = new dalneVia.GridCol();
			this.colCheckBox = new dalneVia.GridCol();
			this.colGrid = new dalneVia.GridCol();
			this.colProgressBar = new dalneVia.GridCol();
			this.colTrackBar = new dalneVia.GridCol();
			this.colRichTextBox = new dalneVia.GridCol();
			this.SuspendLayout();
			// 
			// colDateTime
			// 
			this.colDateTime.Name = "colDateTime";
			this.colDateTime.Width = 64;
			// 
			// colNumeric
			// 
			this.colNumeric.Name = "colNumeric";
			this.colNumeric.Width = 48;
			// 
			// colFixed
			// 
			this.colFixed.AutoNumber = true;
			this.colFixed.Fixed = true;
			this.colFixed.Name = "colFixed";
			this.colFixed.Width = 40;
			// 
			// colComboBox
			// 
			this.colComboBox.Name = "colComboBox";
			this.colComboBox.Width = 96;
			this.colComboBox.WidthPercent = 33;
			// 
			// colButton
			// 
			this.colButton.Name = "colButton";
			this.colButton.Width = 48;
			// 
			// grid
			// 
			this.grid.BackColorFixedGradient = System.Drawing.Color.Gray;
			this.grid.BackColorFocus = System.Drawing.Color.Pink;
			this.grid.BackColorHighlight = System.Drawing.Color.Pink;
			this.grid.Cols.AddRange(new dalneVia.GridCol[] {
															  this.colFixed,
															  this.colRichTextBox,
															  this.colComboBox,
															  this.colTrackBar,
															  this.colProgressBar,
															  this.colListBox,
															  this.colTextBox,
															  this.colCheckBox,
															  this.colButton,
															  this.colDateTime,
															  this.colNumeric,
															  this.colGrid});
			this.grid.FixedColType = dalneVia.eFixedColType.Sizeable;
			this.grid.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grid.ForeColorFixed = System.Drawing.SystemColors.Info;
			this.grid.Location = new System.Drawing.Point(8, 8);
			this.grid.Name = "grid";
			this.grid.PreferredRowHeight = 48;
			this.grid.Rows.AddRange(new dalneVia.GridRow[] {
															  this.rowTitle});
			this.grid.Scrollbar = dalneVia.eScrollbar.Both;
			this.grid.ScrollSmooth = -1;
			this.grid.SelectionType = dalneVia.eSelectionType.Free;
			this.grid.Size = new System.Drawing.Size(440, 344);
			this.grid.TabIndex = 0;
			this.grid.CellAfterEdit += new dalneVia.OnCellAfterEdit(this.grid_CellAfterEdit);
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Height = 40;
			this.rowTitle.Name = "rowTitle";
			this.rowTitle.StringAlignHorz = dalneVia.eContentAlign.Center;
			this.rowTitle.StringAlignVert = dalneVia.eContentAlign.Center;
			// 
			// colListBox
			// 
			this.colListBox.CellFrameDashStyle = dalneVia.eDashStyle.Dot;
			this.colListBox.CellPadding.All = 0;
			this.colListBox.Name = "colListBox";
			this.colListBox.Width = 128;
			// 
			// colTextBox
			// 
			this.colTextBox.Name = "colTextBox";
			this.colTextBox.Width = 96;
			this.colTextBox.WidthPercent = 33;
			// 
			// colCheckBox
			// 
			this.colCheckBox.Name = "colCheckBox";
			this.colCheckBox.WidthPercent = 33;
			// 
			// colGrid
			// 
			this.colGrid.Name = "colGrid";
			this.colGrid.Width = 160;
			// 
			// colProgressBar
			// 
			this.colProgressBar.Name = "colProgressBar";
			this.colProgressBar.Width = 96;
			// 
			// colTrackBar
			// 
			this.colTrackBar.Name = "colTrackBar";
			this.colTrackBar.Width = 96;
			// 
			// colRichTextBox
			// 
			this.colRichTextBox.CellPadding.All = 0;
			this.colRichTextBox.Name = "colRichTextBox";
			this.colRichTextBox.Width = 128;
			// 
			// frmCtrlControl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 373);
			this.Controls.Add(this.grid);
			this.DockPadding.All = 8;
			this.Name = "frmCtrlControl";
			this.Text = "frmGrid";
			this.ResumeLayout(false);

		}
		#endregion
			
	}
}
#pragma warning restore 1591

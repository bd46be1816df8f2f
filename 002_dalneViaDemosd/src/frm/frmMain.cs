/*
 * Hosts the demo program as an MDI container. The menu bar groups demo windows under Grid-Demo,
 * Controls, Clones and Fenster, and each Click handler opens one child form. Every opening handler
 * follows the same order: construct the child, set MdiParent to this form, Show it, then call its
 * Init. If any step throws, a child that was already created is closed and the stack trace is
 * shown in a message box. The Fenster entries rearrange the open children through LayoutMdi, and
 * Main starts the message loop with this form as the main window.
 */
#region using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace grdDemo.frm
{
	public class frmMain : System.Windows.Forms.Form
	{
		#region Designer Code

	    private System.Windows.Forms.ProgressBar prbProgress;
	    /// <summary>
	    /// Shows six panels in the order added in InitializeComponent: State, Doc, IconSave,
	    /// IconLock, User and Extended.
	    /// </summary>
	    private System.Windows.Forms.StatusBar	barStatebar;
	    private System.Windows.Forms.StatusBarPanel bndState;
	    private System.Windows.Forms.StatusBarPanel bndDoc;
	    /// <summary>
	    /// Set to Spring autosize, so it takes whatever width the fixed-width panels leave over;
	    /// its Width of 10 is only its starting value.
	    /// </summary>
	    private System.Windows.Forms.StatusBarPanel bndUser;
	    private System.Windows.Forms.StatusBarPanel bndExtended;
	    private System.Windows.Forms.StatusBarPanel bndIconSave;
	    private System.Windows.Forms.StatusBarPanel bndIconLock;
	    /// <summary>
	    /// Holds the four top-level menus, whose Index values 0 to 3 fix their left-to-right order.
	    /// </summary>
	    private System.Windows.Forms.MainMenu mnuMain;
	    private System.Windows.Forms.MenuItem mnuGridDemo;
	    private System.Windows.Forms.MenuItem mnuBigSize;
		private System.Windows.Forms.MenuItem mnuColors;
		/// <summary>
		/// With the text "-" this item is drawn as a separator line and has no Click handler.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuBreak0;
		private System.Windows.Forms.MenuItem mnuQuit;
		/// <summary>
		/// Has MdiList set, so besides its four layout entries it also lists the open child windows
		/// and lets the user switch to them.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuWindow;
		private System.Windows.Forms.MenuItem mnuWinHoriz;
		private System.Windows.Forms.MenuItem mnuWinVert;
		private System.Windows.Forms.MenuItem mnuWinOverlap;
		private System.Windows.Forms.MenuItem mnuWinSymbol;
		private System.Windows.Forms.MenuItem mnuFonts;
		private System.Windows.Forms.MenuItem mnuPics;
		private System.Windows.Forms.MenuItem mnuProp;
		private System.Windows.Forms.MenuItem mnuTextAlign;
		/// <summary>
		/// The "Clones" top-level menu, with Explorer, Adressen, Tetris and Sweeper beneath it.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuExplorer;
		private System.Windows.Forms.MenuItem mnuAdr;
		private System.Windows.Forms.MenuItem mnuSort;
		private System.Windows.Forms.MenuItem mnuPicAlign;
		private System.Windows.Forms.MenuItem mnuStrTrim;
		private System.Windows.Forms.MenuItem mnuCellSpan;
		private System.Windows.Forms.MenuItem mnuTetris;
		private System.Windows.Forms.MenuItem mnuMineSweep;
		private System.Windows.Forms.MenuItem mnuCellMerge;
		private System.Windows.Forms.MenuItem mnuOutlineRow;
	    private System.Windows.Forms.MenuItem mnuOutlineCol;
	    /// <summary>
	    /// The "Controls" top-level menu; menuItem5 inside it is a separator between the control
	    /// demos and the Positionen, Controls and Grid-Test entries.
	    /// </summary>
	    private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuCtrlCheckbox;
		private System.Windows.Forms.MenuItem mnuCtrlTextbox;
		private System.Windows.Forms.MenuItem mnuCtrlRtf;
		private System.Windows.Forms.MenuItem mnuCtrlCombobox;
		private System.Windows.Forms.MenuItem mnuCtrlListbox;
		private System.Windows.Forms.MenuItem mnuCtrlUserCtrl;
		private System.Windows.Forms.MenuItem mnuCtrl3rdParty;
		private System.Windows.Forms.MenuItem mnuCtrlDate;
		private System.Windows.Forms.MenuItem mnuCtrlPosition;
		private System.Windows.Forms.MenuItem mnuCtrlControls;
		private System.Windows.Forms.MenuItem mnuGridTest;
		private System.Windows.Forms.MenuItem menuItem5;
		/// <summary>
		/// Builds the whole menu and status bar tree; IsMdiContainer is set there, and every
		/// handler below depends on it to assign MdiParent.
		/// </summary>
		public frmMain()
		{
			// Wichtig für die Unterstützung des Designers
			InitializeComponent();
		}

		/// <summary>
		/// Ressourcen der verwendeten Objekte bereinigen
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the base class disposal runs, so the menu and status bar objects are cleaned up
			// by whatever the base Form does with its own components.
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// UserControl für die Unterstützung des Designers - Die Methode erlaubt keine
		/// Änderungen des Quelltextes mit dem Quelltext-Editor
		/// </summary>
		private void InitializeComponent()
		{
			this.prbProgress = new System.Windows.Forms.ProgressBar();
			this.barStatebar = new System.Windows.Forms.StatusBar();
			this.bndState = new System.Windows.Forms.StatusBarPanel();
			this.bndDoc = new System.Windows.Forms.StatusBarPanel();
			this.bndIconSave = new System.Windows.Forms.StatusBarPanel();
			this.bndIconLock = new System.Windows.Forms.StatusBarPanel();
			this.bndUser = new System.Windows.Forms.StatusBarPanel();
			this.bndExtended = new System.Windows.Forms.StatusBarPanel();
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuGridDemo = new System.Windows.Forms.MenuItem();
			this.mnuBigSize = new System.Windows.Forms.MenuItem();
			this.mnuColors = new System.Windows.Forms.MenuItem();
			this.mnuFonts = new System.Windows.Forms.MenuItem();
			this.mnuSort = new System.Windows.Forms.MenuItem();
			this.mnuPics = new System.Windows.Forms.MenuItem();
			this.mnuOutlineRow = new System.Windows.Forms.MenuItem();
			this.mnuOutlineCol = new System.Windows.Forms.MenuItem();
			this.mnuTextAlign = new System.Windows.Forms.MenuItem();
			this.mnuPicAlign = new System.Windows.Forms.MenuItem();
			this.mnuStrTrim = new System.Windows.Forms.MenuItem();
			this.mnuCellSpan = new System.Windows.Forms.MenuItem();
			this.mnuCellMerge = new System.Windows.Forms.MenuItem();
			this.mnuProp = new System.Windows.Forms.MenuItem();
			this.mnuBreak0 = new System.Windows.Forms.MenuItem();
			this.mnuQuit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuCtrlCheckbox = new System.Windows.Forms.MenuItem();
			this.mnuCtrlTextbox = new System.Windows.Forms.MenuItem();
			this.mnuCtrlDate = new System.Windows.Forms.MenuItem();
			this.mnuCtrlRtf = new System.Windows.Forms.MenuItem();
			this.mnuCtrlCombobox = new System.Windows.Forms.MenuItem();
			this.mnuCtrlListbox = new System.Windows.Forms.MenuItem();
			this.mnuCtrlUserCtrl = new System.Windows.Forms.MenuItem();
			this.mnuCtrl3rdParty = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuCtrlPosition = new System.Windows.Forms.MenuItem();
			this.mnuCtrlControls = new System.Windows.Forms.MenuItem();
			this.mnuGridTest = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuExplorer = new System.Windows.Forms.MenuItem();
			this.mnuAdr = new System.Windows.Forms.MenuItem();
			this.mnuTetris = new System.Windows.Forms.MenuItem();
			this.mnuMineSweep = new System.Windows.Forms.MenuItem();
			this.mnuWindow = new System.Windows.Forms.MenuItem();
			this.mnuWinHoriz = new System.Windows.Forms.MenuItem();
			this.mnuWinVert = new System.Windows.Forms.MenuItem();
			this.mnuWinOverlap = new System.Windows.Forms.MenuItem();
			this.mnuWinSymbol = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.bndState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bndDoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bndIconSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bndIconLock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bndUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bndExtended)).BeginInit();
			this.SuspendLayout();
			// 
			// prbProgress
			// 
			this.prbProgress.Location = new System.Drawing.Point(0, 4);
			this.prbProgress.Name = "prbProgress";
			this.prbProgress.Size = new System.Drawing.Size(192, 12);
			this.prbProgress.TabIndex = 0;
			// 
			// barStatebar
			// 
			this.barStatebar.Font = new System.Drawing.Font("Tahoma", 8.25F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.barStatebar.Location = new System.Drawing.Point(0, 250);
			this.barStatebar.Name = "barStatebar";
			this.barStatebar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						   this.bndState,
																						   this.bndDoc,
																						   this.bndIconSave,
																						   this.bndIconLock,
																						   this.bndUser,
																						   this.bndExtended});
			this.barStatebar.ShowPanels = true;
			this.barStatebar.Size = new System.Drawing.Size(472, 23);
			this.barStatebar.TabIndex = 7;
			// 
			// bndState
			// 
			this.bndState.Text = "Bereit";
			this.bndState.Width = 200;
			// 
			// bndDoc
			// 
			this.bndDoc.Text = "Rechnung";
			this.bndDoc.Width = 200;
			// 
			// bndIconSave
			// 
			this.bndIconSave.Width = 22;
			// 
			// bndIconLock
			// 
			this.bndIconLock.Width = 22;
			// 
			// bndUser
			// 
			this.bndUser.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.bndUser.Width = 10;
			// 
			// bndExtended
			// 
			this.bndExtended.Width = 150;
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuGridDemo,
																					this.menuItem2,
																					this.menuItem3,
																					this.mnuWindow});
			// 
			// mnuGridDemo
			// 
			this.mnuGridDemo.Index = 0;
			this.mnuGridDemo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuBigSize,
																						this.mnuColors,
																						this.mnuFonts,
																						this.mnuSort,
																						this.mnuPics,
																						this.mnuOutlineRow,
																						this.mnuOutlineCol,
																						this.mnuTextAlign,
																						this.mnuPicAlign,
																						this.mnuStrTrim,
																						this.mnuCellSpan,
																						this.mnuCellMerge,
																						this.mnuProp,
																						this.mnuBreak0,
																						this.mnuQuit});
			this.mnuGridDemo.Text = "Grid-Demo";
			// 
			// mnuBigSize
			// 
			this.mnuBigSize.Index = 0;
			this.mnuBigSize.Text = "100.000 Cells";
			this.mnuBigSize.Click += new System.EventHandler(this.mnuBigSize_Click);
			// 
			// mnuColors
			// 
			this.mnuColors.Index = 1;
			this.mnuColors.Text = "Colors";
			this.mnuColors.Click += new System.EventHandler(this.mnuColors_Click);
			// 
			// mnuFonts
			// 
			this.mnuFonts.Index = 2;
			this.mnuFonts.Text = "Schriften";
			this.mnuFonts.Click += new System.EventHandler(this.mnuFonts_Click);
			// 
			// mnuSort
			// 
			this.mnuSort.Index = 3;
			this.mnuSort.Text = "Sort";
			this.mnuSort.Click += new System.EventHandler(this.mnuSort_Click);
			// 
			// mnuPics
			// 
			this.mnuPics.Index = 4;
			this.mnuPics.Text = "Bilder";
			this.mnuPics.Click += new System.EventHandler(this.mnuPics_Click);
			// 
			// mnuOutlineRow
			// 
			this.mnuOutlineRow.Index = 5;
			this.mnuOutlineRow.Text = "Outline Zeilen (vert. TreeView)";
			this.mnuOutlineRow.Click += new System.EventHandler(this.mnuOutlineRow_Click);
			// 
			// mnuOutlineCol
			// 
			this.mnuOutlineCol.Index = 6;
			this.mnuOutlineCol.Text = "Outline Spalten (horiz. Treeview)";
			this.mnuOutlineCol.Click += new System.EventHandler(this.mnuOutlineCol_Click);
			// 
			// mnuTextAlign
			// 
			this.mnuTextAlign.Index = 7;
			this.mnuTextAlign.Text = "Text-Alignment";
			this.mnuTextAlign.Click += new System.EventHandler(this.mnuTextAlign_Click);
			// 
			// mnuPicAlign
			// 
			this.mnuPicAlign.Index = 8;
			this.mnuPicAlign.Text = "Picture-Alignment";
			this.mnuPicAlign.Click += new System.EventHandler(this.mnuPicAlign_Click);
			// 
			// mnuStrTrim
			// 
			this.mnuStrTrim.Index = 9;
			this.mnuStrTrim.Text = "String Trimming";
			this.mnuStrTrim.Click += new System.EventHandler(this.mnuStrTrim_Click);
			// 
			// mnuCellSpan
			// 
			this.mnuCellSpan.Index = 10;
			this.mnuCellSpan.Text = "Cell-Span";
			this.mnuCellSpan.Click += new System.EventHandler(this.mnuCellSpan_Click);
			// 
			// mnuCellMerge
			// 
			this.mnuCellMerge.Index = 11;
			this.mnuCellMerge.Text = "Cell-Merge";
			this.mnuCellMerge.Click += new System.EventHandler(this.mnuCellMerge_Click);
			// 
			// mnuProp
			// 
			this.mnuProp.Index = 12;
			this.mnuProp.Text = "Property-Editor";
			this.mnuProp.Click += new System.EventHandler(this.mnuProp_Click);
			// 
			// mnuBreak0
			// 
			this.mnuBreak0.Index = 13;
			this.mnuBreak0.Text = "-";
			// 
			// mnuQuit
			// 
			this.mnuQuit.Index = 14;
			this.mnuQuit.Text = "Quit";
			this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuCtrlCheckbox,
																					  this.mnuCtrlTextbox,
																					  this.mnuCtrlDate,
																					  this.mnuCtrlRtf,
																					  this.mnuCtrlCombobox,
																					  this.mnuCtrlListbox,
																					  this.mnuCtrlUserCtrl,
																					  this.mnuCtrl3rdParty,
																					  this.menuItem5,
																					  this.mnuCtrlPosition,
																					  this.mnuCtrlControls,
																					  this.mnuGridTest});
			this.menuItem2.Text = "Controls";
			// 
			// mnuCtrlCheckbox
			// 
			this.mnuCtrlCheckbox.Index = 0;
			this.mnuCtrlCheckbox.Text = "Checkbox";
			this.mnuCtrlCheckbox.Click += new System.EventHandler(this.mnuCtrlCheckbox_Click);
			// 
			// mnuCtrlTextbox
			// 
			this.mnuCtrlTextbox.Index = 1;
			this.mnuCtrlTextbox.Text = "Textbox";
			this.mnuCtrlTextbox.Click += new System.EventHandler(this.mnuCtrlTextbox_Click);
			// 
			// mnuCtrlDate
			// 
			this.mnuCtrlDate.Index = 2;
			this.mnuCtrlDate.Text = "DateTimePicker";
			this.mnuCtrlDate.Click += new System.EventHandler(this.mnuCtrlDate_Click);
			// 
			// mnuCtrlRtf
			// 
			this.mnuCtrlRtf.Index = 3;
			this.mnuCtrlRtf.Text = "Richtextbox";
			this.mnuCtrlRtf.Click += new System.EventHandler(this.mnuCtrlRtf_Click);
			// 
			// mnuCtrlCombobox
			// 
			this.mnuCtrlCombobox.Index = 4;
			this.mnuCtrlCombobox.Text = "Combobox";
			this.mnuCtrlCombobox.Click += new System.EventHandler(this.mnuCtrlCombobox_Click);
			// 
			// mnuCtrlListbox
			// 
			this.mnuCtrlListbox.Index = 5;
			this.mnuCtrlListbox.Text = "Listbox";
			this.mnuCtrlListbox.Click += new System.EventHandler(this.mnuCtrlListbox_Click);
			// 
			// mnuCtrlUserCtrl
			// 
			this.mnuCtrlUserCtrl.Index = 6;
			this.mnuCtrlUserCtrl.Text = "Usercontrol";
			this.mnuCtrlUserCtrl.Click += new System.EventHandler(this.mnuCtrlUserCtrl_Click);
			// 
			// mnuCtrl3rdParty
			// 
			this.mnuCtrl3rdParty.Index = 7;
			this.mnuCtrl3rdParty.Text = "3rd Party Control";
			this.mnuCtrl3rdParty.Click += new System.EventHandler(this.mnuCtrl3rdParty_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 8;
			this.menuItem5.Text = "-";
			// 
			// mnuCtrlPosition
			// 
			this.mnuCtrlPosition.Index = 9;
			this.mnuCtrlPosition.Text = "Positionen";
			this.mnuCtrlPosition.Click += new System.EventHandler(this.mnuCtrlPosition_Click);
			// 
			// mnuCtrlControls
			// 
			this.mnuCtrlControls.Index = 10;
			this.mnuCtrlControls.Text = "Controls";
			this.mnuCtrlControls.Click += new System.EventHandler(this.mnuCtrlControls_Click);
			// 
			// mnuGridTest
			// 
			this.mnuGridTest.Index = 11;
			this.mnuGridTest.Text = "Grid-Test";
			this.mnuGridTest.Click += new System.EventHandler(this.mnuGridTest_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuExplorer,
																					  this.mnuAdr,
																					  this.mnuTetris,
																					  this.mnuMineSweep});
			this.menuItem3.Text = "Clones";
			// 
			// mnuExplorer
			// 
			this.mnuExplorer.Index = 0;
			this.mnuExplorer.Text = "Explorer";
			this.mnuExplorer.Click += new System.EventHandler(this.mnuExplorer_Click);
			// 
			// mnuAdr
			// 
			this.mnuAdr.Index = 1;
			this.mnuAdr.Text = "Adressen";
			this.mnuAdr.Click += new System.EventHandler(this.mnuAdress_Click);
			// 
			// mnuTetris
			// 
			this.mnuTetris.Index = 2;
			this.mnuTetris.Text = "Tetris";
			this.mnuTetris.Click += new System.EventHandler(this.mnuTetris_Click);
			// 
			// mnuMineSweep
			// 
			this.mnuMineSweep.Index = 3;
			this.mnuMineSweep.Text = "Sweeper";
			this.mnuMineSweep.Click += new System.EventHandler(this.mnuMineSweep_Click);
			// 
			// mnuWindow
			// 
			this.mnuWindow.Index = 3;
			this.mnuWindow.MdiList = true;
			this.mnuWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuWinHoriz,
																					  this.mnuWinVert,
																					  this.mnuWinOverlap,
																					  this.mnuWinSymbol});
			this.mnuWindow.Text = "Fenster";
			// 
			// mnuWinHoriz
			// 
			this.mnuWinHoriz.Index = 0;
			this.mnuWinHoriz.Text = "Horizontal";
			this.mnuWinHoriz.Click += new System.EventHandler(this.mnuWindowTileHoriz_Click);
			// 
			// mnuWinVert
			// 
			this.mnuWinVert.Index = 1;
			this.mnuWinVert.Text = "Vertikal";
			this.mnuWinVert.Click += new System.EventHandler(this.mnuWindowTileVert_Click);
			// 
			// mnuWinOverlap
			// 
			this.mnuWinOverlap.Index = 2;
			this.mnuWinOverlap.Text = "Überlappend";
			this.mnuWinOverlap.Click += new System.EventHandler(this.mnuWindowTileOverlap_Click);
			// 
			// mnuWinSymbol
			// 
			this.mnuWinSymbol.Index = 3;
			this.mnuWinSymbol.Text = "Symbole";
			this.mnuWinSymbol.Click += new System.EventHandler(this.mnuWindowArrangeSymbol_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(472, 273);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.barStatebar});
			this.IsMdiContainer = true;
			this.Menu = this.mnuMain;
			this.Name = "frmMain";
			this.Text = "dalneVia-Demo...";
			((System.ComponentModel.ISupportInitialize)(this.bndState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bndDoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bndIconSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bndIconLock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bndUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bndExtended)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Main

		/// <summary>
		/// Windows Forms needs a single-threaded COM apartment on the UI thread for features such
		/// as the clipboard, drag and drop and common dialogs.
		/// </summary>
		[STAThread]
	    static void Main() 
	    {
	        // Blocks until this form closes; as the main form, closing it ends the message loop
	        // and the program.
	        Application.Run(new frmMain());
	    }

		#endregion

		#region Event ==> Menu

		/// <summary>
		/// Closing the MDI parent also closes every open child window and then ends
		/// Application.Run.
		/// </summary>
		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			// The try body is empty, so the finally block always runs and Close is the only
			// effect.
			try
			{
			}
			finally
			{
				this.Close();
			}
		}

		#endregion
		#region Event ==> Menu GridDemo

		/// <summary>
		/// Template for every opening handler below. MdiParent is assigned before Show so the child
		/// appears inside this container instead of as a separate top-level window.
		/// </summary>
		private void mnuBigSize_Click(object sender, System.EventArgs e)
		{
            // Starts as null so the catch block can tell whether the constructor finished before
            // the failure.
            frmBigSize frm = null;
            
		    try
		    {
                frm = new frmBigSize();
                frm.MdiParent = this;
                frm.Show();
                // Init runs only after the child is visible, so a failure here leaves an open
                // window behind, and the catch block closes it.
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                // If the constructor itself threw, frm is still null and there is nothing to
                // close.
                if(frm != null)frm.Close();
                // Only the stack trace is shown, not the exception message.
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Opened from the "Colors" entry; same construct, attach, show, Init order as
		/// mnuBigSize_Click.
		/// </summary>
		private void mnuColors_Click(object sender, System.EventArgs e)
		{
		    frmColors frm = null;
            
		    try
		    {
		        frm = new frmColors();
		        frm.MdiParent = this;
		        frm.Show();
		        frm.Init();
		    }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Opened from "Schriften"; same pattern, with frmFonts as the child type.
		/// </summary>
		private void mnuFonts_Click(object sender, System.EventArgs e)
		{
		    frmFonts frm = null;
            
		    try
		    {
                frm = new frmFonts();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Opened from "Sort"; a failure in Init closes the already visible sort window.
		/// </summary>
		private void mnuSort_Click(object sender, System.EventArgs e)
		{
			frmSort frm = null;
            
			try
			{
				frm = new frmSort();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "Bilder"; same pattern with frmPics.
		/// </summary>
		private void mnuPics_Click(object sender, System.EventArgs e)
		{
			frmPics frm = null;
            
			try
			{
				frm = new frmPics();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from the row-outline entry; the child is frmOutlineRow.
		/// </summary>
		private void mnuOutlineRow_Click(object sender, System.EventArgs e)
		{
			frmOutlineRow frm = null;
            
			try
			{
				frm = new frmOutlineRow();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from the column-outline entry; the child is frmOutlineCol.
		/// </summary>
		private void mnuOutlineCol_Click(object sender, System.EventArgs e)
		{
			frmOutlineCol frm = null;
            
			try
			{
				frm = new frmOutlineCol();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "String Trimming", menu index 9 of Grid-Demo.
		/// </summary>
		private void mnuStrTrim_Click(object sender, System.EventArgs e)
		{
            frmStrTrim frm = null;
            
		    try
		    {
                frm = new frmStrTrim();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Opened from "Property-Editor", the last Grid-Demo entry before the separator and Quit.
		/// </summary>
		private void mnuProp_Click(object sender, System.EventArgs e)
		{
		    frmProp frm = null;
            
		    try
		    {
                frm = new frmProp();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Opened from "Text-Alignment"; same pattern with frmTextAlign.
		/// </summary>
		private void mnuTextAlign_Click(object sender, System.EventArgs e)
		{
            frmTextAlign frm = null;
            
		    try
		    {
                frm = new frmTextAlign();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Opened from "Picture-Alignment"; same pattern with frmPicAlign.
		/// </summary>
		private void mnuPicAlign_Click(object sender, System.EventArgs e)
		{
            frmPicAlign frm = null;
            
		    try
		    {
				frm = new frmPicAlign();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
            }
		    catch (System.Exception exc)
		    {
				if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}
		#endregion
		#region Event ==> Menu Clone

		/// <summary>
		/// First entry of the Clones menu; each click creates a new frmExplorer instance, so
		/// several can be open at once.
		/// </summary>
		private void mnuExplorer_Click(object sender, System.EventArgs e)
		{
            frmExplorer frm = null;
            
		    try
		    {
                frm = new frmExplorer();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Wired to the mnuAdr item labelled "Adressen", even though the handler name differs from
		/// the item name.
		/// </summary>
		private void mnuAdress_Click(object sender, System.EventArgs e)
		{
            frmAdr frm = null;
            
		    try
		    {
                frm = new frmAdr();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Each click opens a fresh frmTetris child; earlier instances stay open until they are
		/// closed.
		/// </summary>
		private void mnuTetris_Click(object sender, System.EventArgs e)
		{
            frmTetris frm = null;
            
		    try
		    {
                frm = new frmTetris();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Wired to the "Sweeper" entry; the child type is frmSweeper.
		/// </summary>
		private void mnuMineSweep_Click(object sender, System.EventArgs e)
		{
			frmSweeper frm = null;
            
			try
			{
				frm = new frmSweeper();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Wired to the Grid-Demo entry "Cell-Span", although it sits among the Clones handlers.
		/// </summary>
		private void mnuCellSpan_Click(object sender, System.EventArgs e)
		{
            frmCellSpan frm = null;
            
		    try
		    {
                frm = new frmCellSpan();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                MessageBox.Show(exc.StackTrace);
            }
		}

		/// <summary>
		/// Wired to the Grid-Demo entry "Cell-Merge", also placed among the Clones handlers.
		/// </summary>
		private void mnuCellMerge_Click(object sender, System.EventArgs e)
		{
			frmCellMerge frm = null;
            
			try
			{
				frm = new frmCellMerge();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}
		#endregion
		#region Event ==> Menu Controls

		/// <summary>
		/// Last entry of the Controls menu.
		/// </summary>
		private void mnuGridTest_Click(object sender, System.EventArgs e)
		{
            frmGrid frm = null;
            
		    try
		    {
                frm = new frmGrid();
                frm.MdiParent = this;
                frm.Show();
                frm.Init();
            }
		    catch (System.Exception exc)
		    {
                if(frm != null)frm.Close();
                // Unlike the other handlers, shows the exception message first, then a line break,
                // then the stack trace.
                MessageBox.Show(exc.Message + String.Format("{0}{1}", Environment.NewLine, exc.StackTrace));
            }
        }

		/// <summary>
		/// First entry of the Controls menu; same open pattern with frmCtrlCheckbox.
		/// </summary>
		private void mnuCtrlCheckbox_Click(object sender, System.EventArgs e)
		{
			frmCtrlCheckbox frm = null;
            
			try
			{
				frm = new frmCtrlCheckbox();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "Textbox"; the child is frmCtrlTextbox.
		/// </summary>
		private void mnuCtrlTextbox_Click(object sender, System.EventArgs e)
		{
			frmCtrlTextbox frm = null;
            
			try
			{
				frm = new frmCtrlTextbox();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Wired to the "DateTimePicker" entry, whose child type is frmCtrlDatebox.
		/// </summary>
		private void mnuCtrlDate_Click(object sender, System.EventArgs e)
		{
			frmCtrlDatebox frm = null;
            
			try
			{
				frm = new frmCtrlDatebox();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Wired to "Richtextbox"; the child is frmCtrlRichtextbox.
		/// </summary>
		private void mnuCtrlRtf_Click(object sender, System.EventArgs e)
		{
			frmCtrlRichtextbox frm = null;
            
			try
			{
				frm = new frmCtrlRichtextbox();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "Combobox"; same pattern.
		/// </summary>
		private void mnuCtrlCombobox_Click(object sender, System.EventArgs e)
		{
			frmCtrlCombobox frm = null;
            
			try
			{
				frm = new frmCtrlCombobox();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "Listbox"; same pattern.
		/// </summary>
		private void mnuCtrlListbox_Click(object sender, System.EventArgs e)
		{
			frmCtrlListbox frm = null;
            
			try
			{
				frm = new frmCtrlListbox();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "Usercontrol"; the child is frmCtrlUsercontrol.
		/// </summary>
		private void mnuCtrlUserCtrl_Click(object sender, System.EventArgs e)
		{
			frmCtrlUsercontrol frm = null;
            
			try
			{
				frm = new frmCtrlUsercontrol();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "3rd Party Control"; same pattern with frmCtrl3rdParty.
		/// </summary>
		private void mnuCtrl3rdParty_Click(object sender, System.EventArgs e)
		{
			frmCtrl3rdParty frm = null;
            
			try
			{
				frm = new frmCtrl3rdParty();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Opened from "Positionen", the first entry after the separator in the Controls menu.
		/// </summary>
		private void mnuCtrlPosition_Click(object sender, System.EventArgs e)
		{
			frmCtrlPosition frm = null;
            
			try
			{
				frm = new frmCtrlPosition();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}

		/// <summary>
		/// Wired to the Controls submenu entry that is also labelled "Controls"; the child is
		/// frmCtrlControl.
		/// </summary>
		private void mnuCtrlControls_Click(object sender, System.EventArgs e)
		{
			frmCtrlControl frm = null;
            
			try
			{
				frm = new frmCtrlControl();
				frm.MdiParent = this;
				frm.Show();
				frm.Init();
			}
			catch (System.Exception exc)
			{
				if(frm != null)frm.Close();
				MessageBox.Show(exc.StackTrace);
			}
		}
		#endregion
		#region Event ==> Menu Window

		/// <summary>
		/// Tiles all open, non-minimized children as horizontal bands stacked top to bottom.
		/// </summary>
		private void mnuWindowTileHoriz_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileHorizontal);
		}

		/// <summary>
		/// Tiles the children side by side in vertical strips.
		/// </summary>
		private void mnuWindowTileVert_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.TileVertical);
		}

		/// <summary>
		/// The "Überlappend" entry maps to Cascade, which stacks the children with offset title
		/// bars.
		/// </summary>
		private void mnuWindowTileOverlap_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.Cascade);
		}

		/// <summary>
		/// Arranges only minimized children as icons along the bottom of the client area; other
		/// windows keep their position.
		/// </summary>
		private void mnuWindowArrangeSymbol_Click(object sender, System.EventArgs e)
		{
			this.LayoutMdi(MdiLayout.ArrangeIcons);
		}
		#endregion
	}
}

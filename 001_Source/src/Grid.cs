/*
 * Implements a Windows Forms table control that draws cells itself, with fixed header rows and
 * columns, its own two scrollbars, mouse and keyboard selection, dragging to size or move rows and
 * columns, outline expand and collapse, and hooks for editing cells. Rows, columns and cells live
 * in collections, and each row and column stores its pixel position (PixelPos), which
 * RowHeightChanged and ColWidthChanged recompute from a given index onward. Scrollbar values are
 * pixel offsets into the non-fixed area, and painting splits the client area into the body, a top
 * strip of fixed rows, a left strip of fixed columns and the home corner. Mouse input runs as a
 * small state machine: vCurrMouseMode is chosen on button down, drives the moves and is resolved
 * and reset on button up. BeginUpdate and EndUpdate keep a nesting counter, and layout and
 * scrollbar recalculation wait until that counter drops back to zero.
 */
namespace dalneVia
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
#region Klasse Grid

	[DefaultProperty("Rows"), DefaultEvent("CellClick"), Serializable, ToolboxBitmap(typeof(Grid), "dalneVia.bmp")]
	public partial class Grid: System.Windows.Forms.UserControl, dalneVia.iInvalidate
	{
		/// <summary>
		/// Runs only during a drag selection: MouseMoveForSelection switches it on, and its Tick
		/// keeps extending the selection and scrolls toward the focus cell while the pointer is
		/// outside the control; MouseUpEvent and any exception in selection code switch it off
		/// again.
		/// </summary>
		internal System.Windows.Forms.Timer tmeScrollTimer;
		private System.Windows.Forms.ToolTip vToolTip;
		private System.ComponentModel.IContainer components;
		private GridColCollection vColList;
		private GridRowCollection vRowList;
		private GridCellCollection vCellList;
		/// <summary>
		/// Maps string cell keys to GridCell objects for the this[string] indexer; Close sets it to
		/// null, so key lookups fail after disposal.
		/// </summary>
		internal System.Collections.SortedList vCellKeyList;
		/// <summary>
		/// Created on first access through the Selection property and dropped in Close.
		/// </summary>
		internal GridSelection vSelection;
		private GridColorCollection vLevelColorList;
		/// <summary>
		/// Set while a row or column border is dragged, so that CalcScrollbar does not pull the
		/// scroll position back while the total extent changes, and so that scrVert_SmoothScroll
		/// does nothing; cleared on mouse up and on double click.
		/// </summary>
		private bool vScrollbarOverflowCheckOff;
		/// <summary>
		/// Target value for the vertical scrollbar: scrVert_ValueChanged overwrites every change of
		/// scrVert.Value with this field (clamped), so any code that scrolls vertically must set it
		/// before assigning Value.
		/// </summary>
		private int vScrBefore;
		/// <summary>
		/// Focus cell as it was before the last change, passed to FocusCellChanged handlers as the
		/// previous cell.
		/// </summary>
		private System.Drawing.Point vLastFocusCell;
		/// <summary>
		/// Edit control shown at the moment, whose Tag holds the GridCell being edited; scrolling,
		/// resizing and mouse down call AfterEdit(true) on that cell before they change the layout.
		/// </summary>
		internal System.Windows.Forms.Control vCurrFocusControl;
		/// <summary>
		/// Anchor of range selection: Shift+click and drag selection span from this cell to the
		/// current one; (-1,-1) means no anchor, which CheckCells replaces with the focus cell.
		/// </summary>
		private System.Drawing.Point vLastCellByMouse;
		/// <summary>
		/// Cell under the pointer at the last move without buttons; comparing it with the new cell
		/// produces the enter, leave and hover events.
		/// </summary>
		private System.Drawing.Point vLastCellByMouseMove;
		/// <summary>
		/// Width or height of the dragged column or row at mouse down; mouse up fires the
		/// After*Size event only if the size now differs, passing this value as the old size.
		/// </summary>
		private int vTmpHeightWidth;
		/// <summary>
		/// Source indices of a column move (X) or row move (Y) as taken at the start of the drag.
		/// </summary>
		private System.Drawing.Point vTmpMoveFrom;
		/// <summary>
		/// Drop index filled in by the translucent header painting during a move; Point.Empty means
		/// no target yet, and then mouse up moves nothing.
		/// </summary>
		private System.Drawing.Point vTmpMoveTo;
		/// <summary>
		/// Set when an arrow key moved the focus, so that OnKeyUp raises SelectionEnd once for that
		/// key press.
		/// </summary>
		private bool vTmpKeyIsDown;
		private System.Drawing.Point vTmpCursorPosition;
		/// <summary>
		/// Graphics cached by CreateGfx for measuring cell contents; OnPaint disposes it at the
		/// start of each paint, so the next CreateGfx call makes a fresh one.
		/// </summary>
		internal System.Drawing.Graphics vTmpGraphics;
		/// <summary>
		/// When set, the next OnPaint runs OnResize first and clears the flag.
		/// </summary>
		internal bool vTmpMustResize;
		/// <summary>
		/// While true, OnPaint returns at once and draws nothing.
		/// </summary>
		internal bool vTmpCtrlPaint;
		/// <summary>
		/// Set by Close; resize, paint, EndUpdate and ResizeColumns skip their work once it is
		/// true.
		/// </summary>
		internal bool vDisposing;
		/// <summary>
		/// Border thickness in pixels on each side (2 for Fixed3D, 1 for FixedSingle, 0 otherwise);
		/// cell and scrollbar coordinates in control space are shifted by it.
		/// </summary>
		private int vOffsetX;
		private int vOffsetY;
		internal System.Drawing.Image vSortUpImage;
		internal System.Drawing.Image vSortDownImage;
		private bool[] vKeyHistory;
		private System.Drawing.Color vBackColorCell;
		private System.Drawing.Color vForeColorCell;
		private System.Drawing.Color vBackColorCellGradient;
		private System.Drawing.Color vBackColorFixed;
		private System.Drawing.Color vForeColorFixed;
		private System.Drawing.Color vBackColorFixedGradient;
		private System.Drawing.Color vBackColorFocus;
		private System.Drawing.Color vForeColorFocus;
		private System.Drawing.Color vBackColorHover;
		private System.Drawing.Color vForeColorHover;
		private System.Drawing.Color vBackColorHighlight;
		private System.Drawing.Color vForeColorHighlight;
		private System.Drawing.Color vOutlineColor;
		private System.Drawing.Color vCellFrameColor;
		private System.Drawing.Color vBackColorApp;
		private System.Drawing.Color vBackColorRowAlt;
		private System.Drawing.Color vForeColorRowAlt;
		private System.Drawing.Color vBackColorColAlt;
		private System.Drawing.Color vForeColorColAlt;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; while above zero, CalcScrollbar, the Required
		/// visibility check, PaintFrame and OnResize do nothing, and the outermost EndUpdate
		/// recalculates.
		/// </summary>
		private int vBeginUpdateCount;
		private System.Windows.Forms.BorderStyle vBorderStyle;
		private bool vCellHomeVisible;
		private eGradientMode vCellGradientMode;
		private int vCellFrameWidth;
		private eCellFrameType vCellFrameType;
		private eDashStyle vCellFrameDashStyle;
		private bool vCellSelected;
		private bool vCellSpan;
		/// <summary>
		/// Created on first read of ControlDisplayInfo; ResetControlDisplayInfo disposes it and
		/// sets it to null.
		/// </summary>
		internal ControlDisplayInfo vControlDisplayInfo;
		/// <summary>
		/// Created on first read of ControlEditInfo; ResetControlEditInfo disposes it and sets it
		/// to null.
		/// </summary>
		internal ControlEditInfo vControlEditInfo;
		/// <summary>
		/// Current drag or click mode; set in MouseDownEvent and its helpers, read by
		/// MouseMoveEvent and paint, and reset to None in the finally block of MouseUpEvent.
		/// </summary>
		private eMouseMode vCurrMouseMode;
		/// <summary>
		/// True when the cell clicked at mouse down was not selected; DrawCurrCell combines it by
		/// XOR with its flag, so a drag started on an unselected cell selects the cells and one
		/// started on a selected cell deselects them.
		/// </summary>
		private bool vCurrSelectMode;
		internal System.Windows.Forms.Cursor vCursor;
		private eFixedColType vFixedColType;
		private eFixedRowType vFixedRowType;
		private eCellFrameType vFixedFrameType;
		private eGradientMode vFixedGradientMode;
		/// <summary>
		/// Column (X) and row (Y) of the focus cell; (-1,-1) means none.
		/// </summary>
		private System.Drawing.Point vFocusCell;
		private eFocusCellDraw vFocusCellDraw;
		private string vFormatString;
		private eHighlight vHideSelection;
		private eContentAlign vImageAlignHorz;
		private eContentAlign vImageAlignVert;
		private System.Drawing.Bitmap vImageOpen;
		private System.Drawing.Bitmap vImageClose;
		private System.Drawing.Bitmap vImageNone;
		private int vMinColWidth;
		private int vMaxColWidth;
		private int vMinRowHeight;
		private int vMaxRowHeight;
		private int vPreferredColWidth;
		private int vPreferredRowHeight;
		private GridCellPadding vCellPadding;
		private eDashStyle vOutlineDashStyle;
		private int vOutlineIndent;
		private bool vOutlineSmooth;
		private eScrollbar vScrollbar;
		private eScrollbarVisible vScrollbarVisible;
		private eScrollMode vScrollMode;
		/// <summary>
		/// -1 scrolls in one jump, 0 scrolls in halving steps without a pause, and any positive
		/// value is the pause in milliseconds between steps.
		/// </summary>
		private int vScrollSmooth;
		/// <summary>
		/// Selection in cell indices: Width is stored as right minus left, so Right and Bottom are
		/// the inclusive last column and row, and the selection loops run with &lt;=; an X or Y of
		/// -1 means not yet set.
		/// </summary>
		private System.Drawing.Rectangle vSelectionRect;
		private eSelectionType vSelectionType;
		private eSelectionMode vSelectionMode;
		private System.Drawing.Color vSelectionFrameColor;
		private int vSelectionFrameWidth;
		private eDashStyle vSelectionDashStyle;
		private eContentAlign vStringAlignHorz;
		private eContentAlign vStringAlignVert;
		private System.Drawing.StringTrimming vStringTrimming;
		private string vToolTipText;
		/// <summary>
		/// Its Value is the pixel offset of the scrollable rows below the fixed rows.
		/// </summary>
		internal System.Windows.Forms.VScrollBar scrVert;
		/// <summary>
		/// Its Value is the pixel offset of the scrollable columns right of the fixed columns.
		/// </summary>
		internal System.Windows.Forms.HScrollBar scrHorz;
		/// <summary>
		/// Time of the previous mouse up (set in the finally block of MouseUpEvent); the next mouse
		/// up compares against it to tell a click from a double click.
		/// </summary>
		private System.DateTime vTmpMouseDownTime = System.DateTime.Now;
		/// <summary>
		/// Counts calls of OnPaint that got past the early return.
		/// </summary>
		internal int vTmpPaintCount = 0;

// Konstruktor
		public Grid()
		{
			// Must run before Init, because Init ends with SetScrollbarValue, which uses the
			// scrollbars created here.
			InitializeComponent();
			this.Init();
		}

		/// <summary>
		/// Close runs first so that the collections and images are released before the base class
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.Close();
			if( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Releases collections and images; vDisposing is set first and the update counter is
		/// raised, so layout code started while the collections are torn down returns at once; any
		/// exception is swallowed.
		/// </summary>
		private void Close()
		{
			try
			{
				vDisposing = true;
				this.BeginUpdate();
				if( vRowList != null )
				{
					vRowList.Dispose();
					vRowList = null;
				}
				if( vColList != null )
				{
					vColList.Dispose();
					vColList = null;
				}
				if( vCellList != null )
				{
					vCellList.Dispose();
					vCellList = null;
				}
				vCellKeyList = null;
				vSelection = null;
				if( vImageOpen != null )
				{
					vImageOpen.Dispose();
					vImageOpen = null;
				}
				if( vImageClose != null )
				{
					vImageClose.Dispose();
					vImageClose = null;
				}
				vSortUpImage.Dispose();
				vSortDownImage.Dispose();
			}
			catch
			{}
		}

		/// <summary>
		/// Sets the defaults; the collections have to exist before SetScrollbarValue, because
		/// CalcScrollbar reads the total row and column extents from them.
		/// </summary>
		private void Init()
		{
			vColList		= new GridColCollection(this);
			vRowList		= new GridRowCollection(this);
			vCellList		= new GridCellCollection(this);
			vCellKeyList	= new System.Collections.SortedList();
			vCellPadding	= new GridCellPadding(this);

			// keine Zelle
			vFocusCell = vLastCellByMouse = vLastCellByMouseMove = new System.Drawing.Point(-1, -1);
			// X and Y of -1 tell CheckCells that the selection has no anchor yet.
			vSelectionRect	= new System.Drawing.Rectangle(-1, -1, 0, 0);
			vCursor			= Cursors.Default;

			// Farben
			vBackColorCell		= SystemColors.Window;
			vForeColorCell		= SystemColors.WindowText;
			vBackColorFixed		= SystemColors.Control;
			vForeColorFixed		= SystemColors.ControlText;
			vBackColorFocus		= vBackColorHighlight = SystemColors.Highlight;
			vForeColorFocus		= vForeColorHighlight = SystemColors.HighlightText;
			vOutlineColor		= vCellFrameColor = vSelectionFrameColor = SystemColors.WindowFrame;
			vBackColorApp		= SystemColors.AppWorkspace;

			// Darstellung
			vBorderStyle		= System.Windows.Forms.BorderStyle.Fixed3D;
			// Matches the default Fixed3D border, which the BorderStyle setter maps to 2 pixels.
			vOffsetX			= vOffsetY = 2;
			vCellFrameType		= eCellFrameType.Flat;
			vFixedFrameType		= eCellFrameType.Raised;
			vCellFrameWidth		= vSelectionFrameWidth = 1;
			vCellGradientMode	= vFixedGradientMode = eGradientMode.Vertical;
			vFocusCellDraw		= eFocusCellDraw.Medium;
			vHideSelection		= eHighlight.Focused;
			vFormatString		= "";
			// Header columns may be moved and sized by default but not sorted; sorting needs
			// eFixedColType.Sortable.
			vFixedColType		= eFixedColType.Moveable | eFixedColType.Sizeable;
			vFixedRowType		= eFixedRowType.Sizeable;

			// Größen
			vMinColWidth		= 1;
			vMaxColWidth		= 640;
			vMinRowHeight		= 1;
			vMaxRowHeight		= 240;
			vPreferredColWidth	= 80;
			vPreferredRowHeight	= 16;
			vOutlineIndent		= 16;

			// Verhalten
			vScrollbar			= eScrollbar.Vertical;
			vScrollMode			= eScrollMode.Free;
			vSelectionType		= eSelectionType.Row;
			vSelectionDashStyle	= eDashStyle.None;
			vStringAlignHorz	= vStringAlignVert = eContentAlign.Default;
			vStringTrimming		= System.Drawing.StringTrimming.EllipsisCharacter;

			// Sortierpfeile
			vSortUpImage		= SortImage(true);
			vSortDownImage		= SortImage(false);

			// Applies the default vertical-only scrollbar setting, places the bars and repaints.
			SetScrollbarValue();
		}

		/// <summary>
		/// Draws a 9x9 bitmap on a transparent background with one filled triangle: for up the base
		/// lies on row 7 and the tip at (4,2), for down the base lies on row 2 and the tip at
		/// (4,7); the caller owns the bitmap.
		/// </summary>
		private static System.Drawing.Image SortImage(bool up)
		{
			Bitmap bmp = new Bitmap(9, 9);
			using (Graphics gfx = Graphics.FromImage(bmp))
			{
				gfx.Clear(Color.Transparent);
				Point[] pts = up
					? new Point[] {new Point(0, 7), new Point(8, 7), new Point(4, 2)}
					: new Point[] {new Point(0, 2), new Point(8, 2), new Point(4, 7)};
				gfx.FillPolygon(SystemBrushes.ControlDarkDark, pts);
			}
			return bmp;
		}
#endregion Klasse Grid

#region Klasse Grid Ereignishandler
		#region Klasse Grid Ereignisbehandlungsroutinen

		/// <summary>
		/// Each Before* event below carries a Cancel flag that the matching Fire* helper returns,
		/// and the caller then drops the action; the After* events are raised only once the action
		/// has been carried out.
		/// </summary>
		[Description("Wird gefeuert, bevor die Selektion sich ändert..."), Category("Action")]
		public event OnBeforeSelectionChange BeforeSelectionChange;

		[Description("Wird gefeuert, nachdem die Selektion sich geändert hat..."), Category("Action")]
		public event OnAfterSelectionChange AfterSelectionChange;

		[Description("Wird gefeuert, bevor wenn die Selektion beginnt..."), Category("Action")]
		public event OnSelectionStart SelectionStart;

		[Description("Wird gefeuert, nachdem die Selektion beendet wurde..."), Category("Action")]
		public event OnSelectionEnd SelectionEnd;

		[Description("Wird gefeuert, bevor Mama ihre Kinder zeigt... :-)"), Category("Action")]
		public event OnBeforeExpand BeforeExpand;

		[Description("Wird gefeuert, nachdem Mama ihre Kinder gezeigt hat... :-)"), Category("Action")]
		public event OnAfterExpand AfterExpand;

		[Description("Wird gefeuert, bevor Mama ihre Kinder versteckt... :-)"), Category("Action")]
		public event OnBeforeCollapse BeforeCollapse;

		[Description("Wird gefeuert, nachdem Mama ihre Kinder versteckt hat... :-)"), Category("Action")]
		public event OnAfterCollapse AfterCollapse;

		[Description("Wird gefeuert, bevor eine Spalte verschoben wird..."), Category("Action")]
		public event OnBeforeColumnMove BeforeColumnMove;

		[Description("Wird gefeuert, nachdem eine Spalte verschoben wurde..."), Category("Action")]
		public event OnAfterColumnMove AfterColumnMove;

		[Description("Wird gefeuert, bevor eine Zeile verschoben wird..."), Category("Action")]
		public event OnBeforeRowMove BeforeRowMove;

		[Description("Wird gefeuert, nachdem eine Zeile verschoben wurde..."), Category("Action")]
		public event OnAfterRowMove AfterRowMove;

		[Description("Wird gefeuert, bevor die Spaltenweite geändert wird..."), Category("Action")]
		public event OnBeforeColumnSize BeforeColumnSize;

		[Description("Wird gefeuert, nachdem die Spaltenbreite geändert wurde..."), Category("Action")]
		public event OnAfterColumnSize AfterColumnSize;

		[Description("Wird gefeuert, bevor die Zeilenhöhe geändert wird..."), Category("Action")]
		public event OnBeforeRowSize BeforeRowSize;

		[Description("Wird gefeuert, nachdem die Zeilenhöhe geändert wurde..."), Category("Action")]
		public event OnAfterRowSize AfterRowSize;

		[Description("Wird gefeuert, bevor nach einer Spalte sortiert wird..."), Category("Action")]
		public event OnBeforeColumnSort BeforeColumnSort;

		[Description("Wird gefeuert, nachdem nach einer Spalte sortiert wurde..."), Category("Action")]
		public event OnAfterColumnSort AfterColumnSort;

		[Description("Wird gefeuert, wenn die Zell-Eigenschaft 'Value' sich ändert..."), Category("Property Changed")]
		public event OnValueChanged ValueChanged;

		[Description("Wird gefeuert, wenn die fokusierte Zelle sich ändert..."), Category("Action")]
		public event OnFocusCellChanged FocusCellChanged;

		[Description("Wird gefeuert, wenn in die Zelle geklickt wird..."), Category("Action")]
		public event OnCellClick CellClick;

		[Description("Wird gefeuert, wenn in die Zelle doppelgeklickt wird..."), Category("Action")]
		public event OnCellDoubleClick CellDoubleClick;

		[Description("Tritt ein, wenn der Mauszeiger in den Bereich der Zelle eintritt."), Category("Mouse")]
		public event OnCellMouseEnter CellMouseEnter;

		[Description("Tritt ein, wenn mit dem Mauszeiger auf die Zelle gezeigt wird."), Category("Mouse")]
		public event OnCellMouseHover CellMouseHover;

		[Description("Tritt ein, wenn der Mauszeiger den Bereich der Zelle verlässt."), Category("Mouse")]
		public event OnCellMouseLeave CellMouseLeave;

		[Description("Tritt ein, bevor der Benutzer eine Zelle bearbeitet."), Category("Control")]
		public event OnCellBeforeEdit CellBeforeEdit;

		[Description("Tritt ein, nachdem der Benutzer eine Zelle bearbeitet hat."), Category("Control")]
		public event OnCellAfterEdit CellAfterEdit;
		#endregion Klasse Grid Ereignisbehandlungsroutinen
#endregion Klasse Grid Ereignishandler

#region Klasse Grid Eigenschaften

//---- Overridden ----
		protected override Size DefaultSize
		{
			get {return new Size(200, 200);}
		}

		/// <summary>
		/// Commits an open edit before the layout changes, then re-spreads percent columns and
		/// recalculates the scrollbars; exceptions in that step are swallowed, and nothing happens
		/// during an update or after Close.
		/// </summary>
		protected override void OnResize ( EventArgs e)
		{
			base.OnResize (e);
			if (vBeginUpdateCount == 0 && !vDisposing)
			{
				if (vCurrFocusControl != null)((GridCell)vCurrFocusControl.Tag).AfterEdit(true);
				try
				{
					this.ResizeColumns(false);
					this.CalcScrollbar();
				}
				catch{}
			}
		}

		/// <summary>
		/// Gives percent columns the width left after all other columns, in proportion to their
		/// percent values relative to the percent sum. Example: client width 400, fixed-width sum
		/// 100, percents 30 and 70: diffWidth is 299, giving 30*299/100 = 89 and 70*299/100 = 209;
		/// two columns of 50 percent each get 149. Every result is clamped to MinColWidth and
		/// MaxColWidth.
		/// </summary>
		internal void ResizeColumns(bool forceInvalidate)
		{
			int			fixwidth	= 0;
			int			percent		= 0;

			if (!vDisposing && Cols != null)
			{
				// First pass: sums the percent values and the widths of all other columns
				// separately.
				foreach(GridCol col in this.Cols) 
					if ((col.WidthType == eWidthType.Percent))
						percent += col.WidthPercent;
					else
						fixwidth += col.Width;

				if (percent > 0)
				{
					// Bracketed by BeginUpdate and EndUpdate, so that positions and scrollbars are
					// recalculated once at the end rather than per column.
					BeginUpdate();
					// Subtracting 1 together with the truncating division keeps the sum of the
					// percent widths at least one pixel below the room left for them.
					int diffWidth	= this.ClientRectangle.Width - fixwidth - 1;

					foreach(GridCol col in this.Cols) 
						if((col.WidthType == eWidthType.Percent))
						{
							int newwidth = col.WidthPercent * diffWidth / percent;
							if (newwidth < vMinColWidth)	newwidth = vMinColWidth;
							if (newwidth > vMaxColWidth)	newwidth = vMaxColWidth;
							if (col.Width != newwidth) 
							{
								col.Width = newwidth;
								// forceInvalidate is true only while a column border is dragged,
								// so the columns that changed are redrawn right away.
								if (forceInvalidate) col.Invalidate();
							}
						}
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// Hides the base property: the area left after the border and any visible scrollbar,
		/// always with origin (0,0), so callers add Offset to get control coordinates. Example: a
		/// 200x200 control with a Fixed3D border and a visible 16-pixel vertical bar gives width
		/// 200-4-16 = 180 and height 196.
		/// </summary>
		public new System.Drawing.Rectangle ClientRectangle
		{
			get 
			{ 
				int h = this.Height - vOffsetY * 2;
				int w = this.Width - vOffsetX * 2;

				if (this.scrHorz.Visible) 
					h -= this.scrHorz.Height;

				if (this.scrVert.Visible) 
					w -= this.scrVert.Width;
				return new System.Drawing.Rectangle(new System.Drawing.Point(0,0),new Size(w,h));
			}
		}

		/// <summary>
		/// Same size as ClientRectangle but ignores the scrollbars; ScrollbarVisibility uses it to
		/// decide whether a bar is needed before any bar takes space.
		/// </summary>
		private Size ClientRectWithoutFrame
		{
			get 
			{ 
				int h = this.Height - vOffsetY * 2;
				int w = this.Width - vOffsetX * 2;
				return new System.Drawing.Size(w,h);
			}
		}

		internal Point Offset
		{
			get {return new Point(vOffsetX, vOffsetY);}
		}

		/// <summary>
		/// Shifts the pixels already drawn for the scrollable columns by -diffX with the Win32
		/// ScrollWindow call, so only the newly exposed strip is repainted; the rectangle starts
		/// right of the fixed columns, so they stay in place. With a background image the shift
		/// would move the image too, so the whole control is repainted instead.
		/// </summary>
		private void ScrollHorz(int diffX)
		{
			if (BackgroundImage != null)
				this.InvalidateBackgroundImage();
			else
			{
				int	ofsX	= this.ColsWidthFixed;
				System.Drawing.Rectangle cr = ClientRectangle;
				int	clientWidth	= cr.Width;
				int	clientHeight	= cr.Height;
				dalneVia.Win32.RECT rect;
				rect.Left	= vOffsetX + ofsX;
				rect.Top	= vOffsetY;
				rect.Right	= vOffsetX + clientWidth;
				rect.Bottom	= vOffsetY + clientHeight;

				Win32.ScrollWindow(this.Handle, -diffX, 0, ref rect, ref rect);
			}
		}

		/// <summary>
		/// Vertical counterpart of ScrollHorz: moves the pixels below the fixed rows by -diffY, or
		/// repaints everything when a background image is set.
		/// </summary>
		private void ScrollVert(int diffY)
		{
			if (BackgroundImage != null)
				this.InvalidateBackgroundImage();
			else
			{
				int	ofsY	= this.RowsHeightFixed;
				System.Drawing.Rectangle cr = ClientRectangle;
				dalneVia.Win32.RECT rect;
				rect.Left	= vOffsetX;
				rect.Top	= vOffsetY + ofsY;
				rect.Right	= vOffsetX + cr.Width;
				rect.Bottom	= vOffsetY + cr.Height;

				Win32.ScrollWindow(this.Handle, 0, -diffY, ref rect, ref rect);
			}
		}

		private void InvalidateBackgroundImage()
		{
			base.Invalidate();
		}

		/// <summary>
		/// Left empty on purpose: OnPaint clears the whole background with BackColorApp itself.
		/// </summary>
		protected override void OnPaintBackground (System.Windows.Forms.PaintEventArgs e) 
		{
		}

		/// <summary>
		/// Lets other classes in the assembly call the protected OnPaint with their own
		/// PaintEventArgs.
		/// </summary>
		internal void PerformPaint(System.Windows.Forms.PaintEventArgs e)
		{
			OnPaint(e);
		}

		/// <summary>
		/// Paints in layers: clears with BackColorApp, draws the background image, then the body
		/// cells, the fixed-row strip, the fixed-column strip, the home corner, the square between
		/// the scrollbars and the border. The first row and column to paint are found by Search on
		/// pixel positions derived from the scroll values and the clip rectangle, so only cells
		/// inside the clip region are visited.
		/// </summary>
		protected override void OnPaint (System.Windows.Forms.PaintEventArgs e) 
		{
			if (vTmpCtrlPaint) return;
			// The measuring Graphics is disposed on every paint, so CreateGfx makes a new one
			// afterwards.
			if (vTmpGraphics != null)
			{
				vTmpGraphics.Dispose();
				vTmpGraphics = null;
			}
			if (vTmpMustResize)
			{
				vTmpMustResize = false;
				this.OnResize(EventArgs.Empty);
			}
			if (!vDisposing)
			{
				int				RowsHeightFixed	= this.RowsHeightFixed;
				int				ColsWidthFixed	= this.ColsWidthFixed;

				int				jj = 0;
				int				rj = 0;
				int				colIndex, rowIndex;
				int				px,py;
				int				k,l;
				SolidBrush		backBrush		= new SolidBrush(this.BackColorApp);
				Graphics		gfx				= e.Graphics;
				Rectangle		clpRct;
				Rectangle		clientRect		= this.ClientRectangle;

				vTmpPaintCount++;
				// ClientRectangle has origin (0,0); moving it by the border offset gives the cell
				// area in control coordinates for clipping.
				clientRect.Location	= new System.Drawing.Point(vOffsetX, vOffsetY);

				// Hintergrund zeichnen
				gfx.Clear(this.BackColorApp);

				clpRct		= Rectangle.Round(gfx.ClipBounds);
				clpRct.Intersect(clientRect);

				// Hintergrundbild zeichnen
				if (this.BackgroundImage != null) 
					gfx.DrawImageUnscaled(this.BackgroundImage, this.vOffsetX, this.vOffsetY);

				// Zellen zeichnen
				if(Rows.Count > 0 && Cols.Count > 0) 
				{
					// Converts the clip top to a position in row pixel space by adding the scroll
					// offset and removing the border offset; Search then returns the row covering
					// that pixel. Example: scroll 100, clip top 2, offset 2 gives position 100.
					rj  = Math.Max(this.scrVert.Value + clpRct.Top - vOffsetY, vOffsetY);
					rowIndex  = vRowList.Search(rj);
					jj	= Math.Max(this.scrHorz.Value + clpRct.Left - vOffsetX, vOffsetX);
					colIndex  = vColList.Search(jj);

					// Turns the found column's and row's pixel positions back into control
					// coordinates; the result may lie left of or above the clip edge when the cell
					// is only partly visible.
					jj  = vColList[colIndex].PixelPos - this.scrHorz.Value + vOffsetX;
					rj  = vRowList[rowIndex].PixelPos - this.scrVert.Value + vOffsetY;
					// Body region: right of the fixed columns and below the fixed rows, cut down
					// to the clip area.
					Rectangle fullClipRect = new Rectangle(vOffsetX + ColsWidthFixed, vOffsetY + RowsHeightFixed, clientRect.Width, clientRect.Height);
					fullClipRect.Intersect(clpRct);
					if(!fullClipRect.IsEmpty)
						this.PaintCells(gfx, colIndex, rowIndex, jj, rj, fullClipRect);

					// Fixed-row strip along the top, starting right of the fixed columns; its
					// cells scroll only horizontally.
					fullClipRect = new Rectangle(vOffsetX + ColsWidthFixed, vOffsetY, clientRect.Width, RowsHeightFixed);
					fullClipRect.Intersect(clpRct);
					if(!fullClipRect.IsEmpty)
						this.PaintFixedRows(gfx, colIndex, jj, clpRct);

					// Fixed-column strip down the left, starting below the fixed rows; its cells
					// scroll only vertically.
					fullClipRect = new Rectangle(vOffsetX, vOffsetY + RowsHeightFixed, ColsWidthFixed, clientRect.Height);
					fullClipRect.Intersect(clpRct);
					if(!fullClipRect.IsEmpty)
						this.PaintFixedCols(gfx, rowIndex, rj, clpRct);
				}
			
				// Zellen der Home-Zelle
				if (!this.CellHomeVisible)
					gfx.FillRectangle(backBrush, vOffsetX, vOffsetY, ColsWidthFixed, RowsHeightFixed);
				else
				{
					// The home corner is the crossing of fixed rows and fixed columns; its cells
					// are drawn at unscrolled positions.
					for(k = 0; k < this.FixedColCount; k++)
					{
						for(l = 0; l < this.FixedRowCount; l++)
						{
							px	= Cols[k].PixelPos + vOffsetX;
							py	= Rows[l].PixelPos + vOffsetY;
							this[k, l]._Paint(gfx, px, py, clpRct, false);
						}
					}
				}

				// Bildlaufleisten-Füller
				if (this.scrHorz.Visible && this.scrVert.Visible)
					gfx.FillRectangle(SystemBrushes.Control, this.scrVert.Left, this.scrHorz.Top, this.scrVert.Width, this.scrHorz.Height);

				// die Begrenzungslinien zeichnen
				this.PaintFrame(gfx);

				backBrush.Dispose();
			}
		}

		/// <summary>
		/// Walks rows from top and columns from lft, moving the x position by each column's width
		/// and the y position by each visible row's height; fixed rows and columns advance the
		/// position but are not drawn here. Each loop stops as soon as the position passes the
		/// right or bottom edge of the clip rectangle.
		/// </summary>
		private void PaintCells(Graphics gfx, int lft, int top, int pX, int pY, Rectangle clpRct)
		{
			GridRow		row;
			GridCol		col;
			GridCell	cell;
			int			j = 0;

			int	k;
			for(k = top; k < Rows.Count; k++)
			{
				row = Rows[k];
				if (row.Visible)
				{
					if (!row.Fixed)
					{
						int p = pX;
						for(j = lft; j < Cols.Count; j++)
						{
							col = Cols[j];
							if (!col.Fixed)
							{
								cell = Rows[k].Cells[j];
								cell._Paint(gfx, p, pY, clpRct, false);
							}
							p += col.Width;
							if (p > clpRct.Right) 
								break;
						}
					}
					pY += row.Height;
					if (pY > clpRct.Bottom) 
						return;
				}
			}
		}

		/// <summary>
		/// Fixed rows are the leading run of rows with Fixed set, so the loop stops at the first
		/// non-fixed row; they are drawn from the top border regardless of vertical scrolling, but
		/// start at the horizontally scrolled pX.
		/// </summary>
		private void PaintFixedRows(Graphics gfx, int lft, int pX, Rectangle clpRct)
		{

			GridRow		row;
			GridCell	cell;
			int			fixedRowCount = this.FixedRowCount;
			int			i, j;
			int			py = vOffsetY;
			int			colCount = this.Cols.Count;
			int			px;

			// Fixierte Zeilen zeichnen
			for(i = 0; i < fixedRowCount; i++)
			{
				row = Rows[i];
				if (row.Fixed)
				{
					if (row.Visible)
					{
						px = pX;
						for(j = lft; j < colCount; j++)
						{
							row.Cells[j]._Paint(gfx, px, py, clpRct, false);
							px += vColList[j].Width;
							if (px > clpRct.Right) 
								break;
						}
						py += row.Height;
					}
				}
				else
				{
					break;
				}
			}

			// alpha Spalte zeichnen
			if (vCurrMouseMode == eMouseMode.ColumnMoving)
			{
				// During a column move, a translucent copy of the dragged header is drawn at the
				// pointer's x; the returned value becomes vTmpMoveTo.X, which MouseUpEvent uses as
				// the drop index.
				cell = this.Cells[vTmpMoveFrom.X, 0];
				px = this.PointToClient(Control.MousePosition).X;
				vTmpMoveTo.X = cell._PaintAlphaCol(gfx, px, vOffsetY, clpRct, vTmpMoveFrom.X, vTmpTopLeft);
			}

		}

		/// <summary>
		/// Fixed columns are the leading run of columns with Fixed set; they are drawn from the
		/// left border regardless of horizontal scrolling, starting at the vertically scrolled pY.
		/// </summary>
		private void PaintFixedCols(Graphics gfx, int top, int pY, Rectangle clpRct)
		{
			GridRow		row;
			GridCol		col;
			GridCell	cell;
			int			fixedColCount = this.FixedColCount;
			int			i, j;
			int			px = vOffsetX;
			int			py;

			// Fixierte Zellen zeichnen
			for(j = 0; j < fixedColCount; j++)
			{
				col = Cols[j];
				if (col.Fixed)
				{
					if (col.Visible)
					{
						py = pY;
						for(i = top; i < Rows.Count; i++)
						{

							row		= Rows[i];
							cell	= row.Cells[j];
							cell._Paint(gfx, px, py, clpRct, false);
							py += row.Height;
							if (py > clpRct.Bottom) 
								break;
						}
						px += col.Width;
					}
				}
				else
				{
					break;
				}
			}

			// alpha Zeile zeichnen
			if (vCurrMouseMode == eMouseMode.RowMoving)
			{
				// During a row move, the translucent copy of the dragged row header at the
				// pointer's y gives vTmpMoveTo.Y, the drop index used on mouse up.
				cell = this.Cells[0, vTmpMoveFrom.Y];
				py = this.PointToClient(Control.MousePosition).Y;
				vTmpMoveTo.Y = cell._PaintAlphaRow(gfx, vOffsetX, py, clpRct, vTmpMoveFrom.Y, vTmpTopLeft);
			}

		}

		/// <summary>
		/// Hands out one cached Graphics for measuring; it stays valid only until the next OnPaint
		/// disposes it.
		/// </summary>
		internal Graphics CreateGfx()
		{
			if (vTmpGraphics == null) vTmpGraphics = this.CreateGraphics();
			return vTmpGraphics;
		}

		/// <summary>
		/// Exposes the protected base DesignMode to the rest of the assembly.
		/// </summary>
		internal new bool DesignMode
		{
			get {return base.DesignMode;}
		}

		/// <summary>
		/// Sets each visible bar's range: Maximum is the total extent minus the fixed extent, and
		/// LargeChange is the visible scrollable extent. Example: rows 500 high, fixed rows 20,
		/// client height 200 gives Maximum 480 and LargeChange 180, and the bar is enabled because
		/// 200 &lt; 500; with Value 400, 400+200 &gt; 500, so the position moves to 480-200+20 =
		/// 300. Does nothing while an update is open.
		/// </summary>
		internal void CalcScrollbar()
		{
			if (vBeginUpdateCount == 0)
			{
				int		h, w;

				int	RowsHeightAll = this.RowsHeightAll;
				int	ColsWidthAll = this.ColsWidthAll;

				ScrollbarVisibility();
				if(this.scrVert.Visible)
				{
					int	RowsHeightFixed = this.RowsHeightFixed;
					h = ClientRectangle.Height;

					if (h > 0)
					{
						// Value is lowered before Maximum is, so that it stays inside both the old
						// and the new range.
						if(this.scrVert.Value > RowsHeightAll - RowsHeightFixed)
							this.scrVert.Value = RowsHeightAll - RowsHeightFixed;
						this.scrVert.Maximum = RowsHeightAll - RowsHeightFixed;
						if(h - RowsHeightFixed >= 0)
							this.scrVert.LargeChange = h - RowsHeightFixed;
						this.scrVert.Enabled = h < RowsHeightAll;
						if (this.scrVert.Enabled)
						{
							if (!vScrollbarOverflowCheckOff)
								if (this.scrVert.Value + h > RowsHeightAll)
									SetScrollPosVert(this.scrVert.Maximum - h + RowsHeightFixed); 
						}
						else
							SetScrollPosVert(0);
					}
				}
				if(this.scrHorz.Visible)
				{
					int	ColsWidthFixed = this.ColsWidthFixed;
					w = ClientRectangle.Width;

					if (w > 0)
					{
						if(this.scrHorz.Value > ColsWidthAll - ColsWidthFixed)
							this.scrHorz.Value = ColsWidthAll - ColsWidthFixed;
						this.scrHorz.Maximum = ColsWidthAll - ColsWidthFixed;
						if(w - ColsWidthFixed >= 0)
							this.scrHorz.LargeChange = w - ColsWidthFixed;
						this.scrHorz.Enabled = w < ColsWidthAll;
						if (this.scrHorz.Enabled)
						{
							if (!vScrollbarOverflowCheckOff)
								if (this.scrHorz.Value + w > ColsWidthAll)
									SetScrollPosHorz(this.scrHorz.Maximum - w + ColsWidthFixed); 
						}
						else
							this.scrHorz.Value = 0;
					}
				}
			}
		}

		/// <summary>
		/// Applies the Scrollbar setting to the bars' visibility; for None both bars are hidden and
		/// ScrollbarVisibility, and with it the bar placement, is skipped. Ends by recalculating
		/// ranges and repainting.
		/// </summary>
		private void SetScrollbarValue()
		{
			switch(vScrollbar)
			{
				case eScrollbar.None:
					this.scrHorz.Visible = this.scrVert.Visible = false;
					break;
				case eScrollbar.Horizontal:
					this.scrVert.Visible = false;
					this.scrHorz.Visible = true;
					ScrollbarVisibility();
					break;
				case eScrollbar.Vertical:
					this.scrHorz.Visible = false;
					this.scrVert.Visible = true;
					ScrollbarVisibility();
					break;
				case eScrollbar.Both:
					this.scrHorz.Visible = this.scrVert.Visible = true;
					ScrollbarVisibility();
					break;
			}
			this.CalcScrollbar();
			this.Invalidate();
		}

		/// <summary>
		/// In Required mode, decides first against the area without any bar whether rows or columns
		/// overflow; since a visible bar takes room from the other direction, a second check
		/// against ClientRectangle, which subtracts visible bars, follows. Example: columns 190
		/// wide fit the 196-pixel inner width, but when rows overflow and the 16-pixel vertical bar
		/// appears, only 180 remain and the horizontal bar is needed too. Bars are placed
		/// afterwards in every mode.
		/// </summary>
		private void ScrollbarVisibility()
		{

			if ((this.ScrollbarVisible == eScrollbarVisible.Required) && (vBeginUpdateCount == 0))
			{
				int		RowsHeightAll = this.RowsHeightAll;
				int		ColsWidthAll = this.ColsWidthAll;
				bool	visVert = this.scrVert.Visible;
				bool	visHorz = this.scrHorz.Visible;
				bool	visH = (vScrollbar == eScrollbar.Horizontal);
				bool	visV = (vScrollbar == eScrollbar.Vertical);
				visH |= (vScrollbar == eScrollbar.Both);
				visV |= (vScrollbar == eScrollbar.Both);
				bool	bigW = ColsWidthAll > this.ClientRectWithoutFrame.Width;
				if (visHorz != bigW)
					this.scrHorz.Visible = bigW && visH;
				bool	bigH = RowsHeightAll > this.ClientRectWithoutFrame.Height;
				if (visVert != bigH)
					this.scrVert.Visible = bigH && visV;
				// The second check runs when the horizontal bar's state differs from whether rows
				// overflow, or the vertical bar's state differs from whether columns overflow.
				if ((this.scrHorz.Visible != bigH))
				{
					bigW = ColsWidthAll > this.ClientRectangle.Width;
					this.scrHorz.Visible = bigW && visH;
				}
				if ((this.scrVert.Visible != bigW))
				{
					bigH = RowsHeightAll > this.ClientRectangle.Height;
					this.scrVert.Visible = bigH && visV;
				}
			}
			this.ScrollbarPosition();
		}

		/// <summary>
		/// Places the bars inside the border along the bottom and right edges; with both bars
		/// allowed, each bar is shortened by the other's thickness only while the other is visible.
		/// </summary>
		private void ScrollbarPosition()
		{
			switch(vScrollbar)
			{
				case eScrollbar.None:
					break;
				case eScrollbar.Horizontal:
					this.scrHorz.Left = vOffsetX;
					this.scrHorz.Top = this.Height - vOffsetY - this.scrHorz.Height;
					this.scrHorz.Width = this.Width - vOffsetX * 2;
					break;
				case eScrollbar.Vertical:
					this.scrVert.Left = this.Width - vOffsetX - this.scrVert.Width;
					this.scrVert.Top = vOffsetY;
					this.scrVert.Height = this.Height - vOffsetY * 2;
					break;
				case eScrollbar.Both:
					this.scrHorz.Left = vOffsetX;
					this.scrVert.Top  = vOffsetY;
					this.scrVert.Left = this.Width - vOffsetX - this.scrVert.Width;
					this.scrHorz.Top = this.Height - vOffsetY - this.scrHorz.Height;
					this.scrHorz.Width = this.scrVert.Left + (this.scrVert.Visible?0:this.scrVert.Width);
					this.scrVert.Height = this.scrHorz.Top + (this.scrHorz.Visible?0:this.scrHorz.Height);
					break;
			}
		}

		/// <summary>
		/// Used in ColsAndRows mode to snap a scroll target to row edges and set SmallChange to
		/// that row's height. Scrolling down, the row at the bottom of the new view is made to end
		/// at the bottom; scrolling up, the row under the fixed rows is made to start right below
		/// them. Example with 20-pixel rows, fixed height 20 and view height 200: going from 0 to
		/// 35, Search(235) finds row 11 at 220 and returns 220+20-200 = 40; going from 60 to 35,
		/// Search(55) finds row 2 at 40 and returns 20.
		/// </summary>
		private int scrVertRowVert(int pos, int oldPos)
		{
			// pos - neuer Wert, oldPos - alter Wert
			int		RowsHeightFixed;
			int		i;

			if (pos > oldPos)
			{
				// Wert wird groesser
				int clientRectHeight = this.ClientRectangle.Height;
				i = Rows.Search(pos + clientRectHeight);
				this.scrVert.SmallChange = Rows[i].Height;
				return (Rows[i].PixelPos + Rows[i].Height - clientRectHeight);
			}
			else
			{
				// Wert wird kleiner
				RowsHeightFixed = this.RowsHeightFixed;
				i = Rows.Search(pos + RowsHeightFixed);
				this.scrVert.SmallChange = Rows[i].Height;
				return (Rows[i].PixelPos - RowsHeightFixed);
			}
		}

		/// <summary>
		/// Last NewValue handled by scrVert_Scroll; used to ignore repeated events and to tell the
		/// scroll direction; -1 in None mode makes the next event count as new.
		/// </summary>
		int		vScrVertOldValue = 0;
		/// <summary>
		/// In None mode nothing scrolls live: the position is applied only on ThumbPosition and at
		/// EndScroll, each time with a full repaint. In the other modes an open edit is committed,
		/// EndScroll is ignored, the target may be snapped to rows, and then the content either
		/// jumps at once or scrolls smoothly.
		/// </summary>
		private void scrVert_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (e.NewValue != vScrVertOldValue)
			{
				int		newValue = e.NewValue;

				if (vCurrFocusControl != null) ((GridCell)this.vCurrFocusControl.Tag).AfterEdit(true);

				switch (this.vScrollMode)
				{
					case eScrollMode.None:
						vScrVertOldValue = -1;
						if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll)
							base.Invalidate();
						if (e.Type == System.Windows.Forms.ScrollEventType.ThumbPosition)
						{
							scrVert.Value = e.NewValue;
							base.Invalidate();
						}
						return;
				}

				if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll) return;

				// ScrollMode "Rows" und "Cells" beachten
				if (vScrollMode == eScrollMode.ColsAndRows)
					e.NewValue = scrVertRowVert(e.NewValue, vScrVertOldValue);

				// ScrollSmooth beachten - normales Scrollen
				if ((vScrollSmooth == -1) || (e.Type == System.Windows.Forms.ScrollEventType.ThumbTrack))
				{
					// vScrBefore gets the target before Value is set, because scrVert_ValueChanged
					// writes vScrBefore back into Value.
					vScrBefore = e.NewValue;
					// The pixels are shifted by the difference before Value changes, so painting
					// afterwards only has to fill the exposed strip.
					ScrollVert(e.NewValue - this.scrVert.Value);
					scrVert.Value = e.NewValue;
				}
				else
					scrVert_SmoothScroll (e.NewValue, this.scrVert.Value);
				// Stores the raw, unsnapped value, so direction checks compare against what the
				// user asked for.
				vScrVertOldValue = newValue;
			}
		}

		/// <summary>
		/// Moves toward pos in halving steps, each step shifting the pixels, raising Value and
		/// forcing Update so that every in-between state is drawn; once a half rounds to 0, the
		/// rest to pos is taken in one step. Example from 0 to 100: Convert.ToInt32 rounds half to
		/// even, giving steps 50, 25, 12, 6, 3, 2, 1 (99 in total) and a final step of 1. Returns
		/// at once while a border drag is active.
		/// </summary>
		private void scrVert_SmoothScroll (int pos, int oldPos)
		{
			// pos - neuer Wert, oldPos - alter Wert
			float	dif = (float)(pos-oldPos) / 2;
			int		ddif = System.Convert.ToInt32(dif);

			if (vScrollbarOverflowCheckOff == true) return;

			while (ddif != 0)
			{
				vScrBefore += ddif;
				// Keeps a step up from going below 0 by shortening it to the current Value.
				if (this.scrVert.Value + ddif < 0) ddif = 0 - this.scrVert.Value;
				ScrollVert(ddif);
				if (this.scrVert.Value < this.scrVert.Maximum) this.scrVert.Value += ddif;
				Update();
				dif		= dif / 2;
				ddif	= System.Convert.ToInt32(dif);
				if (ddif == 0 && dif != 0)	// der Rest bis zur Zielposition
				{
					ddif	= pos - vScrBefore;
					dif		= 0;
				}
				// Pauses only for a positive ScrollSmooth and only when another step follows.
				if (vScrollSmooth > 0 && ddif != 0) System.Threading.Thread.Sleep(vScrollSmooth);
			}
		}

		/// <summary>
		/// In every mode but None, any change of the vertical Value is replaced by vScrBefore,
		/// clamped to [0, Maximum - LargeChange + 1], the highest value the bar lets a user reach.
		/// Example: Maximum 480 and LargeChange 180 cap it at 301.
		/// </summary>
		private void scrVert_ValueChanged(object sender, System.EventArgs e)
		{
			if (vScrollMode != eScrollMode.None)
			{
				// Mono laesst (wie der Anwender) hoechstens Maximum - LargeChange + 1 zu
				if (vScrBefore > this.scrVert.Maximum - this.scrVert.LargeChange + 1) vScrBefore = this.scrVert.Maximum - this.scrVert.LargeChange + 1;
				if (vScrBefore < 0) vScrBefore = 0;
				this.scrVert.Value = vScrBefore;
			}
		}

		/// <summary>
		/// Raises Maximum if needed and then goes through scrVert_Scroll as a ThumbPosition event,
		/// so programmatic scrolling gets the same edit commit, row snapping and smooth scrolling
		/// as the user does.
		/// </summary>
		private void SetScrollPosVert(int pos)
		{
			if (this.scrVert.Value != pos)
			{
				if (this.scrVert.Maximum < pos) this.scrVert.Maximum = pos;
				System.Windows.Forms.ScrollEventArgs e = new System.Windows.Forms.ScrollEventArgs(ScrollEventType.ThumbPosition, pos);
				this.scrVert_Scroll(this.scrVert, e);
			}
		}

		/// <summary>
		/// Last horizontal NewValue handled, used to tell the direction for column snapping; -1 in
		/// None mode.
		/// </summary>
		int		vScrHorzOldValue = 0;
		/// <summary>
		/// Horizontal counterpart without smooth scrolling: in None mode it only repaints at
		/// EndScroll; otherwise it commits an open edit, snaps to column edges in ColsAndRows mode
		/// (the column at the right edge moving forward, the column after the fixed columns moving
		/// back), shifts the pixels and then sets Value.
		/// </summary>
		private void scrHorz_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (vScrollMode == eScrollMode.None)
			{
				vScrHorzOldValue = -1;
				if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll)
					base.Invalidate();
			}
			else
			{
				if (e.NewValue != this.scrHorz.Value)
				{
					bool	forward = e.NewValue > vScrHorzOldValue;
					vScrHorzOldValue = e.NewValue;

					if (vCurrFocusControl != null) ((GridCell)this.vCurrFocusControl.Tag).AfterEdit(true);

					if (vScrollMode == eScrollMode.ColsAndRows)
					{
						int	 ColsWidthFixed = this.ColsWidthFixed;
						int	clientRectWidth = this.ClientRectangle.Width;
						int i;
						if (forward) 
						{
							i = Cols.Search(e.NewValue + clientRectWidth);
							e.NewValue = Cols[i].PixelPos + Cols[i].Width - clientRectWidth;
						} 
						else 
						{
							i = Cols.Search(e.NewValue + ColsWidthFixed);
							e.NewValue = Cols[i].PixelPos - ColsWidthFixed;
						}
					}

					ScrollHorz(e.NewValue - this.scrHorz.Value);
					this.scrHorz.Value = e.NewValue;
				}
			}
		}

		/// <summary>
		/// Clamps pos to [0, Maximum] and routes it through scrHorz_Scroll as ThumbPosition; unlike
		/// the vertical version it never raises Maximum.
		/// </summary>
		private void SetScrollPosHorz(int pos)
		{
			if (this.scrHorz.Value != pos)
			{

				if (pos < 0) pos = 0;
				if (pos > this.scrHorz.Maximum) pos = this.scrHorz.Maximum;
				System.Windows.Forms.ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.ThumbPosition, pos);
				this.scrHorz_Scroll(this.scrHorz, e);
			
			}
		}

		/// <summary>
		/// Lets cells report a changed value together with the old value through the ValueChanged
		/// event.
		/// </summary>
		internal void PerformValueChanged(int col, int row, object oldValue)
		{
			if (ValueChanged != null)
			{
				ValueChangedEventArgs ee = new ValueChangedEventArgs(col, row, oldValue);
				ValueChanged(this, ee);
			}
		}

		/// <summary>
		/// Calls nest; every call needs a matching EndUpdate, and only the outermost EndUpdate
		/// recalculates.
		/// </summary>
		public void BeginUpdate()
		{
			vBeginUpdateCount++;
		}

		public void EndUpdate()
		{
			EndUpdate(0);
		}

		/// <summary>
		/// When the counter reaches zero, recomputes the positions of rows from idx onward and then
		/// the scrollbars; EndUpdate() passes 0, so all rows are redone. After Close the counter is
		/// left untouched.
		/// </summary>
		internal void EndUpdate(int idx)
		{
			if (!vDisposing)
			{
				vBeginUpdateCount--;
				if (vBeginUpdateCount == 0)
				{
					RowHeightChanged(idx);
					CalcScrollbar();
				}
			}
		}

		/// <summary>
		/// Fixed3D draws two nested 1-pixel frames, an outer one with dark gray top and left and
		/// white bottom and right edges and an inner one with black and dark gray, which fills the
		/// 2-pixel offset; FixedSingle draws one black rectangle. Skipped during updates and after
		/// Close.
		/// </summary>
		internal void PaintFrame(Graphics gfx)
		{
			if (vBeginUpdateCount == 0 && !vDisposing)
			{
				int		right	= this.Width - 1;
				int		bottom	= this.Height - 1;
				if (this.BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
				{
					gfx.DrawLine(Pens.DarkGray, 0, bottom, 0, 0);
					gfx.DrawLine(Pens.DarkGray, 0, 0, right, 0);
					gfx.DrawLine(Pens.White, right, 1, right, bottom);
					gfx.DrawLine(Pens.White, right, bottom, 1, bottom);
					bottom--;
					right--;
					gfx.DrawLine(Pens.Black, 1, bottom, 1, 1);
					gfx.DrawLine(Pens.Black, 1, 1, right, 1);
					gfx.DrawLine(Pens.DarkGray, right, 1, right, bottom);
					gfx.DrawLine(Pens.DarkGray, right, bottom, 1, bottom);
				}
				else if (this.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
					gfx.DrawRectangle(Pens.Black, 0, 0, right, bottom);
			}
		}

		/// <summary>
		/// ForeColor and BackColor are routed to the cell colors and hidden from the property grid,
		/// so there is one source for each color.
		/// </summary>
		[Browsable(false)]
		public override Color ForeColor
		{
			get {return ForeColorCell;}
			set {ForeColorCell = value;}
		}

		[Browsable(false)]
		public override Color BackColor
		{
			get {return BackColorCell;}
			set {BackColorCell = value;}
		}

		/// <summary>
		/// Like every color property below, the setter repaints the whole control only when the
		/// value changes; each Reset and ShouldSerialize pair follows the designer naming pattern,
		/// so only values that differ from the Init defaults are written out.
		/// </summary>
		[Description("Bestimmt die Hintergrundfarbe der Zellen."), Category("Color")]
		public Color BackColorCell
		{
			get {return vBackColorCell;}
			set
			{
				if (value != vBackColorCell)
				{
					vBackColorCell = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorCell() {BackColorCell = SystemColors.Window;}
		public bool ShouldSerializeBackColorCell() {return vBackColorCell != SystemColors.Window;}

		/// <summary>
		/// Color.Empty is the default and what the reset restores; the same holds for the other
		/// gradient, alternate and hover colors.
		/// </summary>
		[Category("Color"), Description("Bestimmt die zweite Hintergrundfarbe der Zellen für den Farbverlauf.")]
		public Color BackColorCellGradient
		{
			get {return vBackColorCellGradient;}
			set
			{
				if (value != vBackColorCellGradient)
				{
					vBackColorCellGradient = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorCellGradient() {BackColorCellGradient = Color.Empty;}
		public bool ShouldSerializeBackColorCellGradient() {return vBackColorCellGradient != Color.Empty;}

		[Category("Color"), Description("Bestimmt die Vordergrundfarbe (Textfarbe) der Zellen.")]
		public Color ForeColorCell
		{
			get {return vForeColorCell;}
			set
			{
				if (value != vForeColorCell)
				{
					vForeColorCell = value;
					base.Invalidate();
				}
			}
		}
		public void ResetForeColorCell() {ForeColorCell = SystemColors.WindowText;}
		public bool ShouldSerializeForeColorCell() {return vForeColorCell != SystemColors.WindowText;}

		[Description("Bestimmt die alternative Hintergrundfarbe für Zellen jeder zweiten Zeile."), Category("Color")]
		public Color BackColorRowAlternate
		{
			get {return vBackColorRowAlt;}
			set
			{
				if (value != vBackColorRowAlt)
				{
					vBackColorRowAlt = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorRowAlternate() {BackColorRowAlternate = Color.Empty;}
		public bool ShouldSerializeBackColorRowAlternate() {return vBackColorRowAlt != Color.Empty;}

		[Category("Color"), Description("Bestimmt die alternative Vordergrundfarbe (Textfarbe) für Zellen jeder zweiten Zeile.")]
		public Color ForeColorRowAlternate
		{
			get {return vForeColorRowAlt;}
			set
			{
				if (value != vForeColorRowAlt)
				{
					vForeColorRowAlt = value;
					base.Invalidate();
				}
			}
		}
		public void ResetForeColorRowAlternate() {ForeColorRowAlternate = Color.Empty;}
		public bool ShouldSerializeForeColorRowAlternate() {return vForeColorRowAlt != Color.Empty;}

		[Description("Bestimmt die alternative Hintergrundfarbe für Zellen jeder zweiten Spalte."), Category("Color")]
		public Color BackColorColAlternate
		{
			get {return vBackColorColAlt;}
			set
			{
				if (value != vBackColorColAlt)
				{
					vBackColorColAlt = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorColAlternate() {BackColorColAlternate = Color.Empty;}
		public bool ShouldSerializeBackColorColAlternate() {return vBackColorColAlt != Color.Empty;}

		[Description("Bestimmt die alternative Vordergrundfarbe (Textfarbe) für Zellen jeder zweiten Spalte."), Category("Color")]
		public Color ForeColorColAlternate
		{
			get {return vForeColorColAlt;}
			set
			{
				if (value != vForeColorColAlt)
				{
					vForeColorColAlt = value;
					base.Invalidate();
				}
			}
		}
		public void ResetForeColorColAlternate() {ForeColorColAlternate = Color.Empty;}
		public bool ShouldSerializeForeColorColAlternate() {return vForeColorColAlt != Color.Empty;}

		[Category("Color"), Description("Bestimmt die Hintergrundfarbe der fixierten Zellen.")]
		public Color BackColorFixed
		{
			get {return vBackColorFixed;}
			set
			{
				if (value != vBackColorFixed)
				{
					vBackColorFixed = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorFixed() {BackColorFixed = SystemColors.Control;}
		public bool ShouldSerializeBackColorFixed() {return vBackColorFixed != SystemColors.Control;}

		[Category("Color"), Description("Bestimmt die zweite Hintergrundfarbe der fixierten Zellen für den Farbverlauf.")]
		public Color BackColorFixedGradient
		{
			get {return vBackColorFixedGradient;}
			set
			{
				if (value != vBackColorFixedGradient)
				{
					vBackColorFixedGradient = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorFixedGradient() {BackColorFixedGradient = Color.Empty;}
		public bool ShouldSerializeBackColorFixedGradient() {return vBackColorFixedGradient != Color.Empty;}

		[Description("Bestimmt die Vordergrundfarbe (Textfarbe) der Zellen."), Category("Color")]
		public Color ForeColorFixed
		{
			get {return vForeColorFixed;}
			set
			{
				if (value != vForeColorFixed)
				{
					vForeColorFixed = value;
					base.Invalidate();
				}
			}
		}
		public void ResetForeColorFixed() {ForeColorFixed = SystemColors.ControlText;}
		public bool ShouldSerializeForeColorFixed() {return vForeColorFixed != SystemColors.ControlText;}

		[Category("Color"), Description("Bestimmt die Hintergrundgrundfarbe der fokusierten Zelle.")]
		public Color BackColorFocus
		{
			get {return vBackColorFocus;}
			set
			{
				if (value != vBackColorFocus)
				{
					vBackColorFocus = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorFocus() {BackColorFocus = SystemColors.Highlight;}
		public bool ShouldSerializeBackColorFocus() {return vBackColorFocus != SystemColors.Highlight;}

		[Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der fokusierten Zelle."), Category("Color")]
		public Color ForeColorFocus
		{
			get {return vForeColorFocus;}
			set
			{
				if (value != vForeColorFocus)
				{
					vForeColorFocus = value;
					base.Invalidate();
				}
			}
		}
		public void ResetForeColorFocus() {ForeColorFocus = SystemColors.HighlightText;}
		public bool ShouldSerializeForeColorFocus() {return vForeColorFocus != SystemColors.HighlightText;}

		[Description("Bestimmt die Hintergrundgrundfarbe der Zelle, wenn sich diese unter dem Mauszeiger befindet."), Category("Color")]
		public Color BackColorHover
		{
			get {return vBackColorHover;}
			set
			{
				if (value != vBackColorHover)
				{
					vBackColorHover = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorHover() {BackColorHover = Color.Empty;}
		public bool ShouldSerializeBackColorHover() {return vBackColorHover != Color.Empty;}

		[Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der Zelle, wenn sich diese unter dem Mauszeiger befindet."), Category("Color")]
		public Color ForeColorHover
		{
			get {return vForeColorHover;}
			set
			{
				if (value != vForeColorHover)
				{
					vForeColorHover = value;
					base.Invalidate();
				}
			}
		}
		public void ResetForeColorHover() {ForeColorHover = Color.Empty;}
		public bool ShouldSerializeForeColorHover() {return vForeColorHover != Color.Empty;}

		[Description("Bestimmt die Hintergrundgrundfarbe für markierte Zellen."), Category("Color")]
		public Color BackColorHighlight
		{
			get {return vBackColorHighlight;}
			set
			{
				if (value != vBackColorHighlight)
				{
					vBackColorHighlight = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorHighlight() {BackColorHighlight = SystemColors.Highlight;}
		public bool ShouldSerializeBackColorHighlight() {return vBackColorHighlight != SystemColors.Highlight;}

		[Category("Color"), Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) für markierte Zellen.")]
		public Color ForeColorHighlight
		{
			get {return vForeColorHighlight;}
			set
			{
				if (value != vForeColorHighlight)
				{
					vForeColorHighlight = value;
					base.Invalidate();
				}
			}
		}
		public void ResetForeColorHighlight() {ForeColorHighlight = SystemColors.HighlightText;}
		public bool ShouldSerializeForeColorHighlight() {return vForeColorHighlight != SystemColors.HighlightText;}

		[Description("Bestimmt die Farbe der Linien für die Strukturansicht."), Category("Color")]
		public Color OutlineColor
		{
			get {return vOutlineColor;}
			set
			{
				if (value != vOutlineColor)
				{
					vOutlineColor = value;
					base.Invalidate();
				}
			}
		}
		public void ResetOutlineColor() {OutlineColor = SystemColors.WindowFrame;}
		public bool ShouldSerializeOutlineColor() {return vOutlineColor != SystemColors.WindowFrame;}

		[Category("Color"), Description("Bestimmt die Farbe der Rahmen für die Zellen")]
		public Color CellFrameColor
		{
			get {return vCellFrameColor;}
			set
			{
				if (value != vCellFrameColor)
				{
					vCellFrameColor = value;
					base.Invalidate();
				}
			}
		}
		public void ResetCellFrameColor() {CellFrameColor = SystemColors.WindowFrame;}
		public bool ShouldSerializeCellFrameColor() {return vCellFrameColor != SystemColors.WindowFrame;}

		[Category("Color"), Description("Bestimmt die Hintergrundfarbe für das Steuerelement, die nicht von Zellen verdeckt werden.")]
		public Color BackColorApp
		{
			get {return vBackColorApp;}
			set
			{
				if (value != vBackColorApp)
				{
					vBackColorApp = value;
					base.Invalidate();
				}
			}
		}
		public void ResetBackColorApp() {BackColorApp = SystemColors.AppWorkspace;}
		public bool ShouldSerializeBackColorApp() {return vBackColorApp != SystemColors.AppWorkspace;}

		/// <summary>
		/// Created on first read, so the getter never returns null; the setter accepts null, and
		/// the next read creates a new empty collection.
		/// </summary>
		[Category("Color"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Bestimmt die Farben in der Strukturansicht (Outline, Treeview) für die verschiedenen Ebenen."), Browsable(true), Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public GridColorCollection LevelColors
		{
			get
			{
				if (vLevelColorList == null) vLevelColorList = new GridColorCollection(this);
				return vLevelColorList;
			}
			set {vLevelColorList = value;}
		}

		[Category("Color"), Description("Bestimmt die Farbe der Rahmen für die Markierungen")]
		public Color SelectionFrameColor
		{
			get {return vSelectionFrameColor;}
			set
			{
				if (value != vSelectionFrameColor)
				{
					vSelectionFrameColor = value;
					base.Invalidate();
				}
			}
		}
		public void ResetSelectionFrameColor() {SelectionFrameColor = SystemColors.WindowFrame;}
		public bool ShouldSerializeSelectionFrameColor() {return vSelectionFrameColor != SystemColors.WindowFrame;}

		/// <summary>
		/// Reads the focus cell's text, or an empty string when no valid cell has the focus;
		/// setting Text is not supported and throws.
		/// </summary>
		[Browsable(false)]
		public override string Text
		{
			get
			{
				if (IsValidCell(FocusCell.X, FocusCell.Y)) return Cells[FocusCell].Text;
				else return "";
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Changing the border also changes the offset used for all coordinates (2, 1 or 0 pixels),
		/// so the scrollbars are laid out again before the repaint.
		/// </summary>
		[DefaultValue(System.Windows.Forms.BorderStyle.Fixed3D), Category("Appearance"), Description("Bestimmt den Rahmentyp des Steuerelements.")]
		public new System.Windows.Forms.BorderStyle BorderStyle
		{
			get {return vBorderStyle;}
			set
			{
				if (value != vBorderStyle)
				{
					vBorderStyle = value;
					if (value == System.Windows.Forms.BorderStyle.Fixed3D) vOffsetX = vOffsetY = 2;
					else if (value == System.Windows.Forms.BorderStyle.FixedSingle) vOffsetX = vOffsetY = 1;
					else vOffsetX = vOffsetY = 0;
					SetScrollbarValue();
					base.Invalidate();
				}
			}
		}

		[Browsable(true), Category("Appearance"), DefaultValue(false), Description("Bestimmt, ob die Homezellen gezeichnet werden.")]
		public bool CellHomeVisible
		{
			get {return vCellHomeVisible;}
			set
			{
				if (vCellHomeVisible != value)
				{
					vCellHomeVisible = value;
					base.Invalidate();
				}
			}
		}
		public void ResetCellHomeVisible() {CellHomeVisible = false;}

		/// <summary>
		/// None is turned into Solid, so cell frames cannot be switched off through this property.
		/// </summary>
		[Description("Bestimmt das Linienmuster, mit dem die Zellenrahmen gezeichnet werden."), Category("Appearance"), DefaultValue(eDashStyle.Solid)]
		public eDashStyle CellFrameDashStyle
		{
			get {return vCellFrameDashStyle;}
			set
			{
				if (value == eDashStyle.None) value = eDashStyle.Solid;
				if (vCellFrameDashStyle != value)
				{
					vCellFrameDashStyle = value;
					base.Invalidate();
				}
			}
		}
		public void ResetCellFrameDashStyle() {CellFrameDashStyle = eDashStyle.Solid;}

		[Category("Appearance"), Description("Bestimmt die Rahmenart der Zellen"), DefaultValue(eCellFrameType.Flat)]
		public eCellFrameType CellFrameType
		{
			get {return vCellFrameType;}
			set
			{
				if (value != vCellFrameType)
				{
					vCellFrameType = value;
					base.Invalidate();
				}
			}
		}
		public virtual void ResetCellFrameType() {CellFrameType = eCellFrameType.Flat;}

		/// <summary>
		/// Only 1 to 8 is accepted; any other value different from the current one throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[Description("Bestimmt die Weite der Zellenrahmen (Werte von 1-8)"), DefaultValue(1), Category("Appearance")]
		public int CellFrameWidth
		{
			get {return vCellFrameWidth;}
			set
			{
				if (value != vCellFrameWidth)
					if (value > 0 && value < 9)
					{
						vCellFrameWidth = value;
						base.Invalidate();
					}
					else
						throw new ArgumentOutOfRangeException("Value", "Werte von 1-8");
			}
		}
		public virtual void ResetCellFrameWidth() {CellFrameWidth = 1;}

		[Description("Bestimmt die Richtung des Farbverlaufs der Zellen des Steuerelements."), DefaultValue(eGradientMode.Vertical), Category("Appearance")]
		public eGradientMode CellGradientMode
		{
			get {return vCellGradientMode;}
			set
			{
				if (value != vCellGradientMode)
				{
					vCellGradientMode = value;
					base.Invalidate();
				}
			}
		}
		/// <summary>
		/// Writes the field directly, so it triggers no repaint.
		/// </summary>
		public virtual void ResetCellGradientMode() {vCellGradientMode = eGradientMode.Vertical;}

		/// <summary>
		/// Repaints on every assignment, even when the value is unchanged.
		/// </summary>
		[DefaultValue(false), Browsable(false)]
		public bool CellSelected
		{
			get {return vCellSelected;}
			set
			{
				vCellSelected = value;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Turning spanning on or off recomputes the span areas of all non-empty cells before the
		/// repaint.
		/// </summary>
		[Description("Bestimmt, wie sich gezeichneter Text auf leere Nachbarzellen erweitern, wenn er über die Ränder der Zelle hinausreicht."), DefaultValue(false), Category("Appearance")]
		public bool CellSpan
		{
			get {return vCellSpan;}
			set
			{
				if (value != vCellSpan)
				{
					vCellSpan = value;
					CellSpanChange();
					base.Invalidate();
				}
			}
		}

		[Browsable(false)]
		public new System.Windows.Forms.ScrollableControl.DockPaddingEdges DockPadding
		{
			get {return base.DockPadding;}
		}

		[DefaultValue(eFocusCellDraw.Medium), Category("Appearance"), Description("Einstellungen zur Darstellung der Focuszelle")]
		public eFocusCellDraw FocusCellDraw
		{
			get {return vFocusCellDraw;}
			set
			{
				if (value != vFocusCellDraw)
				{
					vFocusCellDraw = value;
					if (IsValidCell(vFocusCell))
					{
						GridCell cell = Cells[vFocusCell.X, vFocusCell.Y];
						if (cell != null) cell.Invalidate();
					}
				}
			}
		}
		public virtual void ResetFocusCellDraw() {FocusCellDraw = eFocusCellDraw.Medium;}

		/// <summary>
		/// A new format resets the text of every cell, rows times columns, so each is formatted
		/// again, then recomputes spans, since the lengths of the texts may have changed.
		/// </summary>
		[Category("Appearance"), Description("Bestimmt das Format zur Anzeige der Werte."), DefaultValue("")]
		public string FormatString
		{
			get {return vFormatString;}
			set
			{
				if (value != vFormatString)
				{
					vFormatString = value;
					for (int c = 0; c < Cols.Count; c++)
						for (int r = 0; r < Rows.Count; r++)
							this[c, r].ResetText();
					CellSpanChange();
					base.Invalidate();
				}
			}
		}
		public virtual void ResetFormatString() {FormatString = "";}

		[Description("Bestimmt die Rahmenart für fixierte Zellen"), DefaultValue(eCellFrameType.Raised), Category("Appearance")]
		public eCellFrameType FixedFrameType
		{
			get {return vFixedFrameType;}
			set
			{
				if (value != vFixedFrameType)
				{
					vFixedFrameType = value;
					base.Invalidate();
				}
			}
		}
		public virtual void ResetFixedFrameType() {FixedFrameType = eCellFrameType.Raised;}

		[Category("Appearance"), DefaultValue(eGradientMode.Vertical), Description("Bestimmt die Richtung des Farbverlaufs der Zellen des Steuerelements.")]
		public eGradientMode FixedGradientMode
		{
			get {return vFixedGradientMode;}
			set
			{
				if (value != vFixedGradientMode)
				{
					vFixedGradientMode = value;
					base.Invalidate();
				}
			}
		}
		/// <summary>
		/// Writes the field directly, so it triggers no repaint.
		/// </summary>
		public virtual void ResetFixedGradientMode() {vFixedGradientMode = eGradientMode.Vertical;}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), Description("Bestimmt die Abstände vom Zellenrahmen zum Inhalt."), Browsable(true), Category("Appearance")]
		public GridCellPadding CellPadding
		{
			get {return vCellPadding;}
		}
		public virtual void ResetCellPadding() {CellPadding.Reset();}
		public bool ShouldSerializeCellPadding() {return !vCellPadding.IsDefault;}

		[Description("Bestimmt die horizontale Ausrichtung der Abbildung in den Zellen."), DefaultValue(eContentAlign.Near), Category("Appearance")]
		public eContentAlign ImageAlignHorz
		{
			get {return vImageAlignHorz;}
			set
			{
				if (vImageAlignHorz != value)
				{
					vImageAlignHorz = value;
					base.Invalidate();
				}
			}
		}
		public virtual void ResetImageAlignHorz() {ImageAlignHorz = eContentAlign.Near;}

		[Category("Appearance"), DefaultValue(eContentAlign.Near), Description("Bestimmt die vertikale Ausrichtung der Abbildung in den Zellen.")]
		public eContentAlign ImageAlignVert
		{
			get {return vImageAlignVert;}
			set
			{
				if (vImageAlignVert != value)
				{
					vImageAlignVert = value;
					base.Invalidate();
				}
			}
		}
		public virtual void ResetImageAlignVert() {ImageAlignVert = eContentAlign.Near;}

		[DefaultValue(eDashStyle.Solid), Category("Appearance"), Description("Bestimmt das Linienmuster, wie die Strukturlinien gezeichnet werden.")]
		public eDashStyle OutlineDashStyle
		{
			get {return vOutlineDashStyle;}
			set
			{
				if (value == eDashStyle.None) value = eDashStyle.Solid;
				if (vOutlineDashStyle != value)
				{
					vOutlineDashStyle = value;
					base.Invalidate();
				}
			}
		}
		public void ResetOutlineDashStyle() {OutlineDashStyle = eDashStyle.Solid;}

		[Category("Appearance"), Description("Bestimmt den Einzug, wie die Strukturelemente gezeichnet werden."), DefaultValue(16)]
		public int OutlineIndent
		{
			get {return vOutlineIndent;}
			set
			{
				if (vOutlineIndent != value)
				{
					vOutlineIndent = value;
					base.Invalidate();
				}
			}
		}
		public void ResetOutlineIndent() {OutlineIndent = 16;}

		[Category("Appearance"), DefaultValue(false), Description("Bestimmt den Einzug, wie die Strukturelemente gezeichnet werden.")]
		public bool OutlineSmooth
		{
			get {return vOutlineSmooth;}
			set {vOutlineSmooth = value;}
		}
		public void ResetOutlineSmooth() {OutlineSmooth = false;}

		/// <summary>
		/// The grid disposes the previous bitmap when a new one or null is set, so a bitmap handed
		/// in should not be used or disposed elsewhere; MakeTransparent changes the passed bitmap
		/// itself.
		/// </summary>
		[Description("Bestimmt die Abbildung für geschlossene Strukturknoten."), DefaultValue((string)null), Category("Appearance")]
		public Bitmap OutlinePictureClose
		{
			get {return vImageClose;}
			set
			{
				if (vImageClose != value)
				{
					if (vImageClose != null) vImageClose.Dispose();
					vImageClose = value;
					if (vImageClose != null) vImageClose.MakeTransparent();
					base.Invalidate();
				}
			}
		}
		public virtual void ResetOutlinePictureClose() {OutlinePictureClose = null;}

		/// <summary>
		/// Same ownership rule as OutlinePictureClose: replacing the image disposes the old one.
		/// </summary>
		[DefaultValue((string)null), Category("Appearance"), Description("Bestimmt die Abbildung für geöffnete Strukturknoten.")]
		public Bitmap OutlinePictureOpen
		{
			get {return vImageOpen;}
			set
			{
				if (vImageOpen != value)
				{
					if (vImageOpen != null) vImageOpen.Dispose();
					vImageOpen = value;
					if (vImageOpen != null) vImageOpen.MakeTransparent();
					base.Invalidate();
				}
			}
		}
		public virtual void ResetOutlinePictureOpen() {OutlinePictureOpen = null;}

		/// <summary>
		/// Same ownership rule as OutlinePictureClose: replacing the image disposes the old one.
		/// </summary>
		[Description("Bestimmt die Abbildung für Strukturknoten ohne untergeordnete Zeilen."), Category("Appearance"), DefaultValue((string)null)]
		public Bitmap OutlinePictureNone
		{
			get {return vImageNone;}
			set
			{
				if (vImageNone != value)
				{
					if (vImageNone != null) vImageNone.Dispose();
					vImageNone = value;
					if (vImageNone != null) vImageNone.MakeTransparent();
					base.Invalidate();
				}
			}
		}
		public virtual void ResetOutlinePictureNone() {OutlinePictureNone = null;}

		/// <summary>
		/// A new setting re-runs the visibility, placement and range calculation of both bars.
		/// </summary>
		[DefaultValue(eScrollbar.Vertical), Category("Appearance"), Description("Bestimmt, welche Bildlaufleisten angezeigt werden")]
		public eScrollbar Scrollbar
		{
			get {return vScrollbar;}
			set
			{
				if (vScrollbar != value)
				{
					vScrollbar = value;
					SetScrollbarValue();
				}
			}
		}
		public virtual void ResetScrollbar() {Scrollbar = eScrollbar.Vertical;}

		[Category("Appearance"), Description("Bestimmt, wann die Bildlaufleisten angezeigt werden"), DefaultValue(eScrollbarVisible.Always)]
		public eScrollbarVisible ScrollbarVisible
		{
			get {return vScrollbarVisible;}
			set
			{
				if (vScrollbarVisible != value)
				{
					vScrollbarVisible = value;
					SetScrollbarValue();
				}
			}
		}
		public virtual void ResetScrollbarVisible() {ScrollbarVisible = eScrollbarVisible.Always;}

		[Category("Appearance"), Description("Bestimmt das Linienmuster, mit dem die Rahmen der Markierungen gezeichnet werden."), DefaultValue(eDashStyle.None)]
		public eDashStyle SelectionDashStyle
		{
			get {return vSelectionDashStyle;}
			set
			{
				if (vSelectionDashStyle != value)
				{
					vSelectionDashStyle = value;
					base.Invalidate();
				}
			}
		}
		public void ResetSelectionDashStyle() {SelectionDashStyle = eDashStyle.None;}

		[DefaultValue(1), Category("Appearance"), Description("Bestimmt die Weite (bzw. Höhe) der Rahmen der Markierungen(Werte von 1-8)")]
		public int SelectionFrameWidth
		{
			get {return vSelectionFrameWidth;}
			set
			{
				if (value != vSelectionFrameWidth)
					if (value > 0 && value < 9)
					{
						vSelectionFrameWidth = value;
						base.Invalidate();
					}
					else
						throw new ArgumentOutOfRangeException("Value", "Werte von 1-8");
			}
		}
		public virtual void ResetSelectionFrameWidth() {SelectionFrameWidth = 1;}

		[DefaultValue(eContentAlign.Default), Category("Appearance"), Description("Bestimmt die horizontale Ausrichtung von Text in den Zellen.")]
		public eContentAlign StringAlignHorz
		{
			get {return vStringAlignHorz;}
			set
			{
				if (value != vStringAlignHorz)
				{
					if (value == eContentAlign.None) throw new NotSupportedException();
					vStringAlignHorz = value;
					base.Invalidate();
				}
			}
		}
		public virtual void ResetStringAlignHorz() {StringAlignHorz = eContentAlign.Default;}

		[Description("Bestimmt die vertikale Ausrichtung von Text in den Zellen."), Category("Appearance"), DefaultValue(eContentAlign.Default)]
		public eContentAlign StringAlignVert
		{
			get {return vStringAlignVert;}
			set
			{
				if (value != vStringAlignVert)
				{
					if (value == eContentAlign.None) throw new NotSupportedException();
					vStringAlignVert = value;
					base.Invalidate();
				}
			}
		}
		public virtual void ResetStringAlignVert() {StringAlignVert = eContentAlign.Default;}

		[Category("Appearance"), DefaultValue(System.Drawing.StringTrimming.EllipsisCharacter), Description("Bestimmt, wie gezeichneter Text verkürzt wird, wenn er über die Ränder der Zelle hinausreicht.")]
		public System.Drawing.StringTrimming StringTrimming
		{
			get {return vStringTrimming;}
			set {vStringTrimming = value;}
		}
		public virtual void ResetStringTrimming() {StringTrimming = System.Drawing.StringTrimming.EllipsisCharacter;}

		/// <summary>
		/// Used when a cell has no tooltip text of its own.
		/// </summary>
		[DefaultValue((string)null), Description("Bestimmt den Text für die ToolTip-Anzeige der Zellen."), Category("Appearance")]
		public string ToolTipText
		{
			get {return vToolTipText;}
			set {vToolTipText = value;}
		}
		public virtual void ResetToolTipText() {ToolTipText = null;}

		[TypeConverter(typeof(ExpandableObjectConverter)), Description("Bestimmt das Steuerelement für die grafische Anzeige des Zellinhaltes."), Browsable(true), Category("Behavior"), DefaultValue((string)null), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ControlDisplayInfo ControlDisplayInfo
		{
			get
			{
				if (vControlDisplayInfo == null) vControlDisplayInfo = new ControlDisplayInfo(this);
				return vControlDisplayInfo;
			}
		}
		/// <summary>
		/// Disposes and drops the shared display settings; the next read of ControlDisplayInfo
		/// creates new defaults.
		/// </summary>
		public void ResetControlDisplayInfo()
		{
			if (vControlDisplayInfo != null) vControlDisplayInfo.Dispose();
			vControlDisplayInfo = null;
		}
		/// <summary>
		/// The designer writes these settings only once they have been created.
		/// </summary>
		internal bool ShouldSerializeControlDisplayInfo() {return !(vControlDisplayInfo == null);}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter)), Description("Bestimmt das Steuerelement zur Eingabe der Zellendaten."), Browsable(true), Category("Behavior"), DefaultValue((string)null)]
		public ControlEditInfo ControlEditInfo
		{
			get
			{
				if (vControlEditInfo == null) vControlEditInfo = new ControlEditInfo(this);
				return vControlEditInfo;
			}
		}
		/// <summary>
		/// Disposes and drops the shared edit settings; the next read of ControlEditInfo creates
		/// new defaults.
		/// </summary>
		public void ResetControlEditInfo()
		{
			if (vControlEditInfo != null) vControlEditInfo.Dispose();
			vControlEditInfo = null;
		}
		internal bool ShouldSerializeControlEditInfo() {return !(vControlEditInfo == null);}

		[Category("Behavior"), DefaultValue(eHighlight.Focused), Description("Bestimmt, ob die markierten Zellen im Grid-Steuerelement hervorgehoben bleiben, nachdem das Steuerelement den Fokus verloren hat")]
		public eHighlight HideSelection
		{
			get {return vHideSelection;}
			set
			{
				if (value != vHideSelection)
				{
					vHideSelection = value;
					base.Invalidate();
				}
			}
		}
		public virtual void ResetHideSelection() {HideSelection = eHighlight.Focused;}

		/// <summary>
		/// After a change, columns with a sort direction are invalidated, so their header cells are
		/// drawn again with the new setting.
		/// </summary>
		[Category("Behavior"), Description("Bestimmt, ob die Spalte durch Klicken auf einen Spaltenkopf neu sortiert, verschoben oder in der Größe geändert werden kann."), DefaultValue(eFixedColType.Moveable | eFixedColType.Sizeable), Editor(typeof(FixedColTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public eFixedColType FixedColType
		{
			get {return vFixedColType;}
			set
			{
				if (value != vFixedColType)
				{
					vFixedColType = value;
					foreach (GridCol col in Cols)
						if (col.SortDirection != eSortDirection.None) col.Invalidate();
				}
			}
		}
		public virtual void ResetFixedColType() {FixedColType = eFixedColType.Moveable | eFixedColType.Sizeable;}

		[Editor(typeof(FixedRowTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), DefaultValue(eFixedRowType.Sizeable), Category("Behavior"), Description("Bestimmt, ob die Zeile durch Klicken auf einen Spaltenkopf verschoben oder in der Größe geändert werden kann.")]
		public eFixedRowType FixedRowType
		{
			get {return vFixedRowType;}
			set
			{
				if (value != vFixedRowType) vFixedRowType = value;
			}
		}
		public virtual void ResetFixedRowType() {FixedRowType = eFixedRowType.Sizeable;}

		/// <summary>
		/// MinColWidth must lie in [0, MaxColWidth] and MaxColWidth in [MinColWidth, 8192];
		/// existing columns are not clamped again when a limit changes, only user sizing and auto
		/// fit use these limits.
		/// </summary>
		[Description("Bestimmt die kleinstmögliche Spaltenbreite, wie sie vom Anwender einstellt werden kann."), Category("Behavior"), DefaultValue(1)]
		public int MinColWidth
		{
			get {return vMinColWidth;}
			set
			{
				if (vMinColWidth != value)
				{
					if (value < 0 || vMaxColWidth < value) throw new ArgumentOutOfRangeException("Werte zwischen 0 und MaxColWidth");
					vMinColWidth = value;
				}
			}
		}
		public void ResetMinColWidth() {MinColWidth = 1;}

		[Category("Behavior"), Description("Bestimmt die größstmögliche Spaltenbreite, wie sie vom Anwender einstellt werden kann."), DefaultValue(640)]
		public int MaxColWidth
		{
			get {return vMaxColWidth;}
			set
			{
				if (vMaxColWidth != value)
				{
					if (value > 8192 || value < MinColWidth) throw new ArgumentOutOfRangeException("Werte zwischen MinColWidth und 8192");
					vMaxColWidth = value;
				}
			}
		}
		public void ResetMaxColWidth() {MaxColWidth = 640;}

		/// <summary>
		/// MinRowHeight must lie in [0, MaxRowHeight] and MaxRowHeight in [MinRowHeight, 2048];
		/// like the column limits they apply to sizing and auto fit, not to rows already present.
		/// </summary>
		[Category("Behavior"), DefaultValue(1), Description("Bestimmt die kleinstmögliche Zeilenhöhe, wie sie vom Anwender einstellt werden kann.")]
		public int MinRowHeight
		{
			get {return vMinRowHeight;}
			set
			{
				if (vMinRowHeight != value)
				{
					if (value < 0 || vMaxRowHeight < value) throw new ArgumentOutOfRangeException("Werte zwischen 0 und MaxRowHeight");
					vMinRowHeight = value;
				}
			}
		}
		public void ResetMinRowHeight() {MinRowHeight = 1;}

		[Description("Bestimmt die größtmögliche Zeilenhöhe, wie sie vom Anwender einstellt werden kann."), DefaultValue(240), Category("Behavior")]
		public int MaxRowHeight
		{
			get {return vMaxRowHeight;}
			set
			{
				if (vMaxRowHeight != value)
				{
					if (value < MinRowHeight || value > 2048) throw new ArgumentOutOfRangeException("Werte zwischen MinRowHeight und 2048");
					vMaxRowHeight = value;
				}
			}
		}
		public void ResetMaxRowHeight() {MaxRowHeight = 240;}

		/// <summary>
		/// Must lie within [MinColWidth, MaxColWidth] at the time it is set.
		/// </summary>
		[DefaultValue(80), Category("Behavior"), Description("Bestimmt die Default-Spaltenbreite für neue Spalten.")]
		public int PreferredColWidth
		{
			get {return vPreferredColWidth;}
			set
			{
				if (vPreferredColWidth != value)
				{
					if (value < MinColWidth || value > MaxColWidth) throw new ArgumentOutOfRangeException("Werte zwischen MinColWidth und MaxColWidth");
					vPreferredColWidth = value;
				}
			}
		}
		public void ResetPreferredColWidth() {PreferredColWidth = 80;}

		/// <summary>
		/// Must lie within [MinRowHeight, MaxRowHeight] at the time it is set.
		/// </summary>
		[Description("Bestimmt die Default-Zeilenbreite für neue Zeilen."), Category("Behavior"), DefaultValue(16)]
		public int PreferredRowHeight
		{
			get {return vPreferredRowHeight;}
			set
			{
				if (vPreferredRowHeight != value)
				{
					if (value < MinRowHeight || value > MaxRowHeight) throw new ArgumentOutOfRangeException("Werte zwischen MinRowHeight und MaxRowHeight");
					vPreferredRowHeight = value;
				}
			}
		}
		public void ResetPreferredRowHeight() {PreferredRowHeight = 16;}

		/// <summary>
		/// Sets the field and re-runs the scrollbar layout on every assignment, even when the value
		/// is unchanged.
		/// </summary>
		[DefaultValue(eScrollMode.Free), Category("Behavior"), Description("Bestimmt, wie mittels der Bildlaufleisten der Bildinhalt aktuallisiert wird.")]
		public eScrollMode ScrollMode
		{
			get {return vScrollMode;}
			set
			{
				vScrollMode = value;
				SetScrollbarValue();
			}
		}
		public virtual void ResetScrollMode() {ScrollMode = eScrollMode.Free;}

		/// <summary>
		/// Only the lower bound -1 is enforced; see vScrollSmooth for what -1, 0 and positive
		/// values do.
		/// </summary>
		[Category("Behavior"), DefaultValue(0), Description("Bestimmt die Verzögerung für das weiche Verschieben des Inhalts.")]
		public int ScrollSmooth
		{
			get {return vScrollSmooth;}
			set
			{
				if (value < -1) throw new ArgumentException("Werte zwischen -1 und 100");
				vScrollSmooth = value;
			}
		}
		public virtual void ResetScrollSmooth() {ScrollSmooth = 0;}

		[Description("Bestimmt das Verfahren für die Kombinationsmöglichkeiten zur Auswahl von Zellen."), DefaultValue(eSelectionMode.Single), Category("Behavior")]
		public eSelectionMode SelectionMode
		{
			get {return vSelectionMode;}
			set {vSelectionMode = value;}
		}
		public virtual void ResetSelectionMode() {SelectionMode = eSelectionMode.Single;}

		[DefaultValue(eSelectionType.Row), Description("Bestimmt das Verfahren für die Auswahl von Zellen."), Category("Behavior")]
		public eSelectionType SelectionType
		{
			get {return vSelectionType;}
			set {vSelectionType = value;}
		}
		public virtual void ResetSelectionType() {SelectionType = eSelectionType.Row;}

		/// <summary>
		/// The order of the checks decides the type: the two resize cases come from the Cursor
		/// getter, which looks at the current pointer position rather than pt, then header row,
		/// header column, outline box, and past the last column or row as background. A point
		/// outside any cell returns the info as constructed.
		/// </summary>
		public GridHitTestInfo HitTest(Point pt)
		{
			GridHitTestInfo info = new GridHitTestInfo();
			int col, row;
			if (MouseToCell(pt.X, pt.Y, out col, out row))
			{
				if (this.Cursor == Cursors.SizeWE) info.vType = eHitTestType.ColumnResize;
				else if (this.Cursor == Cursors.SizeNS) info.vType = eHitTestType.RowResize;
				else if (pt.Y < RowsHeightFixed) info.vType = eHitTestType.FixedRow;
				else if (pt.X < ColsWidthFixed) info.vType = eHitTestType.FixedColumn;
				else if (IsOutlineClick(pt.X, pt.Y)) info.vType = eHitTestType.OutlineRect;
				else if (pt.X > ColsWidthAll) info.vType = eHitTestType.Background;
				else if (pt.Y > RowsHeightAll) info.vType = eHitTestType.Background;
				else info.vType = eHitTestType.Cell;
				info.vCol = col;
				info.vRow = row;
			}
			return info;
		}

		/// <summary>
		/// Uses the full merged and spanned area of the cell; anything whose top row or left column
		/// is fixed counts as visible, since fixed cells never scroll away.
		/// </summary>
		private bool IsCellFullVisible(int colIndex, int rowIndex)
		{
			Rectangle rect = ClientRectangle;
			int top, btm, lft, rgh;
			VisibleCells(colIndex, rowIndex, out top, out btm, out lft, out rgh);
			if (Rows[top].Fixed || Cols[lft].Fixed) return true;
			else if (Rows[top].PixelPos - RowsHeightFixed < this.scrVert.Value) return false;
			else if (Rows[btm].PixelPos + Rows[btm].Height > this.scrVert.Value + rect.Height) return false;
			else if (Cols[lft].PixelPos - ColsWidthFixed < this.scrHorz.Value) return false;
			else if (Cols[rgh].PixelPos + Cols[rgh].Width > this.scrHorz.Value + rect.Width) return false;
			else return true;
		}

		/// <summary>
		/// Scrolls as little as needed so that the whole merged or spanned area of the cell is in
		/// view.
		/// </summary>
		public void EnsureVisible(GridCell cell)
		{
			ScrollToFullCell(cell.Col.Index, cell.Row.Index);
		}

		/// <summary>
		/// Row under the lower edge of the fixed rows at the current scroll position, or null when
		/// Search finds none; setting it scrolls that row up to directly below the fixed rows.
		/// </summary>
		[Browsable(false)]
		public GridRow TopRow
		{
			get
			{
				int idx = vRowList.Search(this.scrVert.Value + RowsHeightFixed);
				return idx == -1 ? null : vRowList[idx];
			}
			set {SetScrollPosVert(value.PixelPos - RowsHeightFixed);}
		}
		/// <summary>
		/// Scroll position properties are never written by the designer.
		/// </summary>
		internal bool ShouldSerializeTopRow() {return false;}

		[Browsable(false)]
		public GridCol LeftCol
		{
			get
			{
				// Column right of the fixed columns at the current scroll position, or null;
				// setting it scrolls that column to directly after the fixed columns.
				int idx = vColList.Search(this.scrHorz.Value + ColsWidthFixed);
				return idx == -1 ? null : vColList[idx];
			}
			set {SetScrollPosHorz(value.PixelPos - ColsWidthFixed);}
		}
		internal bool ShouldSerializeLeftCol() {return false;}

		[Browsable(false)]
		public GridRow BottomRow
		{
			get
			{
				// Row covering the bottom edge of the view; setting it scrolls so that the row's
				// bottom meets the bottom edge.
				int idx = vRowList.Search(this.scrVert.Value + ClientRectangle.Height);
				return idx == -1 ? null : vRowList[idx];
			}
			set {SetScrollPosVert(value.PixelPos + value.Height - ClientRectangle.Height);}
		}
		internal bool ShouldSerializeBottomRow() {return false;}

		[Browsable(false)]
		public GridCol RightCol
		{
			get
			{
				// The -1 makes the last pixel inside the view decide, so a column that starts
				// exactly at the right edge does not count.
				int idx = vColList.Search(this.scrHorz.Value + ClientRectangle.Width - 1);
				return idx == -1 ? null : vColList[idx];
			}
			set {SetScrollPosHorz(value.PixelPos + value.Width - ClientRectangle.Width);}
		}
		internal bool ShouldSerializeRightCol() {return false;}

		/// <summary>
		/// Scrolls just enough in each direction to bring the merged or spanned area into view;
		/// since the bottom and right checks run after the top and left ones, an area larger than
		/// the view ends up aligned at its bottom and right. The -1 in those targets keeps the
		/// area's last pixel inside the view.
		/// </summary>
		private void ScrollToFullCell(int colIndex, int rowIndex)
		{
			int		rowsHeightFixed	= RowsHeightFixed;
			int		colsWidthFixed	= ColsWidthFixed;
			int		clientHeight	= ClientRectangle.Height;
			int		clientWidth		= ClientRectangle.Width;
			int		top, btm, lft, rgh;
			VisibleCells(colIndex, rowIndex, out top, out btm, out lft, out rgh);
			if (Rows[top].PixelPos - RowsHeightFixed < this.scrVert.Value)
				SetScrollPosVert(Rows[top].PixelPos - rowsHeightFixed);
			if (Rows[btm].PixelPos + Rows[btm].Height > this.scrVert.Value + clientHeight)
				SetScrollPosVert(Rows[btm].PixelPos + Rows[btm].Height - clientHeight - 1);
			if (Cols[lft].PixelPos - ColsWidthFixed < this.scrHorz.Value)
				SetScrollPosHorz(Cols[lft].PixelPos - colsWidthFixed);
			if (Cols[rgh].PixelPos + Cols[rgh].Width > this.scrHorz.Value + clientWidth)
				SetScrollPosHorz(Cols[rgh].PixelPos + Cols[rgh].Width - clientWidth - 1);
		}

		/// <summary>
		/// Finds the bounding cell range of a cell's merged or spanned area. In a merging column it
		/// walks down while each cell can merge with the one above, then walks back up from the
		/// bottom of that run; the cells in CellSpanList widen the range; in a merging row it walks
		/// right and then back left the same way. Example: rows 3 to 5 merged in a column and row 4
		/// given gives top 3 and btm 5.
		/// </summary>
		private void VisibleCells(int col, int row, out int top, out int btm, out int lft, out int rgh)
		{
			int r = row;
			int c = col;
			if (Cols[col].CellMerge)
			{
				do r++;
				while (r < Rows.Count && this[col, r].CanMerge(this[col, r - 1]));
				btm = r - 1;
				do r--;
				while (r > 0 && this[col, r].CanMerge(this[col, r - 1]));
				top = r;
			}
			else
				top = btm = row;
			lft = rgh = col;
			ArrayList spanList = this[col, row].CellSpanList;
			foreach (GridCell cell in spanList)
			{
				if (cell.Col.Index < lft) lft = cell.Col.Index;
				if (cell.Col.Index > rgh) rgh = cell.Col.Index;
				if (cell.Row.Index < top) top = cell.Row.Index;
				if (cell.Row.Index > btm) btm = cell.Row.Index;
			}
			if (Rows[row].CellMerge)
			{
				do c++;
				while (c < Cols.Count && this[c, row].CanMerge(this[c - 1, row]));
				rgh = Math.Max(c - 1, rgh);
				do c--;
				while (c > 0 && this[c, row].CanMerge(this[c - 1, row]));
				lft = Math.Min(c, lft);
			}
		}

		/// <summary>
		/// Recomputes the text span of every non-empty cell, from the last row and column back to
		/// the first; empty cells are skipped.
		/// </summary>
		internal void CellSpanChange()
		{
			GridCell cell;
			for (int r = Rows.Count - 1; r >= 0; r--)
				for (int c = Cols.Count - 1; c >= 0; c--)
				{
					cell = this[c, r];
					if (cell.Text != "") cell.SpanArea();
				}
		}

		/// <summary>
		/// Starts editing the focus cell if it has edit settings and returns whether the edit
		/// control then has the keyboard focus; false when the cell has no edit settings or no
		/// control.
		/// </summary>
		public bool BeginEdit()
		{
			GridCell cell = this[FocusCell];
			if (cell._ControlEditInfo != null) cell.BeforeEdit(true);
			if (cell._ControlEditInfo != null && cell._ControlEditInfo.Control != null) return cell._ControlEditInfo.Control.Focused;
			else return false;
		}

		/// <summary>
		/// Passes true to AfterEdit, the same call that scrolling and mouse clicks make to leave an
		/// open edit.
		/// </summary>
		public void EndEdit()
		{
			if (this[FocusCell]._ControlEditInfo != null) this[FocusCell].AfterEdit(true);
		}

		/// <summary>
		/// Passes false to AfterEdit, unlike EndEdit.
		/// </summary>
		public void CancelEdit()
		{
			if (this[FocusCell]._ControlEditInfo != null) this[FocusCell].AfterEdit(false);
		}

		[Browsable(false)]
		public GridCellCollection Cells
		{
			get {return vCellList;}
		}

		public GridCell this[int colIndex, int rowIndex]
		{
			get {return vCellList[colIndex, rowIndex];}
		}

		public GridCell this[string colKey, int rowIdx]
		{
			get {return vCellList[colKey, rowIdx];}
		}

		public GridCell this[int colIdx, string rowKey]
		{
			get {return vCellList[colIdx, rowKey];}
		}

		public GridCell this[string colKey, string rowKey]
		{
			get {return vCellList[colKey, rowKey];}
		}

		public GridCell this[Point pt]
		{
			get {return vCellList[pt];}
		}

		/// <summary>
		/// A null, empty or unknown key throws ArgumentException rather than returning null.
		/// </summary>
		public GridCell this[string cellKey]
		{
			get
			{
				if (cellKey == null || cellKey == "") throw new ArgumentException();
				int idx = vCellKeyList.IndexOfKey(cellKey);
				if (idx == -1) throw new ArgumentException();
				return vCellKeyList[cellKey] as GridCell;
			}
		}

		/// <summary>
		/// Brings the focus cell back into range after rows or columns changed: an index past the
		/// end becomes the last one, and one inside the fixed area moves to the first non-fixed
		/// index if such an index exists. Example: focus column 7 with 5 columns becomes 4. Also
		/// fills an unset anchor and an unset selection start with that cell.
		/// </summary>
		private void CheckCells()
		{
			Point pt = FocusCell;
			if (vColList != null)
			{
				if (FocusCell.X >= Cols.Count) pt.X = Cols.Count - 1;
				if (FocusCell.X < FixedColCount && FixedColCount < Cols.Count) pt.X = FixedColCount;
			}
			if (vRowList != null)
			{
				if (FocusCell.Y >= Rows.Count) pt.Y = Rows.Count - 1;
				if (FocusCell.Y < FixedRowCount && FixedRowCount < Rows.Count) pt.Y = FixedRowCount;
			}
			if (vColList != null && vRowList != null)
			{
				if (pt != FocusCell) FocusCell = pt;
				if (vLastCellByMouse.X == -1 || vLastCellByMouse.Y == -1) vLastCellByMouse = pt;
				if (vSelectionRect.Left == -1 || vSelectionRect.Top == -1) vSelectionRect.Location = pt;
			}
		}

		/// <summary>
		/// Only checks the index ranges; it does not look at visibility or at fixed state.
		/// </summary>
		public bool IsValidCell(int colIndex, int rowIndex)
		{
			return colIndex > -1 && colIndex < Cols.Count && rowIndex > -1 && rowIndex < Rows.Count;
		}

		/// <summary>
		/// Valid when both keys are found by the collections' Search.
		/// </summary>
		public bool IsValidCell(string colKey, string rowKey)
		{
			if (Rows.Search(rowKey) > -1 && Cols.Search(colKey) > -1) return true;
			else return false;
		}

		public bool IsValidCell(Point pt)
		{
			return IsValidCell(pt.X, pt.Y);
		}

		/// <summary>
		/// Cell bounds in control coordinates: scrollable columns and rows are shifted by the
		/// scroll offsets, fixed ones are not; an empty grid gives a zero rectangle.
		/// </summary>
		internal Rectangle CellRect(int colIndex, int rowIndex)
		{
			int x = vOffsetX;
			int y = vOffsetY;
			if (vRowList.Count > 0 && vColList.Count > 0)
			{
				y = Rows[rowIndex].PixelPos + vOffsetY;
				x = Cols[colIndex].PixelPos + vOffsetX;
				if (!Cols[colIndex].Fixed)
					x -= this.scrHorz.Value;
				if (!Rows[rowIndex].Fixed)
					y -= this.scrVert.Value;
				int height = Rows[rowIndex].Height;
				int width = Cols[colIndex].Width;
				return new Rectangle(x, y, width, height);
			}
			else
				return new Rectangle(0, 0, 0, 0);
		}

		/// <summary>
		/// Setting this property never scrolls; SetFocusCell with scrollTo does.
		/// </summary>
		[Browsable(false)]
		public Point FocusCell
		{
			get {return vFocusCell;}
			set {SetFocusCell(value, false);}
		}
		internal bool ShouldSerializeFocusCell() {return false;}

		/// <summary>
		/// Clamps the new cell before storing it: an index inside the fixed area moves to the first
		/// non-fixed index, or to -1 when there are no fixed entries at all; one past the end moves
		/// to the last. Example: with one fixed column, X 0 becomes 1; with none, X -3 becomes -1.
		/// Then invalidates the old and new cell, scrolls on request and raises FocusCellChanged
		/// with the previous cell.
		/// </summary>
		internal void SetFocusCell(Point pt, bool scrollTo)
		{
			if (pt.X != vFocusCell.X || pt.Y != vFocusCell.Y)
			{
				if (IsValidCell(vFocusCell)) this[vFocusCell].Invalidate();
				vLastFocusCell.X = vFocusCell.X;
				vLastFocusCell.Y = vFocusCell.Y;
				if (pt.X < FixedColCount) pt.X = FixedColCount == 0 ? -1 : FixedColCount;
				if (pt.Y < FixedRowCount) pt.Y = FixedRowCount == 0 ? -1 : FixedRowCount;
				if (pt.X >= Cols.Count) pt.X = Cols.Count - 1;
				if (pt.Y >= Rows.Count) pt.Y = Rows.Count - 1;
				vFocusCell.X = pt.X;
				vFocusCell.Y = pt.Y;
				if (IsValidCell(vFocusCell)) this[vFocusCell].Invalidate();
				if (scrollTo && !IsCellFullVisible(pt.X, pt.Y)) ScrollToFullCell(pt.X, pt.Y);
				if (FocusCellChanged != null)
				{
					Point lastCell = new Point(vLastFocusCell.X, vLastFocusCell.Y);
					FocusCellChangedEventArgs ee = new FocusCellChangedEventArgs(vFocusCell.X, vFocusCell.Y, lastCell);
					FocusCellChanged(this, ee);
				}
			}
		}

		internal void SetFocusCell(Point pt)
		{
			SetFocusCell(pt, false);
		}

		/// <summary>
		/// Repaints only the cell's rectangle without erasing child controls.
		/// </summary>
		internal void _InvalidateCell(int cl, int rw)
		{
			Rectangle rect = CellRect(cl, rw);
			base.Invalidate(rect, false);
		}

		/// <summary>
		/// Repaints from the column's left edge to the right border, since a change there can move
		/// every column after it; an index out of range repaints the whole control.
		/// </summary>
		internal void _InvalidateCol(int cl)
		{
			int x = 0;
			int y = 0;
			int w;
			int h = this.ClientSize.Height;
			if (cl >= 0 && cl < Cols.Count)
			{
				x = Cols[cl].PixelPos + vOffsetX;
				if (!Cols[cl].Fixed) x -= this.scrHorz.Value;
				w = this.Width - x;
				base.Invalidate(new Rectangle(x, y, w, h));
			}
			else
				base.Invalidate();
		}

		/// <summary>
		/// Repaints from the row's top edge to the bottom of the control; an index out of range
		/// repaints the whole control.
		/// </summary>
		internal void _InvalidateRow(int rw)
		{
			int x = vOffsetX;
			int y = 0;
			int w = this.ClientSize.Width;
			int h;
			if (rw >= 0 && rw < Rows.Count)
			{
				y = Rows[rw].PixelPos + vOffsetY;
				if (!Rows[rw].Fixed) y -= this.scrVert.Value;
				h = this.Height - y;
				base.Invalidate(new Rectangle(x, y, w, h));
			}
			else
				base.Invalidate();
		}

		/// <summary>
		/// Tells whether a point hits the 10x10 expand box of a cell in outline mode. In an outline
		/// column the box is indented horizontally by the row's level times OutlineIndent; in an
		/// outline row it is indented vertically by the column's level. Example: cell left 52,
		/// level 2, indent 16, left padding 2 and offset 2 give box x from 88 to 97.
		/// </summary>
		private bool IsOutlineClick(int x, int y)
		{
			int col, row;
			Rectangle cellRect;
			Rectangle outlineRect = new Rectangle();
			if (MouseToCell(x, y, out col, out row) && col > -1 && row > -1)
				if (vColList[col].OutlineMode || vRowList[row].OutlineMode)
				{
					GridCellPadding padding = this[col, row]._CellPadding;
					int indent = vOutlineIndent;
					cellRect = CellRect(col, row);
					int level;
					if (Cols[col].OutlineMode)
					{
						level = vRowList[row].Outline.Level;
						outlineRect.X = cellRect.Left + level * indent + padding.Left + vOffsetX;
						outlineRect.Y = cellRect.Top + padding.Top + vOffsetY;
					}
					else if (Rows[row].OutlineMode)
					{
						level = vColList[col].Outline.Level;
						outlineRect.X = cellRect.Left + padding.Left + vOffsetX;
						outlineRect.Y = cellRect.Top + level * indent + padding.Top + vOffsetY;
					}
					outlineRect.Width = 10;
					outlineRect.Height = 10;
					return outlineRect.Contains(x, y);
				}
			return false;
		}

		/// <summary>
		/// Resolves Turn to Close when the next row or column is visible and one level deeper, and
		/// to Open otherwise; BeforeCollapse or BeforeExpand may cancel. Close on a node without
		/// visible children does nothing. The After* events are not raised here but by
		/// MouseUpEvent. EndUpdate then recomputes the row positions after the clicked row.
		/// </summary>
		internal void HandleOutlineClick(GridCol col, GridRow row, eOutlineClickMode mode)
		{
			bool	hasChilds = false;
			bool	changed = false;
			try
			{
				BeginUpdate();
				if (col.OutlineMode)
				{
					GridRow next = null;
					if (row.Index < Rows.Count - 1)
					{
						next = vRowList[row.Index + 1];
						hasChilds = next.Visible && next.Outline.Level > row.Outline.Level;
					}
					if (mode == eOutlineClickMode.Turn) mode = hasChilds ? eOutlineClickMode.Close : eOutlineClickMode.Open;
					if (hasChilds && mode == eOutlineClickMode.Close)
					{
						BeforeCollapseEventArgs ee = new BeforeCollapseEventArgs(col.Index, row.Index);
						if (BeforeCollapse != null) BeforeCollapse(this, ee);
						if (!ee.Cancel) changed = row._HandleOutlineClick(mode);
					}
					else if (mode == eOutlineClickMode.Open)
					{
						BeforeExpandEventArgs ee = new BeforeExpandEventArgs(col.Index, row.Index);
						// vFirstTime tells BeforeExpand handlers that this node has never been
						// opened, which lets them fill in children only when needed.
						if (row.Outline._OpenCounter == 0) ee.vFirstTime = true;
						if (BeforeExpand != null) BeforeExpand(this, ee);
						if (!ee.Cancel) changed = row._HandleOutlineClick(mode);
					}
				}
				if (row.OutlineMode)
				{
					GridCol next = null;
					if (col.Index < Cols.Count - 1)
					{
						next = vColList[col.Index + 1];
						hasChilds = next.Visible && next.Outline.Level > col.Outline.Level;
					}
					if (mode == eOutlineClickMode.Turn) mode = hasChilds ? eOutlineClickMode.Close : eOutlineClickMode.Open;
					if (hasChilds && mode == eOutlineClickMode.Close)
					{
						BeforeCollapseEventArgs ee = new BeforeCollapseEventArgs(col.Index, row.Index);
						if (BeforeCollapse != null) BeforeCollapse(this, ee);
						if (!ee.Cancel) changed = col._HandleOutlineClick(mode);
					}
					else if (mode == eOutlineClickMode.Open)
					{
						BeforeExpandEventArgs ee = new BeforeExpandEventArgs(col.Index, row.Index);
						if (col.Outline._OpenCounter == 0) ee.vFirstTime = true;
						if (BeforeExpand != null) BeforeExpand(this, ee);
						if (!ee.Cancel) changed = col._HandleOutlineClick(mode);
					}
				}
			}
			finally
			{
				if (changed) CalcScrollbar();
				EndUpdate(row.Index + 1);
			}
		}

		/// <summary>
		/// Maps control coordinates to cell indices: inside the fixed strips the coordinate is used
		/// unscrolled, elsewhere the scroll offset is added first; true only if both indices are
		/// found.
		/// </summary>
		internal bool MouseToCell(int x, int y, out int left, out int top)
		{
			if (y < RowsHeightFixed)
				top = vRowList.Search(y);
			else
			{
				y += this.scrVert.Value;
				top = vRowList.Search(y);
			}
			if (x < ColsWidthFixed)
				left = vColList.Search(x);
			else
			{
				x += this.scrHorz.Value;
				left = vColList.Search(x);
			}
			return left >= 0 && top >= 0;
		}

		/// <summary>
		/// Adds the scroll offsets everywhere, even over the fixed strips, so a point over a header
		/// maps to the scrolled cell beneath it; MouseMoveForSelection replaces such results.
		/// </summary>
		protected bool PointToCell(int x, int y, out int left, out int top)
		{
			x += this.scrHorz.Value;
			y += this.scrVert.Value;
			top = Rows.Search(y);
			left = Cols.Search(x);
			return top > -1 && left > -1;
		}

		[Browsable(false)]
		public GridSelection Selection
		{
			get
			{
				if (vSelection == null) vSelection = new GridSelection(this);
				return vSelection;
			}
		}

		/// <summary>
		/// Counts the leading run of fixed columns; a fixed column after a non-fixed one is not
		/// counted.
		/// </summary>
		[Browsable(false)]
		public int FixedColCount
		{
			get
			{
				int count = 0;
				if (vColList != null)
					while (count < vColList.Count && vColList[count].Fixed) count++;
				return count;
			}
		}

		/// <summary>
		/// Right edge of the last column from its stored PixelPos, so it is only correct once
		/// ColWidthChanged has updated the positions; 0 when there are no rows or no columns.
		/// </summary>
		internal int ColsWidthAll
		{
			get
			{
				if (vColList == null || vRowList == null || vColList.Count == 0 || vRowList.Count == 0) return 0;
				else
				{
					GridCol col = vColList[vColList.Count - 1];
					return col.PixelPos + col.Width;
				}
			}
		}

		/// <summary>
		/// Sum of the widths of the leading fixed columns; 0 when there are no rows.
		/// </summary>
		internal int ColsWidthFixed
		{
			get
			{
				int width = 0;
				int i = 0;
				if (vColList != null && vRowList != null && vRowList.Count > 0)
					for (; i < vColList.Count && vColList[i].Fixed; i++) width += vColList[i].Width;
				return width;
			}
		}

		/// <summary>
		/// Width of the scrollable part: total width minus the fixed columns.
		/// </summary>
		internal int ColsWidth
		{
			get
			{
				if (vColList == null || vColList.Count == 0) return 0;
				else
				{
					GridCol col = vColList[vColList.Count - 1];
					return col.PixelPos + col.Width - ColsWidthFixed;
				}
			}
		}

		/// <summary>
		/// Sets a column to the widest measured content of its fixed rows and of the rows in view,
		/// each clamped to MinColWidth and MaxColWidth; rows scrolled out of view do not count.
		/// Positions are recomputed only when forceColCalc is true.
		/// </summary>
		internal void OptimizeColWidth(int cl, bool forceColCalc)
		{
			int			width;
			int			maxWidth = 0;
			int			firstRow = FirstVisibleRow;
			int			lastRow = LastVisibleRow;
			CreateGfx();
			GridCell	cell;
			for (int r = 0; r < FixedRowCount; r++)
				if (Rows[r].Visible)
				{
					cell = Cells[cl, r];
					width = cell._OptimizeSize(vTmpGraphics).Width;
					if (width < vMinColWidth) width = vMinColWidth;
					if (width > vMaxColWidth) width = vMaxColWidth;
					if (width > maxWidth) maxWidth = width;
				}
			for (int r = firstRow; r <= lastRow; r++)
				if (Rows[r].Visible)
				{
					cell = Cells[cl, r];
					width = cell._OptimizeSize(vTmpGraphics).Width;
					if (width < vMinColWidth) width = vMinColWidth;
					if (width > vMaxColWidth) width = vMaxColWidth;
					if (width > maxWidth) maxWidth = width;
				}
			if (Cols[cl].Width != maxWidth)
			{
				Cols[cl].Width = maxWidth;
				Cols[cl].Invalidate();
				if (forceColCalc) ColWidthChanged(cl);
			}
		}

		/// <summary>
		/// Recomputes Index, VisibleColNo and PixelPos for every column from idx to the end,
		/// continuing from the previous column's right edge; visible numbers start at the fixed
		/// column count. Example: widths 50, 80 and 60 from idx 0 give positions 0, 50 and 130.
		/// Ends by bringing the focus cell back into range.
		/// </summary>
		internal void ColWidthChanged(int idx)
		{
			int count = Cols.Count;
			if (count > 0 && idx > -1 && idx < count)
			{
				GridCol	col;
				int		pos = 0;
				int		visibleNo = FixedColCount;
				if (idx > 0)
				{
					pos = Cols[idx - 1].PixelPos + Cols[idx - 1].Width;
					visibleNo = Math.Max(Cols[idx - 1].VisibleColNo + 1, visibleNo);
				}
				for (int i = idx; i < count; i++)
				{
					col = vColList[i];
					col.Index = i;
					if (col.Visible && !col.Fixed) col.VisibleColNo = visibleNo++;
					col.PixelPos = pos;
					pos += col.Width;
				}
			}
			if (vBeginUpdateCount > 0) CalcScrollbar();
			CheckCells();
		}

		/// <summary>
		/// Column at the left edge of the scrollable area, as found by Search.
		/// </summary>
		internal int FirstVisibleCol
		{
			get
			{
				int pos = this.scrHorz.Value + ColsWidthFixed;
				return vColList.Search(pos);
			}
		}

		/// <summary>
		/// First column reaching past the right edge of the view, the last column when all of them
		/// end inside it, or 0 when there is no first column.
		/// </summary>
		internal int LastVisibleCol
		{
			get
			{
				if (FirstVisibleCol > -1)
				{
					int pos = this.scrHorz.Value + ClientRectangle.Width;
					for (int i = FirstVisibleCol; i < vColList.Count; i++)
						if (vColList[i].PixelPos + vColList[i].Width > pos) return i;
					return vColList.Count - 1;
				}
				else
					return 0;
			}
		}

		/// <summary>
		/// Inserts count new columns at startCol inside one update, so the layout is recalculated
		/// once at the end.
		/// </summary>
		public void AddCols(int count, int startCol)
		{
			try
			{
				BeginUpdate();
				GridCol col;
				for (int i = 0; i < count; i++)
				{
					col = new GridCol(this);
					vColList.Insert(startCol + i, col);
				}
				CalcScrollbar();
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Same as above, but sets each new column's visibility before the layout is recalculated.
		/// </summary>
		public void AddCols(int count, int startCol, bool visible)
		{
			try
			{
				BeginUpdate();
				GridCol col;
				for (int i = 0; i < count; i++)
				{
					col = new GridCol(this);
					vColList.Insert(startCol + i, col);
					if (col.Visible != visible) col.Visible = visible;
				}
			}
			finally
			{
				EndUpdate(startCol);
			}
		}

		/// <summary>
		/// Appends the columns after the last one.
		/// </summary>
		public void AddCols(int count)
		{
			AddCols(count, vColList.Count);
		}

		[Description("Ruft den Wert einer angegebenen Spalte ab."), Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public GridColCollection Cols
		{
			get {return vColList;}
		}

		/// <summary>
		/// Counts the leading run of fixed rows; a fixed row after a non-fixed one is not counted.
		/// </summary>
		[Browsable(false)]
		public int FixedRowCount
		{
			get
			{
				int count = 0;
				if (vRowList != null)
					while (count < vRowList.Count && vRowList[count].Fixed) count++;
				return count;
			}
		}

		/// <summary>
		/// Bottom edge of the last row from its stored PixelPos, valid once RowHeightChanged has
		/// run; 0 when there are no rows or no columns.
		/// </summary>
		internal int RowsHeightAll
		{
			get
			{
				if (vColList == null || vRowList == null || vColList.Count == 0 || vRowList.Count == 0) return 0;
				else
				{
					GridRow row = vRowList[vRowList.Count - 1];
					return row.PixelPos + row.Height;
				}
			}
		}

		/// <summary>
		/// Sum of the heights of the leading fixed rows; 0 when there are no columns.
		/// </summary>
		internal int RowsHeightFixed
		{
			get
			{
				int height = 0;
				int i = 0;
				if (vRowList != null && vColList != null && vColList.Count > 0)
					for (; i < vRowList.Count && vRowList[i].Fixed; i++) height += vRowList[i].Height;
				return height;
			}
		}

		internal int RowsHeight
		{
			get
			{
				if (vRowList == null || vRowList.Count == 0) return 0;
				else
				{
					GridRow row = vRowList[vRowList.Count - 1];
					return row.PixelPos + row.Height - RowsHeightFixed;
				}
			}
		}

		/// <summary>
		/// Sets a row to the tallest measured content of its fixed columns and of the columns in
		/// view, each clamped to MinRowHeight and MaxRowHeight; it writes the field vHeight rather
		/// than the Height property, and recomputes positions only when forceRowCalc is true.
		/// </summary>
		internal void OptimizeRowHeight(int rw, bool forceRowCalc)
		{
			int			firstCol = FirstVisibleCol;
			int			lastCol = LastVisibleCol;
			int			height;
			int			maxHeight = 0;
			CreateGfx();
			GridCell	cell;
			for (int c = 0; c < FixedColCount; c++)
				if (Cols[c].Visible)
				{
					cell = Cells[c, rw];
					height = cell._OptimizeSize(vTmpGraphics).Height;
					if (height < vMinRowHeight) height = vMinRowHeight;
					if (height > vMaxRowHeight) height = vMaxRowHeight;
					if (height > maxHeight) maxHeight = height;
				}
			for (int c = firstCol; c <= lastCol; c++)
				if (Cols[c].Visible)
				{
					cell = Cells[c, rw];
					height = cell._OptimizeSize(vTmpGraphics).Height;
					if (height < vMinRowHeight) height = vMinRowHeight;
					if (height > vMaxRowHeight) height = vMaxRowHeight;
					if (height > maxHeight) maxHeight = height;
				}
			if (Rows[rw].Height != maxHeight)
			{
				Rows[rw].vHeight = maxHeight;
				Rows[rw].Invalidate();
				if (forceRowCalc) RowHeightChanged(rw);
			}
		}

		/// <summary>
		/// Recomputes Index, VisibleRowNo and PixelPos for every row from idx to the end; visible
		/// numbers start at the fixed row count. Example: heights 16, 16 and 20 give positions 0,
		/// 16 and 32. Then recalculates the scrollbars and brings the focus cell back into range.
		/// </summary>
		internal void RowHeightChanged(int idx)
		{
			int count = Rows.Count;
			if (count > 0 && idx > -1 && idx < count)
			{
				GridRow	row;
				int		pos = 0;
				int		visibleNo = FixedRowCount;
				if (idx > 0)
				{
					pos = Rows[idx - 1].PixelPos + Rows[idx - 1].Height;
					visibleNo = Math.Max(Rows[idx - 1].VisibleRowNo + 1, visibleNo);
				}
				for (int i = idx; i < count; i++)
				{
					row = vRowList[i];
					row.Index = i;
					if (row.Visible && !row.Fixed) row.VisibleRowNo = visibleNo++;
					row.PixelPos = pos;
					pos += row.Height;
				}
			}
			CalcScrollbar();
			CheckCells();
		}

		/// <summary>
		/// Row at the top edge of the scrollable area.
		/// </summary>
		internal int FirstVisibleRow
		{
			get
			{
				int pos = this.scrVert.Value + RowsHeightFixed;
				return vRowList.Search(pos);
			}
		}

		/// <summary>
		/// First row reaching past the bottom of the view, or the last row when all of them end
		/// inside it.
		/// </summary>
		internal int LastVisibleRow
		{
			get
			{
				int pos = this.scrVert.Value + ClientRectangle.Height;
				for (int i = FirstVisibleRow; i < vRowList.Count; i++)
					if (vRowList[i].PixelPos + vRowList[i].Height > pos) return i;
				return vRowList.Count - 1;
			}
		}

		/// <summary>
		/// Inserts count rows at startRow inside one update; EndUpdate(startRow) recomputes
		/// positions from the insertion point on.
		/// </summary>
		public void AddRows(int count, int startRow, bool visible)
		{
			try
			{
				BeginUpdate();
				GridRow row;
				for (int i = 0; i < count; i++)
				{
					row = new GridRow(this);
					vRowList.Insert(startRow + i, row);
					if (row.Visible != visible) row.Visible = visible;
				}
			}
			finally
			{
				EndUpdate(startRow);
			}
		}

		public void AddRows(int count, int startRow)
		{
			AddRows(count, startRow, true);
		}

		/// <summary>
		/// Appends visible rows after the last one.
		/// </summary>
		public void AddRows(int count)
		{
			AddRows(count, vRowList.Count, true);
		}

		[Description("Ruft den Wert einer angegebenen Zeile ab."), Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Browsable(true)]
		public GridRowCollection Rows
		{
			get {return vRowList;}
		}

		/// <summary>
		/// A double click on a border, recognized by the resize cursor, fits the size to the
		/// content: with Ctrl it fits every visible row or every visible column of width type None,
		/// without Ctrl just the one at the border. All positions are recomputed afterwards and
		/// OnResize spreads percent columns again.
		/// </summary>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			Rectangle		crect = ClientRectangle;
			System.Drawing.Point	mpoint = PointToClient(Control.MousePosition);
			System.Windows.Forms.Keys keyData = System.Windows.Forms.Control.ModifierKeys;
			base.OnDoubleClick(e);

			vScrollbarOverflowCheckOff = false;

			crect.Offset(vOffsetX, vOffsetY);
			if (crect.Contains(mpoint))
			{
				int vTmpCellX, vTmpCellY;
				// The 3-pixel shift moves the point into the row or column just before the border,
				// matching the ±3 pixel zone the Cursor getter uses.
				if (MouseToCell(mpoint.X - 3, mpoint.Y - 3, out vTmpCellX, out vTmpCellY))
				{
					if ((keyData & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
					{
						if (this.Cursor == System.Windows.Forms.Cursors.SizeNS && (FixedRowType & eFixedRowType.Sizeable) == eFixedRowType.Sizeable)
							for (int i = 0; i < this.Rows.Count; i++)
								if (Rows[i].Visible) this.OptimizeRowHeight(i, false);
						if (this.Cursor == System.Windows.Forms.Cursors.SizeWE && (FixedColType & eFixedColType.Sizeable) == eFixedColType.Sizeable)
							for (int j = 0; j < this.Cols.Count; j++)
								if (Cols[j].WidthType == eWidthType.None && Cols[j].Visible) this.OptimizeColWidth(j, false);
					}
					else
					{
						if (this.Cursor == System.Windows.Forms.Cursors.SizeNS && (FixedRowType & eFixedRowType.Sizeable) == eFixedRowType.Sizeable)
							OptimizeRowHeight(vTmpCellY, true);
						if (this.Cursor == System.Windows.Forms.Cursors.SizeWE && (FixedColType & eFixedColType.Sizeable) == eFixedColType.Sizeable)
							if (Cols[vTmpCellX].WidthType == eWidthType.None)
								OptimizeColWidth(vTmpCellX, false);
					}
					this.ColWidthChanged(0);
					this.RowHeightChanged(0);
					this.OnResize(new System.EventArgs());
				}
			}
		}

		/// <summary>
		/// Commits an open edit first, then handles only presses inside the client area, border
		/// excluded.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			Rectangle	crect = ClientRectangle;
			base.OnMouseDown(e);
			if (vCurrFocusControl != null) ((GridCell)this.vCurrFocusControl.Tag).AfterEdit(true);
			crect.Offset(Offset.X, Offset.Y);
			if (crect.Contains(e.X, e.Y))
				MouseDownEvent(e.X, e.Y, e.Button);
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
			this.MouseMoveEvent(e.X, e.Y, e.Button);
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.MouseUpEvent (e.X, e.Y, e.Button);
		}

		/// <summary>
		/// Chooses the mode for a left press on a cell, in this order: row border, column border,
		/// outline box, header row, header column, cell with an edit control, and plain cell.
		/// Header presses remember the press coordinate in vTmpTopLeft, so a later move can become
		/// a drag and a release can become a sort; presses on the home corner choose no mode.
		/// </summary>
		private void MouseDownEvent (int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			if (DesignMode) return;
			GridRow		row				= null;
			GridCol		col				= null;
			int	vTmpCellX, vTmpCellY;

			if ((btn == System.Windows.Forms.MouseButtons.Left) && (MouseToCell( x, y, out vTmpCellX, out vTmpCellY)))
			{
				ControlEditInfo		tmpEdI = this[vTmpCellX, vTmpCellY]._ControlEditInfo;
				vCurrMouseMode = eMouseMode.None;
				if (Cursor == Cursors.SizeNS)
				{
					vCurrMouseMode = eMouseMode.RowSizing;
				} 
				else if (this.Cursor == Cursors.SizeWE)
				{
					vCurrMouseMode = eMouseMode.ColumnSizing;
				}
				else if (IsOutlineClick(x, y))
				{
					vCurrMouseMode = eMouseMode.Outline;
				}
				else if (y < this.RowsHeightFixed)
				{
					if (!vColList[vTmpCellX].Fixed)
					{
						vTmpTopLeft = x;
						vCurrMouseMode = eMouseMode.Selection;
					}
				}
				else if (x < this.ColsWidthFixed)
				{
					if (!vRowList[vTmpCellY].Fixed)
					{
						vTmpTopLeft = y;
						vCurrMouseMode = eMouseMode.Selection;
					}
				}
				else if ((tmpEdI != null) && (tmpEdI.Control != null))
				{
					// A cell with an edit control is selected and gets the click right away, then
					// the mode goes back to None, so no drag selection follows; a press on the
					// control already in use is left to that control.
					if (!this.Cols[vTmpCellX].Fixed && !this.Rows[vTmpCellY].Fixed 
						&& !(this.vCurrFocusControl == this[vTmpCellX, vTmpCellY]._ControlEditInfo.Control))
					{
						this.vCurrMouseMode = eMouseMode.Selection;
						MouseDownForSelection(x, y, btn);
						this[vTmpCellX, vTmpCellY].PerformMouseClick(x, y, btn);
						this.vCurrMouseMode = eMouseMode.None;
					}
				}
				else
					vCurrMouseMode = eMouseMode.Selection;

				if (vCurrMouseMode == eMouseMode.Selection) 
					MouseDownForSelection(x, y, btn);
				else if (vCurrMouseMode == eMouseMode.Outline)
				{
					row = vRowList[vTmpCellY];
					col = vColList[vTmpCellX];
					HandleOutlineClick(col, row, eOutlineClickMode.Turn);

					Invalidate();
				}
				else if (vCurrMouseMode == eMouseMode.RowSizing) 
					MouseDownForRowSizing(x, y, btn);
				else if (vCurrMouseMode == eMouseMode.ColumnSizing) 
					MouseDownForColSizing(x, y, btn);
			}
		}

		/// <summary>
		/// Selects the cell under the point; an exception stops the auto-scroll timer so that a
		/// failed drag does not keep running.
		/// </summary>
		private void MouseDownForSelection(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			int vTmpCellX, vTmpCellY;
			try
			{
				if (MouseToCell( x, y, out vTmpCellX, out vTmpCellY))
				{
					if (IsValidCell(vTmpCellX, vTmpCellY))
						SelectCell(vTmpCellX, vTmpCellY, System.Windows.Forms.Control.ModifierKeys);
				}
			}
			catch
			{
				tmeScrollTimer.Enabled = false;
			}
		}

		// Zelle auswählen wie mit der Maus (auch für die Pfeiltasten)
		private void SelectCell(int vTmpCellX, int vTmpCellY, System.Windows.Forms.Keys keyData)
		{
			GridCol		col = this.Cols[vTmpCellX];
			GridRow		row = this.Rows[vTmpCellY];

			int		curX = this.vFocusCell.X;
			int		curY = this.vFocusCell.Y;

			this.FireSelectionStart(vTmpCellX, vTmpCellY);

			if (this.FireBeforeSelectionChange(curX, vTmpCellX, curY, vTmpCellY))
				vCurrMouseMode = eMouseMode.None;
			else
			{

				if (!this.IsCellFullVisible(vTmpCellX, vTmpCellY))
					this.ScrollToFullCell(vTmpCellX, vTmpCellY);

				if (vCurrMouseMode == eMouseMode.Selection)
				{

					eSelectionType st;
					st = vSelectionType;
					eSelectionMode sm = this.vSelectionMode;

					if (st == eSelectionType.Single) 
						if ((keyData & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
							keyData -= System.Windows.Forms.Keys.Shift;

					if ((sm == eSelectionMode.Free) || (sm == eSelectionMode.One))
					{
						if ((keyData & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control) 
							keyData -= System.Windows.Forms.Keys.Control;

						// In Free and One modes, row and column selection ignore every modifier,
						// so each click starts a new selection.
						if ((st == eSelectionType.Row) || (st == eSelectionType.Column))
							keyData = System.Windows.Forms.Keys.None;
					}

					if ((keyData & System.Windows.Forms.Keys.Control) != System.Windows.Forms.Keys.Control)
						if ((sm != eSelectionMode.Multiple  ) && (sm != eSelectionMode.MultiSimple  ))
							Selection.Clear();

					if ((keyData & System.Windows.Forms.Keys.Shift) == System.Windows.Forms.Keys.Shift)
						SetSelectionRect(vLastCellByMouse.X, vLastCellByMouse.Y, vTmpCellX, vTmpCellY); 
					else
					{
						SetSelectionRect(vTmpCellX, vTmpCellY, vTmpCellX, vTmpCellY); 
						vLastCellByMouse.X	= vTmpCellX;
						vLastCellByMouse.Y	= vTmpCellY;
					}
					// Taken before the new cells are marked: a click on an unselected cell selects
					// the range, and a click on a selected one deselects it through the XOR in
					// DrawCurrCell.
					vCurrSelectMode = !this.Cells[vTmpCellX, vTmpCellY].Selected;
					// Clicking a fixed cell selects without moving the focus.
					if ((!col.Fixed) && (!row.Fixed))
						SetFocusCell(new System.Drawing.Point(vTmpCellX, vTmpCellY));
					vTmpCursorPosition = vFocusCell;
					SetCurrSelection(true);

					this.FireAfterSelectionChange(curX, vTmpCellX, curY, vTmpCellY);

				}
			}
		}

		/// <summary>
		/// Shifts x left by 3 pixels into the column before the border, as in the ±3 pixel cursor
		/// zone, searches unscrolled first to see whether that column is fixed, and for a non-fixed
		/// one searches again with the scroll offset. Remembers the column, press x and old width,
		/// and turns off the overflow check for the drag; a cancelled BeforeColumnSize ends the
		/// mode.
		/// </summary>
		private void MouseDownForColSizing(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			int		realx	= x - 3;
			int		vColPosition = Cols.Search(realx);
			if (vColPosition > -1)
			{
				if (!Cols[vColPosition].Fixed)
					vColPosition = Cols.Search(realx + this.scrHorz.Value);
				if (this.FireBeforeColSize(vColPosition))
					vCurrMouseMode = eMouseMode.None;
				else
				{
					this.vTmpRowCol = vColPosition;
					this.vTmpTopLeft = x;
					this.vTmpHeightWidth = this.Cols[vColPosition].Width;
					this.vScrollbarOverflowCheckOff = true;
				}				
			}
		}
		
		/// <summary>
		/// Takes the source column from the scrolled x; the drop index stays empty until the
		/// translucent header painting sets it.
		/// </summary>
		private void MouseDownForColMoving (int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			this.vTmpMoveFrom.X = this.vColList.Search(this.scrHorz.Value + x);
			if (FireBeforeColMove(vTmpMoveFrom.X))
				vCurrMouseMode = eMouseMode.None;
			else
			{
				this.vCurrMouseMode = eMouseMode.ColumnMoving;
				this.vTmpTopLeft = x;
				this.vTmpMoveTo = Point.Empty;
			}
		}

		/// <summary>
		/// Works only with the Sortable flag; the next direction is Ascending after None or
		/// Descending and Descending after Ascending. BeforeColumnSort may cancel; AfterColumnSort
		/// follows the actual sort.
		/// </summary>
		private void MouseDownForColSorting(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			int	vTmpCellX;
			int	vTmpCellY;

			if (((vFixedColType & eFixedColType.Sortable) == eFixedColType.Sortable) && (this.MouseToCell(x, y, out vTmpCellX, out vTmpCellY)))
			{
				GridCol		col = this.Cols[vTmpCellX];
				eSortDirection		srt = col.SortDirection;
				BeforeColumnSortEventArgs e = null;

				if ((srt == eSortDirection.None) || (srt == eSortDirection.Descending))
					srt = eSortDirection.Ascending;
				else
					srt = eSortDirection.Descending;

				if (BeforeColumnSort!= null)
				{
					e = new BeforeColumnSortEventArgs(vTmpCellX, srt);
					BeforeColumnSort(this, e);
				}

				if (e == null || e.Cancel == false)
				{
					col.Sort(srt);
					if (AfterColumnSort!= null)
					{
						AfterColumnSortEventArgs ee = new AfterColumnSortEventArgs(vTmpCellX, srt);
						AfterColumnSort(this, ee);
					}

				}

			}
		}


		/// <summary>
		/// Row counterpart of MouseDownForColSizing: shifts y up by 3 pixels, searches unscrolled,
		/// then scrolled for a non-fixed row, and remembers row, press y and old height.
		/// </summary>
		private void MouseDownForRowSizing(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			int		realy	= y - 3;
			int		vRowPosition = Rows.Search(realy);
			if (vRowPosition > -1)
			{
				if (!Rows[vRowPosition].Fixed)
					vRowPosition = Rows.Search(realy + this.scrVert.Value);

				if (FireBeforeRowSize(vRowPosition))
					vCurrMouseMode = eMouseMode.None;
				else
				{
					this.vTmpRowCol = vRowPosition;
					this.vTmpTopLeft = y;
					this.vTmpHeightWidth = this.Rows[vRowPosition].Height;
					this.vScrollbarOverflowCheckOff = true;
				}				
			}
		}

		/// <summary>
		/// Takes the source row from the scrolled y; the drop index stays empty until the
		/// translucent header painting sets it.
		/// </summary>
		private void MouseDownForRowMoving (int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			this.vTmpMoveFrom.Y = this.vRowList.Search(this.scrVert.Value + y);
			if (FireBeforeRowMove(vTmpMoveFrom.Y))
				vCurrMouseMode = eMouseMode.None;
			else
			{
				this.vCurrMouseMode = eMouseMode.RowMoving;
				this.vTmpTopLeft = y;
				this.vTmpMoveTo = Point.Empty;
			}
		}

		private void MouseDownForRowSorting(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
		}

		/// <summary>
		/// With the left button held, dispatches on the mode; a header press becomes a column or
		/// row move once the pointer has travelled more than 4 pixels, if moving is allowed, and
		/// otherwise a selection with the other coordinate forced just past the headers. With no
		/// button held, tracks the cell under the pointer for hover colors, enter, leave and hover
		/// events, tooltip and cursor.
		/// </summary>
		private void MouseMoveEvent(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			if (DesignMode) return;
			if (btn == System.Windows.Forms.MouseButtons.Left)
			{
				bool	draggablecol = (vFixedColType & eFixedColType.Moveable) == eFixedColType.Moveable;
				bool	draggablerow = (vFixedRowType & eFixedRowType.Moveable) == eFixedRowType.Moveable;

				switch (vCurrMouseMode)
				{
#region Klasse Grid Methoden - Selektion
					case eMouseMode.Selection:
						if (y < RowsHeightFixed && vTmpTopLeft != -1)
						{
							// Moves of 4 pixels or less keep the press as a possible header click,
							// which mouse up may turn into a sort.
							if ((Math.Abs(x - vTmpTopLeft) > 4))
								if (draggablecol) MouseDownForColMoving(x, y, btn);
								else MouseMoveForSelection(x, RowsHeightFixed + 10, btn);
						}
						else if (x < ColsWidthFixed && vTmpTopLeft != -1)
						{
							if (Math.Abs(y - vTmpTopLeft) > 4)
								if (draggablerow) MouseDownForRowMoving(x, y, btn);
								else MouseMoveForSelection(ColsWidthFixed + 10, y, btn);
						}
						else
							MouseMoveForSelection(x, y, btn);
						break;
#endregion Klasse Grid Methoden - Selektion

#region Klasse Grid Methoden - Spaltenverschiebung
					case eMouseMode.ColumnMoving:
						MouseMoveForColMoving(x, y, btn);
						break;
#endregion Klasse Grid Methoden - Spaltenverschiebung

#region Klasse Grid Methoden - Spaltengrößenänderung
					case eMouseMode.ColumnSizing:
						MouseMoveForColSizing(x, y, btn);
						break;
#endregion Klasse Grid Methoden - Spaltengrößenänderung

#region Klasse Grid Methoden - Zeilengrößenänderung
					case eMouseMode.RowSizing:
						MouseMoveForRowSizing(x, y, btn);
						break;
#endregion Klasse Grid Methoden - Zeilengrößenänderung

#region Klasse Grid Methoden - Zeilenverschiebung
					case eMouseMode.RowMoving:
						MouseMoveForRowMoving(x, y, btn);
						break;
#endregion Klasse Grid Methoden - Zeilenverschiebung

				}

			}
			else if (btn == System.Windows.Forms.MouseButtons.None) 
			{
				bool	cellMoused;
				int	vTmpCellX, vTmpCellY;
				System.Drawing.Point	pcell	= vLastCellByMouseMove;
				System.Drawing.Rectangle	cRect	= ClientRectangle;

				if ((x < cRect.Width + vOffsetX) 
					&& (y < cRect.Height + vOffsetY) 
					&& (MouseToCell(x, y, out vTmpCellX, out vTmpCellY)))
				{
					if ((pcell.X != vTmpCellX) || (pcell.Y != vTmpCellY))
					{
						// The old and new cell are repainted only when hover colors make them look
						// different.
						if (IsValidCell(pcell))
						{
							cellMoused	= (this[pcell]._BackColorHover != System.Drawing.Color.Empty) || (this[pcell]._ForeColorHover != System.Drawing.Color.Empty);
							if (cellMoused) this[pcell].Invalidate();
						}
						if (IsValidCell(vTmpCellX,vTmpCellY))
						{
							cellMoused	= (this[vTmpCellX, vTmpCellY]._BackColorHover != System.Drawing.Color.Empty) || (this[vTmpCellX, vTmpCellY]._ForeColorHover != System.Drawing.Color.Empty);
							if (cellMoused) this[vTmpCellX, vTmpCellY].Invalidate();
						}
						if (CellMouseLeave!=null)
						{
							// On the first move the previous cell is still (-1,-1), and the leave
							// event is raised with those indices.
							CellMouseEventArgs e = new CellMouseEventArgs(pcell.X, pcell.Y);
							CellMouseLeave(this, e);
						}
						if (CellMouseEnter!=null)
						{
							CellMouseEventArgs e = new CellMouseEventArgs(vTmpCellX, vTmpCellY);
							CellMouseEnter(this, e);
						}
						System.String toolTip = Cells[vTmpCellX, vTmpCellY]._ToolTipText;
						if ((toolTip == null) || (toolTip == ""))
						{
							vToolTip.RemoveAll();
							vToolTip.Active = false;
						} 
						else if (vToolTip.GetToolTip(this) != toolTip)
						{
							vToolTip.RemoveAll();
							vToolTip.SetToolTip(this, toolTip);
							vToolTip.Active = true;
						}
						System.Windows.Forms.Cursor cur;
						cur = Cells[vTmpCellX, vTmpCellY]._Cursor;
						// The cursor is assigned only when it differs from the current one.
						if (!(base.Cursor.Equals(cur))) base.Cursor = cur;
						vLastCellByMouseMove.X	= vTmpCellX;
						vLastCellByMouseMove.Y	= vTmpCellY;
					}
					else	// Maus bleibt in derselben Zelle, dann ein MouseHover Ereignis liefern
					{
						// Every move that stays inside the same cell raises CellMouseHover again.
						if (CellMouseHover!=null)
						{
							CellMouseEventArgs e = new CellMouseEventArgs(pcell.X, pcell.Y);
							CellMouseHover(this, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Extends a drag selection to the cell under the point and keeps the auto-scroll timer
		/// running. A point over the fixed strips is replaced by the cell one step before the first
		/// scrolled-in column or row, so the drag reaches cells scrolled out of view. The old range
		/// is first undone with SetCurrSelection(false), then the new range from the anchor is
		/// applied with SetCurrSelection(true); for a drag started on an unselected cell that
		/// clears the old cells and selects the new ones.
		/// </summary>
		private void MouseMoveForSelection(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			if (!tmeScrollTimer.Enabled) tmeScrollTimer.Enabled = true;
			int vTmpCellX, vTmpCellY;

			if (PointToCell( x, y, out vTmpCellX, out vTmpCellY))
				if ((this.vFocusCell.X != vTmpCellX) || (this.vFocusCell.Y != vTmpCellY))
				{
					int curX = vLastCellByMouse.X;
					int curY = vLastCellByMouse.Y;

					if (vTmpCellX < this.FixedColCount) 
						vTmpCellX = this.FirstVisibleCol - 1;
					if (vTmpCellY < this.FixedRowCount) 
						vTmpCellY = this.FirstVisibleRow - 1;

					if ((vTmpCellX > -1) && (vTmpCellY > -1))
					{
						// A cancelling handler ends the drag by dropping out of Selection mode.
						if (FireBeforeSelectionChange(curX, vTmpCellX, curY, vTmpCellY)) 
							vCurrMouseMode = eMouseMode.None;

						if (vCurrMouseMode == eMouseMode.Selection)
						{
							switch (vSelectionType)
							{
								// Moving the anchor along means Single selection always covers
								// just the cell under the pointer.
								case eSelectionType.Single: 
									vLastCellByMouse.X = vTmpCellX;
									vLastCellByMouse.Y = vTmpCellY;
									break;

								case eSelectionType.Row:
								case eSelectionType.Column:
									// In Free mode, row and column selection also follow the
									// pointer instead of growing from the anchor.
									if (this.vSelectionMode == eSelectionMode.Free)
									{
										vLastCellByMouse.X = vTmpCellX;
										vLastCellByMouse.Y = vTmpCellY;
									}
									break;
							}

							SetFocusCell(new System.Drawing.Point(vTmpCellX, vTmpCellY));

							if (vLastCellByMouse.X > -1 && vLastCellByMouse.Y > -1)
							{
								SetCurrSelection(false);

								SetSelectionRect(vLastCellByMouse.X, vLastCellByMouse.Y, vTmpCellX, vTmpCellY);
								SetCurrSelection(true);

								this.FireAfterSelectionChange(curX, vTmpCellX, curY, vTmpCellY);
							}
						}
					}
				}
		}

		/// <summary>
		/// Resizes by the change since the last position and clamps it so the width stays within
		/// MinColWidth and MaxColWidth; vTmpTopLeft advances only by the change actually applied.
		/// Example: width 50, minimum 20 and a move of -40 are clamped to -30, giving width 20.
		/// Percent columns are then spread again and the control is repainted at once.
		/// </summary>
		private void MouseMoveForColSizing(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			if (vTmpRowCol != -1)
			{
				int		realx = x - vTmpTopLeft;
				GridCol	col = this.vColList[vTmpRowCol];
				

				if (realx != 0)
				{
					BeginUpdate();

					if (col.Width + realx < this.vMinColWidth)
						realx = -(col.Width - this.vMinColWidth);
					if (col.Width + realx > this.vMaxColWidth)
						realx = -(col.Width - this.vMaxColWidth);

					col.Width += realx;
					vTmpTopLeft += realx;
					this._InvalidateCol(vTmpRowCol);
					this.ResizeColumns(true);

					EndUpdate();
					base.Update();
				}
			}
		}

		/// <summary>
		/// Only invalidates the header strip; PaintFixedRows draws the dragged header and works out
		/// the drop index.
		/// </summary>
		private void MouseMoveForColMoving (int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			base.Invalidate(new System.Drawing.Rectangle(vOffsetX, vOffsetY, this.Width, RowsHeightFixed));
		}
		

		private void MouseMoveForColSorting (int x, int y, System.Windows.Forms.MouseButtons btn)
		{
		}

		/// <summary>
		/// Row counterpart of MouseMoveForColSizing, clamped to MinRowHeight and MaxRowHeight; it
		/// does not spread percent columns.
		/// </summary>
		private void MouseMoveForRowSizing(int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			if (vTmpRowCol != -1)
			{
				int realy = y - vTmpTopLeft;
				GridRow row = this.vRowList[vTmpRowCol];
				
				if (realy != 0)
				{
					BeginUpdate();

					if (row.Height + realy < this.vMinRowHeight)
						realy = -(row.Height - this.vMinRowHeight);
					if (row.Height + realy > this.vMaxRowHeight)
						realy = -(row.Height - this.vMaxRowHeight);

					row.Height += realy;
					vTmpTopLeft += realy;
					this._InvalidateRow(this.vTmpRowCol);
					EndUpdate();
					base.Update();
				}
			}
		}

		/// <summary>
		/// Only invalidates the header column strip; PaintFixedCols draws the dragged row header
		/// and works out the drop index.
		/// </summary>
		private void MouseMoveForRowMoving (int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			base.Invalidate(new System.Drawing.Rectangle(vOffsetX, vOffsetY, this.ColsWidthFixed, this.Height));
		}
		
		/// <summary>
		/// Raises CellClick, or CellDoubleClick when this release comes within the system
		/// double-click time of the previous one, then finishes the current mode. The finally block
		/// always resets timer, move indices, drag state, mode and overflow check and records the
		/// release time, also on the early return in design mode.
		/// </summary>
		private void MouseUpEvent (int x, int y, System.Windows.Forms.MouseButtons btn)
		{
			try
			{
				if (DesignMode) return;

				int	vTmpCellX;
				int	vTmpCellY;
				System.TimeSpan		timeDif	= System.DateTime.Now - this.vTmpMouseDownTime;
				ClientRectangle.Offset(vOffsetX, vOffsetY);

				if (MouseToCell(x, y, out vTmpCellX, out vTmpCellY))
				{
					CellClickEventArgs cce = new CellClickEventArgs(btn, vTmpCellX, vTmpCellY);
					if (System.Windows.Forms.SystemInformation.DoubleClickTime < timeDif.TotalMilliseconds)
					{
						if (CellClick!=null) CellClick(this, cce);
					}
					else if (CellDoubleClick != null) CellDoubleClick(this, cce);
				}

				switch (vCurrMouseMode)
				{
					case eMouseMode.Selection:
						// A header release within 2 pixels of the press counts as a click and
						// sorts by that column.
						if (y < RowsHeightFixed)
						{
							if (Math.Abs(this.vTmpTopLeft - x) < 2) 
								MouseDownForColSorting(x, y, btn);
						}
						else if (x < ColsWidthFixed)
						{
							if (x < ColsWidthFixed) 
								if (Math.Abs(this.vTmpTopLeft - y) < 2) 
									MouseDownForRowSorting(x, y, btn);
						}

						if (MouseToCell( x, y, out vTmpCellX, out vTmpCellY))
							if (IsValidCell(vTmpCellX, vTmpCellY))
							{
								// After raising SelectionEnd, every selected non-fixed cell gets
								// vSelectCount 1, scanning all rows times columns.
								FireSelectionEnd(vTmpCellX, vTmpCellY);
								// sicherheitshalber noch mal vSelectCount = 1
								for (vTmpCellX = this.FixedColCount; vTmpCellX < Cols.Count; vTmpCellX++)
									for (vTmpCellY = this.FixedRowCount; vTmpCellY < Rows.Count; vTmpCellY++)
									{
										GridCell cell = Cells[vTmpCellX, vTmpCellY];
										if (cell.Selected) cell.vSelectCount = 1;
									}
							}
						break;


					// Raises AfterCollapse or AfterExpand depending on whether the clicked row now
					// has visible deeper rows after it; only the row tree is checked here.
					case eMouseMode.Outline:
					{
						bool	hasChilds = false;
						if (!MouseToCell(x, y, out vTmpCellX, out vTmpCellY)) break;

						GridCol col = this.vColList[vTmpCellX];
						GridRow row = this.vRowList[vTmpCellY];
						if (row.Index < this.Rows.Count - 1)
						{
							GridRow tmp = this.vRowList[row.Index+1];
							
							hasChilds = (tmp.Visible) && (tmp.Outline.Level > row.Outline.Level);

						} 
						if(!hasChilds)
						{
							if (AfterCollapse != null)
								AfterCollapse(this, new AfterCollapseEventArgs(vTmpCellX, vTmpCellY));
						}
						else
						{
							if (AfterExpand != null)
								AfterExpand(this, new AfterExpandEventArgs(vTmpCellX, vTmpCellY));
						}
					}
						break;

					case eMouseMode.ColumnMoving:
						if (vTmpMoveTo != System.Drawing.Point.Empty) 
						{
							// Moving right, a drop inside the dragged column's own subtree, the
							// deeper columns right after it, is refused by setting the target back
							// to the source; a source among the last two columns is also set back.
							// Example: source 2 with deeper columns 3 and 4 gives vTmpCellX 5, so
							// a drop at 4 is refused and a drop at 6 goes through.
							if (vTmpMoveTo.X > vTmpMoveFrom.X)
							{
								int level = this.Cols[vTmpMoveFrom.X].Outline._Level;
								vTmpCellX = vTmpMoveFrom.X + 1;
								if (vTmpCellX >= this.Cols.Count - 1) 
									vTmpMoveTo.X = vTmpMoveFrom.X;
								while (vTmpCellX < Cols.Count && Cols[vTmpCellX].Outline.Level > level) vTmpCellX++;
								if (vTmpMoveTo.X < vTmpCellX) 
									vTmpMoveTo.X = vTmpMoveFrom.X;
							}
							// Dropping at the source or right after it would leave the order
							// unchanged, so only other targets move the column.
							if ((vTmpMoveTo.X < vTmpMoveFrom.X) || (vTmpMoveTo.X > vTmpMoveFrom.X + 1))
							{
								Cols.Move(vTmpMoveFrom.X, vTmpMoveTo.X); 
								FireAfterColMove(vTmpMoveFrom.X, vTmpMoveTo.X);
							}
							base.Invalidate();
						}
						break;

					// Only a real width change raises AfterColumnSize with the old width and
					// recomputes the spans of that column's cells.
					case eMouseMode.ColumnSizing:
						if (vTmpRowCol != -1)
							if (vTmpHeightWidth != Cols[vTmpRowCol].Width)
							{
								FireAfterColSize(vTmpRowCol, vTmpHeightWidth);
								for (vTmpCellY = Rows.Count - 1; vTmpCellY >= 0; vTmpCellY--)
									this[vTmpRowCol, vTmpCellY].SpanArea();
							}
						break;

					case eMouseMode.RowSizing: 
						if ( vTmpRowCol != -1)
							if (vTmpHeightWidth != Rows[vTmpRowCol].Height)
								FireAfterRowSize(vTmpRowCol, vTmpHeightWidth);
						break;
						
					case eMouseMode.RowMoving:
						if (vTmpMoveTo != System.Drawing.Point.Empty) 
						{
							// Same subtree rule as for columns: a row cannot be dropped among its
							// own deeper rows.
							if (vTmpMoveTo.Y > vTmpMoveFrom.Y)
							{
								int level = this.Rows[vTmpMoveFrom.Y].Outline._Level;
								vTmpCellY = vTmpMoveFrom.Y + 1;
								while (vTmpCellY < Rows.Count && Rows[vTmpCellY].Outline.Level > level) vTmpCellY++;
								if (vTmpMoveTo.Y < vTmpCellY) 
									vTmpMoveTo.Y = vTmpMoveFrom.Y;
							}
							if ((vTmpMoveTo.Y < vTmpMoveFrom.Y) || (vTmpMoveTo.Y > vTmpMoveFrom.Y + 1))
							{
								Rows.Move(vTmpMoveFrom.Y, vTmpMoveTo.Y); 
								FireAfterRowMove(vTmpMoveFrom.Y, vTmpMoveTo.Y);
							}
							base.Invalidate();
						}
						break;

				}		
			}
			finally
			{
				this.tmeScrollTimer.Enabled = false;
				this.vTmpMoveFrom = this.vTmpMoveTo = System.Drawing.Point.Empty;
				this.vTmpRowCol = this.vTmpTopLeft = -1;
				this.vCurrMouseMode = eMouseMode.None;
				this.vScrollbarOverflowCheckOff = false;
				this.vTmpMouseDownTime = System.DateTime.Now;
			}
		}

		/// <summary>
		/// Each event scrolls one step against the sign of the wheel delta, however many notches it
		/// holds: an eighth of the view, a quarter with Ctrl, half with Shift; deltas under one
		/// notch (120) are ignored. Rows are scrolled when they overflow, otherwise columns.
		/// Example: view height 200 and one notch down add 25 to the position.
		/// </summary>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			if (DesignMode) return;
			int x = e.Delta / 120;
			if (x != 0)
			{

				int		value;
				int		RowsHeightFixed;
				int		clientRectHeight;
				int		ColsWidthFixed;
				int		clientRectWidth;

				System.Drawing.Rectangle clientRect = this.ClientRectangle; 
				if (this.RowsHeightAll > clientRect.Height)
				{
					RowsHeightFixed = this.RowsHeightFixed;
					value = this.scrVert.Value;
					clientRectHeight = this.ClientRectangle.Height;
					if (clientRectHeight > 0)
						if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift)
							value -= System.Math.Sign(x)*(clientRectHeight/2);
						else if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
							value -= System.Math.Sign(x)*(clientRectHeight/4);
						else
							value -= System.Math.Sign(x)*(clientRectHeight/8);

					if (value < 0)
						value = 0;
					// Past the end the position is set so that the last row ends at the bottom
					// edge.
					if ((value + clientRectHeight) > (this.RowsHeight + RowsHeightFixed))
						value = this.scrVert.Maximum - clientRectHeight + RowsHeightFixed;
					this.SetScrollPosVert(value); 
				}
				else if (this.ColsWidthAll > clientRect.Width)
				{
					ColsWidthFixed = this.ColsWidthFixed;
					value = this.scrHorz.Value;
					clientRectWidth = this.ClientRectangle.Width;
					if (clientRectWidth > 0)
						if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift)
							value -= System.Math.Sign(x)*(clientRectWidth/2);
						else if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
							value -= System.Math.Sign(x)*(clientRectWidth/4);
						else
							value -= System.Math.Sign(x)*(clientRectWidth/8);
					if (value < 0)
						value = 0;
					if ((value + clientRectWidth) > (this.ColsWidth + ColsWidthFixed))
						value = this.scrHorz.Maximum - clientRectWidth + ColsWidthFixed;
					this.SetScrollPosHorz(value); 
				}

				CalcScrollbar();

			}
			base.OnMouseWheel(e);
		}		

		/// <summary>
		/// While the focused grid is in drag selection and the left button is still down, extends
		/// the selection to the pointer and, when the pointer is outside the control, scrolls the
		/// focus cell into view, so holding the mouse outside keeps the grid scrolling; an
		/// exception stops the timer.
		/// </summary>
		private void tmeScrollTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				if (this.Focused && vCurrMouseMode == eMouseMode.Selection && System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left)
				{
					System.Drawing.Point		pt = new Point (System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
					System.Drawing.Size		sz = this.ClientSize;
					pt = this.PointToClient(pt);
					
					MouseMoveForSelection(pt.X, pt.Y, System.Windows.Forms.MouseButtons.Left);

					if (pt.X < 0 || pt.Y < 0 || pt.X > sz.Width || pt.Y > sz.Height)
						this.ScrollToFullCell(vFocusCell.X, vFocusCell.Y);
				}
			}
			catch
			{
				tmeScrollTimer.Enabled = false;
			}
		}

		/// <summary>
		/// -1 means no row or column is being sized.
		/// </summary>
		private int vTmpRowCol = -1;
		/// <summary>
		/// Press coordinate for header click and drag detection, and the last coordinate during
		/// border sizing; -1 when idle.
		/// </summary>
		private int vTmpTopLeft = -1;

		/// <summary>
		/// The arrow keys count as input keys, so they reach OnKeyDown instead of moving the focus
		/// to another control.
		/// </summary>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// http://support.microsoft.com/default.aspx?scid=kb;en-us;829322
			keyData = keyData & System.Windows.Forms.Keys.KeyCode;
			switch (keyData)
			{
				case System.Windows.Forms.Keys.Left:
				case System.Windows.Forms.Keys.Right:
				case System.Windows.Forms.Keys.Up:
				case System.Windows.Forms.Keys.Down:
					return true;
				default:
					return base.IsInputKey(keyData);
			}
		}	

		/// <summary>
		/// Arrow keys move the focus to the next visible non-fixed column or row through SelectCell
		/// with the pressed modifiers, so Shift extends the range; any other key starts editing
		/// when it equals the focus cell's KeyEditBegin key and modifiers. Only arrow keys are
		/// marked handled.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			int dx = 0, dy = 0;
			base.OnKeyDown(e);
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.Left:	dx = -1; break;
				case System.Windows.Forms.Keys.Right:	dx = 1; break;
				case System.Windows.Forms.Keys.Up:		dy = -1; break;
				case System.Windows.Forms.Keys.Down:	dy = 1; break;
				default:
					// Taste zum Beginn der Bearbeitung (ControlEditInfo.KeyEditBegin)
					if (IsValidCell(vFocusCell) && this[vFocusCell]._ControlEditInfo != null)
					{
						EditKeys key = this[vFocusCell]._ControlEditInfo.KeyEditBegin;
						if (e.KeyCode == key.Key && e.Modifiers == key.Modifier) BeginEdit();
					}
					return;
			}
			int col = NextVisible(true, vFocusCell.X, dx);
			int row = NextVisible(false, vFocusCell.Y, dy);
			if (IsValidCell(col, row) && (col != vFocusCell.X || row != vFocusCell.Y))
			{
				vCurrMouseMode = eMouseMode.Selection;
				SelectCell(col, row, e.Modifiers);
				vCurrMouseMode = eMouseMode.None;
				vTmpKeyIsDown = true;
			}
			e.Handled = true;
		}

		// nächste sichtbare, nicht fixierte Spalte bzw. Zeile in Richtung step (die erste, wenn idx keine ist)
		private int NextVisible(bool cols, int idx, int step)
		{
			int first = cols ? FixedColCount : FixedRowCount;
			int count = cols ? Cols.Count : Rows.Count;
			if (idx < first)
			{
				idx = first - 1;
				step = 1;
			}
			else if (step == 0) return idx;
			for (int i = idx + step; i >= first && i < count; i += step)
				if (cols ? Cols[i].Visible : Rows[i].Visible) return i;
			return idx < first ? -1 : idx;
		}

		/// <summary>
		/// Lets other classes in the assembly feed key presses into the grid's own handling.
		/// </summary>
		internal void PerformKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			this.OnKeyDown(e);

		}

		internal void PerformKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			OnKeyUp(e);

		}

		/// <summary>
		/// Raises SelectionEnd once after an arrow key moved the focus.
		/// </summary>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			int		ncol = vFocusCell.X;
			int		nrow = vFocusCell.Y;
			base.OnKeyUp(e);
			if (vTmpKeyIsDown)
			{
				FireSelectionEnd(ncol, nrow);
				vTmpKeyIsDown = false;
			}
		}

		/// <summary>
		/// Raises the event only when the cell actually changes and returns the handler's Cancel
		/// value; the event arguments carry only the new cell.
		/// </summary>
		internal bool FireBeforeSelectionChange (int oldCol, int newCol, int oldRow, int newRow)
		{
			bool		cancel = false;
			if ((newCol != oldCol) || (newRow != oldRow))
				if (BeforeSelectionChange != null) 
				{
					BeforeSelectionChangeEventArgs ee = new BeforeSelectionChangeEventArgs(newCol, newRow);
					BeforeSelectionChange(this, ee);
					cancel = ee.Cancel;
				}
			return cancel;
		}

		internal void FireAfterSelectionChange (int oldCol, int newCol, int oldRow, int newRow)
		{
			if ((newCol != oldCol) || (newRow != oldRow))
				if (AfterSelectionChange != null) 
				{
					AfterSelectionChangeEventArgs ee = new AfterSelectionChangeEventArgs(newCol, newRow);
					AfterSelectionChange(this, ee);
				}
		}

		/// <summary>
		/// Raises SelectionStart and returns its Cancel value.
		/// </summary>
		private bool FireSelectionStart (int col, int row)
		{
			bool		cancel = false;
			if (SelectionStart != null) 
			{
				SelectionStartEventArgs ee = new SelectionStartEventArgs(col, row);
				SelectionStart(this, ee);
				cancel = ee.Cancel;
			}
			return cancel;
		}

		private void FireSelectionEnd (int col, int row)
		{
			if (SelectionEnd != null) 
			{
				SelectionEndEventArgs ee = new SelectionEndEventArgs(col, row);
				SelectionEnd(this, ee);
			}
		}
		

		private bool FireBeforeColMove (int col)
		{
			bool		cancel = false;
			if (this.BeforeColumnMove != null) 
			{
				BeforeColumnMoveEventArgs ee = new BeforeColumnMoveEventArgs(col);
				BeforeColumnMove(this, ee);
				cancel = ee.Cancel;
			}
			return cancel;
		}
		

		/// <summary>
		/// A move onto the same index raises no event.
		/// </summary>
		private void FireAfterColMove (int before, int after)
		{
			if (before != after) 
				if (this.AfterColumnMove != null) 
					AfterColumnMove(this, new AfterColumnMoveEventArgs(before, after));
		}

		private bool FireBeforeRowMove (int row)
		{
			bool		cancel = false;
			if (this.BeforeRowMove != null) 
			{
				BeforeRowMoveEventArgs ee = new BeforeRowMoveEventArgs(row);
				BeforeRowMove(this, ee);
				cancel = ee.Cancel;
			}
			return cancel;
		}

		private void FireAfterRowMove (int before, int after)
		{
			if (before != after)
				if (this.AfterRowMove != null) 
					AfterRowMove(this, new AfterRowMoveEventArgs(before, after));
		}
		
		private bool FireBeforeColSize (int col)
		{
			bool		cancel = false;
			if (this.BeforeColumnSize != null) 
			{
				BeforeColumnSizeEventArgs ee = new BeforeColumnSizeEventArgs(col);
				BeforeColumnSize(this, ee);
				cancel = ee.Cancel;
			}
			return cancel;
		}

		/// <summary>
		/// The event carries the column and its width before the drag.
		/// </summary>
		private void FireAfterColSize (int col, int oldWidth)
		{
			if (AfterColumnSize != null) 
				AfterColumnSize(this, new AfterColumnSizeEventArgs(col, oldWidth));
		}
		
		private bool FireBeforeRowSize (int row)
		{
			bool		cancel = false;
			if (this.BeforeRowSize != null) 
			{
				BeforeRowSizeEventArgs ee = new BeforeRowSizeEventArgs(row);
				BeforeRowSize(this, ee);
				cancel = ee.Cancel;
			}
			return cancel;
		}

		/// <summary>
		/// The event carries the row and its height before the drag.
		/// </summary>
		private void FireAfterRowSize (int row, int oldHeight)
		{
			if (AfterRowSize != null) 
				AfterRowSize(this, new AfterRowSizeEventArgs(row, oldHeight));
		}

		/// <summary>
		/// Returns true when a CellBeforeEdit handler cancels the edit.
		/// </summary>
		internal bool FireBeforeEdit (int col, int row)
		{
			bool		cancel = false;
			if (CellBeforeEdit != null) 
			{
				CellBeforeEditEventArgs ee = new CellBeforeEditEventArgs(col, row);
				CellBeforeEdit(this, ee);
				cancel = ee.Cancel;
			}
			return cancel;
		}

		internal void FireAfterEdit (int col, int row, object oldValue)
		{
			if (CellAfterEdit != null) 
				CellAfterEdit(this, new CellAfterEditEventArgs(col, row));
		}

		/// <summary>
		/// Marks the current selection range according to the selection type: Single and Free take
		/// the rectangle, Row takes whole rows and Column whole columns (fixed cells excluded), and
		/// RowLine and ColumnLine take every cell between the two corners in reading order. Example
		/// for RowLine with 5 columns from (3,1) to (1,2): linear positions 8 to 11, that is (3,1),
		/// (4,1), (0,2) and (1,2), with (0,2) skipped if column 0 is fixed.
		/// </summary>
		internal void SetCurrSelection(bool drawClearFlag)
		{
			int cc, rr, ii, ji;
			switch (vSelectionType) 
			{
				case eSelectionType.None:
					break;

				case eSelectionType.Single:
				case eSelectionType.Free:
					for (cc = vSelectionRect.Left; cc <= vSelectionRect.Right; cc++)
						for (rr = vSelectionRect.Top; rr <= vSelectionRect.Bottom; rr++)
							DrawCurrCell (drawClearFlag, cc, rr);
					break;
				

				case eSelectionType.Row:
					for (rr = vSelectionRect.Top; rr <= vSelectionRect.Bottom; rr++)
						for (cc = this.FixedColCount; cc < Cols.Count; cc ++)
							this.DrawCurrCell (drawClearFlag, cc, rr);
					break;

				case eSelectionType.Column:
					for (rr = this.FixedRowCount; rr < Rows.Count; rr ++)
						for (cc = vSelectionRect.Left; cc <= vSelectionRect.Right; cc++)
							this.DrawCurrCell (drawClearFlag, cc, rr);
					break;

				case eSelectionType.RowLine:
					ii = vSelectionRect.Top * Cols.Count + vSelectionRect.Left;
					ji = vSelectionRect.Bottom * Cols.Count + vSelectionRect.Right;
					for (int pos = ii; pos <= ji; pos++)
					{
						rr = pos / Cols.Count;
						cc = pos % Cols.Count;
						if (cc >= this.FixedColCount && rr >= this.FixedRowCount)
							this.DrawCurrCell (drawClearFlag, cc, rr);
					}
					break;
				case eSelectionType.ColumnLine:
					ii = vSelectionRect.Left * Rows.Count + vSelectionRect.Top;
					ji = vSelectionRect.Right * Rows.Count + vSelectionRect.Bottom;
					for (int pos = ii; pos <= ji; pos++)
					{
						cc = pos / Rows.Count;
						rr = pos % Rows.Count;
						if (cc >= this.FixedColCount && rr >= this.FixedRowCount)
							this.DrawCurrCell (drawClearFlag, cc, rr);
					}
					break;
			}
		}

		/// <summary>
		/// Selected becomes the negation of flag XOR vCurrSelectMode: with vCurrSelectMode true,
		/// flag true selects and flag false deselects, and with vCurrSelectMode false the effect is
		/// reversed.
		/// </summary>
		private void DrawCurrCell(bool flag, int cl, int rw)
		{
			if (flag ^ vCurrSelectMode) 
				Cells[cl, rw].Selected = false;
			else 
				Cells[cl, rw].Selected = true;
		}

		/// <summary>
		/// Orders the corners before storing them: for RowLine and ColumnLine the linear positions
		/// are compared and both corners are swapped together, so a range like (3,1) to (1,2) stays
		/// intact; for the other types each axis is sorted on its own. Width and height are stored
		/// as differences, so Right and Bottom are inclusive.
		/// </summary>
		internal void SetSelectionRect(int l, int t, int r, int b)
		{
			if (vSelectionType == eSelectionType.RowLine) 
			{
				if (t * Cols.Count + l > b * Cols.Count + r)
				{
					SetSelectSwapVar(ref t , ref b);
					SetSelectSwapVar(ref l , ref r);
				}
			}
			else if (vSelectionType == eSelectionType.ColumnLine) 
			{
				if (l * Rows.Count + t > r * Rows.Count + b)
				{
					SetSelectSwapVar(ref t , ref b);
					SetSelectSwapVar(ref l , ref r);
				}
			}
			else
			{
				if (l > r) SetSelectSwapVar(ref l , ref r);
				if (t > b) SetSelectSwapVar(ref t , ref b);
			}
			vSelectionRect.X		= l;
			vSelectionRect.Y		= t;
			vSelectionRect.Size		= new System.Drawing.Size(r - l, b - t);
		}

		private void SetSelectSwapVar(ref int x1, ref int x2)
		{
			int tmp;
			tmp		= x1 ;
			x1		= x2;
			x2		= tmp;
		}

		/// <summary>
		/// With Focused highlighting the whole grid is repainted, since all selected cells change
		/// color; otherwise only the focus cell is, for its focus mark.
		/// </summary>
		protected override void OnLeave(System.EventArgs e)
		{
			if (this.HideSelection == eHighlight.Focused)
				base.Invalidate();
			else if (this.FocusCellDraw != eFocusCellDraw.None)
				if (this.FocusCell.X != -1)
					if (this.FocusCell.Y != -1)
						this.Cells[this.FocusCell].Invalidate();
			base.OnLeave(e);
		}

		/// <summary>
		/// Mirror of OnLeave when the grid receives the focus.
		/// </summary>
		protected override void OnEnter(System.EventArgs e)
		{
			base.OnEnter(e);
			if (this.HideSelection == eHighlight.Focused)
				base.Invalidate();
			else if (this.FocusCellDraw != eFocusCellDraw.None)
				if (this.FocusCell.X != -1)
					if (this.FocusCell.Y != -1)
						this.Cells[this.FocusCell.X, this.FocusCell.Y].Invalidate();
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{

			base.OnValidating (e);
		}

		/// <summary>
		/// Works as the hit test for borders: while the pointer is within 3 pixels of a column's
		/// right edge or a row's bottom edge in the header strips, it returns the resize cursor,
		/// and the mouse handlers, HitTest and OnDoubleClick read it to decide on sizing. Only
		/// columns of width type None can be sized. Example: a fixed column ending at x 40 gives
		/// SizeWE for x 38 to 42.
		/// </summary>
		[Browsable(true)]
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if (this.DesignMode) return base.Cursor;
				if (this.vColList.Count >0 && this.vRowList.Count >0)
				{
					int		i, j, k;
					System.Drawing.Point		pt = this.PointToClient(System.Windows.Forms.Control.MousePosition);
					System.Drawing.Rectangle	rect = this.ClientRectangle;
					bool	canDragCol = (this.vFixedColType & eFixedColType.Sizeable) == eFixedColType.Sizeable;
					bool	canDragRow = (this.vFixedRowType & eFixedRowType.Sizeable) == eFixedRowType.Sizeable;
					// clicked point in grid?
					if (pt.X < (rect.Width  + vOffsetX) 
						&& pt.Y < (rect.Height + vOffsetY))
					{
						// left bar?
						if (pt.X <= this.ColsWidthFixed)
						{
							if(canDragCol)
							{
								j = 0;
								for (i = 0; i < this.FixedColCount; i++)
								{
									j += this.vColList[i].Width;
									if (j-3 < pt.X && j+3 > pt.X
										&& this.vColList[i].WidthType == eWidthType.None)
									{
										return System.Windows.Forms.Cursors.SizeWE;
									}
								}
							}
							if(canDragRow)
							{
								k = this.FirstVisibleRow;
								int ii = this.LastVisibleRow;
								// Starts from the top of the first row in view, in unscrolled
								// coordinates, and adds heights to find each row's bottom edge.
								j = -this.scrVert.Value + this.vRowList[k].PixelPos;
								for (i = k; i <= ii; i++)
								{
									j += this.vRowList[i].Height;
									if (j-3 < pt.Y && j+3 > pt.Y)
									{
										return System.Windows.Forms.Cursors.SizeNS;
									}
								}
							}

						}
						// top bar?
						else  if (pt.Y <= this.RowsHeightFixed)
						{
							if(canDragRow) 
							{
								j = 0;
								for (i = 0; i < this.FixedRowCount; i++)
								{
									j += this.vRowList[i].Height;
									if (j-3 < pt.Y && j+3 > pt.Y)
									{
										return System.Windows.Forms.Cursors.SizeNS;
									}
								}
							}
							if(canDragCol) 
							{
								k = this.FirstVisibleCol;
								int ii = this.LastVisibleCol;
								j = -this.scrHorz.Value + this.vColList[k].PixelPos;
								for (i = k; i <= ii; i++)
								{
									j += this.vColList[i].Width;
									if (j-3 < pt.X && j+3 > pt.X
										&& this.vColList[i].WidthType == eWidthType.None)
									{
										return System.Windows.Forms.Cursors.SizeWE;
									}
								}
							}

						}
					}		
				}
				return base.Cursor;
			}
			set
			{
				// The value is stored and forwarded to the base, but the getter may still return a
				// resize cursor while the pointer is near a border.
				if(this.vCursor != value) this.vCursor = value;
				base.Cursor = value;
			}
		}

		#region Klasse Grid Komponenten-Designer-Code

		/// <summary>
		/// Creates the timer, tooltip and both scrollbars; the positions and sizes given here are
		/// replaced by ScrollbarPosition once Init has run.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tmeScrollTimer = new System.Windows.Forms.Timer(components);
			this.vToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.scrVert = new System.Windows.Forms.VScrollBar();
			this.scrHorz = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			//
			// tmeScrollTimer
			//
			this.tmeScrollTimer.Tick += new System.EventHandler(this.tmeScrollTimer_Tick);
			this.vToolTip.Active = false;
			// 
			// scrVert
			// 
			this.scrVert.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right);
			this.scrVert.Location = new System.Drawing.Point(176, 0);
			this.scrVert.Name = "scrVert";
			this.scrVert.Size = new System.Drawing.Size(16, 176);
			this.scrVert.TabIndex = 7;
			this.scrVert.ValueChanged += new System.EventHandler(this.scrVert_ValueChanged);
			this.scrVert.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrVert_Scroll);
			// 
			// scrHorz
			// 
			this.scrHorz.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.scrHorz.Location = new System.Drawing.Point(0, 176);
			this.scrHorz.Name = "scrHorz";
			this.scrHorz.Size = new System.Drawing.Size(176, 16);
			this.scrHorz.TabIndex = 8;
			this.scrHorz.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrHorz_Scroll);
			// 
			// Grid
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.scrHorz, this.scrVert});
			this.Name = "Grid";
			this.Size = new System.Drawing.Size(192, 192);
			this.ResumeLayout(false);

		}
		#endregion Klasse Grid Komponenten-Designer-Code

		/// <summary>
		/// Explicit interface implementation that repaints the whole control.
		/// </summary>
		void dalneVia.iInvalidate.Invalidate()
		{
			base.Invalidate();
		}

#endregion Klasse Grid Eigenschaften
	}
}

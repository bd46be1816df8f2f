/*
 * Models one grid row as a designer-visible component that holds per-row display settings, height,
 * visibility, fixed state, outline state and its cell collection. Almost every appearance setter
 * stores a value only when it differs and then calls Invalidate, which passes the row index to the
 * owning grid for repainting. A detached row, with no grid, only stores values. Visibility is a
 * hide counter rather than a flag, so nested outline collapses stack and must be undone as many
 * times as they were applied. The grid sets index, pixel position and selection count through
 * internal members, and Close releases the cells, outline and font before it drops the grid link.
 */
using System;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;


namespace dalneVia
{

  /// <summary>
  /// Row of a Grid. It is hidden from the designer tray, and CompareTo orders it against a pixel
  /// offset rather than against another row. The grid link, cell collection and visible row number
  /// are excluded from serialization.
  /// </summary>
  [DesignTimeVisible(false)]
  [Serializable()]
  public class GridRow : Component, IComparable, iInvalidate
  {
    #region Fields

    /// <summary>
    /// Colors start as Color.Empty, which means the color is not set on this row. The
    /// ShouldSerialize methods persist only non-empty colors.
    /// </summary>
    private Color vBackColorCell;
    private Color vForeColorCell;
    private Color vBackColorCellGradient;

    private Color vBackColorFixed;
    private Color vForeColorFixed;
    private Color vBackColorFixedGradient;

    private Color vBackColorFocus;
    private Color vForeColorFocus;

    private Color vBackColorHover;
    private Color vForeColorHover;

    private Color vBackColorHighlight;
    private Color vForeColorHighlight;
    private Color vOutlineColor;
    private Color vCellFrameColor;
    /// <summary>
    /// Created in Init. Close sets it to null, and the Cells getter recreates it lazily after that.
    /// </summary>
    [NonSerialized()]
    private GridRowCellCollection vCellList;
    /// <summary>
    /// Owning grid. It is null for a row made with the public constructor until it is set through
    /// _Grid or Init(grid, row). Many members skip grid work, or fall back to defaults, while it is
    /// null.
    /// </summary>
    [NonSerialized()]
    internal Grid vGrid;    
    [NonSerialized()]
    private int vVisibleRowNo;
    /// <summary>
    /// Number of selected cells in the row, kept up to date from outside through SelCellCount.
    /// Selected compares it against the cell count.
    /// </summary>
    internal int vSelCellCount;
    /// <summary>
    /// Hide counter. 0 means visible; each hide adds one and each show subtracts one, and the value
    /// never drops below 0.
    /// </summary>
    internal int vVisibleCount;
    /// <summary>
    /// Vertical pixel offset of the row, set through PixelPos. CompareTo measures against it.
    /// </summary>
    private int vPixelPos;
    
    private int vCellSpanID;
    private bool vCellMerge;
    private eDashStyle vCellFrameDashStyle;
    private eGradientMode vCellGradientMode;

    internal ControlDisplayInfo vControlDisplayInfo;
    internal ControlEditInfo    vControlEditInfo;
    private Cursor              vCursor;
    private bool                vFixed;
    private eGradientMode       vFixedGradientMode;
    private Font                vFont;
    private string              vFormatString;
    /// <summary>
    /// Stored height, kept even while the row is hidden. The Height getter reports 0 in that case.
    /// </summary>
    internal int                vHeight;
    internal GridCellPadding    vCellPadding;
    private eContentAlign       vImageAlignHorz;
    private eContentAlign       vImageAlignVert;
    private string              vName;
    private bool                vOutlineMode;
    /// <summary>
    /// Created on first access through Outline and disposed in Close.
    /// </summary>
    private GridOutlineRow      vOutline;
    private eDashStyle          vOutlineDashStyle;
    /// <summary>
    /// Row index in the grid. It is -1 while the row is not yet placed, and the Height setter then
    /// skips its grid notifications.
    /// </summary>
    private int                 vRow;
    private eContentAlign       vStringAlignHorz;
    private eContentAlign       vStringAlignVert;
    private StringTrimming      vStringTrimming;
    private object              vTag;
    private string              vToolTipText;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Detached row: with no grid, the ResetHeight call inside Init picks the default of 16.
    /// </summary>
    public GridRow()
    {
      this.Init();
    }

    internal GridRow(Grid grd)
    {
      // Grid and index -1 are set before Init, so ResetHeight reads the grid's PreferredRowHeight.
      // Index -1 keeps the Height setter from notifying the grid about a row it does not hold yet.
      this.Init(grd, -1);

      this.Init();
    }

    #endregion Constructors

    #region Destructor

    protected override void Dispose(bool disposing)
    {
      // Close runs only for an explicit Dispose, not on the finalizer path.
      if (disposing) this.Close();
      
      base.Dispose(disposing);
    }

    #endregion Destructor

    #region Private methods		
  
    /// <summary>
    /// Returns per-row settings to their unset defaults and creates fresh padding and cell
    /// collections. Grid, index, fixed state, tag, outline, hover colors and gradient colors are
    /// left as they are.
    /// </summary>
    internal void Init()
    {
      vName = null;
      vFont = null;
      vVisibleCount = 0;
      // Depends on vGrid already being set to choose between 16 and the grid's preferred height.
      this.ResetHeight();
      vFormatString = null;
      vCellSpanID = 0;
      vCursor = Cursors.Default;
      vCellFrameDashStyle = eDashStyle.None;
      vOutlineDashStyle   = eDashStyle.None;

      vCellPadding = new GridCellPadding(this);
      vFixedGradientMode = vCellGradientMode = eGradientMode.None;

      vBackColorCell = vForeColorCell = vBackColorFixed = vForeColorFixed = vBackColorFocus = vForeColorFocus = vBackColorHighlight = vForeColorHighlight = vOutlineColor = vCellFrameColor = Color.Empty;

      vCellList         = new GridRowCellCollection(this);
      vImageAlignHorz   = vImageAlignVert = vStringAlignHorz = vStringAlignVert = eContentAlign.None;
      vStringTrimming   = StringTrimming.None;
    }

    internal void Init(Grid grd, int rw)
    {
      vGrid = grd;
      vRow  = rw;
    }

    /// <summary>
    /// Releases what the row owns. The color resets each request a repaint while the grid link
    /// still exists. The outline and every cell are then disposed, and ResetFont disposes the
    /// cloned font. The grid link is cleared last, after the setters that route repaints through
    /// it.
    /// </summary>
    private void Close()
    {
      this.ResetBackColorCell();

      this.ResetForeColorCell();

      this.ResetBackColorFixed();
      
      this.ResetForeColorFixed();

      this.ResetBackColorHighlight();

      this.ResetForeColorHighlight();

      this.ResetBackColorFocus();

      this.ResetForeColorFocus();

      if (vOutline != null)
      { 
        vOutline.Dispose();        
        vOutline = null; 
      }
      
      if (vCellPadding != null)
        vCellPadding = null;

      if (vCellList != null)
      {
        // Cells are disposed from last to first, and the collection is cleared only after all of
        // them are disposed.
        for (int i = vCellList.Count; i > 0; i--)
          vCellList[i - 1].Dispose();

        vCellList.Clear();
        vCellList = null;
      }

      this.ResetFont();

      vGrid = null;
    }

    #endregion private methods
    #region Internal members

    /// <summary>
    /// The argument is unboxed as an int pixel offset, not as another row. The result is negative
    /// when the row starts above that offset. Example: PixelPos 40 compared with 32 returns 8,
    /// meaning the row lies below.
    /// </summary>
    public int CompareTo(object obj)
    {
      return vPixelPos - (int)obj;
    }

    [Browsable(false)]
    internal GridRowCellCollection Cells
    {
      get
      {
        // Recreates an empty collection if Close has already released it.
        if (vCellList == null)
          vCellList = new GridRowCellCollection(this);

        return vCellList;
      }
    }

    [Browsable(false)]
    internal int Index
    {
      get
      {
        return vRow;
      }
      set
      {
        vRow = value;
      }
    }

    internal Grid _Grid
    {
      get
      {
        return vGrid;
      }
      set
      {
        vGrid = value;
      }
    }

    internal int PixelPos
    {
      get
      {
        return vPixelPos;
      }
      set
      {
        vPixelPos = value;
      }
    }

    internal int VisibleRowNo
    {
      get
      {
        return vVisibleRowNo;
      }
      set
      {
        vVisibleRowNo = value;
      }
    }

    internal int SelCellCount
    {
      get
      {
        return vSelCellCount;
      }
      set
      {
        vSelCellCount = value;
      }
    }

    /// <summary>
    /// Expands or collapses the outline children of this row and returns true if at least one child
    /// row was changed. Turn is first resolved to Open or Close. Focus is moved back to this row
    /// when a collapse hides the focused cell.
    /// </summary>
    internal bool _HandleOutlineClick(eOutlineClickMode mode)
    {

      int                 vLevel = Outline.Level;
      int                 vCurLevel;
      int                 vInd = vRow;
      bool                vNextVisible;
      bool                vRet = false;
      Keys                vKeys = Control.ModifierKeys;
      GridRow             vCurRow;


      // The last row has no following rows to show or hide, so the method returns false.
      if (vInd >= vGrid.Rows.Count - 1)
      {
        return false;
      }
      
      // The visibility of the first following row decides which way Turn goes.
      vNextVisible = vGrid.Rows[vInd + 1].Visible;

      if (mode == eOutlineClickMode.Turn)
      {
        // Turn becomes Close when the children are currently shown and Open otherwise. The method
        // then calls itself again with that concrete mode.
        mode = (vNextVisible) ? eOutlineClickMode.Close : eOutlineClickMode.Open;
        return _HandleOutlineClick(mode);
      }

      // The outline's _OpenCounter is increased once for each Open or Close pass, before any row
      // changes.
      Outline._OpenCounter++;
      
      // Scans the rows after this one. Every row with a deeper outline level belongs to this node,
      // and the first row at the same or a shallower level ends the scan. Example: this row is
      // index 5 at level 0, rows 6 and 7 are at levels 1 and 2, and row 8 is at level 0; only rows
      // 6 and 7 change.
      for (int i = vInd + 1; i < vGrid.Rows.Count; i++)
      {
        vCurRow = vGrid.Rows[i];
        vCurLevel = vCurRow.Outline.Level;
        if (vCurLevel > vLevel)
        {
          switch (mode)
          {
            // One show removes one hide count, so a child that is also hidden by a collapsed inner
            // node stays hidden. With Shift held, showing repeats until the counter reaches 0,
            // which opens all nested levels.
            case eOutlineClickMode.Open:    vCurRow.Visible = true;
                                            if ((vKeys & Keys.Shift) == Keys.Shift)
                                              while (!vCurRow.Visible)
                                                vCurRow.Visible = true;
                                            vRet = true;
                                            break;
            
            // Adds one hide count. With Shift held, hiding repeats until the counter equals the
            // row's level. For example, a level-2 row ends with a counter of 2.
            case eOutlineClickMode.Close:   vCurRow.Visible = false;
                                            if ((vKeys & Keys.Shift) == Keys.Shift)
                                              while (vCurRow.vVisibleCount < vCurLevel)
                                                vCurRow.Visible = false;
                                            vRet = true;
                                            // If hiding left the focused cell unable to take
                                            // focus, focus moves to the same column in this row.
                                            if(!vGrid[vGrid.FocusCell].CanFocused)
                                              vGrid.FocusCell = new Point(vGrid.FocusCell.X, vInd);
                                            break;

            default :                       break;
          }
        }

        else
          break;

      }

      return vRet;

    }

    internal void _HandleOutlineClick()
    {
      // Toggle overload: opens the node when its children are hidden and closes it when they are
      // shown.
      _HandleOutlineClick(eOutlineClickMode.Turn);
    }

    #endregion internal methods

    #region Public members

		#region Appearance

    /// <summary>Bestimmt das Linienmuster, mit dem die Zellenrahmen der Zeile gezeichnet 
    /// werden.</summary>
    [Category("Appearance")]
    [DefaultValue(eDashStyle.None)]
    [Description("Bestimmt das Linienmuster, mit dem die Zellenrahmen der Zeile gezeichnet " +
                 "werden.")]
    public eDashStyle CellFrameDashStyle
    {
      get
      {
        return vCellFrameDashStyle;
      }
      set
      {
        // Repaints only on a real change. The other appearance setters follow the same compare,
        // store, invalidate pattern.
        if (vCellFrameDashStyle != value)
        {
          vCellFrameDashStyle = value;
          this.Invalidate();
        }
      }
    }
    
    /// <summary>
    /// Reset methods assign the same value that the DefaultValue attribute declares, following the
    /// WinForms Reset&lt;Property&gt; naming convention.
    /// </summary>
    public void ResetCellFrameDashStyle()
    {
      this.CellFrameDashStyle = eDashStyle.None;
    }


    /// <summary>Bestimmt das Linienmuster, mit dem die Strukturlinien in der Zeile 
    /// gezeichnet werden</summary>
    [Category("Appearance")]
    [DefaultValue(eDashStyle.None)]
    [Description("Bestimmt das Linienmuster, mit dem die Strukturlinien in der Zeile " +
                 "gezeichnet werden")]
    public eDashStyle OutlineDashStyle
    {
      get
      {
        return vOutlineDashStyle;
      }
      set
      {
        if (vOutlineDashStyle != value)
        {
          vOutlineDashStyle = value;
          this.Invalidate();
        }
      }
    }
    
    public void ResetOutlineDashStyle()
    {
      this.OutlineDashStyle = eDashStyle.None;
    }

    /// <summary>Bestimmt die Richtung des Farbverlaufs der Zellen der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(eGradientMode.None)]
    [Description("Bestimmt die Richtung des Farbverlaufs der Zellen der Zeile.")]
    public eGradientMode CellGradientMode
    {
      get
      {
        return vCellGradientMode;
      }
      set
      {
        if (value != vCellGradientMode)
        {
          vCellGradientMode = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>Bestimmt, ob die Zellen der Zeile den Platz der nebenstehenden, 
    /// leeren Zellen zur Darstellung nutzen</summary>
    [Category("Appearance")]
    [DefaultValue(0)]
    [Description("Bestimmt, ob die Zellen der Zeile den Platz der nebenstehenden, " +
                 "leeren Zellen zur Darstellung nutzen")]
    public int CellSpanID
    {
      get
      {
        return vCellSpanID;
      }
      set
      {
        // Stores the value without asking for a repaint, unlike the neighbouring setters.
        if (vCellSpanID != value)
          vCellSpanID = value;
      }
    }

    /// <summary>Bestimmt, wie sich gezeichneter Text mit Nachbarzellen mit gleichen 
    /// Inhalt verbinden.</summary>
    [Category("Appearance")]
    [DefaultValue(false)]
    [Description("Bestimmt, wie sich gezeichneter Text mit Nachbarzellen mit gleichen " +
                 "Inhalt verbinden.")]
    public bool CellMerge
    {
      get
      {
        return vCellMerge;
      }
      set
      {
        if (value != vCellMerge)
        {
          vCellMerge = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>Bestimmt das Steuerelement für die grafische Anzeige der Zelleninhalte 
    /// dieser Zeile.</summary>
    [Browsable(true)]
    [Category("Behavior")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Bestimmt das Steuerelement für die grafische Anzeige der Zelleninhalte " +
                 "dieser Zeile.")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public ControlDisplayInfo ControlDisplayInfo
    {
      get
      {
        // Created on first access with whatever grid the row has at that moment, which may be
        // null.
        if (vControlDisplayInfo == null)
          vControlDisplayInfo = new ControlDisplayInfo(vGrid);
        
        return vControlDisplayInfo;
      }
    }    

    public ControlEditInfo ControlEditInfo
    {
      get
      {
        // Created lazily in the same way as ControlDisplayInfo, bound to the grid present at first
        // access.
        if (vControlEditInfo == null)
          vControlEditInfo = new ControlEditInfo(vGrid);
        
        return vControlEditInfo;
      }
    }    

    [Browsable(false)]
    public GridCell this[int colIndex]
    {
      get
      {
        // The valid range is 0 to the grid's column count minus one. The check uses the grid's
        // columns rather than the cell list, so a grid must be attached.
        if (colIndex < 0 || colIndex >= vGrid.Cols.Count)
          throw new ArgumentException(); 

        return Cells[colIndex];
      }
    }
    
    [Browsable(false)]
    public GridCell this[string colKey]
    {
      get
      {
        // Lookup by key is passed to the cell collection with no range check here.
        return Cells[colKey];
      }
    }

    /// <summary>Bestimmt den Cursor, der angezeigt wird, wenn sich der Mauszeiger über 
    /// der Zeile befindet.</summary>
    [Browsable(true)]
    [Category("Appearance")]
    [Description("Bestimmt den Cursor, der angezeigt wird, wenn sich der Mauszeiger über " +
                 "der Zeile befindet.")]
    public Cursor Cursor
    {
      get
      {
        return vCursor;
      }
      set
      {
        // vCursor is never null after Init, so it is first reset to Cursors.Default; assigning
        // null therefore leaves Default rather than storing null.
        if (vCursor != null)
        {
          vCursor = Cursors.Default;
        }
        if (value != null)
          vCursor = value;
      }
    }
    
    public void ResetCursor()
    {
      this.Cursor = Cursors.Default;
    }

    internal bool ShouldSerializeCursor()
    {
      // Persist the cursor only when it differs from Cursors.Default.
      return vCursor != Cursors.Default;
    }

    /// <summary>Bestimmt, ob die Zeile fixiert ist</summary>
    [Category("Appearance")]
    [DefaultValue(false)]
    [Description("Bestimmt, ob die Zeile fixiert ist")]
    public bool Fixed
    {
      get
      {
        return vFixed;
      }
      set
      {
        if (vFixed != value)
        {
          // Start of the range to unfix when the row is being unfixed: the rows directly below
          // this one.
          int vInd = this.Index + 1;
          vFixed = value;
          if (vGrid != null)
          {
            if (vFixed)
            {
              vInd = 0;
              // Fixing a row sets Fixed on every row from 0 through this one. Each of those
              // assignments runs this setter on that row.
              while (vInd <= this.Index)
                vGrid.Rows[vInd++].Fixed = true;
            }

            // Clears Fixed on the run of consecutive fixed rows directly below this one. Example:
            // rows 0 to 4 fixed, row 2 set to false; rows 3 and 4 are unfixed and rows 0 and 1
            // stay fixed.
            while (vInd < vGrid.Rows.Count && vGrid.Rows[vInd].Fixed)
              vGrid.Rows[vInd++].Fixed = false;

            // The grid is told that row layout changed, because fixed rows affect the layout from
            // this index on.
            vGrid.RowHeightChanged(this.Index);
            
            // Focus may not stay inside the fixed rows. It moves to the first non-fixed row in the
            // same column, or to (-1, -1) when every row is fixed. Example: 10 rows with
            // FixedRowCount 3 and focus at Y 1; focus moves to row 3.
            if (vGrid.FocusCell.Y < vGrid.FixedRowCount)
              if (vGrid.Rows.Count - vGrid.FixedRowCount > 0)
                vGrid.SetFocusCell(new Point(vGrid.FocusCell.X, vGrid.FixedRowCount));
              else
                vGrid.SetFocusCell(new Point(-1, -1));

           this.Invalidate();
          }
        }
      }
    }

    /// <summary>Bestimmt die Richtung des Farbverlaufs der Zellen der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(eGradientMode.None)]
    [Description("Bestimmt die Richtung des Farbverlaufs der Zellen der Zeile.")]
    public eGradientMode FixedGradientMode
    {
      get
      {
        return vFixedGradientMode;
      }
      set
      {
        if (value != vFixedGradientMode)
        {
          vFixedGradientMode = value;
          this.Invalidate();
        }
      }
    }
    

    /// <summary>Bestimmt die Schriftart der Zeile zur Anzeige von Text.</summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("Bestimmt die Schriftart der Zeile zur Anzeige von Text.")]
    public Font Font
    {
      get
      {
		    return this.vFont;
      }
      set
      {
        // The previous font is a clone owned by the row, so it is disposed here. The incoming font
        // is cloned again, so the row never disposes the caller's instance. Null just clears the
        // font.
        if (vFont != null)
        {
          vFont.Dispose();
          vFont = null;
        }
        if (value != null)
          vFont = (Font)value.Clone();
        this.Invalidate();
      }
    }
    
    public void ResetFont()
    {
      this.Font = null;
    }
   

    /// <summary>Bestimmt das Format zur Anzeige der Werte der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("Bestimmt das Format zur Anzeige der Werte der Zeile.")]
    public string FormatString
    {
      get
      {
		    return this.vFormatString;
      }
      set
      {
        if (value != vFormatString)
        {
          vFormatString = value;
          // Cell text depends on the format string, so every cell's text is reset.
          foreach (GridCell vCell in vCellList)
            vCell.ResetText();
          this.Invalidate();
        }
      }
    }    
    
    /// <summary>Bestimmt die Höhe der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(16)]
    [Description("Bestimmt die Höhe der Zeile.")]
    public int Height
    {
      get
      {
        // A hidden row reports height 0 while vHeight keeps its stored value.
        return this.Visible ? vHeight : 0;
      }
      set
      {    
        // Grid work happens only when the height really changes on a row that has a grid and a
        // real index. The stored value is updated in any case.
        bool vInv = (vHeight != value && vGrid != null && vRow != -1);
        this.vHeight = value;
        if (vInv)
        {
          vGrid.RowHeightChanged(Index);

          // Paint-Bereich invalidieren
          int vColCount = vGrid.Cols.Count;
          int vIndL = 0;
          int vIndR;

          int vScrX = vGrid.ClientRectangle.Width;

          // For a fixed row, the leading fixed columns are repainted, because they are not covered
          // by the scrolled range below.
          if (vFixed && vIndL < vColCount && vGrid.Cols[vIndL].Fixed)
            while (vIndL < vColCount && vGrid.Cols[vIndL].Fixed)
              vGrid.Cols[vIndL++].Invalidate();

          // Finds the first and last columns inside the visible horizontal span, from the scroll
          // offset to the offset plus the client width. Example: scroll 200 and width 500 give the
          // columns covering pixels 200 to 700.
          vIndL = vGrid.Cols.Search(vGrid.scrHorz.Value);
          vIndR = vGrid.Cols.Search(vGrid.scrHorz.Value + vScrX);
          for (int cl = vIndL; cl <= vIndR; cl++)
            if (vGrid.CellSpan || vGrid.Cols[cl].CellMerge)
              vGrid[cl, vRow].Invalidate();
          
          this.Invalidate();
        }
      }
    }

    public void ResetHeight()
    {
      // The default height is 16 for a detached row, otherwise the grid's PreferredRowHeight.
      // ShouldSerializeHeight below uses the same rule.
      if (vGrid == null)
        this.Height = 16;
      else
        this.Height = vGrid.PreferredRowHeight;
    }

    public bool ShouldSerializeHeight()
    {
      if (vGrid == null)
        return Height != 16;

      return Height != vGrid.PreferredRowHeight;
    }    

    /// <summary>Bestimmt für die Zellen der Zeile die Abstände vom Zellenrahmen zum 
    /// Inhalt.</summary>
    [Browsable(true)]
    [Category("Appearance")]
    [Description("Bestimmt für die Zellen der Zeile die Abstände vom Zellenrahmen zum " +
                 "Inhalt.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public GridCellPadding CellPadding
    {
      get
      {
        return vCellPadding;
      }
    }
    public virtual void ResetCellPadding()
    {
      // Padding is reset in place. The GridCellPadding instance created in Init stays owned by the
      // row.
      this.CellPadding.Reset();
    }
    public bool ShouldSerializeCellPadding()
    {
      // Serialized only when the padding differs from its own default.
      return !vCellPadding.IsDefault;
    }
      

    /// <summary>Bestimmt die horizontale Ausrichtung von Abbildungen in der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(eContentAlign.None)]
    [Description("Bestimmt die horizontale Ausrichtung von Abbildungen in der Zeile.")]
    public eContentAlign ImageAlignHorz
    {
      get
      {
        return vImageAlignHorz;
      }
      set
      {
        if (value != vImageAlignHorz)
        {
          vImageAlignHorz = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>Bestimmt die vertikale Ausrichtung von Abbildungen in der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(eContentAlign.None)]
    [Description("Bestimmt die vertikale Ausrichtung von Abbildungen in der Zeile.")]
    public eContentAlign ImageAlignVert
    {
      get
      {
        return vImageAlignVert;
      }
      set
      {
        if (value != vImageAlignVert)
        {
          vImageAlignVert = value;
          this.Invalidate();
        }
      }
    }    

    /// <summary>Der Name der Zeile</summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("Der Name der Zeile")]
    [Browsable(false)]
    virtual public string Name
    {
      get
      {
        // When the row is sited, the name lives on the Site. Otherwise it is kept in vName.
        return (this.DesignMode || this.Site != null ? this.Site.Name : vName);
      }
      set
      {
        // The old name is captured before the change so the grid's row collection can be given
        // both names.
        string       vOldName = this.Name;
        if (this.DesignMode || this.Site != null)
        {
          // When sited, the previous site name is kept in vName and the new name goes onto the
          // Site.
          vName = this.Site.Name;
          this.Site.Name = value;
        }
        else
          vName = value;
        
        // The grid's row collection is passed the row, the old name and the new name.
        if (vGrid != null)
          vGrid.Rows.NameChanged(this, vOldName, value);
      }
    }

    /// <summary>Liefert das Struktursteuerelement der Zeile.</summary>
    [Browsable(false)]
    public GridOutlineRow Outline
    {
      get
      {
        // Created on first access and owned by the row until Close disposes it.
        if (vOutline == null)
          vOutline = new GridOutlineRow(this);

        return vOutline;
      }
    }

    /// <summary>Bestimmt, ob die Spalte die Anzeige der Strukturknoten übernimmt.</summary>
    [Category("Behavior")]
    [DefaultValue(false)]
    [Description("Bestimmt, ob die Spalte die Anzeige der Strukturknoten übernimmt.")]
    public bool OutlineMode
    {
      get
      {
        return vOutlineMode;
      }
      set
      {
        if (vOutlineMode != value)
        {
          vOutlineMode = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>Liefert den Index der Zeile.</summary>
    [Browsable(false)]
    public int Row
    {
      get
      {
		    return this.vRow;
      }
    }

    /// <summary>Liefert einen Wert zurück, der angibt, ob die gesamte Zeile ausgewählt ist.
    /// </summary>
    [DefaultValue(false)]
    [Browsable(false)]
    public bool Selected
    {
      get
      {
		    // Detached rows, and rows in design mode, always report not selected.
		    if (vGrid == null || DesignMode)
          return false;

        // Fixed-column cells count as selected. Example: 10 cells, 2 fixed columns and 8 selected
        // cells give 8 + 2 >= 10, so the row is selected.
        return vSelCellCount + vGrid.FixedColCount >= Cells.Count;
      }
      set
      {
        if (vGrid != null)
        {
          // Every cell is set to the same state, and the row is then repainted once. A detached
          // row ignores the assignment.
          foreach(GridCell vCell in Cells)
            vCell.Selected = value;
          Invalidate();
        }
      }
    }

    /// <summary>Bestimmt die horizontale Ausrichtung von Text in der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(eContentAlign.None)]
    [Description("Bestimmt die horizontale Ausrichtung von Text in der Zeile.")]
    public eContentAlign StringAlignHorz
    {
      get
      {
        return vStringAlignHorz;
      }
      set
      {
        if (value != vStringAlignHorz)
        {
          vStringAlignHorz = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>Bestimmt die vertikale Ausrichtung von Text in der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(eContentAlign.None)]
    [Description("Bestimmt die vertikale Ausrichtung von Text in der Zeile.")]
    public eContentAlign StringAlignVert
    {
      get
      {
        return vStringAlignVert;
      }
      set
      {
        if (value != vStringAlignVert)
        {
          vStringAlignVert = value;
          this.Invalidate();
        }
      }
    }

  
    /// <summary>Bestimmt, wie gezeichneter Text verkürzt wird, wenn er über die Ränder
    /// der Zelle hinausreicht.</summary>
    [Category("Appearance")]
    [DefaultValue(StringTrimming.None)]
    [Description("Bestimmt, wie gezeichneter Text verkürzt wird, wenn er über die Ränder " + 
                 "der Zelle hinausreicht.")]
    public StringTrimming StringTrimming
    {
      get
      {
        return vStringTrimming;
      }
      set
      {
        if (vStringTrimming != value)
        {
          vStringTrimming = value;
          this.Invalidate();
        }
      }
    }

    /// <summary>Ermöglicht die Zuordnung von Benutzerdaten zur Zeile.</summary>
    [Browsable(false)]
    [DefaultValue(null)]
    public object Tag
    {
      get
      {
		    return this.vTag;
      }
      set
      {
        this.vTag = value;
      }
    }


    /// <summary>Bestimmt den Text für die ToolTip-Anzeige der Zeile.</summary>
    [Category("Appearance")]
    [DefaultValue(null)]
    [Description("Bestimmt den Text für die ToolTip-Anzeige der Zeile.")]
    public string ToolTipText
    {
      get
      {
		    return this.vToolTipText;
      }
      set
      {
        this.vToolTipText = value;
      }
    }


    /// <summary>Bestimmt die Sichtbarkeit der Zeile.</summary>
    [Category("Behavior")]
    [DefaultValue(true)]
    [Description("Bestimmt die Sichtbarkeit der Zeile.")]
    public bool Visible
    {
      get
      {
        // Visible only when no hide is pending on the counter.
        return vVisibleCount == 0;
      }
      set
      {
        if (vGrid != null)
        {
          // The Height getter returns 0 while the row is hidden, so comparing heights before and
          // after shows whether visibility actually changed.
          int vOldHeight = Height;
          // Example: a row hidden twice has counter 2; one show leaves 1, so it stays hidden and
          // the grid is not notified.
          if (value)
            vVisibleCount--;
          else
            vVisibleCount++;

          // Extra shows on a visible row cannot build up negative credit.
          if (vVisibleCount < 0)
            vVisibleCount = 0;

          if (vOldHeight != Height)
            vGrid.RowHeightChanged(Index);
        }
      }
    }

    #endregion Appearance

    /// <summary>Diese Methode zeichnet die Zeile neu.</summary>
    public void Invalidate()
    {
      // Requests are dropped when the row has no grid or the grid is disposing, so resets during
      // teardown do not reach a grid that is going away.
      if (vGrid != null && !vGrid.vDisposing)
        vGrid._InvalidateRow(vRow);
    }
     

		#region Color

    /// <summary>Bestimmt die Hintergrundfarbe der Zeile.</summary>
    [Category("Color")]
    [Description("Bestimmt die Hintergrundfarbe der Zeile.")]
    public Color BackColorCell
    {
      get
      {
		    return vBackColorCell;
      }
      set
      {
        // Colors are compared by value; Color.Empty stands for an unset row color.
        if (value != vBackColorCell)
        {
          vBackColorCell = value;
          Invalidate();
        }
      }
    }
    
    public void ResetBackColorCell()
    {
      // Resetting to Color.Empty marks the color as unset on this row, which also stops it from
      // being serialized.
      this.BackColorCell = Color.Empty;
    }

    internal bool ShouldSerializeBackColorCell()
    {
      // Serialized only when a color is actually set on the row.
      return this.BackColorCell != Color.Empty;
    }
    
    /// <summary>Bestimmt die zweite Hintergrundfarbe der Zellen für den Farbverlauf.
    /// </summary>
    [Category("Color")]
    [Description("Bestimmt die zweite Hintergrundfarbe der Zellen für den Farbverlauf.")]
    public Color BackColorCellGradient
    {
      get
      {
		    return vBackColorCellGradient;
      }
      set
      {
        if (value != vBackColorCellGradient)
        {
          vBackColorCellGradient = value;
          Invalidate();
        }
      }
    }    

    public void ResetBackColorCellGradient()
    {
      this.BackColorCellGradient = Color.Empty;
    }

    public bool ShouldSerializeBackColorCellGradient()
    {
      // Reads the field directly, with the same Color.Empty rule as the other colors.
      return this.vBackColorCellGradient != Color.Empty;
    }
    

    /// <summary>Bestimmt die Vordergrundfarbe (Textfarbe) der Zeile.</summary>
    [Category("Color")]
    [Description("Bestimmt die Vordergrundfarbe (Textfarbe) der Zeile.")]
    public Color ForeColorCell
    {
      get
      {
		    return vForeColorCell;
      }
      set
      {
        if (value != vForeColorCell)
        {
          vForeColorCell = value;
          Invalidate();
        }
      }
    }
    
    public void ResetForeColorCell()
    {
      this.ForeColorCell = Color.Empty;
    }

    internal bool ShouldSerializeForeColorCell()
    {
      return this.ForeColorCell != Color.Empty;
    }
    

    /// <summary>Bestimmt die Hintergrundfarbe der fixierten Zeilen.</summary>
    [Category("Color")]
    [Description("Bestimmt die Hintergrundfarbe der fixierten Zeilen.")]
    public Color BackColorFixed
    {
      get
      {
		    return vBackColorFixed;
      }
      set
      {
        // Fixed-row colors are stored separately from the normal cell colors and follow the same
        // unset rule.
        if (value != vBackColorFixed)
        {
          vBackColorFixed = value;
          Invalidate();
        }
      }
    }
    
    public void ResetBackColorFixed()
    {
      this.BackColorFixed = Color.Empty;
    }

    internal bool ShouldSerializeBackColorFixed()
    {
      return this.BackColorFixed != Color.Empty;
    }
    
    /// <summary>Bestimmt die zweite Hintergrundfarbe der fixierten Zellen für den 
    /// Farbverlauf.</summary>
    [Category("Color")]
    [Description("Bestimmt die zweite Hintergrundfarbe der fixierten Zellen für den " +
                 "Farbverlauf.")]
    public Color BackColorFixedGradient
    {
      get
      {
		    return vBackColorFixedGradient;
      }
      set
      {
        if (value != vBackColorFixedGradient)
        {
          vBackColorFixedGradient = value;
          Invalidate();
        }
      }
    }    

    public void ResetBackColorFixedGradient()
    {
      this.BackColorFixedGradient = Color.Empty;
    }

    public bool ShouldSerializeBackColorFixedGradient()
    {
      // Color.Empty means no second gradient color is set for fixed cells.
      return this.vBackColorFixedGradient != Color.Empty;
    }
    
    /// <summary>Bestimmt die Vordergrundfarbe (Textfarbe) der fixierten Zeilen.</summary>
    [Category("Color")]
    [Description("Bestimmt die Vordergrundfarbe (Textfarbe) der fixierten Zeilen.")]
    public Color ForeColorFixed
    {
      get
      {
		    return vForeColorFixed;
      }
      set
      {
        if (value != vForeColorFixed)
        {
          vForeColorFixed = value;
          Invalidate();
        }
      }
    }
    
    public void ResetForeColorFixed()
    {
      this.ForeColorFixed = Color.Empty;
    }

    internal bool ShouldSerializeForeColorFixed()
    {
      return this.ForeColorFixed != Color.Empty;
    }
    
    /// <summary>Bestimmt die Hintergrundgrundfarbe der fokusierten Zelle.</summary>
    [Category("Color")]
    [Description("Bestimmt die Hintergrundgrundfarbe der fokusierten Zelle.")]
    public Color BackColorFocus
    {
      get
      {
		    return this.vBackColorFocus;
      }
      set
      {
        // Focus colors are cleared by both Init and Close, like the other main colors.
        if (vBackColorFocus != value)
        {
          vBackColorFocus = value;
          Invalidate();
        }
      }
    }
    
    public void ResetBackColorFocus()
    {
      this.BackColorFocus = Color.Empty;
    }

    internal bool ShouldSerializeBackColorFocus()
    {
      return this.BackColorFocus != Color.Empty;
    }
    

    /// <summary>Bestimmt die Vordergrundgrundfarbe (Textfarbe) der fokusierten Zelle.
    /// </summary>
    [Category("Color")]
    [Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der fokusierten Zelle.")]
    public Color ForeColorFocus
    {
      get
      {
		    return this.vForeColorFocus;
      }
      set
      {
        if (vForeColorFocus != value)
        {
          vForeColorFocus = value;
          Invalidate();
        }
      }
    }

    public void ResetForeColorFocus()
    {
      this.ForeColorFocus = Color.Empty;
    }

    internal bool ShouldSerializeForeColorFocus()
    {
      return this.ForeColorFocus != Color.Empty;
    }
   
    /// <summary>Bestimmt die Hintergrundgrundfarbe der Zelle in der Zeile unter dem 
    /// Mauszeiger.</summary>
    [Category("Color")]
    [Description("Bestimmt die Hintergrundgrundfarbe der Zelle in der Zeile unter dem " +
                 "Mauszeiger.")]
    public Color BackColorHover
    {
      get
      {
		    return this.vBackColorHover;
      }
      set
      {
        // Hover colors are not cleared by Init or Close, unlike the cell, fixed, focus and
        // highlight colors.
        if (vBackColorHover != value)
        {
          vBackColorHover = value;
          Invalidate();
        }
      }
    }

    public void ResetBackColorHover()
    {
      this.BackColorHover = Color.Empty;
    }

    public bool ShouldSerializeBackColorHover()
    {
      return this.vBackColorHover != Color.Empty;
    }
    

    /// <summary>Bestimmt die Vordergrundgrundfarbe (Textfarbe) der Zelle unter dem 
    /// Mauszeiger.</summary>
    [Category("Color")]
    [Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der Zelle unter dem " +
                 "Mauszeiger.")]
    public Color ForeColorHover
    {
      get
      {
		    return this.vForeColorHover;
      }
      set
      {
        if (vForeColorHover != value)
        {
          vForeColorHover = value;
          Invalidate();
        }
      }
    }

    public void ResetForeColorHover()
    {
      this.ForeColorHover = Color.Empty;
    }

    public bool ShouldSerializeForeColorHover()
    {
      return this.vForeColorHover != Color.Empty;
    }
   
    /// <summary>Bestimmt die Hintergrundgrundfarbe der markierten Zeile.</summary>
    [Category("Color")]
    [Description("Bestimmt die Hintergrundgrundfarbe der markierten Zeile.")]
    public Color BackColorHighlight
    {
      get
      {
		    return this.vBackColorHighlight;
      }
      set
      {
        // Highlight colors follow the same compare, store, invalidate pattern and are reset in
        // Close.
        if (vBackColorHighlight != value)
        {
          vBackColorHighlight = value;
          Invalidate();
        }
      }
    }

    public void ResetBackColorHighlight()
    {
      this.BackColorHighlight = Color.Empty;
    }

    internal bool ShouldSerializeBackColorHighlight()
    {
      return this.BackColorHighlight != Color.Empty;
    }
    

    /// <summary>Bestimmt die Vordergrundgrundfarbe (Textfarbe) der markierten Zeile.</summary>
    [Category("Color")]
    [Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der markierten Zeile.")]
    public Color ForeColorHighlight
    {
      get
      {
		    return this.vForeColorHighlight;
      }
      set
      {
        if (vForeColorHighlight != value)
        {
          vForeColorHighlight = value;
          Invalidate();
        }
      }
    }

    public void ResetForeColorHighlight()
    {
      this.ForeColorHighlight = Color.Empty;
    }

    internal bool ShouldSerializeForeColorHighlight()
    {
      return this.ForeColorHighlight != Color.Empty;
    }

    
    /// <summary>Bestimmt die Farbe der Linien für die Strukturansicht in der Zeile</summary>
    [Category("Color")]
    [Description("Bestimmt die Farbe der Linien für die Strukturansicht in der Zeile")]
    public Color OutlineColor
    {
      get
      {
        return vOutlineColor;
      }
      set
      {
        // Outline line color. Color.Empty means unset, as for every other color.
        if (value != vOutlineColor)
        {
          vOutlineColor = value;
          Invalidate();
        }
      }
    }
    
    public void ResetOutlineColor()
    {
      this.OutlineColor = Color.Empty;
    }

    internal bool ShouldSerializeOutlineColor()
    {
      return OutlineColor != Color.Empty;
    }
    
    /// <summary>Bestimmt die Farbe der Rahmen für die Zellen der Zeile</summary>
    [Category("Color")]
    [Description("Bestimmt die Farbe der Rahmen für die Zellen der Zeile")]
    public Color CellFrameColor
    {
      get
      {
        return vCellFrameColor;
      }
      set
      {
        // Cell frame color. Init resets it to Color.Empty, and it is serialized only when
        // non-empty.
        if (value != vCellFrameColor)
        {
          vCellFrameColor = value;
          Invalidate();
        }
      }
    }
    
    public void ResetCellFrameColor()
    {
      this.CellFrameColor = Color.Empty;
    }

    internal bool ShouldSerializeCellFrameColor()
    {
      return this.CellFrameColor != Color.Empty;
    } 

    #endregion Color

    #endregion Public members
  }

}

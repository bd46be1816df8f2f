/*
 * Holds one grid column's settings (colors, font, alignment, padding, width, visibility, fixing,
 * sorting and outline state) and passes each change back to the owning Grid in vGrid. Most setters
 * store a value only when it differs and then call Invalidate, which asks the grid to redraw just
 * this column. Width, visibility and fixing go through ColWidthChanged instead, so the grid can
 * lay the columns out again. Visibility is a hide counter rather than a flag, so nested outline
 * levels can close and reopen columns without undoing each other. A column can live detached, with
 * vGrid null and width 80; Init(Grid, int) binds it to a grid and an index, and Close clears vGrid
 * again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dalneVia
{
  /// <summary>
  /// Only vGrid is marked NonSerialized, so a serialized column carries its own settings but not
  /// its grid.
  /// </summary>
  [Serializable]
  [DesignTimeVisible(false)]
  public class GridCol :  System.ComponentModel.Component, IComparable, iInvalidate
  {
    /// <summary>
    /// Colors start as Color.Empty, which every Reset and ShouldSerialize pair below treats as "not
    /// set on this column".
    /// </summary>
    Color vBackColorCell;
    Color vForeColorCell;
    Color vBackColorCellGradient;
    Color vBackColorFixed;
    Color vForeColorFixed;
    Color vBackColorFixedGradient;
    Color vBackColorFocus;
    Color vForeColorFocus;
    Color vBackColorHover;
    Color vForeColorHover;
    Color vBackColorHighlight;
    Color vForeColorHighlight;
    Color vOutlineColor;
    Color vCellFrameColor;
    /// <summary>
    /// Owning grid, null while detached. Many members check it before use, but Sort, Search and the
    /// indexers use it directly and need an attached column.
    /// </summary>
    [NonSerialized] internal Grid vGrid;
    int vVisibleColNo;
    /// <summary>
    /// Count of selected cells in this column; the Selected getter compares it with the number of
    /// non-fixed rows.
    /// </summary>
    internal int vSelCellCount;
    /// <summary>
    /// Hide counter: 0 means visible. Each Visible = false adds one and each Visible = true removes
    /// one, never going below 0.
    /// </summary>
    internal int vVisibleCount;
    bool vAutoNumber;
    eGradientMode vCellGradientMode;
    eDashStyle vCellFrameDashStyle;
    int vCellSpanID;
    bool vCellMerge;
    /// <summary>
    /// Column index in the grid. It is -1 until Init(Grid, int) sets a real index, and while it is
    /// -1 the Width setter leaves the grid alone.
    /// </summary>
    int vCol;
    internal ControlDisplayInfo vControlDisplayInfo;
    internal ControlEditInfo vControlEditInfo;
    Cursor vCursor;
    bool vFixed;
    eGradientMode vFixedGradientMode;
    Font vFont;
    string vFormatString;
    internal GridCellPadding vCellPadding;
    eContentAlign vImageAlignHorz;
    eContentAlign vImageAlignVert;
    string vName;
    GridOutlineCol vOutline;
    bool vOutlineMode;
    eDashStyle vOutlineDashStyle;
    /// <summary>
    /// Pixel position of the column; CompareTo measures against it.
    /// </summary>
    int vPixelPos;
    eSortDirection vSortDirection;
    eContentAlign vStringAlignHorz;
    eContentAlign vStringAlignVert;
    StringTrimming vStringTrimming;
    object vTag;
    string vToolTipText;
    int vWidth;
    int vWidthPercent;
    eWidthType vWidthType;

    /// <summary>
    /// Creates a detached column: vGrid is null, so ResetWidth inside Init yields 80 and no grid
    /// call is made.
    /// </summary>
    public GridCol() : base()
    {
      Init();
    }

    internal GridCol(Grid grd)
    {
      // Grid and index -1 are set before Init, so ResetWidth picks up the grid's
      // PreferredColWidth. The -1 index keeps the Width setter from notifying the grid about a
      // column that has no slot yet.
      Init(grd, -1);
      Init();
    }

    protected override void Dispose(bool disposing)
    {
      // Close runs only on explicit disposal because it touches managed objects: the font clone,
      // the display info, the outline and the grid.
      if (disposing) Close();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Restores appearance defaults: Empty colors, None alignments and styles, default cursor, null
    /// name, font and format. ResetWidth reads vGrid, so the grid must be assigned first if its
    /// preferred width is wanted.
    /// </summary>
    internal void Init()
    {
      vName = null;
      vFont = null;
      vFormatString = null;
      vVisibleCount = 0;
      ResetWidth();
      vWidthType = eWidthType.None;
      vCellSpanID = 0;
      vCellFrameDashStyle = eDashStyle.None;
      vOutlineDashStyle = eDashStyle.None;
      // A new padding object owned by this column replaces any earlier one, so padding values set
      // before Init are lost.
      vCellPadding = new GridCellPadding(this);
      vFixedGradientMode = vCellGradientMode = eGradientMode.None;
      vBackColorCell = vForeColorCell = vBackColorFixed = vForeColorFixed = vBackColorFocus = vForeColorFocus = vBackColorHighlight = vForeColorHighlight = vOutlineColor = vCellFrameColor = Color.Empty;
      vImageAlignVert = vImageAlignHorz = eContentAlign.None;
      vStringAlignVert = vStringAlignHorz = eContentAlign.None;
      vStringTrimming = StringTrimming.None;
      vSortDirection = eSortDirection.None;
      vCursor = Cursors.Default;
    }

    internal void Init(Grid grd, int cl)
    {
      vGrid = grd;
      vCol = cl;
    }

    /// <summary>
    /// Releases owned objects and resets colors and font. The resets still go through Invalidate,
    /// so they run while vGrid is still set and may notify the grid unless it is already disposing.
    /// </summary>
    void Close()
    {
      if (vControlDisplayInfo != null)
      {
        vControlDisplayInfo.Dispose();
        vControlDisplayInfo = null;
      }
      ResetBackColorCell();
      ResetForeColorCell();
      ResetBackColorFixed();
      ResetForeColorFixed();
      ResetBackColorHighlight();
      ResetForeColorHighlight();
      ResetBackColorFocus();
      ResetForeColorFocus();
      if (vOutline != null)
      {
        vOutline.Dispose();
        vOutline = null;
      }
      // Disposes the font clone the column owns; the font the caller passed in is left alone.
      ResetFont();
      vGrid = null;
    }

    /// <summary>
    /// Compares the pixel position with a boxed int: negative when the column starts left of it,
    /// zero at the same pixel, positive to the right. For example, PixelPos 100 against 80 gives
    /// 20. Any other argument type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj)
    {
      return vPixelPos - (int)obj;
    }

    internal Grid _Grid
    {
      get { return vGrid; }
      set { vGrid = value; }
    }

    internal int Index
    {
      get { return vCol; }
      set { vCol = value; }
    }

    internal int PixelPos
    {
      get { return vPixelPos; }
      set { vPixelPos = value; }
    }

    internal int VisibleColNo
    {
      get { return vVisibleColNo; }
      set { vVisibleColNo = value; }
    }

    internal int SelCellCount
    {
      get { return vSelCellCount; }
      set { vSelCellCount = value; }
    }

    /// <summary>
    /// Shows or hides this column's outline children: the run of directly following columns whose
    /// Outline.Level is greater than this column's. With levels 0,1,2,0 starting at the first
    /// column, the second and third change and the walk stops at the next level-0 column. Returns
    /// true when at least one column was changed.
    /// </summary>
    internal bool _HandleOutlineClick(eOutlineClickMode mode)
    {
      bool retval = false;
      int lev = Outline.Level;
      int tmpLev;
      int c = vCol;
      bool nextVisible;
      // The column to the right decides the current state, so the last column has no children and
      // returns false.
      if (c < vGrid.Cols.Count - 1)
      {
        nextVisible = vGrid.Cols[c + 1].Visible;
        // Turn picks Close when the first child is visible and Open otherwise, then recurses once
        // with that concrete mode.
        if (mode == eOutlineClickMode.Turn) // wenn Auto, dann umkehren
        {
          mode = nextVisible ? eOutlineClickMode.Close : eOutlineClickMode.Open;
          retval = _HandleOutlineClick(mode);
        }
        else  // Close oder Öffnen  
        {
          Outline._OpenCounter++;
          // Shift is read once here and applies to every child touched by this click.
          Keys keys = Control.ModifierKeys;
          for (int i = c + 1; i < vGrid.Cols.Count; i++)
          {
            GridCol col = vGrid.Cols[i];
            tmpLev = col.Outline.Level;
            if (tmpLev > lev)
            {
              switch (mode)
              {
                case eOutlineClickMode.Open:
                  // Without Shift, only one step of the hide counter is removed, so a child also
                  // hidden by a deeper closed level stays hidden. With Shift, the loop brings the
                  // counter down to zero and forces the child visible.
                  col.Visible = true;
                  if ((keys & Keys.Shift) == Keys.Shift)
                    while (!col.Visible) col.Visible = true;
                  retval = true;
                  break;
                case eOutlineClickMode.Close:
                  // Each close adds one to the counter, so nested closes stack. With Shift, the
                  // counter is raised to at least the child's own level; for example, a level-3
                  // child with counter 0 ends at 3.
                  col.Visible = false;
                  if ((keys & Keys.Shift) == Keys.Shift)
                    while (col.vVisibleCount < tmpLev) col.Visible = false;
                  retval = true;
                  // If the focus cell can no longer take focus, focus moves to this column in the
                  // same row.
                  if (!vGrid[vGrid.FocusCell].CanFocused)
                    vGrid.FocusCell = new Point(c, vGrid.FocusCell.Y);
                  break;
              }
            }
            else
              break;
          }
        }
      }
      return retval;
    }

    /// <summary>
    /// Toggle entry point: closes the children when the first one is visible and opens them
    /// otherwise.
    /// </summary>
    internal void _HandleOutlineClick()
    {
      _HandleOutlineClick(eOutlineClickMode.Turn);
    }

    /// <summary>
    /// Sorts the rows below the fixed ones by this column; asking for the current direction does
    /// nothing. Every column's direction is cleared first so that only this one reports a sort. The
    /// rows are then sorted from FixedRowCount and passed to DrawSort with the direction.
    /// Afterwards, row heights are recomputed from row 0 and the whole grid is repainted.
    /// </summary>
    public void Sort(eSortDirection dir)
    {
      if (vSortDirection != dir)
      {
        int rowstart = vGrid.FixedRowCount;
        int i;
        int colCount = vGrid.Cols.Count;
        GridSortEntry sort = new GridSortEntry(null);

        for (i = 0; i < colCount; i++)
          vGrid.Cols[i].vSortDirection = eSortDirection.None;
        vSortDirection = dir;
        sort.SortByColumn(vGrid, vCol, rowstart, 0);
        sort.DrawSort(vGrid, ref rowstart, dir);
        vGrid.RowHeightChanged(0);
        vGrid.Invalidate();
      }
    }

    [Browsable(false)]
    public eSortDirection SortDirection
    {
      get { return vSortDirection; }
    }

    /// <summary>
    /// Searches from the first non-fixed row.
    /// </summary>
    public GridRow Search(object obj)
    {
      return Search(obj, vGrid.FixedRowCount);
    }

    /// <summary>
    /// Returns the first row at or after startRow whose cell in this column is non-null and Equals
    /// obj, or null if there is none. startRow equal to the row count is accepted and gives null;
    /// anything outside 0..Rows.Count throws. Cells holding null are skipped.
    /// </summary>
    public GridRow Search(object obj, int startRow)
    {
      GridRow retval = null;
      int rc = vGrid.Rows.Count;
      if ((startRow < 0) || (startRow > rc))
        throw new ArgumentException();
      for (int i = startRow; i < rc; i++)
      {
        if (vGrid.Rows[i].Cells[vCol].Value != null && vGrid.Rows[i].Cells[vCol].Value.Equals(obj))
        {
          retval = vGrid.Rows[i];
          break;
        }
      }
      return retval;
    }

    /// <summary>
    /// Cell of this column in row rowIndex; an index outside 0..Rows.Count-1 throws
    /// ArgumentException.
    /// </summary>
    [Browsable(false)]
    public GridCell this[int rowIndex]
    {
      get
      {
        if ((rowIndex < 0) || (rowIndex >= vGrid.Rows.Count))
          throw new ArgumentException();
        return vGrid.Rows[rowIndex].Cells[vCol];
      }
    }

    /// <summary>
    /// Looking up the row by key is left to Rows[rowKey]; this indexer only picks out this column's
    /// cell.
    /// </summary>
    [Browsable(false)]
    public GridCell this[string rowKey]
    {
      get { return vGrid.Rows[rowKey].Cells[vCol]; }
    }

    /// <summary>
    /// A change makes every row's cell in this column refresh its text, fixed rows included, so the
    /// shown text follows the new mode immediately.
    /// </summary>
    [DefaultValue(false), Category("Behavior")]
    [Description("Die Zellen dieser Spalte bestimmen ihren Inhalt über einen Zeilenzähler.")]
    public bool AutoNumber
    {
      get { return vAutoNumber; }
      set
      {
        if (vAutoNumber != value)
        {
          vAutoNumber = value;
          if (_Grid != null)
          {
            foreach (GridRow row in _Grid.Rows)
              row.Cells[Index].TextRefresh();
          }
        }
      }
    }

    [Description("Bestimmt das Linienmuster, mit dem die Zellenrahmen der Spalte gezeichnet werden.")]
    [DefaultValue(eDashStyle.None), Category("Appearance")]
    public eDashStyle CellFrameDashStyle
    {
      get { return vCellFrameDashStyle; }
      set
      {
        if (vCellFrameDashStyle != value)
        {
          vCellFrameDashStyle = value;
          Invalidate();
        }
      }
    }

    public void ResetCellFrameDashStyle()
    {
      CellFrameDashStyle = eDashStyle.None;
    }

    [Description("Bestimmt die Richtung des Farbverlaufs der Zellen des Steuerelements."), Category("Appearance"), DefaultValue(eGradientMode.None)]
    public eGradientMode CellGradientMode
    {
      get { return vCellGradientMode; }
      set
      {
        if (value != vCellGradientMode)
        {
          vCellGradientMode = value;
          Invalidate();
        }
      }
    }

    [Description("Bestimmt das Linienmuster, mit dem die Strukturlinien der Spalte gezeichnet werden."), Category("Appearance"), DefaultValue(eDashStyle.None)]
    public eDashStyle OutlineDashStyle
    {
      get { return vOutlineDashStyle; }
      set
      {
        if (vOutlineDashStyle != value)
        {
          vOutlineDashStyle = value;
          Invalidate();
        }
      }
    }

    public void ResetOutlineDashStyle()
    {
      OutlineDashStyle = eDashStyle.None;
    }

    /// <summary>
    /// Unlike the plain appearance setters, a change goes to CellSpanChange on the grid rather than
    /// to a column repaint.
    /// </summary>
    [Description("Bestimmt, ob die Zellen der Spalte den Platz der nebenstehenden, leeren Zellen zur Darstellung nutzen"), Category("Appearance"), DefaultValue(0)]
    public int CellSpanID
    {
      get { return vCellSpanID; }
      set
      {
        if (vCellSpanID != value)
        {
          vCellSpanID = value;
          if (vGrid != null) vGrid.CellSpanChange();
        }
      }
    }

    [Description("Bestimmt, wie sich gezeichneter Text mit Nachbarzellen mit gleichen Inhalt verbinden."), Category("Appearance"), DefaultValue(false)]
    public bool CellMerge
    {
      get { return vCellMerge; }
      set
      {
        if (value != vCellMerge)
        {
          vCellMerge = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// Read-only: the padding object is created in Init with this column as owner and is changed in
    /// place. That is why the designer serializes its content instead of replacing it.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [Description("Bestimmt für die Zellen der Spalte die Abstände vom Zellenrahmen zum Inhalt."), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), Category("Appearance")]
    public GridCellPadding CellPadding
    {
      get { return vCellPadding; }
    }

    public virtual void ResetCellPadding()
    {
      CellPadding.Reset();
    }

    /// <summary>
    /// Padding is written only when it differs from its defaults.
    /// </summary>
    public bool ShouldSerializeCellPadding()
    {
      return !vCellPadding.IsDefault;
    }

    [Browsable(false)]
    public int Column
    {
      get { return vCol; }
    }

    /// <summary>
    /// Created on first access with whatever grid the column has at that moment, possibly none;
    /// Close disposes it and clears the field.
    /// </summary>
    [Category("Behavior"), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true), Description("Bestimmt das Steuerelement für die grafische Anzeige der Zelleninhalte dieser Spalte.")]
    public ControlDisplayInfo ControlDisplayInfo
    {
      get
      {
        if (vControlDisplayInfo == null)
          vControlDisplayInfo = new ControlDisplayInfo(vGrid);
        return vControlDisplayInfo;
      }
    }

    /// <summary>
    /// Created on first access from _Grid, which is the same vGrid used by ControlDisplayInfo.
    /// </summary>
    public ControlEditInfo ControlEditInfo
    {
      get
      {
        if (vControlEditInfo == null)
          vControlEditInfo =
                new ControlEditInfo(_Grid);
        return vControlEditInfo;
      }
    }

    /// <summary>
    /// Every assignment first falls back to Cursors.Default, so assigning null leaves the default
    /// cursor rather than null.
    /// </summary>
    [Category("Appearance"), Description("Bestimmt den Cursor, der angezeigt wird, wenn sich der Mauszeiger über der Spalte befindet."), Browsable(true)]
    public Cursor Cursor
    {
      get { return vCursor; }
      set
      {
        if (vCursor != null)
        {
          vCursor = Cursors.Default;
        }
        if (value != null) vCursor = value;
      }
    }

    public void ResetCursor()
    {
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Compares by reference against the shared Cursors.Default instance.
    /// </summary>
    internal bool ShouldSerializeCursor()
    {
      return vCursor != Cursors.Default;
    }

    /// <summary>
    /// Fixed columns are kept as one leading run. Fixing this column fixes every column before it.
    /// Any change then clears Fixed on the run of fixed columns directly after this one, so nothing
    /// to its right stays fixed. Setting the value it already has does nothing.
    /// </summary>
    [Description("Bestimmt, ob die Spalte fixiert ist"), Category("Behavior"), DefaultValue(false)]
    public bool Fixed
    {
      get { return vFixed; }
      set
      {
        if (vFixed != value)
        {
          int i = Index + 1;
          vFixed = value;
          if (vGrid != null)
          {
            if (vFixed)
            {
              i = 0;
              for (; i <= Index; i++)
                vGrid.Cols[i].Fixed = true;
            }
            while (i < vGrid.Cols.Count && vGrid.Cols[i].Fixed)
              vGrid.Cols[i++].Fixed = false;
            vGrid.ColWidthChanged(Index);
            // Focus must not rest in a fixed column. It moves to the first non-fixed column in the
            // same row, or to (-1,-1) when every column is fixed.
            if (vGrid.FocusCell.X < vGrid.FixedColCount)
              if (vGrid.Cols.Count - vGrid.FixedColCount > 0)
                vGrid.SetFocusCell(new Point(vGrid.FixedColCount, vGrid.FocusCell.Y));
              else
                vGrid.SetFocusCell(new Point(-1, -1));
            Invalidate();
          }
        }
      }
    }

    [DefaultValue(eGradientMode.None), Description("Bestimmt die Richtung des Farbverlaufs der Zellen der Zeile."), Category("Appearance")]
    public eGradientMode FixedGradientMode
    {
      get { return vFixedGradientMode; }
      set
      {
        if (value != vFixedGradientMode)
        {
          vFixedGradientMode = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// The column stores its own clone, so the caller still owns the font it passed. The previous
    /// clone is disposed on every assignment, even when the same font is set again, and null just
    /// clears it. A repaint follows every assignment.
    /// </summary>
    [DefaultValue(null), Category("Appearance"), Description("Bestimmt die Schriftart der Spalte zur Anzeige von Text.")]
    public Font Font
    {
      get { return vFont; }
      set
      {
        if (vFont != null)
        {
          vFont.Dispose();
          vFont = null;
        }
        if (value != null)
          vFont = (Font)value.Clone();
        Invalidate();
      }
    }

    public void ResetFont()
    {
      Font = null;
    }

    /// <summary>
    /// Each row's cell in this column has its text reset so that it is formatted again with the new
    /// string.
    /// </summary>
    [Category("Appearance"), DefaultValue(null), Description("Bestimmt das Format zur Anzeige der Werte der Spalte.")]
    public string FormatString
    {
      get { return vFormatString; }
      set
      {
        if (value != vFormatString)
        {
          vFormatString = value;
          if (_Grid != null)
          {
            foreach (GridRow row in _Grid.Rows)
              row.Cells[Index].ResetText();
          }
          Invalidate();
        }
      }
    }

    [Category("Appearance"), Description("Bestimmt die horizontale Ausrichtung von Abbildungen in der Zeile."), DefaultValue(eContentAlign.None)]
    public eContentAlign ImageAlignHorz
    {
      get { return vImageAlignHorz; }
      set
      {
        if (value != vImageAlignHorz)
        {
          vImageAlignHorz = value;
          Invalidate();
        }
      }
    }

    [DefaultValue(eContentAlign.None), Category("Appearance"), Description("Bestimmt die vertikale Ausrichtung von Abbildungen in der Zeile.")]
    public eContentAlign ImageAlignVert
    {
      get { return vImageAlignVert; }
      set
      {
        if (value != vImageAlignVert)
        {
          vImageAlignVert = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// When sited, the site holds the name: the getter returns Site.Name, and the setter keeps the
    /// previous site name in vName before renaming the site. Otherwise vName is the name. In both
    /// cases the column collection receives the old and new name.
    /// </summary>
    [Category("Appearance"), Description("Der Name der Spalte")]
    [BrowsableAttribute(false)]
    [DefaultValue(null)]
    public virtual string Name
    {
      get
      {
        return DesignMode || Site != null ? Site.Name : vName;
      }
      set
      {
        string oldname = Name;
        if (DesignMode || Site != null)
        {
          vName = Site.Name;
          Site.Name = value;
        }
        else
          vName = value;
        if (vGrid != null) vGrid.Cols.NameChanged(this, oldname, value);
      }
    }

    /// <summary>
    /// Always true, so the name is written even when it is null.
    /// </summary>
    internal bool ShouldSerializeName()
    {
      return true;
    }

    /// <summary>
    /// Created on first access. _HandleOutlineClick reads Level from this column and from each
    /// following one, so every column it visits gets an outline object.
    /// </summary>
    [Browsable(false)]
    public GridOutlineCol Outline
    {
      get
      {
        if (vOutline == null)
          vOutline = new GridOutlineCol(this);
        return vOutline;
      }
    }

    [Category("Behavior"), DefaultValue(false), Description("Bestimmt, ob die Spalte die Anzeige der Strukturknoten übernimmt.")]
    public bool OutlineMode
    {
      get { return vOutlineMode; }
      set
      {
        if (vOutlineMode != value)
        {
          vOutlineMode = value;
          Invalidate();
        }
      }
    }

    /// <summary>
    /// True when the selected cells cover all non-fixed rows. For example, with 10 rows and 1
    /// fixed, vSelCellCount must reach 9, since 9 + 1 &gt;= 10. Always false when detached or in
    /// design mode. The setter marks every row's cell in the column, fixed rows included, working
    /// up from the last row.
    /// </summary>
    [DefaultValue(false), Browsable(false)]
    public bool Selected
    {
      get
      {
        if (vGrid == null || DesignMode)
          return false;
        else
          return vSelCellCount + vGrid.FixedRowCount >= vGrid.Rows.Count;
      }
      set
      {
        int i;
        if (vGrid != null)
        {
          for (i = vGrid.Rows.Count - 1; i >= 0; i--)
            vGrid[vCol, i].Selected = value;
          Invalidate();
        }
      }
    }

    [DefaultValue(eContentAlign.None), Category("Appearance"), Description("Bestimmt die horizontale Ausrichtung von Text in der Spalte.")]
    public eContentAlign StringAlignHorz
    {
      get { return vStringAlignHorz; }
      set
      {
        if (value != vStringAlignHorz)
        {
          vStringAlignHorz = value;
          Invalidate();
        }
      }
    }

    [DefaultValue(eContentAlign.None), Category("Appearance"), Description("Bestimmt die vertikale Ausrichtung von Text in der Spalte.")]
    public eContentAlign StringAlignVert
    {
      get { return vStringAlignVert; }
      set
      {
        if (value != vStringAlignVert)
        {
          vStringAlignVert = value;
          Invalidate();
        }
      }
    }

    [Category("Appearance"), Description("Bestimmt, wie gezeichneter Text verkürzt wird, wenn er über die Ränder der Zelle hinausreicht."), DefaultValue(StringTrimming.None)]
    public StringTrimming StringTrimming
    {
      get { return vStringTrimming; }
      set
      {
        if (vStringTrimming != value)
        {
          vStringTrimming = value;
          Invalidate();
        }
      }
    }

    [DefaultValue(null), Browsable(false)]
    public object Tag
    {
      get { return vTag; }
      set { vTag = value; }
    }

    [Description("Bestimmt den Text für die ToolTip-Anzeige der Spalte."), DefaultValue(null), Category("Appearance")]
    public string ToolTipText
    {
      get { return vToolTipText; }
      set { vToolTipText = value; }
    }

    /// <summary>
    /// The column is visible only while the hide counter is 0, and the setter does nothing without
    /// a grid. It compares Width before and after, and Width is 0 while hidden. The grid is told
    /// only when that changes, so hiding an already hidden column, or toggling one whose stored
    /// width is 0, causes no relayout.
    /// </summary>
    [Description("Bestimmt die Sichtbarkeit der Spalte."), Category("Behavior"), DefaultValue(true)]
    public bool Visible
    {
      get { return vVisibleCount == 0; }
      set
      {
        if (vGrid != null)
        {
          int i = Width;
          if (value)
            vVisibleCount--;
          else
            vVisibleCount++;
          if (vVisibleCount < 0)
            vVisibleCount = 0;
          if (i != Width && vGrid != null)
          {
            vGrid.ColWidthChanged(Index);
            Invalidate();
          }
        }
      }
    }

    /// <summary>
    /// The stored width survives hiding, but the getter reports 0 while the column is hidden. The
    /// setter decides before storing whether the grid must be told: only for a changed value, an
    /// attached grid and a real index.
    /// </summary>
    [Category("Behavior"), Description("Bestimmt die Breite der Zeile.")]
    public int Width
    {
      get
      {
        if (Visible)
          return vWidth;
        else
          return 0;
      }
      set
      {
        bool inv = (vWidth != value && vGrid != null && vCol != -1);
        vWidth = value;
        if (inv)
        {
          int i;
          int rccount;
          // BeginUpdate and EndUpdate enclose all of the relayout and repaint calls below.
          vGrid.BeginUpdate();
          vGrid.ColWidthChanged(Index);
          if (DesignMode)
            vGrid.ResizeColumns(true);
          rccount = vGrid.Rows.Count;
          i = 0;
          // For a fixed column, the leading run of fixed rows is repainted too; the loop stops at
          // the first non-fixed row.
          if (vFixed)
            while (i < rccount && vGrid.Rows[i].Fixed)
              vGrid.Rows[i++].Invalidate();
          i = 0;
          rccount = vGrid.Rows.Count - 1;
          // Every cell in the column recomputes its span area for the new width, but it is
          // repainted here only when the grid uses cell spanning or its row merges cells.
          for (; i <= rccount; i++)
          {
            vGrid[vCol, i].SpanArea();
            if (vGrid.CellSpan || vGrid.Rows[i].CellMerge)
              vGrid[vCol, i].Invalidate();
          }

          Invalidate();
          vGrid.EndUpdate();
        }
      }
    }

    /// <summary>
    /// 80 is the width for a detached column; an attached column uses the grid's PreferredColWidth.
    /// ShouldSerializeWidth uses the same two defaults.
    /// </summary>
    public void ResetWidth()
    {
      Width = vGrid == null ? 80 : vGrid.PreferredColWidth;
    }

    /// <summary>
    /// Width is written only for columns without a WidthType, and only when it differs from the
    /// value ResetWidth would give.
    /// </summary>
    internal bool ShouldSerializeWidth()
    {
      if (vGrid == null)
        return Width != 80 && WidthType == eWidthType.None;
      else
        return Width != vGrid.PreferredColWidth && WidthType == eWidthType.None;
    }

    /// <summary>
    /// A change only sets the grid's vTmpMustResize flag and repaints the grid; no width is
    /// computed here. A hidden or detached column does not set the flag.
    /// </summary>
    [DefaultValue(0), Category("Behavior"), Description("Bestimmt die berechnete Spaltebreite als Prozentwert relativ zur Gesamtbreite")]
    public int WidthPercent
    {
      get { return vWidthPercent; }
      set
      {
        if (vWidthPercent != value)
        {
          vWidthPercent = value;
          if (Visible && vGrid != null)
          {
            vGrid.vTmpMustResize = true;
            vGrid.Invalidate();
          }
        }
      }
    }

    [DefaultValue(eWidthType.None), Category("Behavior"), Description("Bestimmt den Typ der Spaltenbreite")]
    public eWidthType WidthType
    {
      get { return vWidthType; }
      set
      {
        if (vWidthType != value)
        {
          vWidthType = value;
          if (Visible && vGrid != null)
          {
            vGrid.vTmpMustResize = true;
            vGrid.Invalidate();
          }
        }
      }
    }

    /// <summary>
    /// Each color below follows the same pattern: a changed value repaints the column, and Reset
    /// and ShouldSerialize treat Color.Empty as the default.
    /// </summary>
    [Category("Color"), Description("Bestimmt die Hintergrundfarbe der Spalte.")]
    public Color BackColorCell
    {
      get { return vBackColorCell; }
      set
      {
        if (value != vBackColorCell)
        {
          vBackColorCell = value;
          Invalidate();
        }
      }
    }

    public void ResetBackColorCell()
    {
      BackColorCell = Color.Empty;
    }

    internal bool ShouldSerializeBackColorCell()
    {
      return BackColorCell != Color.Empty;
    }

    [Category("Color"), Description("Bestimmt die zweite Hintergrundfarbe der Zellen für den Farbverlauf.")]
    public Color BackColorCellGradient
    {
      get { return vBackColorCellGradient; }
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
      BackColorCellGradient = Color.Empty;
    }

    public bool ShouldSerializeBackColorCellGradient()
    {
      return vBackColorCellGradient != Color.Empty;
    }

    [Description("Bestimmt die Vordergrundfarbe (Textfarbe) der Spalte."), Category("Color")]
    public Color ForeColorCell
    {
      get { return vForeColorCell; }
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
      ForeColorCell = Color.Empty;
    }

    internal bool ShouldSerializeForeColorCell()
    {
      return ForeColorCell != Color.Empty;
    }

    [Category("Color"), Description("Bestimmt die Hintergrundfarbe der fixierten Spalten.")]
    public Color BackColorFixed
    {
      get { return vBackColorFixed; }
      set
      {
        if (value != vBackColorFixed)
        {
          vBackColorFixed = value;
          Invalidate();
        }
      }
    }

    public void ResetBackColorFixed()
    {
      BackColorFixed = Color.Empty;
    }

    internal bool ShouldSerializeBackColorFixed()
    {
      return BackColorFixed != Color.Empty;
    }

    [Category("Color"), Description("Bestimmt die zweite Hintergrundfarbe der fixierten Zellen für den Farbverlauf.")]
    public Color BackColorFixedGradient
    {
      get { return vBackColorFixedGradient; }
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
      BackColorFixedGradient = Color.Empty;
    }

    public bool ShouldSerializeBackColorFixedGradient()
    {
      return vBackColorFixedGradient != Color.Empty;
    }

    [Category("Color"), Description("Bestimmt die Vordergrundfarbe (Textfarbe) der fixierten Spalte.")]
    public Color ForeColorFixed
    {
      get { return vForeColorFixed; }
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
      ForeColorFixed = Color.Empty;
    }

    internal bool ShouldSerializeForeColorFixed()
    {
      return ForeColorFixed != Color.Empty;
    }

    [Category("Color"), Description("Bestimmt die Hintergrundgrundfarbe der fokusierten Zelle.")]
    public Color BackColorFocus
    {
      get { return vBackColorFocus; }
      set
      {
        if (value != vBackColorFocus)
        {
          vBackColorFocus = value;
          Invalidate();
        }
      }
    }

    public void ResetBackColorFocus()
    {
      BackColorFocus = Color.Empty;
    }

    internal bool ShouldSerializeBackColorFocus()
    {
      return BackColorFocus != Color.Empty;
    }

    [Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der fokusierten Zelle."), Category("Color")]
    public Color ForeColorFocus
    {
      get { return vForeColorFocus; }
      set
      {
        if (value != vForeColorFocus)
        {
          vForeColorFocus = value;
          Invalidate();
        }
      }
    }

    public void ResetForeColorFocus()
    {
      ForeColorFocus = Color.Empty;
    }

    internal bool ShouldSerializeForeColorFocus()
    {
      return ForeColorFocus != Color.Empty;
    }

    [Description("Bestimmt die Hintergrundgrundfarbe der Zelle unter dem Mauszeiger."), Category("Color")]
    public Color BackColorHover
    {
      get { return vBackColorHover; }
      set
      {
        if (value != vBackColorHover)
        {
          vBackColorHover = value;
          Invalidate();
        }
      }
    }

    public void ResetBackColorHover()
    {
      BackColorHover = Color.Empty;
    }

    public bool ShouldSerializeBackColorHover()
    {
      return vBackColorHover != Color.Empty;
    }

    [Category("Color"), Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der Zelle unter dem Mauszeiger.")]
    public Color ForeColorHover
    {
      get { return vForeColorHover; }
      set
      {
        if (value != vForeColorHover)
        {
          vForeColorHover = value;
          Invalidate();
        }
      }
    }

    public void ResetForeColorHover()
    {
      ForeColorHover = Color.Empty;
    }

    public bool ShouldSerializeForeColorHover()
    {
      return vForeColorHover != Color.Empty;
    }

    [Category("Color"), Description("Bestimmt die Hintergrundgrundfarbe der markierten Spalte.")]
    public Color BackColorHighlight
    {
      get { return vBackColorHighlight; }
      set
      {
        if (value != vBackColorHighlight)
        {
          vBackColorHighlight = value;
          Invalidate();
        }
      }
    }

    public void ResetBackColorHighlight()
    {
      BackColorHighlight = Color.Empty;
    }

    internal bool ShouldSerializeBackColorHighlight()
    {
      return BackColorHighlight != Color.Empty;
    }

    [Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der markierten Spalte."), Category("Color")]
    public Color ForeColorHighlight
    {
      get { return vForeColorHighlight; }
      set
      {
        if (value != vForeColorHighlight)
        {
          vForeColorHighlight = value;
          Invalidate();
        }
      }
    }

    public void ResetForeColorHighlight()
    {
      ForeColorHighlight = Color.Empty;
    }

    internal bool ShouldSerializeForeColorHighlight()
    {
      return ForeColorHighlight != Color.Empty;
    }

    [Description("Bestimmt die Farbe der Linien für die Strukturansicht in der Spalte"), Category("Color")]
    public Color OutlineColor
    {
      get { return vOutlineColor; }
      set
      {
        if (value != vOutlineColor)
        {
          vOutlineColor = value;
          Invalidate();
        }
      }
    }

    public void ResetOutlineColor()
    {
      OutlineColor = Color.Empty;
    }

    internal bool ShouldSerializeOutlineColor()
    {
      return OutlineColor != Color.Empty;
    }

    [Description("Bestimmt die Farbe der Rahmen für die Zellen der Spalte."), Category("Color")]
    public Color CellFrameColor
    {
      get { return vCellFrameColor; }
      set
      {
        if (value != vCellFrameColor)
        {
          vCellFrameColor = value;
          Invalidate();
        }
      }
    }

    public void ResetCellFrameColor()
    {
      CellFrameColor = Color.Empty;
    }

    internal bool ShouldSerializeCellFrameColor()
    {
      return CellFrameColor != Color.Empty;
    }

    /// <summary>
    /// Asks the grid to redraw this column by index. It does nothing when detached or while the
    /// grid is disposing, which lets the resets in Close run during teardown.
    /// </summary>
    public void Invalidate()
    {
      if (vGrid != null && !vGrid.vDisposing)
        vGrid._InvalidateCol(vCol);
    }
  }
}

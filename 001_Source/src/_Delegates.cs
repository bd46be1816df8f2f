/*
 * Declares delegate signatures for before and after notifications of collapse, expand, column
 * move, column size, column sort, row move, row size and selection change, plus one for after a
 * cell edit. Each delegate receives the sender and its own event-args type.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace dalneVia
{
  #region Delegates

  /// <summary>
  /// After delegates come first, in alphabetical order of the operation.
  /// </summary>
  public delegate void OnAfterCollapse(object sender , AfterCollapseEventArgs e);
  public delegate void OnAfterColumnMove(object sender , AfterColumnMoveEventArgs e);
  public delegate void OnAfterColumnSize(object sender , AfterColumnSizeEventArgs e);
  public delegate void OnAfterColumnSort(object sender , AfterColumnSortEventArgs e);
  public delegate void OnAfterExpand(object sender , AfterExpandEventArgs e);
  public delegate void OnAfterRowMove(object sender , AfterRowMoveEventArgs e);
  public delegate void OnAfterRowSize(object sender , AfterRowSizeEventArgs e);
  public delegate void OnAfterSelectionChange(object sender , AfterSelectionChangeEventArgs e);
  /// <summary>
  /// The Before delegates take args types that are separate from those of the matching After
  /// delegates.
  /// </summary>
  public delegate void OnBeforeCollapse(object sender , BeforeCollapseEventArgs e);
  public delegate void OnBeforeColumnMove(object sender, BeforeColumnMoveEventArgs e);
  public delegate void OnBeforeColumnSize(object sender , BeforeColumnSizeEventArgs e);
  public delegate void OnBeforeColumnSort(object sender , BeforeColumnSortEventArgs e);
  public delegate void OnBeforeExpand(object sender , BeforeExpandEventArgs e);
  public delegate void OnBeforeRowMove(object sender , BeforeRowMoveEventArgs e);
  public delegate void OnBeforeRowSize(object sender , BeforeRowSizeEventArgs e);
  public delegate void OnBeforeSelectionChange(object sender, BeforeSelectionChangeEventArgs e);
  public delegate void OnCellAfterEdit(object sender , CellAfterEditEventArgs e);

 
  #endregion Delegates
}

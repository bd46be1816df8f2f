namespace dalneVia
{
    /// <summary>
    /// Specifies the grid element be winch a MouseTest performed and was successful
    /// </summary>
    public enum eHitTestType
    {
        /// <summary>
        /// none of the grid elements
        /// </summary>
        None = 0,
        /// <summary>
        /// These are plain values following None, so a hit test result names exactly one element.
        /// </summary>
        Cell = 1,
        FixedColumn = 2,
        FixedRow = 3,
        ColumnResize = 4,
        RowResize = 5,
        Background = 6,
        OutlineRect = 7,
    }
}

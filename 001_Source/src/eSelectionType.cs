namespace dalneVia
{
    /// <summary>
    /// Specifies which part of the grid will be selected if a user selects a cell with the mouse.
    /// </summary>
    public enum eSelectionType
    {
        /// <summary>
        /// The grid does not offer an way to select a cell or cells using the mouse at all.
        /// </summary>
        None = 0,
        /// <summary>
        /// The entire row will be selected.
        /// </summary>
        Row = 1,
        /// <summary>
        /// The entire column will be selected.
        /// </summary>
        Column = 2,
        /// <summary>
        /// The second row will be selected
        /// </summary>
        RowLine = 3,
        /// <summary>
        /// The second column will be selected
        /// </summary>
        ColumnLine = 4,
        /// <summary>
        /// Only single cells can be selected
        /// </summary>
        Single = 5,
        /// <summary>
        /// All cells can be selected.
        /// </summary>
        Free = 6
    }
}

namespace dalneVia
{
    /// <summary>
    /// Represents the grid behaviroue after the mouse button is pressed
    /// </summary>
    internal enum eMouseMode
    {
        /// <summary>
        /// None is 0, so a new field means no mouse action. The values are not flags, so a field
        /// holds one mode at a time.
        /// </summary>
        None = 0,
        /// <summary>
        /// Mouse is in selection mode
        /// </summary>
        Selection = 1,
        /// <summary>
        /// Mouse is in column resize mode
        /// </summary>
        ColumnSizing = 2,
        /// <summary>
        /// Mouse is in column moving mode
        /// </summary>
        ColumnMoving = 3,
        /// <summary>
        /// Mouse is in row resize mode
        /// </summary>
        RowSizing = 4,
        /// <summary>
        /// Mouse is in row moving mode
        /// </summary>
        RowMoving = 5,
        /// <summary>
        /// Mouse is in outline sizing mode
        /// </summary>
        Outline = 6
    }
}

namespace dalneVia
{
    /// <summary>
    /// specifies if the entire row (or column) should be highlighted at any time or only if the grid has the focus or a cell within this row (or column) has 
    /// the focus.
    /// </summary>
    public enum eHighlight
    {
        /// <summary>
        /// The entire row (column) will never be highlighted. The focus cell alone will be highlighted
        /// </summary>
        None = 0,
        /// <summary>
        /// The entire row (column) will be highlighted only if the grid has the focus, or a cell within this row (column) has the focus
        /// </summary>
        Focused = 1,
        /// <summary>
        /// The entire row (column) will always be highlighted
        /// </summary>
        Always = 2
    }
}

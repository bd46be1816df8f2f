namespace dalneVia
{
    /// <summary>
    /// Specifies the scrolling behaviour of the grid
    /// </summary>
    public enum eScrollMode
    {
        /// <summary>
        /// Scrolling has been deactivated due to performance issues
        /// </summary>
        None = 0,
        /// <summary>
        /// Scrolling by using a scrollbar brings this element of the range to the top
        /// </summary>
        Free = 1,
        /// <summary>
        /// Scrolling by using a scrollbar brings this element of the range to the top, the other elements in this range are positioned middle
        /// bottom and relative to the value by which scrolling occured.
        /// If scrolling col mode is used to scroll down by 20% an offset of 20% is added to the entire column range (not the fixed cols).
        /// </summary>
        ColsAndRows = 2
    }
}

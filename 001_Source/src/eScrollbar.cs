using System;
namespace dalneVia
{
    /// <summary>
    /// Specifies which scrollbars were enabled for a grid
    /// </summary>
    [Flags]
    public enum eScrollbar
    {
        /// <summary>
        /// None of the scrollbar
        /// </summary>
        None = 0,
        /// <summary>
        /// Vertical scrollbar (for scrolling through rows)
        /// </summary>
        Vertical = 1,
        /// <summary>
        /// Horizontal scrollbar (for scrolling through columns)
        /// </summary>
        Horizontal = 2, 
        /// <summary>
        /// Both scrollbars
        /// </summary>
        Both = Horizontal | Vertical
    }
}

using System;

namespace dalneVia
{
    /// <summary>
    /// Specifies whether a cell will have a border (line) drawn around it on each side
    /// </summary>
    [Flags]
    public enum eCellBorderSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        /// <summary>
        /// Each side is its own bit, so All is 1|2|4|8 = 15.
        /// </summary>
        All = Left | Right | Top | Bottom
    }
}

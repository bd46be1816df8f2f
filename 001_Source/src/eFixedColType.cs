using System;

namespace dalneVia
{
    /// <summary>
    /// Defines the column behaviour of a fixed row (e.g. if the rows are sortable etc.)
    /// </summary>
    [Flags]
    public enum eFixedColType
    {
        /// <summary>
        /// Column are neither sortable, nor moveable nor can be resized
        /// </summary>
        None = 0,
        /// <summary>
        /// Columns can be sorted (only fixed column rows)
        /// </summary>
        Sortable = 1,
        /// <summary>
        /// Columns can be moved with the mouse
        /// </summary>
        Moveable = 2,
        /// <summary>
        /// Columns can be resized with the mouse
        /// </summary>
        Sizeable = 4
    }
}

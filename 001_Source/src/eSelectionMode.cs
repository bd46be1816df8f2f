namespace dalneVia
{
	/// <summary>
    /// Specifies the number selectable cells a grid can display at a time
	/// </summary>
	public enum eSelectionMode
	{
		/// <summary>
        /// No cell at all can be selected with the mouse
		/// </summary>
		Single = 0,
        /// <summary>
        /// Only one cell or cells can be selected, where the next selection deselects all prior selections.
        /// </summary>
		One = 1,
        /// <summary>
        /// All cells can be selected, but all selections must be adjacent.
        /// </summary>
		Multiple = 2,
        /// <summary>
        /// Only cells of one type can be selected. If the first selection is a cell in a fixed column or row, only cells in fixed columns of row can be
        /// selected. If the first selection is a normal cell only normal cells can be selected.
        /// </summary>
		MultiSimple = 3,
        /// <summary>
        /// if the control key is down, new selections can be added also if they are note adjacent to previous ones. If the shift key is down a row of cells is selected.
        /// </summary>
		MultipleEx = 4,
        /// <summary>
        /// At every time, all cells can be selected, as long as all previous selections are deselected.
        /// </summary>
		MultiExtended = 5,
        /// <summary>
        /// Like One, but with row or column selection the anchor follows the mouse.
        /// </summary>
		Free = 6
	}
}

namespace dalneVia
{
	/// <summary>
	/// Specifies when the enabed scrollbar will be visible.
	/// </summary>
	public enum eScrollbarVisible
	{
		/// <summary>
		/// Displayed all the time
		/// </summary>
		Always = 0,
		/// <summary>
		/// Displayed if at least one of the contents are out of the client area, the scrollbar is not scrollable and  the grid has a fluid size.
		/// </summary>
		Required = 1
	}
}

namespace dalneVia
{
	/// <summary>
	/// Specifies the type of click on the outline button
	/// </summary>
	internal enum eOutlineClickMode
	{
		/// <summary>
		/// Turn is 0, so an unassigned click mode reads as Turn.
		/// </summary>
		Turn = 0,
		Open = 1,
		Close = 2
	}

}

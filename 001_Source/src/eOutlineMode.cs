namespace dalneVia
{
	/// <summary>
	/// Specifies the current mode of the outline button
	/// </summary>
	internal enum eOutlineMode
	{
		/// <summary>
		/// None, at 0, is a separate value from Off, and a default field reads None.
		/// </summary>
		None = 0,
		Off = 1,
		Open = 2,
		Close = 3
	}

}

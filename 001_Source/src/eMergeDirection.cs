namespace dalneVia
{
	/// <summary>
	/// Specifies in what direction cells to merge
	/// </summary>
	internal enum eMergeDirection
	{
		/// <summary>
		/// No value combines both directions; None is 0 and is the default.
		/// </summary>
		None = 0,
		Vertical = 1,
		Horizontal = 2
	}
}

namespace dalneVia
{
	/// <summary>
	/// Specifies which direction a cell can span over
	/// </summary>
	internal enum eSpanDirection
	{
		/// <summary>
		/// None is 0, and no value allows spanning in both directions.
		/// </summary>
		None = 0,
		Left = 1,
		Right = 2
	}
}

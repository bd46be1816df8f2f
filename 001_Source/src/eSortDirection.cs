namespace dalneVia
{
	/// <summary>
	/// Specifies the way a column should be sorted
	/// </summary>
	public enum eSortDirection
	{
		/// <summary>
		/// None is 0, so a new field of this type means unsorted.
		/// </summary>
		None = 0,
		Ascending = 1,
		Descending = 2
	}
}

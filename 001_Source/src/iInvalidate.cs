namespace dalneVia
{
	/// <summary>
	/// Interface as shortcut for grid.Invalidate
	/// </summary>
	internal interface iInvalidate
	{
		/// <summary>
		/// This is the only member, so implementers need just a parameterless Invalidate with no
		/// return value.
		/// </summary>
		void Invalidate();
	}
}

using System;

namespace dalneVia 
{
	/// <summary>
    /// Defines the row behaviour of a fixed row (e.g. if the rows are sortable etc.)
	/// </summary>
	[Flags] public enum eFixedRowType
	{
		/// <summary>
		/// There is no value 1; Moveable and Sizeable use the same bits as in eFixedColType.
		/// </summary>
		None = 0,		
		Moveable = 2,
		Sizeable = 4
	}
}

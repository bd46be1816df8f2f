using System;

namespace dalneVia
{
	/// <summary>Provides information about the BeforeColumnSort event.</summary>
	public class BeforeColumnSortEventArgs : ColCancelEventArgs
	{
		/// <summary>
		/// Direction is read-only, so a handler can cancel the sort but cannot change its
		/// direction.
		/// </summary>
		private eSortDirection vDirection;
		/// <summary>Specifies the sort direction.</summary>
		public eSortDirection Direction{get{return vDirection;}}
		///<summary>See help for details.</summary>
		public BeforeColumnSortEventArgs(int col, eSortDirection dir):base(col){vDirection = dir;}
	}

	/// <summary>Provides information about the AfterColumnSort event.</summary>
	public class AfterColumnSortEventArgs:EventArgs
	{
		/// <summary>
		/// Column and direction are fixed at construction and reach handlers unchanged.
		/// </summary>
		private int vCol;
		private eSortDirection vDirection;
		/// <summary>Specifies the sort direction.</summary>
		public eSortDirection Direction{get{return vDirection;}}
		/// <summary>Gets the index of the column sorted.</summary>
		public int Column{get{return vCol;}}
		///<summary>See help for details.</summary>
		public AfterColumnSortEventArgs(int col, eSortDirection dir)
		{
			vCol = col;
			vDirection = dir;
		}
	}
}

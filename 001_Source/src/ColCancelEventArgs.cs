using System;

namespace dalneVia
{
	/// <summary>Provides information about a cancellable event triggered by columns</summary>
	public class ColCancelEventArgs : EventArgs
	{
		private int vCol;
		/// <summary>Gets the index of the column.</summary>
		public int Column{get{return vCol;}}

		private bool	vCancel;
		/// <summary>This property indicates whether this event is cancelled.</summary>
		public bool Cancel{get{return vCancel;}set{vCancel = value;}}

		/// <summary>
		/// Internal constructor, so outside code creates instances only through derived classes
		/// such as BeforeColumnMoveEventArgs.
		/// </summary>
		internal ColCancelEventArgs(int col) : base() 
		{
			vCol = col;
			// Events start uncancelled; a handler sets Cancel to true to request cancellation.
			vCancel = false;
		}
	}

	/// <summary>Provides information about a cancellable event triggered by rows</summary>
	public class RowCancelEventArgs : EventArgs
	{
		private int vRow;
		/// <summary>Gets the index of the row.</summary>
		public int Row{get{return vRow;}}

		private bool vCancel;
		/// <summary>This property indicates whether this event is cancelled.</summary>
		public bool Cancel{get{return vCancel;}set{vCancel = value;}}

		internal RowCancelEventArgs(int row) : base() 
		{
			vRow = row;
			vCancel = false;
		}
	}

	/// <summary>Provides information about a cancellable event triggered by a cell.</summary>
	public class ColRowCancelEventArgs : EventArgs
	{
		private int vRow;
		/// <summary>Gets the index value of the row of the cell.</summary>
		public int Row{get{return vRow;}}
		private int vCol;
		/// <summary>Gets the index value of the column of the cell.</summary>
		public int Column{get{return vCol;}}
		private bool	vCancel;
		/// <summary>This property indicates whether this event is cancelled.</summary>
		public bool Cancel{get{return vCancel;}set{vCancel = value;}}

		/// <summary>
		/// Column comes before row here, as in ColRowEventArgs; both are int, so swapped arguments
		/// still compile.
		/// </summary>
		internal ColRowCancelEventArgs(int col, int row) : base()
		{
			vCol = col;
			vRow = row;
			vCancel = false;
		}
	}
}

using System;

namespace dalneVia
{
	/// <summary>Provides information about an event triggered by a cell.</summary>
	public class ColRowEventArgs : EventArgs
	{
		/// <summary>
		/// Fields are internal and not readonly, so assembly code can change them, while public
		/// access stays read-only.
		/// </summary>
		internal int vRow;
		internal int vCol;

		internal ColRowEventArgs(int col, int row)
		{
			vCol = col;
			vRow = row;
		}

		/// <summary>Gets the index value of the column of the cell.</summary>
		public int Column{get{return vCol;}}
		/// <summary>Gets the index value of the row of the cell.</summary>
		public int Row{get{return vRow;}}
	}
}

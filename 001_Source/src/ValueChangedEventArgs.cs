using System;

namespace dalneVia
{
	/// <summary>Provides information about the ValueChanged event.</summary>
	public class ValueChangedEventArgs : System.EventArgs
	{
		private int vCol;
		/// <summary>Gets the index value of the column of the cell that has changed.</summary>
		public int Column{get{return vCol;}}

		private int vRow;
		/// <summary>Gets the index value of the row of the cell that has changed.</summary>
		public int Row{get{return vRow;}}

		/// <summary>
		/// Held as object, so it may be null or a boxed value, and handlers must cast it to the
		/// expected type.
		/// </summary>
		private object vOldValue;
		/// <summary>Gets the old value of the cell that has changed.</summary>
		public object OldValue{get{return vOldValue;}}

		///<summary>See help for details.</summary>
		public ValueChangedEventArgs(int col, int row, object oldValue)
		{
			vCol = col;
			vRow = row;
			vOldValue = oldValue;
		}
	}
}

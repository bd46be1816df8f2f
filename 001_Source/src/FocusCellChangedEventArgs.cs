using System;
using System.Windows.Forms;
using System.Drawing;

namespace dalneVia
{
	/// <summary>Provides information about the FocusCellChanged event.</summary>
	public class FocusCellChangedEventArgs : System.EventArgs
	{
		private int vCol;
		/// <summary>Gets the new column of the focused cell.</summary>
		public int Column{get{return vCol;}}
		private int vRow;
		/// <summary>Gets the new row of the focused cell.</summary>
		public int Row{get{return vRow;}}
		/// <summary>
		/// Point is a struct, so this is a copy; later changes to the caller's Point do not alter
		/// the old focus cell reported here.
		/// </summary>
		private Point vOldFocusCell;
		/// <summary>Gets the old focus cell.</summary>
		public Point OldFocusCell{get{return vOldFocusCell;}}
		///<summary>See help for details.</summary>
		public FocusCellChangedEventArgs(int col, int row, Point oldFocusCell)
		{
			vCol = col;
			vRow = row;
			vOldFocusCell = oldFocusCell;
		}
	}
}

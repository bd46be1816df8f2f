using System;

namespace dalneVia
{
	/// <summary>Provides information about the BeforeColumnMove event.</summary>
	public class BeforeColumnMoveEventArgs:ColCancelEventArgs
	{
		///<summary>See help for details.</summary>
		public BeforeColumnMoveEventArgs(int col) : base(col){}
	}

	/// <summary>Provides information about the AfterColumnMove event.</summary>
	public class AfterColumnMoveEventArgs:EventArgs
	{
		/// <summary>
		/// Both indices are fixed at construction. For example, moving column 2 to position 5 gives
		/// ColBefore 2 and ColAfter 5.
		/// </summary>
		private int vColBefore;
		/// <summary>Gets the index of the column before the move operation.</summary>
		public int ColBefore{get{return vColBefore;}}

		private int vColAfter;
		/// <summary>Gets the index of the column after the move operation.</summary>
		public int ColAfter{get{return vColAfter;}}

		///<summary>See help for details.</summary>
		public AfterColumnMoveEventArgs(int colBefore, int colAfter)
		{
			vColBefore = colBefore;
			vColAfter = colAfter;
		}
	}

	/// <summary>Provides information about the BeforeRowMove event.</summary>
	public class BeforeRowMoveEventArgs:RowCancelEventArgs
	{
		///<summary>See help for details.</summary>
		public BeforeRowMoveEventArgs(int row) : base(row) {}
	}

		
	/// <summary>Provides information about the AfterRowMove event.</summary>
	public class AfterRowMoveEventArgs:EventArgs
	{
		/// <summary>
		/// Rows follow the same pattern: RowBefore and RowAfter are set once and handlers cannot
		/// change them.
		/// </summary>
		private int vRowBefore;
		/// <summary>Gets the index of the row before the move operation.</summary>
		public int RowBefore{get{return vRowBefore;}}

		private int vRowAfter;
		/// <summary>Gets the index of the row after the move operation.</summary>
		public int RowAfter{get{return vRowAfter;}}

		///<summary>See help for details.</summary>
		public AfterRowMoveEventArgs(int rowBefore, int rowAfter)
		{
			vRowBefore = rowBefore;
			vRowAfter = rowAfter;
		}
	}

	/// <summary>Provides information about the BeforeColumnSize event.</summary>
	public class BeforeColumnSizeEventArgs : ColCancelEventArgs
	{
		///<summary>See help for details.</summary>
		public BeforeColumnSizeEventArgs(int col) : base(col) {}
	}

	/// <summary>Provides information about the AfterColumnSize event.</summary>
	public class AfterColumnSizeEventArgs:EventArgs
	{
		/// <summary>
		/// After-events derive from plain EventArgs, so unlike the Before-events they have no
		/// Cancel flag.
		/// </summary>
		private int vCol;
		/// <summary>Gets the index of the column.</summary>
		public int Column{get{return vCol;}}

		/// <summary>
		/// Only the previous width is stored; this class carries no new width.
		/// </summary>
		private int vOldWidth;
		/// <summary>Gets the old width of the column.</summary>
		public int OldWidth{get{return vOldWidth;}}

		///<summary>See help for details.</summary>
		public AfterColumnSizeEventArgs(int col, int oldWidth)
		{
			vCol = col;
			vOldWidth = oldWidth;
		}
	}

	/// <summary>Provides information about the BeforeRowSize event.</summary>
	public class BeforeRowSizeEventArgs:RowCancelEventArgs
	{
		///<summary>See help for details.</summary>
		public BeforeRowSizeEventArgs(int row) : base(row) {}
	}

	/// <summary>Provides information about the AfterRowSize event.</summary>
	public class AfterRowSizeEventArgs:EventArgs
	{
		private int vRow;
		/// <summary>Gets the index of the row.</summary>
		public int Row{get{return vRow;}}

		/// <summary>
		/// Only the previous height is stored; this class carries no new height.
		/// </summary>
		private int vOldHeight;
		/// <summary>Gets the old height of the row.</summary>
		public int OldHeight{get{return vOldHeight;}}

		///<summary>See help for details.</summary>
		public AfterRowSizeEventArgs(int row, int oldHeight)
		{
			vRow = row;
			vOldHeight = oldHeight;
		}
	}
}

namespace dalneVia
{
	/// <summary>Provides information about the BeforeSelectionChange event.</summary>
	public class BeforeSelectionChangeEventArgs : AfterSelectionChangeEventArgs
	{
		/// <summary>
		/// The Before-event extends the After-event args with only a cancel flag, which starts
		/// false. The flag is internal, so assembly code reads it directly.
		/// </summary>
		internal bool vCancel;
		/// <summary>See help for details.</summary>
		public BeforeSelectionChangeEventArgs(int col, int row) : base(col, row){}
		/// <summary>Indicates whether the change selection operation will be cancelled.</summary>
		public bool Cancel{get{return vCancel;}set{vCancel = value;}}
	}

	/// <summary>Provides information about the AfterSelectionChange event.</summary>
	public class AfterSelectionChangeEventArgs : ColRowEventArgs
	{
		///<summary>See help for details.</summary>
		public AfterSelectionChangeEventArgs(int col, int row) : base(col, row){}
	}

	/// <summary>Provides information about the SelectionStart event.</summary>
	public class SelectionStartEventArgs : SelectionEndEventArgs
	{
		/// <summary>
		/// SelectionStart follows the same pattern, extending SelectionEnd args with a cancel flag
		/// that starts false.
		/// </summary>
		internal bool vCancel;
		/// <summary>See help for details.</summary>
		public SelectionStartEventArgs(int col, int row):base(col, row){}
		/// <summary>Indicates whether the selection operation will be cancelled.</summary>
		public bool Cancel{get{return vCancel;}set{vCancel = value;}}
	}

	/// <summary>Provides information about the SelectionEnd event.</summary>
	public class SelectionEndEventArgs : ColRowEventArgs
	{
		///<summary>See help for details.</summary>
		public SelectionEndEventArgs(int col, int row):base(col, row){}
	}
}

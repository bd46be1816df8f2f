namespace dalneVia
{
	/// <summary>Provides information about the BeforeCollapse and BeforeExpand events.</summary>
	public class BeforeCollapseEventArgs:ColRowEventArgs
	{
		/// <summary>
		/// Internal, so assembly code can read or preset the flag directly. It defaults to false,
		/// so the operation stays uncancelled unless set.
		/// </summary>
		internal bool vCancel;
		/// <summary>See help for details.</summary>
		public BeforeCollapseEventArgs(int col, int row):base(col, row){}
		/// <summary>Indicates whether this operation will be cancelled.</summary>
		public bool Cancel{get{return vCancel;}set{vCancel=value;}}
	}

	/// <summary>Provides information about the AfterCollapse event.</summary>
	public class AfterCollapseEventArgs:ColRowEventArgs
	{
		///<summary>See help for details.</summary>
		public AfterCollapseEventArgs(int col, int row) : base(col, row){}
	}

	/// <summary>Provides information about the beforeExpand event.</summary>
	public class BeforeExpandEventArgs:BeforeCollapseEventArgs
	{
		/// <summary>
		/// The constructor never sets this, so it stays false unless assembly code sets it;
		/// BeforeExpandEventArgs also inherits Cancel.
		/// </summary>
		internal bool vFirstTime;
		/// <summary>See help for details.</summary>
		public BeforeExpandEventArgs(int col, int row):base(col, row){}
		/// <summary>Indicates whether it is the first expand of a group.</summary>
		public bool FirstTime{get{return vFirstTime;}}
	}

	/// <summary>Provides information about the AfterExpand event.</summary>
	public class AfterExpandEventArgs:ColRowEventArgs
	{
		///<summary>See help for details.</summary>
		public AfterExpandEventArgs(int col, int row):base(col, row){}
	}
}

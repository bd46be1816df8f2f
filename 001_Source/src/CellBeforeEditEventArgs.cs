namespace dalneVia
{
	/// <summary>Provides data for the CellBeforeEdit event.</summary>
	public class CellBeforeEditEventArgs : ColRowCancelEventArgs
	{
		///<summary>See help for details.</summary>
		public CellBeforeEditEventArgs(int col, int row):base(col, row){}
	}

}

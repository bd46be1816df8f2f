namespace dalneVia
{
	/// <summary>Provides information about the CellAfterEdit event.</summary>
	public class CellAfterEditEventArgs:ColRowEventArgs
	{
		///<summary>See help for details.</summary>
		public CellAfterEditEventArgs(int col, int row):base(col, row){}
	}
}

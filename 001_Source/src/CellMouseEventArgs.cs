using System.Windows.Forms;

namespace dalneVia
{	
	/// <summary>Provides information about a MouseClick event.</summary>
	public class MouseClickEventArgs:ColRowEventArgs
	{
		
		/// <summary>
		/// No setter exists, so handlers cannot change which button is reported.
		/// </summary>
		private MouseButtons vButton;
		/// <summary>Specifies what MouseButton the user press.</summary>
		public MouseButtons Button{get{return vButton;}}

		/// <summary>
		/// Internal constructor, so outside code gets instances only through derived types such as
		/// CellClickEventArgs.
		/// </summary>
		internal MouseClickEventArgs(MouseButtons button, int col, int row) : base (col, row) {vButton = button;}
	}

	/// <summary>Provides information about the CellClick event.</summary>
	public class CellClickEventArgs:MouseClickEventArgs
	{
		///<summary>See help for details.</summary>
		public CellClickEventArgs(MouseButtons button, int col, int row) : base(button, col, row){}
	}

	/// <summary>Provides information about CellMouseDown, CellMouseHover, CellMouseMove and CellMouseUp events.</summary>
	public class CellMouseEventArgs:ColRowEventArgs
	{
		///<summary>See help for details.</summary>
		public CellMouseEventArgs(int col, int row):base(col, row){}
	}
}

namespace dalneVia
{
	/// <summary>
	/// Specifies the way a columns width can be defined
	/// </summary>
	public enum eWidthType
	{
		///<summary>Width is defined in pixels</summary>
		None = 0,	
		///<summary>Width is defined in percentage</summary>
		Percent = 1
	}


}

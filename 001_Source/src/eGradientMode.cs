namespace dalneVia
{
    /// <summary>
    /// Specifies the drwaing style for a cells background
    /// </summary>
    public enum eGradientMode
    {
        /// <summary>
        /// None is -1, so an unassigned field reads Horizontal, not None.
        /// </summary>
        None = -1,
        Horizontal = 0,
        Vertical = 1,
        ForwardDiagonal = 2,
        BackwardDiagonal = 3,
        PathEllipse = 10,
        PathRectangle = 11
    }

}

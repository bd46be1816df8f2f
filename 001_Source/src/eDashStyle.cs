namespace dalneVia
{
    /// <summary>
    /// Specifies the style for the merge line
    /// </summary>
    public enum eDashStyle
    {
        None = -1,
        Dash = 1,
        DashDot = 3,
        DashDotDot = 4,
        Dot = 2,
        /// <summary>
        /// Solid is 0, so an unassigned field defaults to Solid, not None.
        /// </summary>
        Solid = 0
    }
}

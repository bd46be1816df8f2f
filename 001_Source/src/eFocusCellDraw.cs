namespace dalneVia
{
    /// <summary>
    /// Specifies the focus borders drawn around the focus cell if this cell does not own the focus
    /// </summary>
    public enum eFocusCellDraw
    {
        /// <summary>
        /// These are not flags, so one style applies; None is 0 and is the default.
        /// </summary>
        None = 0,
        Light = 1,
        Medium = 2,
        Heavy = 3,
        Color = 4
    }
}

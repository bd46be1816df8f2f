namespace dalneVia
{
    /// <summary>
    /// Specifies the frame to draw around a cell
    /// </summary>
    public enum eCellFrameType
    {
        /// <summary>
        /// These are plain values, not flags, so a field holds one frame type.
        /// </summary>
        None = 0,
        Flat = 1,
        Horiz = 2,
        Vert = 3,
        Raised = 4,
        Inset = 5
    }
}

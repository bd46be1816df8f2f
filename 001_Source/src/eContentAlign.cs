namespace dalneVia
{
    /// <summary>
    /// Specifies how the text within a cell is aligned
    /// </summary>
    public enum eContentAlign
    {
        /// <summary>
        /// Near is 0, so an unassigned field of this type means Near.
        /// </summary>
        Near = 0,
        Center = 1,
        Far = 2,
        None = 3,
        Default = 4
    }
}

namespace dalneVia
{
    /// <summary>
    /// Represents the method that will handle the cell mouse enter event from the grid
    /// </summary>
    /// <param name="sender">The object where the event handler is attached.</param>
    /// <param name="e">A CellMouseEventArgs that contains the event data.</param>
    public delegate void OnCellMouseEnter(object sender, CellMouseEventArgs e);
}

namespace dalneVia
{
    /// <summary>
    /// Represents the method that will handle the cell click event from the grid
    /// </summary>
    /// <param name="sender">The object where the event handler is attached.</param>
    /// <param name="e">A CellClickEventArgs that contains the event data.</param>
    public delegate void OnCellClick(object sender, CellClickEventArgs e);
}

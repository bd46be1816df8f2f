namespace dalneVia
{
    /// <summary>
    /// Represents the method that will handle the Selection End event from the grid
    /// </summary>
    /// <param name="sender">The object where the event handler is attached.</param>
    /// <param name="e">A SelectionEndEventArgs that contains the event data.</param>
    public delegate void OnSelectionEnd(object sender, SelectionEndEventArgs e);
}

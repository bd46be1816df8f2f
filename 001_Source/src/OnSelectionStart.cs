namespace dalneVia
{
    /// <summary>
    /// Represents the method that will handle the Selection Start event from the grid
    /// </summary>
    /// <param name="sender">The object where the event handler is attached.</param>
    /// <param name="e">A SelectionStartEventArgs that contains the event data.</param>
    public delegate void OnSelectionStart(object sender, SelectionStartEventArgs e);
}

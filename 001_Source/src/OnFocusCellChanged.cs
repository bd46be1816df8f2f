namespace dalneVia
{
    /// <summary>
    /// Represents the method that will handle the FocusCell  changed event for a grid
    /// </summary>
    public delegate void OnFocusCellChanged(object sender, FocusCellChangedEventArgs e);
}

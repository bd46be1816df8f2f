namespace dalneVia
{
    /// <summary>
    /// Represents the method that will handle the ValueChanged event of a grid
    /// </summary>
    public delegate void OnValueChanged(object sender, ValueChangedEventArgs e);
}

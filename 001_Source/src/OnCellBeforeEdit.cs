namespace dalneVia
{
    /// <summary>
    /// Represents the method that will handle the  CellBeforeEdit event of a grid
    /// </summary>
    public delegate void OnCellBeforeEdit(object sender, CellBeforeEditEventArgs e);
}

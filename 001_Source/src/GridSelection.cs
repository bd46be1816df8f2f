using System.Drawing;
namespace dalneVia {
	/// <summary>
	/// GridSelection verwaltet die Selectierung von Zellen, Spalten
	/// oder Zeilen im gesamten Grid.
	/// Die Selektierung ist auf 1 Block begrenzt
	/// </summary>
	public class GridSelection {
		//
		internal Grid						vGrid;
		/// <summary>
		/// Bounding block of all cells passed to AddSelection. Right and Bottom are exclusive.
		/// </summary>
		internal Rectangle					vSelection;
		private	 GridSelCellCollection		vCells;
		private	 GridSelRowCollection		vRows;
		private	 GridSelColCollection		vCols;


		/// <summary>
		/// Initialisieren
		/// </summary>
		/// <param name="grd">Verwaltendes Grid</param>
		internal GridSelection(Grid grd) : base() {
			//
			vGrid	 = grd;
			vCells	 = new GridSelCellCollection(this);
			vRows	 = new GridSelRowCollection(this);
			vCols	 = new GridSelColCollection(this);
			// The three collections must exist before Clear, which calls each of them.
			Clear();
		}


		/// <summary>
		/// Collection der markierten Zellen
		/// </summary>
		public GridSelCellCollection	Cells {
			get {
				return vCells;
			}
		}


		/// <summary>
		/// Collection der markierten Zeilen
		/// </summary>
		public GridSelRowCollection		Rows {
			get {
				return vRows;
			}
		}


		/// <summary>
		/// Collection der markierten Spalten
		/// </summary>
		public GridSelColCollection		Cols {
			get {
				return vCols;
			}
		}


		/// <summary>
		/// Alle Selektionen löschen
		/// </summary>
		public void Clear() {
			//
			vRows.Clear();
			vCols.Clear();
			vCells.Clear();
			// Reset this last, because the collection Clear calls only unflag items inside the
			// current rectangle.
			vSelection = Rectangle.Empty;
		}


		/// <summary>
		/// Eine neue Zelle für die Auswahl registrieren
		/// </summary>
		internal void AddSelection(int col, int row) {
			//
			Rectangle new_sel = Rectangle.FromLTRB(col, row, col+1, row+1);
			//
			if (vSelection.IsEmpty)
				//
				vSelection	= new_sel;
			else
				//
				vSelection	= Rectangle.Union(vSelection, new_sel);
		}


		/// <summary>
		/// Ungültige Selektionen löschen
		/// </summary>
		internal void CheckValid() {
			//
			// Selekt nicht in den Fixies
			if (vGrid!=null) if (vGrid.Cols!=null) if (vGrid.Rows!=null) {
				//
				// nur die linke/obere Kante verschieben, die rechte/untere bleibt
				if (vSelection.X<vGrid.FixedColCount)
					vSelection = Rectangle.FromLTRB(vGrid.FixedColCount, vSelection.Y, vSelection.Right, vSelection.Bottom);
				if (vSelection.Y<vGrid.FixedRowCount)
					vSelection = Rectangle.FromLTRB(vSelection.X, vGrid.FixedRowCount, vSelection.Right, vSelection.Bottom);
				// Width is clipped from the already moved left edge. For example, X 2, Right 12
				// and 10 columns give Width 8.
				if (vSelection.Right>vGrid.Cols.Count)
					vSelection.Width = vGrid.Cols.Count-vSelection.X;
				// Rows are clipped the same way. A width or height left at 0 or below clears the
				// whole selection.
				if (vSelection.Bottom>vGrid.Rows.Count)
					vSelection.Height = vGrid.Rows.Count-vSelection.Y;
				if (vSelection.Width<=0 || vSelection.Height<=0)
					Clear();
			}
		}
	}
}

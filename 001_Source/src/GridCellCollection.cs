using System.Drawing;
using System.Collections;
namespace dalneVia {
	/// <summary>
	/// GridCellCollection ist über die Property Cell des Controls erreichbar
	/// und beschreibt einen beliebige Zelle im Grid.
	/// </summary>
	public class GridCellCollection {
		//
		internal Grid				vGrid;
		internal System.Collections.SortedList		vKeyList;
		#region Konstruktoren und Dispose
		/// <summary>
		/// Konstruktor
		/// </summary>
		internal GridCellCollection(Grid grid) : base() {
			vGrid	= grid;
			vKeyList	= new System.Collections.SortedList();
		}


		/// <summary>
		/// Konstruktor
		/// </summary>
		internal GridCellCollection() : base() {
			//
			vGrid	= null;
			// With no grid, every indexer here throws because vGrid stays null.
			vKeyList	= new System.Collections.SortedList();
		}


		/// <summary>
		/// Dispose des Objekts, um alle Ressourcen freizugeben
		/// </summary>
		internal void Dispose() {
			//
			if (vKeyList!=null) {
				//
				vKeyList.Clear();
				// After Dispose, vKeyList is null and must not be used.
				vKeyList		= null;
			}
		}
		#endregion


		/// <summary>
		/// Zugriff auf die Zelle
		/// </summary>
		public GridCell this[int colIndex, int rowIndex] {
			// Arguments come as column then row, but the lookup goes row first, then column within
			// that row.
			get {
				//
				return  vGrid.Rows[rowIndex].Cells[colIndex];
			}
		}


		/// <summary>
		/// Zugriff auf die Zelle
		/// </summary>
		public GridCell this[string colKey, int rowIndex] {
			get {
				//
				return vGrid.Rows[rowIndex].Cells[colKey];
		
			}
		}


		/// <summary>
		/// Zugriff auf die Zelle
		/// </summary>
		public GridCell this[int colIdx, string rowKey] {
			get {
				//
				return vGrid.Rows[rowKey].Cells[colIdx];
			}
		}


		/// <summary>
		/// Zugriff auf die Zelle
		/// </summary>
		public GridCell this[string colKey, string rowKey] {
			get {
				//
				return 	vGrid.Rows[rowKey].Cells[colKey];
			}
		}


		/// <summary>
		/// Zugriff auf die Zelle
		/// </summary>
		public GridCell this[Point pt] {
			// Point X selects the column and Y the row, so pt.Y picks the row first and pt.X the
			// cell within it.
			get {
				//
				return 	vGrid.Rows[pt.Y].Cells[pt.X];
			}
		}
	}
}

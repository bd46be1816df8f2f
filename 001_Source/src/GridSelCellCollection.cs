using System;
using System.Collections;
using System.Drawing;
namespace dalneVia {
	/// <summary>
	/// GridSelCellCollection is a specialized class for the selection of 
	/// cells in a grid
	/// 
	/// As only a block of cells can be selected the reference to the
	/// grid is set to nothing
	/// </summary>
	public partial class GridSelCellCollection : IList, ICollection, IEnumerable, IEnumerator {
		//
		private	GridSelection	vSel;
		private System.Drawing.Point	vCurr;
		/// <summary>
		/// Shared (-1,-1) marker for "before the first or after the last cell", set once in the
		/// static constructor.
		/// </summary>
		private static System.Drawing.Point	vEmpty;
		#region Methoden auf SelCell
		/// <summary>
		/// Anzahl der markierten Zellen
		/// </summary>
		public int Count {
			get {
				return ((ICollection)this).Count;
			}
		}

		/// <summary>
		/// Sels einer Zelle hinzufügen
		/// </summary>
		public int Add(GridCell Cell) {
			return ((IList)this).Add(Cell);
		}


		/// <summary>
		/// Löschen aller markierten Zellen
		/// </summary>
		public void Clear() {
			((IList)this).Clear();
		}


		/// <summary>
		/// Überprüfen ob die angesprochene Zelle markiert ist
		/// </summary>
		public bool Contains(GridCell Cell) {
			//
			return ((IList)this).Contains(Cell);
		}


		/// <summary>
		/// Index der Zelle (in Cell-Count)
		/// </summary>
		public int IndexOf(GridCell Cell) {
			return ((IList)this).IndexOf(Cell);
		}


		/// <summary>
		/// Entfernung einer gegbenen Zelle (Selection wird entfernt)
		/// </summary>
		public void Remove(GridCell Cell) {
			((IList)this).Remove(Cell);
		}


		/// <summary>
		/// Entfernung einer Selektion
		/// </summary>
		public void RemoveAt(int ColIndex) {
			((IList)this).RemoveAt(ColIndex);
		}


		/// <summary>
		/// Zugriff auf die Zelle
		/// </summary>
		public GridCell this[int index] { 
			get { 
				//
				return ((IList)this)[index] as GridCell;
			}
		}

		#endregion
		#region ICollection
		/// <summary>
		/// ICollection
		/// </summary>
		void ICollection.CopyTo(Array array, int index) {
			//
			throw new System.NotSupportedException();
		}


		/// <summary>
		/// ICollection
		/// </summary>
		int ICollection.Count {
			// Only cells inside the selection rectangle are scanned, so a flagged cell outside it
			// is not counted. An empty rectangle gives 0.
			get {
				//
				int		l, t, r = 0;
				Rectangle sel  =  vSel.vSelection;
				//
				for (t=sel.Top; t<sel.Bottom; ++t) 
					for (l=sel.Left; l<sel.Right; ++l) 
						if (vSel.vGrid[l, t].Selected) r++;
				return r;
			}
		}

		/// <summary>
		/// ICollection
		/// </summary>
		bool ICollection.IsSynchronized {
			get {
				//
				return false;
			}
		}


		/// <summary>
		/// ICollection
		/// </summary>
		object ICollection.SyncRoot {
			get {
				//
				throw new NotSupportedException();
			}
		}
		#endregion
		#region Methodenimplementierung
		/// <summary>
		/// IList
		/// </summary>
		int  IList.Add(object obj) {
			//
			if (obj.GetType()!=typeof(GridCell)) 
				throw new ArgumentException();
			// The type check is exact, so subclasses of GridCell are rejected. Adding a cell that
			// is already selected changes nothing.
			if (!(obj as GridCell).Selected)
				//
				(obj as GridCell).Selected = true;
			// This is -1 if the cell lies outside the selection rectangle, since IndexOf scans
			// only that block.
			return ((IList)this).IndexOf(obj);
		}


		/// <summary>
		/// IList
		/// </summary>
		void   IList.Clear() {
			//
			Rectangle sel  =  vSel.vSelection;
			//
			for (int t=sel.Top; t<sel.Bottom; ++t)
				for (int l=sel.Left; l<sel.Right; ++l)
					//
					if (vSel.vGrid.Cells[l, t].Selected)
						vSel.vGrid.Cells[l, t].Selected = false;
		}


		/// <summary>
		/// IList
		/// </summary>
		bool IList.Contains(object obj) {
			//
			Rectangle sel  =  vSel.vSelection;
			// Matches by reference, and only for flagged cells inside the rectangle.
			for (int t=sel.Top; t<sel.Bottom; ++t)
				for (int l=sel.Left; l<sel.Right; ++l) 
					//
					if ((vSel.vGrid.Cells[l, t].Selected)&&(Object.ReferenceEquals(vSel.vGrid.Cells[l, t], obj)))
						return true;
			return false;
		}


		/// <summary>
		/// IList
		/// </summary>
		int  IList.IndexOf (object obj) {
			//
			Rectangle sel  =  vSel.vSelection;
			// c counts the selected cells passed so far, which gives the row-major position used
			// by the indexer. In a fully selected 2x2 block the bottom-left cell returns 2.
			int	c = 0;
			for (int t=sel.Top; t<sel.Bottom; ++t)
				for (int l=sel.Left; l<sel.Right; ++l) 
					//
					if (vSel.vGrid.Cells[l, t].Selected) {
						//
						if (ReferenceEquals(vSel.vGrid.Cells[l, t], obj)) return c;
						//
						c++;
					}
			return -1;
		}

		/// <summary>
		/// IList
		/// </summary>
		void IList.Insert(int index, object obj) {
			//
			throw new System.NotSupportedException();
		}


		/// <summary>
		/// IList
		/// </summary>
		bool IList.IsFixedSize {
			// Not fixed size, because Add and Remove change selection flags and so the count,
			// although Insert and the setter throw.
			get {
				//
				return false;
			}
		}


		/// <summary>
		/// IList
		/// </summary>
		bool IList.IsReadOnly {
			get {
				//
				return false;
			}
		}


		/// <summary>
		/// IList
		/// </summary>
		void IList.Remove(object obj) {
			//
			if (obj.GetType()!=typeof(GridCell))
				throw new ArgumentException();
			//
			if ((obj as GridCell).Selected)
				//
				(obj as GridCell).Selected = false;
		}


		/// <summary>
		/// IList
		/// </summary>
		void IList.RemoveAt(int index) {
			//
			if (index<0 || index>=vSel.Cells.Count)
				throw new System.ArgumentOutOfRangeException();
			// index is a position among the selected cells, resolved through the indexer, not a
			// grid column.
			if (vSel.Cells[index].Selected) 
				vSel.Cells[index].Selected = false;
		}


		/// <summary>
		/// Zugriff auf Selektierte Zelle
		/// IList
		/// </summary>
		object IList.this[int index] {
			get {
				//
				Rectangle sel  =  vSel.vSelection;
				// Bounds are checked against the selected-cell count. The scan then decrements
				// index once per selected cell until it reaches 0.
				if (index<0 || index>=vSel.Cells.Count)
					throw new System.ArgumentOutOfRangeException();
				//
				for (int t=sel.Top; t<sel.Bottom; ++t) 
					for (int l=sel.Left; l<sel.Right; ++l) 
						//
						if (vSel.vGrid.Cells[l, t].Selected)
							if (index--==0)
								return vSel.vGrid.Cells[l, t];
				return null;
			}
			set {
				//
				throw new System.NotSupportedException();
			}
		}
		#endregion

		#region IEnumerable Methoden
		/// <summary>
		/// IEnumerable
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			// jeder Durchlauf mit eigenem Cursor
			return new GridSelCellCollection(vSel);
		}


		/// <summary>
		/// Current Zugriff auf Zelle
		/// </summary>
		object IEnumerator.Current {
			get {
				// Valid only after MoveNext returned true. After it returns false, or after Reset,
				// the cursor is back at vEmpty.
				if (vCurr.Equals(vEmpty))
					throw new System.InvalidOperationException();
				return  vSel.vGrid.Cells[vCurr];
			}
		}
		#endregion
	}
}

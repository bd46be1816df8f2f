using System;
using System.Collections;
using System.Drawing;
namespace dalneVia {
	/// <summary>
	/// GridSelRowCollection is a specialized class for the selection of 
	/// Rows in a grid
	/// 
	/// As only a block of cells can be selected the reference to the
	/// grid is set to nothing
	/// </summary>
	public class GridSelRowCollection : IList, ICollection, IEnumerable, IEnumerator {
		//
		private	GridSelection	vSel;
		private int				vCurr;


		/// <summary>
		/// Initialisierung
		/// </summary>
		internal GridSelRowCollection(GridSelection sel) {
			//
			vSel	= sel;
			// -1 means no current row.
			vCurr	= -1;
		}

		#region Methoden auf RowCol
		/// <summary>
		/// Anzahl der markierten Zeilen
		/// </summary>
		public int Count {
			get {
				return ((ICollection)this).Count;
			}
		}

		/// <summary>
		/// Sels einer Zeile hinzufügen
		/// </summary>
		public int Add(GridRow row) {
			return ((IList)this).Add(row);
		}


		/// <summary>
		/// Löschen aller markierten Zellen
		/// </summary>
		public void Clear() {
			((IList)this).Clear();
		}


		/// <summary>
		/// Überprüfen ob die angesprochene Zeile markiert ist
		/// </summary>
		public bool Contains(GridRow row) {
			//
			return ((IList)this).Contains(row);
		}


		/// <summary>
		/// Index der Zeile (in Cell-Count)
		/// </summary>
		public int IndexOf(GridRow row) {
			return ((IList)this).IndexOf(row);
		}


		/// <summary>
		/// Entfernung einer gegbenen Zeile (Selection wird entfernt)
		/// </summary>
		public void Remove(GridRow row) {
			((IList)this).Remove(row);
		}


		/// <summary>
		/// Entfernung einer Selektion
		/// </summary>
		public void RemoveAt(int rowIndex) {
			((IList)this).RemoveAt(rowIndex);
		}


		/// <summary>
		/// Zugriff auf die Zeile
		/// </summary>
		public GridRow this[int index] { 
			get { 
				//
				return ((IList)this)[index] as GridRow;
			}
		}

		#endregion
		#region ICollection
		/// <summary>
		/// ICollection
		/// </summary>
		void ICollection.CopyTo(Array array, int index) {
			//
			int	c = ((ICollection)this).Count;
			if (array==null) throw new ArgumentNullException();
			if (index<0)
				throw new System.ArgumentOutOfRangeException();
			// Only one-dimensional arrays are accepted. index must lie inside the array even when
			// no row is selected.
			if (array.Rank!=1 || (!(index<array.Length)))
				throw new System.ArgumentException();
			// There must be room for Count entries from index on. For example, Count 3 at index 2
			// needs a Length of 5 or more.
			if ((index+c)>array.Length)
				throw new System.ArgumentException();
			//
			// transfer entries
			foreach (GridRow row in vSel.vGrid.Rows)
				//
				// entry needed?
				if (row.Selected) array.SetValue(row, index++);
		}


		/// <summary>
		/// ICollection
		/// </summary>
		int ICollection.Count {
			// Only rows in the rectangle's Top..Bottom-1 range are counted, so an empty rectangle
			// gives 0.
			get {
				//
				int		t, r = 0;
				Rectangle sel  =  vSel.vSelection;
				//
				for (t=sel.Top; t<sel.Bottom; ++t) 
					if (vSel.vGrid.Rows[t].Selected) r++;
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
			if (obj.GetType()!=typeof(GridRow)) 
				throw new ArgumentException();
			// The type check is exact, so subclasses of GridRow are rejected. Adding a row that is
			// already selected changes nothing.
			if (!(obj as GridRow).Selected)
				//
				(obj as GridRow).Selected = true;
			// This is -1 if the row lies outside the selection rectangle, since IndexOf scans only
			// that range.
			return ((IList)this).IndexOf(obj);
		}


		/// <summary>
		/// IList
		/// </summary>
		void   IList.Clear() {
			//
			Rectangle sel  =  vSel.vSelection;
			for (int t=sel.Top; t<sel.Bottom; ++t)
				//
				if (vSel.vGrid.Rows[t].Selected)
					vSel.vGrid.Rows[t].Selected = false;
		}


		/// <summary>
		/// IList
		/// </summary>
		bool IList.Contains(object obj) {
			//
			Rectangle sel  =  vSel.vSelection;
			// Matches by reference, and only for flagged rows inside the rectangle.
			for (int t=sel.Top; t<sel.Bottom; ++t)
				//
				if ((vSel.vGrid.Rows[t].Selected)&&(Object.ReferenceEquals(vSel.vGrid.Rows[t], obj)))
					return true;
			return false;
		}


		/// <summary>
		/// IList
		/// </summary>
		int  IList.IndexOf (object obj) {
			//
			Rectangle sel  =  vSel.vSelection;
			// c counts the selected rows passed so far. For example, with Top 1 and rows 1 and 3
			// selected, row 3 returns 1.
			int	c = 0;
			for (int t=sel.Top; t<sel.Bottom; ++t)
				//
				if (vSel.vGrid.Rows[t].Selected) {
					//
					if (ReferenceEquals(vSel.vGrid.Rows[t], obj)) return c;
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
			if (obj.GetType()!=typeof(GridRow))
				throw new ArgumentException();
			//
			if ((obj as GridRow).Selected)
				//
				(obj as GridRow).Selected = false;
		}


		/// <summary>
		/// IList
		/// </summary>
		void IList.RemoveAt(int index) {
			//
			if (index<0 || index>=vSel.Rows.Count)
				throw new System.ArgumentOutOfRangeException();
			// index is a position among the selected rows, resolved through the indexer, not a
			// grid row index.
			if (vSel.Rows[index].Selected) 
				vSel.Rows[index].Selected = false;
		}


		/// <summary>
		/// Zugriff auf Selektierte Zeile
		/// IList
		/// </summary>
		object IList.this[int index] {
			get {
				//
				Rectangle sel  =  vSel.vSelection;
				//
				if (index<0 || index>=vSel.Rows.Count)
					throw new System.ArgumentOutOfRangeException();
				// index is decremented once per selected row, and the row where it reaches 0 is
				// returned.
				for (int t=sel.Top; t<sel.Bottom; ++t) 
					//
					if (vSel.vGrid.Rows[t].Selected)
						if (index--==0)
							return vSel.vGrid.Rows[t];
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
			return new GridSelRowCollection(vSel);
		}


		/// <summary>
		/// IEnumerator
		/// </summary>
		void  IEnumerator.Reset() {
			//
			vCurr = -1;
		}


		/// <summary>
		/// Current Zugriff auf Zeile
		/// </summary>
		object IEnumerator.Current {
			// Valid only after MoveNext returned true. After it returns false, or after Reset, the
			// cursor is -1.
			get {
				//
				if (vCurr==-1)
					throw new System.InvalidOperationException();
				return vSel.vGrid.Rows[vCurr];
			}
		}


		/// <summary>
		/// IEnumerator
		/// </summary>
		bool IEnumerator.MoveNext() {
			//
			Rectangle	sel  = vSel.vSelection;
			//
			do {
				// Restarting one above Top makes the increment land on Top. Reaching Bottom
				// (exclusive) ends the pass and resets the cursor, so an empty rectangle yields
				// nothing.
				if (vCurr==-1) vCurr = sel.Top-1;
				vCurr++;
				//
				if (vCurr==sel.Bottom) {
					//
					vCurr   = -1;
					return false;
				}
			} while (!vSel.vGrid.Rows[vCurr].Selected);
			return true;
		}
		#endregion
	}
}

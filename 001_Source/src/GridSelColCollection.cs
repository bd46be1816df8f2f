using System;
using System.Collections;
using System.Drawing;
namespace dalneVia {
	/// <summary>
	/// GridSelColCollection is a specialized class for the selection of 
	/// columns in a grid
	/// 
	/// As only a block of cells can be selected the reference to the
	/// grid is set to nothing
	/// </summary>
	public class GridSelColCollection : IList, ICollection, IEnumerable, IEnumerator {
		//
		private	GridSelection	vSel;
		private int				vCurr;


		/// <summary>
		/// Initialisierung
		/// </summary>
		internal GridSelColCollection(GridSelection sel) {
			//
			vSel	= sel;
			// -1 means no current column.
			vCurr	= -1;
		}

		#region Methoden auf RowCol
		/// <summary>
		/// Anzahl der markierten Spalten
		/// </summary>
		public int Count {
			get {
				return ((ICollection)this).Count;
			}
		}

		/// <summary>
		/// Sels einer Spalte hinzufügen
		/// </summary>
		public int Add(GridCol Col) {
			return ((IList)this).Add(Col);
		}


		/// <summary>
		/// Löschen aller markierten Zellen
		/// </summary>
		public void Clear() {
			((IList)this).Clear();
		}


		/// <summary>
		/// Überprüfen ob die angesprochene Spalte markiert ist
		/// </summary>
		public bool Contains(GridCol Col) {
			//
			return ((IList)this).Contains(Col);
		}


		/// <summary>
		/// Index der Spalte (in Col-Count)
		/// </summary>
		public int IndexOf(GridCol Col) {
			return ((IList)this).IndexOf(Col);
		}


		/// <summary>
		/// Entfernung einer gegbenen Spalte (Selection wird entfernt)
		/// </summary>
		public void Remove(GridCol Col) {
			((IList)this).Remove(Col);
		}


		/// <summary>
		/// Entfernung einer Selektion
		/// </summary>
		public void RemoveAt(int ColIndex) {
			((IList)this).RemoveAt(ColIndex);
		}


		/// <summary>
		/// Zugriff auf die Spalte
		/// </summary>
		public GridCol this[int index] { 
			get { 
				//
				return ((IList)this)[index] as GridCol;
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
			// no column is selected.
			if (array.Rank!=1 || (!(index<array.Length)))
				throw new System.ArgumentException();
			// There must be room for Count entries from index on. For example, Count 3 at index 2
			// needs a Length of 5 or more.
			if ((index+c)>array.Length)
				throw new System.ArgumentException();
			//
			// transfer entries
			foreach (GridCol col in vSel.vGrid.Cols)
				//
				// entry needed?
				if (col.Selected) array.SetValue(col, index++);
		}


		/// <summary>
		/// ICollection
		/// </summary>
		int ICollection.Count {
			// Only columns in the rectangle's Left..Right-1 range are counted, so an empty
			// rectangle gives 0.
			get {
				//
				int		l, r = 0;
				Rectangle sel  =  vSel.vSelection;
				//
				for (l=sel.Left; l<sel.Right; ++l) 
					if (vSel.vGrid.Cols[l].Selected) r++;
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
			if (obj.GetType()!=typeof(GridCol)) 
				throw new ArgumentException();
			// The type check is exact, so subclasses of GridCol are rejected. Adding a column that
			// is already selected changes nothing.
			if (!(obj as GridCol).Selected)
				//
				(obj as GridCol).Selected = true;
			// This is -1 if the column lies outside the selection rectangle, since IndexOf scans
			// only that range.
			return ((IList)this).IndexOf(obj);
		}


		/// <summary>
		/// IList
		/// </summary>
		void   IList.Clear() {
			//
			Rectangle sel  =  vSel.vSelection;
			for (int l=sel.Left; l<sel.Right; ++l)
				//
				if (vSel.vGrid.Cols[l].Selected)
					vSel.vGrid.Cols[l].Selected = false;
		}


		/// <summary>
		/// IList
		/// </summary>
		bool IList.Contains(object obj) {
			//
			Rectangle sel  =  vSel.vSelection;
			// Matches by reference, and only for flagged columns inside the rectangle.
			for (int l=sel.Left; l<sel.Right; ++l)
				//
				if ((vSel.vGrid.Cols[l].Selected)&&(Object.ReferenceEquals(vSel.vGrid.Cols[l], obj)))
					return true;
			return false;
		}


		/// <summary>
		/// IList
		/// </summary>
		int  IList.IndexOf (object obj) {
			//
			Rectangle sel  =  vSel.vSelection;
			// c counts the selected columns passed so far. For example, with Left 2 and columns 2
			// and 4 selected, column 4 returns 1.
			int	c = 0;
			for (int l=sel.Left; l<sel.Right; ++l)
				//
				if (vSel.vGrid.Cols[l].Selected) {
					//
					if (ReferenceEquals(vSel.vGrid.Cols[l], obj)) return c;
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
			if (obj.GetType()!=typeof(GridCol))
				throw new ArgumentException();
			//
			if ((obj as GridCol).Selected)
				//
				(obj as GridCol).Selected = false;
		}


		/// <summary>
		/// IList
		/// </summary>
		void IList.RemoveAt(int index) {
			//
			if (index<0 || index>=vSel.Cols.Count)
				throw new System.ArgumentOutOfRangeException();
			// index is a position among the selected columns, resolved through the indexer, not a
			// grid column index.
			if (vSel.Cols[index].Selected) 
				vSel.Cols[index].Selected = false;
		}


		/// <summary>
		/// Zugriff auf Selektierte Spalte
		/// IList
		/// </summary>
		object IList.this[int index] {
			get {
				//
				Rectangle sel  =  vSel.vSelection;
				//
				if (index<0 || index>=vSel.Cols.Count)
					throw new System.ArgumentOutOfRangeException();
				// index is decremented once per selected column, and the column where it reaches 0
				// is returned.
				for (int l=sel.Left; l<sel.Right; ++l) 
					//
					if (vSel.vGrid.Cols[l].Selected)
						if (index--==0)
							return vSel.vGrid.Cols[l];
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
			return new GridSelColCollection(vSel);
		}


		/// <summary>
		/// IEnumerator
		/// </summary>
		void  IEnumerator.Reset() {
			//
			vCurr = -1;
		}


		/// <summary>
		/// Current Zugriff auf Spalte
		/// </summary>
		object IEnumerator.Current {
			// Valid only after MoveNext returned true. After it returns false, or after Reset, the
			// cursor is -1.
			get {
				//
				if (vCurr==-1)
					throw new System.InvalidOperationException();
				return vSel.vGrid.Cols[vCurr];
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
				// Restarting one left of Left makes the increment land on Left. Reaching Right
				// (exclusive) ends the pass and resets the cursor, so an empty rectangle yields
				// nothing.
				if (vCurr==-1) vCurr = sel.Left-1;
				vCurr++;
				//
				if (vCurr==sel.Right) {
					//
					vCurr   = -1;
					return false;
				}
			} while (!vSel.vGrid.Cols[vCurr].Selected);
			return true;
		}
		#endregion
	}
}

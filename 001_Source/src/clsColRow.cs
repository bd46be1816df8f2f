/*
 * Keeps a grid's columns, its rows and each row's cells in three CollectionBase lists that stay in
 * step: inserting or removing a column adds or drops a cell at that index in every row, and
 * inserting a row builds one cell per existing column. Column and row names map to their items
 * through a SortedList, and cell names through a grid-wide one; the insert, remove, set and clear
 * hooks and NameChanged keep these maps current. The hooks call back into the owning grid to
 * attach items with Init, recompute layout from the first changed index, recheck selection and
 * focus, and repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace dalneVia
{
#region GridColCollection + Helper structure
	public class GridColCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Maps column names to columns for the string indexer, Search(string) and Remove(string);
		/// only non-empty names are entered, and SortedList.Add throws on a name already present.
		/// </summary>
		internal 	SortedList	vKeyList;
		internal 	Grid				vGrid;

		internal GridColCollection(Grid grd)
		{
			vKeyList = new SortedList();
			vGrid = grd;
		}

		/// <summary>
		/// vKeyList is nulled before Clear runs, which is why OnClearComplete checks it for null;
		/// Clear then runs OnClear and OnClearComplete, which dispose the columns and every row's
		/// cells.
		/// </summary>
		public void Dispose()
		{
			if (vKeyList != null)
			{
				vKeyList.Clear();
				vKeyList = null;
			}

			foreach(GridCol itm in this.List)
				itm.Dispose();

			this.Clear();
		}

		public GridCol this[int idx]
		{
			get { return (this.List[idx] as GridCol); }
			set { this.List[idx] = value; }
		}

		public GridCol this[String key]
		{
			get
			{
				if(key == null || key == "")
					throw new ArgumentException();

				// Unknown names throw ArgumentException rather than returning null.
				int idx = this.vKeyList.IndexOfKey(key);
				if(idx == -1)
					throw new ArgumentException();

				return (this.vKeyList[key] as GridCol);
			}
			set
			{
				if(key == null || key == "" || value == null)
					throw new ArgumentException();

				// The exact-type test rejects subclasses of GridCol as well as other types; Add,
				// AddRange and Insert apply the same rule.
				if(value.GetType() != typeof(GridCol))
					throw new ArgumentException();

				int idx = this.Search(key);
				if(idx == -1)
					throw new ArgumentException();

				// Assigning through the int indexer runs OnSetComplete, which moves the name
				// registration from the old column to the new one.
				this[idx] = value;
			}
		}

		public int	Add(Object itm)
		{
			if(itm == null)
				throw new ArgumentNullException();

			if(itm.GetType() != typeof(GridCol))
				throw new ArgumentException();

			return this.List.Add(itm);
		}

		public void AddRange(Object[] itms)
		{
			if(itms == null)
				throw new ArgumentNullException();

			// Every item is type-checked before any is added, so one wrong item leaves the
			// collection unchanged.
			foreach(Object t in itms)
				if(t.GetType() != typeof(GridCol))
					throw new ArgumentException();

			foreach(Object t in itms)
				this.List.Add(t);
		}
		/// <summary>
		/// ArrayList.BinarySearch with the default comparer asks each column to compare itself with
		/// the int, so that comparison must follow column order. A miss returns the complement of
		/// the insertion point, and subtracting one gives the last column before xPos: ~idx = 3
		/// yields 2, and a position before the first column yields -1.
		/// </summary>
		internal int Search(int xPos)
		{
			int idx	= this.InnerList.BinarySearch(xPos);
			if(idx < 0)
				idx = (~idx) - 1;
			return idx;
		}
		/// <summary>
		/// SortedList gives null for a missing key, and the list never holds null because
		/// CollectionBase rejects it, so an unknown name gives -1.
		/// </summary>
		internal int Search(string colKey)
		{
 			return this.List.IndexOf(this.vKeyList[colKey]);
		}

		public void Insert(int index, Object col)
		{
			if(col == null)
				throw new ArgumentNullException();

			if(col.GetType() != typeof(GridCol))
				throw new ArgumentException();

			this.List.Insert(index, col);
		}

		/// <summary>
		/// Moves the column at moveFrom, together with the directly following columns of deeper
		/// outline level, so the block lands just before the column that was at moveTo. Columns
		/// leave and return through InnerList, so this collection's OnRemove does not dispose their
		/// cells and OnInsertComplete does not create new ones. Example: [A,B,b,C,D] with b nested
		/// under B, Move(1,4): each removal lowers moveTo, to 3 and then 2, and reinsertion gives
		/// [A,C,B,b,D].
		/// </summary>
		internal void Move(int moveFrom, int moveTo)
		{
			GridCol					col			= this[moveFrom];
			GridCell				cel;

			int						sourceLevel	= col.Outline.Level;
			int						deltaLevel;

			ArrayList					colList		= new ArrayList();
			ArrayList					valList		= new ArrayList();
			ArrayList					val;
			
			// valList collects the removed cells: each pass adds the current column's cells to the
			// last list and then opens a new one. All of them are later popped from the end and
			// inserted at moveTo, so the pairing between lists and columns does not affect the
			// final order.
			valList.Add(new ArrayList());

			foreach(GridRow row in vGrid.Rows)
			{
				cel	= row[moveFrom];
				row.Cells.RemoveAt(moveFrom);
				(valList[0] as ArrayList).Add(cel);
			}

			// Read before anything is removed, so the delta refers to the column originally at
			// moveTo; moving a level-2 block before a level-0 column subtracts 2 from each moved
			// column.
			deltaLevel	= this[moveTo].Outline.Level - sourceLevel;
			this.InnerList.RemoveAt(moveFrom);
			colList.Add(col);
			
			// Removing an item before moveTo shifts the target one place left, so moveTo follows
			// it.
			if(moveTo > moveFrom)
				moveTo--;

			// The scan stops at the first column whose level is at or above sourceLevel, or at the
			// end of the list.
			while(moveFrom < this.Count && this[moveFrom].Outline.Level > sourceLevel)
			{
				foreach(GridRow row in vGrid.Rows)
				{
					cel	= row[moveFrom];
					row.Cells.RemoveAt(moveFrom);
					(valList[valList.Count - 1] as ArrayList).Add(cel);
				}

				col	= this[moveFrom];
				valList.Add(new ArrayList());

				this.InnerList.RemoveAt(moveFrom);
				colList.Add(col);

				if(moveTo > moveFrom)
					moveTo--;
			}

			// Popping from the end and inserting everything at the same index restores the block's
			// original left-to-right order; each cell goes back into the inner list of the row it
			// records.
			while(colList.Count > 0)
			{
				val		= valList[valList.Count - 1] as ArrayList;
				while(val.Count > 0)
				{
					cel	= (GridCell)val[val.Count - 1];
					cel.Row.Cells.InnerList.Insert(moveTo, cel);
					val.RemoveAt(val.Count - 1);
				}

				col		= colList[colList.Count - 1] as GridCol;
				col.Outline._Level += deltaLevel;

				colList.RemoveAt(colList.Count - 1);
				valList.RemoveAt(valList.Count - 1);
				this.InnerList.Insert(moveTo, col);
			}

			// Layout is recomputed from the lower of the two indices, the first position whose
			// column may have changed.
			vGrid.ColWidthChanged(Math.Min(moveFrom, moveTo));
		}

		/// <summary>
		/// Keeps vKeyList in step when an item is renamed; an empty name simply leaves the column
		/// unregistered.
		/// </summary>
		internal void NameChanged(GridCol col, string oldName, string newName)
		{
			if(oldName != null && oldName != "")
				this.vKeyList.Remove(oldName);
				
			if(newName != null && newName != "")
				this.vKeyList.Add(newName, col);
		}
		public void Remove(Object col)
		{
			if(col == null)
				throw new ArgumentException();

			this.List.Remove(col);
		}

		public void Remove(string key)
		{
			// Unknown names throw; the actual removal runs the same hooks as Remove(Object).
			int idx = this.vKeyList.IndexOfKey(key);
			if(idx == -1)
				throw new ArgumentException();

			this.Remove(this.vKeyList[key]);
		}

		protected override void OnInsert(int index, object value)
		{
			GridCol	itm		= value as GridCol;
			
			base.OnInsert(index, value);
			
			// Init attaches the column to the grid at its index before it enters the list.
			itm.Init(vGrid, index);
		}

		protected override void OnRemove(int index, object value)
		{
			// While the column is still in the list, each row disposes and drops its cell at the
			// same index, so every row keeps one cell per column.
			foreach(GridRow row in vGrid.Rows)
			{
				row.Cells[index].Dispose();
				row.Cells.RemoveAt(index);
			}

			base.OnRemove(index, value);
		}

		protected override void OnInsertComplete(int index, object vl)
		{
			if(vl != null)
			{
				GridCol itm	= vl as GridCol;
					
				base.OnInsertComplete(index, vl);

				if(itm.Name != null && itm.Name != "")
					this.vKeyList.Add(itm.Name, itm);

				// The column is already in the list here, so GridRowCellCollection.OnInsert can
				// bind each new cell to the column it finds at this index.
				foreach(GridRow row in vGrid.Rows)
					row.Cells.Insert(index, new GridCell(itm, row));

				vGrid.ColWidthChanged(index);
				itm.Invalidate();
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if(value != null)
			{
				GridCol col	= value as GridCol;
				// The removed column's Index and the focus row are read first, and SetFocusCell is
				// called with them once the column is gone.
				int focusCol	= col.Index;
				int focusRow	= vGrid.FocusCell.Y;
					
				if(col.Name != null && col.Name != "")
					this.vKeyList.Remove(col.Name);

				base.OnRemoveComplete(index, value);

				vGrid.ColWidthChanged(index);
				vGrid.Selection.CheckValid();
				vGrid.SetFocusCell(new Point(focusCol, focusRow), true);
				vGrid.Invalidate();
			}
		}

		protected override void OnClear()
		{
			// die Spalten sind nach dem Leeren der Liste nicht mehr erreichbar
			for(int i = 0;i < this.List.Count; i++)
				this[i].Dispose();

			base.OnClear();
		}

		protected override void OnClearComplete()
		{
			// This may already be null when Clear is called from Dispose.
			if(vKeyList != null)
				vKeyList.Clear();

			// Zellen aller Zeilen (beim Schließen des Grids sind die Zeilen schon entfernt)
			for(int i = 0;!vGrid.vDisposing && i < vGrid.Rows.Count; i++)
			{
				GridRow row			= vGrid.Rows[i];
				for(int j = 0;j < row.Cells.Count; j++)
					row.Cells[j].Dispose();

				row.Cells.Clear();
			}

			base.OnClearComplete();
			
			// Layout is recomputed from index 0, since no columns remain.
			vGrid.ColWidthChanged(0);
			vGrid.Selection.CheckValid();
			vGrid.Invalidate();
		}

		/// <summary>
		/// Runs after CollectionBase has stored newValue. The old column's name is unregistered and
		/// its width kept, then the new column is attached and registered. ColWidthChanged runs
		/// only when the width differs, with 0 as the old width when there was no old value.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			GridCol col;
			int oldWidth 	= 0;

			if(newValue == null)
				throw new ArgumentNullException("newValue");

			if(newValue.GetType() != typeof(GridCol))
				throw new ArgumentException();

			if(oldValue != null)
			{
				col = oldValue as GridCol;
				oldWidth	= col.Width;

				if(col.Name != null && col.Name != "")
					this.vKeyList.Remove(col.Name);
			}

			col = newValue as GridCol;
			col.Init(vGrid, index);

			if(col.Name != null && col.Name != "")
				this.vKeyList.Add(col.Name, col);

			base.OnSetComplete(index, oldValue, newValue);

			if(col.Width != oldWidth)
				vGrid.ColWidthChanged(index);
		}	
	}
#endregion

#region GridRowCollection + Helper structure	
	public class GridRowCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Maps row names to rows; it is filled and emptied by the same hooks as the column map.
		/// </summary>
		internal 	SortedList	vKeyList;
		internal 	Grid		vGrid;

		internal GridRowCollection(Grid grd)
		{
			vKeyList = new SortedList();
			vGrid = grd;
		}

		public void Dispose()
		{
			if (vKeyList != null)
			{
				vKeyList.Clear();
				vKeyList = null;
			}

			foreach(GridRow itm in this.List)
				itm.Dispose();

			this.Clear();
		}

		public GridRow this[int idx]
		{
			get { return (this.List[idx] as GridRow); }
			set { this.List[idx] = value; }
		}

		public GridRow this[string key]
		{
			get
			{
				if(key == null || key == "")
					throw new ArgumentException();

				int idx = this.vKeyList.IndexOfKey(key);
				if(idx == -1)
					throw new ArgumentException();

				return (this.vKeyList[key] as GridRow);
			}
			set
			{
				if(key == null || key == "" || value == null)
					throw new ArgumentException();

				if(value.GetType() != typeof(GridRow))
					throw new ArgumentException();

				int idx = this.Search(key);
				if(idx == -1)
					throw new ArgumentException();

				this[idx] = value;
			}
		}

		public int Add(Object itm)
		{
			if(itm == null)
				throw new ArgumentNullException();

			if(itm.GetType() != typeof(GridRow))
				throw new ArgumentException();

			// A row that already has a _Grid is refused.
			if((itm as GridRow)._Grid != null)
				throw new ArgumentException();

			return this.List.Add(itm);
		}

		public void AddRange(Object[] itms)
		{
			if(itms == null)
				throw new ArgumentNullException();

			foreach(Object t in itms)
				if(t.GetType() != typeof(GridRow))
					throw new ArgumentException();

			// Unlike Add, rows that already have a _Grid are skipped silently instead of throwing.
			foreach(Object t in itms)
				if((t as GridRow)._Grid == null)
					this.List.Add(t);
		}

		/// <summary>
		/// Same complement-minus-one lookup as the column Search, by y position: it returns the
		/// last row ordered before yPos, or -1.
		/// </summary>
		internal int Search(int yPos)
		{
			int idx = this.InnerList.BinarySearch(yPos);
			if(idx < 0)
				idx = (~idx) - 1;
			return idx;
		}

		internal int Search(string rowKey)
		{
			return this.List.IndexOf(this.vKeyList[rowKey]);
		}


		public void Insert(int index, Object row)
		{
			if(row == null)
				throw new ArgumentNullException();

			if(row.GetType() != typeof(GridRow))
				throw new ArgumentException();

			this.List.Insert(index, row);
		}

		/// <summary>
		/// Works like the column Move but only reorders rows and their levels, because each row
		/// carries its own cells. Example: [R,r1,S,T] with r1 nested under R, Move(0,3): the
		/// removals lower moveTo to 2 and then 1, and reinsertion gives [S,R,r1,T].
		/// </summary>
		internal void Move(int moveFrom, int moveTo)
		{
			GridRow			row			= this[moveFrom];
			int				sourceLevel	= row.Outline.Level;
			int				deltaLevel;

			ArrayList			rowList		= new ArrayList();

			// Taken from the row originally at moveTo, before any removal.
			deltaLevel	= this[moveTo].Outline.Level - sourceLevel;
			this.InnerList.RemoveAt(moveFrom);
			rowList.Add(row);

			if(moveTo > moveFrom)
				moveTo--;

			while(moveFrom < this.Count && this[moveFrom].Outline.Level > sourceLevel)
			{
				row	= this[moveFrom];
				this.InnerList.RemoveAt(moveFrom);
				rowList.Add(row);
				
				if(moveTo > moveFrom)
					moveTo--;
			}
			
			while(rowList.Count > 0)
			{
				row		= rowList[rowList.Count - 1] as GridRow;

				row.Outline._Level += deltaLevel;
				rowList.RemoveAt(rowList.Count - 1);
				this.InnerList.Insert(moveTo, row);
			}

			// Row layout is recomputed from the first index that may have changed.
			vGrid.RowHeightChanged(Math.Min(moveFrom, moveTo));
		}

		internal void NameChanged(GridRow row, string oldName, string newName)
		{
			if(oldName != null && oldName != "")
				this.vKeyList.Remove(oldName);
				
			if(newName != null && newName != "")
				this.vKeyList.Add(newName, row);
		}

		public void Remove(Object row)
		{
			if(row == null)
				throw new ArgumentException();

			this.List.Remove(row);
		}

		public void Remove(string key)
		{
			int idx = this.vKeyList.IndexOfKey(key);
			if(idx == -1)
				throw new ArgumentException();

			this.Remove(this.vKeyList[key]);
		}

		protected override void OnInsert(int index, object value)
		{
			GridRow	row			= value as GridRow;
			
			base.OnInsert(index, value);
			
			row.Init(vGrid, index);
			// Any cells the row already held are discarded, and OnInsertComplete then builds fresh
			// ones; the cell collection's OnClear reaches the grid through the row's _Grid.
			row.Cells.Clear();
		}

		protected override void OnRemove(int index, object value)
		{
			GridRow	row	= value as GridRow;

			row.Height		= 0;
			row.Selected	= false;
			row.Visible		= false;
			
			for(int j = 0;j < row.Cells.Count; j++)
				row.Cells[j].Dispose();

			// Clearing runs the cell collection's OnClear, which removes these cells' names from
			// the grid-wide cell key list.
			row.Cells.Clear();
			
			base.OnRemove(index, value);
		}
		
		protected override void OnInsertComplete(int index, object vl)
		{
			if(vl != null)
			{
				GridRow row	= vl as GridRow;
					
				base.OnInsertComplete(index, vl);

				if(row.Name != null && row.Name != "")
					this.vKeyList.Add(row.Name, row);

				// Cells are added in column order, so cell i belongs to column i; the cell
				// collection's OnInsert binds each cell to vGrid.Cols at the same index.
				for(int i = 0;i < vGrid.Cols.Count; i++)
				{
					GridCell cell = new GridCell(vGrid.Cols[i], row);

					row.Cells.Add(cell);
				}

				vGrid.RowHeightChanged(index);
				row.Invalidate();
			}
		}
		
		protected override void OnRemoveComplete(int index, object value)
		{
			if(value != null)
			{
				GridRow row	= (GridRow)value;
					
				if(row.Name != null && row.Name != "")
					this.vKeyList.Remove(row.Name);

				base.OnRemoveComplete(index, value);
				
				vGrid.RowHeightChanged(index);
				vGrid.Selection.CheckValid();
				// The current focus cell is applied again once the row count has dropped.
				vGrid.SetFocusCell(vGrid.FocusCell, true);
				vGrid.Invalidate();
			}
		}
		
		protected override void OnClearComplete()
		{
			if(vKeyList != null)
				vKeyList.Clear();

			for(int j = 0;j < this.List.Count; j++)
			{
				GridRow row			= this[j];
				for(int i = 0;i < row.Cells.Count; i++)
					row.Cells[i].Dispose();

				row.Dispose();
			}

			base.OnClearComplete();
			
			// Layout is recomputed from row 0.
			vGrid.RowHeightChanged(0);
			vGrid.Selection.CheckValid();
			vGrid.Invalidate();
		}		
	
		/// <summary>
		/// Mirrors the column OnSetComplete using heights: the old row's name is dropped, and the
		/// new row is attached at the index and registered. RowHeightChanged runs only when the
		/// height differs from the old row's, with 0 when there was no old row.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			GridRow row;
			int oldHeight 	= 0;

			if(newValue == null)
				throw new ArgumentNullException("newValue");

			if(newValue.GetType() != typeof(GridRow))
				throw new ArgumentException();

			if(oldValue != null)
			{
				row = oldValue as GridRow;
				oldHeight = row.Height;

				if(row.Name != null && row.Name != "")
					this.vKeyList.Remove(row.Name);
			}

			row				= newValue as GridRow;
			row.Init(vGrid, index);

			if(row.Name != null && row.Name != "")
				this.vKeyList.Add(row.Name, row);

			base.OnSetComplete(index, oldValue, newValue);

			if(row.Height != oldHeight)
				vGrid.RowHeightChanged(index);
		}			
	}


	/// <summary>
	/// Holds one row's cells in the same index order as the grid's columns; cell names go into the
	/// grid-wide map vRow._Grid.Cells.vKeyList rather than into a map of their own.
	/// </summary>
	internal class GridRowCellCollection : System.Collections.CollectionBase
	{
		GridRow						vRow;

		internal GridRowCellCollection(GridRow row)
		{
			this.vRow	= row;
		}

		internal GridRowCellCollection()
		{
			this.vRow	= null;
		}

		public void Dispose()
		{
			this.Clear();
			
			this.vRow	= null;
		}
		
		/// <summary>
		/// Exposes the raw list internally so GridColCollection.Move can reinsert cells without
		/// running OnInsert and OnInsertComplete.
		/// </summary>
		internal new ArrayList InnerList
		{
			get {	return base.InnerList;		}
		}

		public GridCell this[int idx]
		{
			get { return (this.List[idx] as GridCell); }
			set
			{
				if(value == null)
					throw new ArgumentException();
			
				if(value.GetType() != typeof(GridCell))
					throw new ArgumentException();

				this.List[idx] = value;
			}
		}

		public GridCell this[string colKey]
		{
			get
			{
				if(colKey == null || colKey == "")
					throw new ArgumentException();

				// A column name is resolved to a column index through the grid's column map, and
				// the cell at that index is used.
				int colIdx = this.vRow._Grid.Cols.Search(colKey);
				if(colIdx == -1)
					throw new ArgumentException();

				return (this.List[colIdx] as GridCell);
			}

			set
			{
				if(colKey == null || colKey == "" || value == null)
					throw new ArgumentException();
			
				if(value.GetType() != typeof(GridCell))
					throw new ArgumentException();

				int colIdx = this.vRow._Grid.Cols.Search(colKey);
				if(colIdx == -1)
					throw new ArgumentException();

				this.List[colIdx] = value;
			}
		}

		public int Add(Object itm)
		{
			if(itm == null)
				throw new ArgumentException();
			
			if(itm.GetType() != typeof(GridCell))
				throw new ArgumentException();

			return this.List.Add(itm);
		}
	
		/// <summary>
		/// Same complement-minus-one lookup as GridColCollection.Search(int), applied to this row's
		/// cells.
		/// </summary>
		internal int Search(int xPos)
		{
			int idx = this.InnerList.BinarySearch(xPos);
			if(idx < 0)
				idx	= (~idx) - 1;

			return idx;
		}

		public int Search(string colKey)
		{
			return this.vRow._Grid.Cols.Search(colKey);
		}

		public void Insert(int startCol, object itm)
		{
			if(itm == null)
				throw new ArgumentException();
			
			if(itm.GetType() != typeof(GridCell))
				throw new ArgumentException();

			this.List.Insert(startCol, itm);
		}

		/// <summary>
		/// Places the cell just before the one that was at moveTo, working on InnerList so no hooks
		/// run. Moving right inserts first and removes afterwards, because removing first would
		/// shift the target: [a,b,c,d] Move(0,2) gives [b,a,c,d], while moving left removes first,
		/// so Move(3,1) gives [a,d,b,c].
		/// </summary>
		internal void Move(int moveFrom, int moveTo)
		{
			if(moveFrom != moveTo)
			{
				GridCell itm = this[moveFrom];

				if(moveFrom > moveTo)
				{
					this.InnerList.RemoveAt(moveFrom);
					this.InnerList.Insert(moveTo, itm);
				}
				else
				{
					this.InnerList.Insert(moveTo, itm);
					this.InnerList.RemoveAt(moveFrom);
				}
			}
		}

		public void Remove(Object itm)
		{
			if(itm == null)
				throw new ArgumentException();
			
			this.List.Remove(itm);
		}

		public void Remove(string colKey)
		{
			// Unknown column names throw.
			int colIdx = this.vRow._Grid.Cols.Search(colKey);
			if(colIdx == -1)
				throw new ArgumentException();

			this.List.RemoveAt(colIdx);
		}

		protected override void OnInsert(int index, object value)
		{
			GridCell	cell	= value as GridCell;
			
			base.OnInsert(index, value);
			
			// Binds the cell to the grid column at the same index and to this row; during a column
			// insert that column is already in the column list.
			cell.Init(vRow._Grid.Cols[index], vRow);
		}

		protected override void OnInsertComplete(int index, object vl)
		{
			if(vl != null)
			{
				GridCell cell	= vl as GridCell;

				if(cell.Name != null && cell.Name != "")
					this.vRow._Grid.Cells.vKeyList.Add(cell.Name, cell);

				base.OnInsertComplete(index, vl);
			}
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			if(value != null)
			{
				GridCell cell	= value as GridCell;
					
				// Unregisters the name from the grid-wide map; SortedList.Remove ignores names
				// that are not present.
				if(cell.Name != null && cell.Name != "")
					this.vRow._Grid.Cells.vKeyList.Remove(cell.Name);

				base.OnRemoveComplete(index, value);
			}
		}

		protected override void OnClear()
		{
			// nur die Namen der Zellen dieser Zeile austragen
			foreach(GridCell cell in this.List)
				if(cell.Name != null && cell.Name != "")
					vRow._Grid.Cells.vKeyList.Remove(cell.Name);

			base.OnClear();
		}


		/// <summary>
		/// Moves the name registration from the old cell to the new one and binds the new cell to
		/// the column at index; base.OnSetComplete runs only for a non-null new value.
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			GridCell cell;
			SortedList keyList = vRow._Grid.Cells.vKeyList;

			if(oldValue != null)
			{
				cell = oldValue as GridCell;
				if(cell.Name != null && cell.Name != "")
					keyList.Remove(cell.Name);
			}

			if(newValue != null)
			{
				cell	= newValue as GridCell;
				cell.Init(vRow._Grid.Cols[index], vRow);

				if(cell.Name != null && cell.Name != "")
					keyList.Add(cell.Name, cell);

				base.OnSetComplete(index, oldValue, newValue);
			}
		}			
	}
#endregion
}

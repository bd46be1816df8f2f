using System;
namespace dalneVia {
	/// <summary>
	/// GridSortEntry ist behelfsmethode für die Sortierung mittels
	/// Array.Sort
	/// 
	/// Dabei werden je nach Zeile Collections mit als Strings
	/// aufgebaut und für die Sortierung direkt dem Array.Sort
	/// nachgeschaltet.
	/// 
	/// </summary>
	internal class GridSortEntry {
		//
		private GridRow				vRow;
		/// <summary>
		/// Sort keys, kept parallel to vSortList. Array.Sort(keys, items) reorders both together.
		/// </summary>
		private	object[]			vObjList;
		private	GridSortEntry[]		vSortList;

		/// <summary>
		/// Initialisierung der Daten
		/// </summary>
		internal GridSortEntry(GridRow row) {
			//
			vRow = row;
		}


		/// <summary>
		/// Entfernen der Inhalte 
		/// </summary>
		internal void Dispose() {
			//
			vRow		= null;
			vSortList	= null;
			vObjList	= null;
		}


		/// <summary>
		/// Methode füllt die Objektinhalte im Baum
		/// 
		/// Rückgabe: die letzte Zeile, die noch gegebene Ebene zugewiesen ist
		/// </summary>
		internal int SortByColumn(Grid grd, int colIdx, int firstRow, int level) {
			//
			int		i, 
					getidx	= 0,
					len		= 0,
					rows	= grd.Rows.Count,
					lvl;
			GridRow row;
			object	val;
			GridSortEntry lastEntry	= null;
			bool	convert	= false;
			Type	typ		= null;
			//
			// get our items
			for (i=firstRow; i<rows; ++i) {
				//
				row = grd.Rows[i];
				//
				if ((lvl=row.Outline.Level)==level) {
					//
					len++;
					// The first pass only counts the rows of this level and notes whether key
					// types differ. It stops at a shallower level.
					val	= grd[colIdx, i].Value;
					if (val!=null) {
						//
						if (typ==null) typ = val.GetType();
						//
						if (val.GetType()!=typ)
							 convert = true;
					}
				} else
					if (lvl<level)
						break;
			}
			//
			// create div. lists
			vSortList = new GridSortEntry[len];
			// Mixed key types turn every key into a string, with null as an empty string, so that
			// Array.Sort can compare them.
			vObjList  = new  object[len];
			for (i=firstRow; i<rows; ++i) {
				//
				row		= grd.Rows[i];
				//
				if ((lvl=row.Outline.Level)==level) {
					//
					val	= row.Cells[colIdx].Value;
					//
					// convert anyway to have an equal
					// type so array sorting can be
					// accomplished
					if (convert) vObjList[getidx] = val==null ? "" : val.ToString();
					else		 vObjList[getidx] = val;
					//
					// use indexed list
					vSortList[getidx] = lastEntry = 
						new GridSortEntry(row);
					// Deeper rows after an entry are sorted recursively under that entry. The call
					// returns their last row, so the loop resumes after it. Deeper rows before any
					// entry are skipped.
					getidx++;
				} else
					// level is greater; look for embedded nodes
					if (lvl>level) {
						//
						if (lastEntry!=null) i	= lastEntry.SortByColumn(grd, colIdx, i, lvl);
					} else
						// end of this node reached
						if (lvl<level) {
							//
							--i;
							// Step back so that the caller's loop increment revisits this
							// shallower row.
							break;
						}
			}
			//
			// sort up our item from 0 to (getidx-1)
			if (getidx>1)
				Array.Sort(vObjList, vSortList);
			return i;
		}


		/// <summary>
		/// DrawSort setzt die Zeilen
		/// </summary>
		internal void DrawSort(Grid grd, ref int rw, eSortDirection dir) {
			//
			int		i;
			//
			if (vRow!=null) grd.Rows.Move(vRow.Index, rw++);
			// Children follow their parent row, which keeps each subtree contiguous. Descending
			// walks the sorted keys backwards.
			if (vSortList!=null)
				if (dir==eSortDirection.Ascending)
					for (i=0; i<vSortList.Length; ++i) vSortList[i].DrawSort(grd, ref rw, dir);
				else
					for (i=vSortList.Length-1; i>=0; --i) vSortList[i].DrawSort(grd, ref rw, dir);
		}
	}
}

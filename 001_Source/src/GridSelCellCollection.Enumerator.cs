using System;
using System.Collections;
using System.Drawing;
namespace dalneVia {
	/// <summary>
	/// GridSelCellCollection: Initialisierung und IEnumerator
	/// </summary>
	public partial class GridSelCellCollection {
		/// <summary>
		/// Leere Position (keine Zelle)
		/// </summary>
		static GridSelCellCollection() {
			//
			vEmpty	= new Point(-1, -1);
		}


		/// <summary>
		/// Initialisierung
		/// </summary>
		internal GridSelCellCollection(GridSelection sel) {
			//
			vSel	= sel;
			// Any cursor value other than (-1,-1) is taken as a current cell by MoveNext and
			// Current.
			vCurr	= vEmpty;
		}


		/// <summary>
		/// IEnumerator
		/// </summary>
		void  IEnumerator.Reset() {
			//
			vCurr = vEmpty;
		}


		/// <summary>
		/// IEnumerator (zeilenweise, wie Count, IndexOf und this[])
		/// </summary>
		bool IEnumerator.MoveNext() {
			//
			Rectangle	sel  = vSel.vSelection;
			//
			do {
				// (-1,-1) means no current cell. The cursor restarts one left of Left so the
				// increment lands on Left, then walks the rows top to bottom, the same order as
				// Count, IndexOf and the indexer.
				if (vCurr.Equals(vEmpty)) vCurr = new Point(sel.Left-1, sel.Top);
				vCurr.X++;
				if (vCurr.X>=sel.Right) {
					vCurr.X = sel.Left;
					vCurr.Y++;
				}
				//
				if (vCurr.Y>=sel.Bottom || sel.Left>=sel.Right) {
					//
					vCurr   = vEmpty;
					return false;
				}
			} while (!vSel.vGrid[vCurr.X, vCurr.Y].Selected);
			return true;
		}
	}
}

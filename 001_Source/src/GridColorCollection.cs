using System;
using System.Collections;
using System.Drawing;
namespace dalneVia {
	/// <summary>
	/// GridColorCollection bildt eine spezielle Liste für GridColor.
	/// 
	/// </summary>
	public class GridColorCollection : CollectionBase {
		//
		private Grid	vGrid;


		/// <summary>
		/// Initialisierung ohne Grid
		/// </summary>
		internal GridColorCollection() {
		}


		/// <summary>
		/// Zur Inizialisierung
		/// </summary>
		internal GridColorCollection(Grid grd) {
			//
			vGrid	= grd;
		}


		/// <summary>
		/// Dispose des Objekts
		/// </summary>
		internal void Dispose() {
		}


		/// <summary>
		/// Zugriff auf die Farbe
		/// </summary>
		public GridColor this[int idx] {
			get { 
				return base.List[idx] as GridColor;
			}
			set {
				// Unlike Add, no type check happens here; the getter's as-cast yields null for a
				// non-GridColor.
				base.List[idx] = value;
			}
		}


		/// <summary>
		/// Einfügen von GridColor-Objekte an erster Stelle
		/// </summary>
		/// <param name="obj">Color-Objekt Object nicht typisiert, nur spezialisiert</param>
		public int Add(object obj) {
			//
			if (obj==null)
				throw new ArgumentException();
			// Exact type match, so subclasses of GridColor are rejected.
			if (obj.GetType()!=typeof(GridColor))
				throw new ArgumentException();
			return base.List.Add(obj);
		}


		/// <summary>
		/// AddRange für mehrere Objekte
		/// </summary>
		/// <param name="itms">Itemarray</param>
		public void AddRange(object[] itms) {
			//
			if (itms==null)
				throw new ArgumentNullException();
			// All items are checked before any is added, so one bad item leaves the collection
			// unchanged; a null item throws here too.
			foreach (object o in itms)
				if (o.GetType()!=typeof(GridColor))
					throw new ArgumentException();
			//
			foreach (object o in itms)
				base.List.Add(o);
		}
	}
}

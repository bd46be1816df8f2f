using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
namespace dalneVia {
	/// <summary>
	/// Padding für die Zellen.
	/// </summary>
	[Serializable()]
	public class GridCellPadding {
		//
		private	int			vLeft, vTop,
							vRight, vBottom;
		private iInvalidate	vParent;


		/// <summary>
		/// Initialisierung
		/// </summary>
		/// <param name="prnt"></param>
		internal GridCellPadding(iInvalidate prnt) {
			//
			vParent = prnt;
			// Reset writes fields only and never invalidates, so construction does not repaint the
			// parent.
			Reset();
		}


		/// <summary>
		/// Ausgabe als String
		/// </summary>
		public override string ToString() {
			//
			return IsDefault ? "(None)" : Left+"; "+Top+"; "+Right+"; "+Bottom;
		}


		/// <summary>
		/// Überprüfung ob default gesetzt ist
		/// </summary>
		[Browsable(false)]
		public bool IsDefault {
			// Default is 1 on every side, matching Reset; ToString then shows "(None)".
			get {
				//
				return vLeft==1 && vTop==1 && vRight==1 && vBottom==1;
			}
		}


		/// <summary>
		/// Abstände setzen
		/// </summary>
		public void SetBounds(int left, int top, int right, int bottom) {
			//
			vLeft	= left;
			// Fields are written directly, so the parent is invalidated once even when nothing
			// changed.
			vTop	= top;
			vRight	= right;
			vBottom	= bottom;
			//
			vParent.Invalidate();
		}


		/// <summary>
		/// Reset
		/// </summary>
		public void Reset() {
			//
			vLeft	= vTop	= vRight	= vBottom = 1;
		}


		/// <summary>
		/// Set for All
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public int All {
			// Returns 0 when the sides differ, so this cannot be told apart from all sides being
			// 0.
			get {
				//
				if (Left==Top && Left==Right && Left==Bottom)
					return Left;
				else
					return 0;
			}
			set {
				//
				Left	= Top	= Right	= Bottom = value;
				// Each side setter already invalidates when its value changes, so setting All can
				// invalidate up to five times.
				vParent.Invalidate();
			}
		}


		/// <summary>
		/// Serialiseirung bei set von All
		/// </summary>
		internal bool ShouldSerializeAll() {
			//
			return Left==Top && Left==Right && Left==Bottom;
		}


		/// <summary>
		/// Left 
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Left {
			get {
				return vLeft;
			}
			set {
				//
				if (vLeft!=value) {
					// Invalidate only on a real change, to avoid needless repaints.
					vLeft = value;
					vParent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Serialiseirung bei set
		/// </summary>
		internal bool ShouldSerializeLeft() {
			//
			return !(Left==Top && Left==Right) || !(Left==Bottom);
		}


		/// <summary>
		/// Top 
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Top {
			get {
				return vTop;
			}
			set {
				//
				if (vTop!=value) {
					vTop = value;
					vParent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Serialiseirung bei set
		/// </summary>
		internal bool ShouldSerializeTop() {
			//
			return !(Left==Top && Left==Right) || !(Left==Bottom);
		}


		/// <summary>
		/// Right
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Right {
			get {
				return vRight;
			}
			set {
				//
				if (vRight!=value) {
					vRight = value;
					vParent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Serialiseirung bei set
		/// </summary>
		internal bool ShouldSerializeRight() {
			//
			return !(Left==Top && Left==Right) || !(Left==Bottom);
		}


		/// <summary>
		/// Bottom
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Bottom {
			get {
				return vBottom;
			}
			set {
				//
				if (vBottom!=value) {
					vBottom = value;
					vParent.Invalidate();
				}
			}
		}

		/// <summary>
		/// Serialiseirung bei set
		/// </summary>
		internal bool ShouldSerializeBottom() {
			//
			return !(Left==Top && Left==Right) || !(Left==Bottom);
		}
	}
}

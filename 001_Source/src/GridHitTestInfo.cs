using System;
namespace dalneVia {
	/// <summary>
	/// HitTest-Information
	/// 
	/// </summary>
	public class GridHitTestInfo {
		//
		internal int		vRow,
							vCol;
		internal eHitTestType vType;

		/// <summary>
		/// Klasse ist u.a. private erstellbar
		/// </summary>
		internal GridHitTestInfo() {
			//
			vRow = vCol = -1;
			// -1 for row and column with None means nothing was hit.
			vType = eHitTestType.None;
		}


		/// <summary>
		/// Zeile im Grid
		/// </summary>
		public	int		Row {
			get {
				return vRow;
			}
		}


		/// <summary>
		/// Spalte im Grid
		/// </summary>
		public int Column {
			get {
				return vCol;
			}
		}


		/// <summary>
		/// Type der Auswahl
		/// </summary>
		public eHitTestType Type {
			get {
				return vType;
			}
		}
	}
}

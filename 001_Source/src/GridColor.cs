//
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
namespace dalneVia {
	/// <summary>
	/// GridColor kapselt die Daten für die einzelnen Ebenen.
	/// </summary>
	[Serializable(), 
	DesignTimeVisible(false)]
	public class GridColor : System.ComponentModel.Component {
		//
		private	Color			vBackColorCell,
								vForeColorCell;


		/// <summary>
		/// Initialisierung
		/// </summary>
		public GridColor() : base() {
			//
			vBackColorCell	= SystemColors.Window;
			// These defaults must match the ShouldSerialize checks, or the designer writes or
			// drops values wrongly.
			vForeColorCell  = SystemColors.WindowText;
		}


		/// <summary>
		/// Initialisierung
		/// </summary>
		public GridColor(Color backColor) : base() {
			//
			vBackColorCell	= backColor;
			// Only the back color is given; the fore color keeps the system default.
			vForeColorCell  = SystemColors.WindowText;
		}


		/// <summary>
		/// Initialisierung
		/// </summary>
		public GridColor(Color backColor, Color foreColor) : base() {
			//
			vBackColorCell	= backColor;
			vForeColorCell  = foreColor;
		}


		/// <summary>
		/// Hintergrundfarbe
		/// </summary>
		[Category("Color"),
		Description("Farbe für die Ebene"),
		Browsable(true)]
		public Color BackColorCell {
			get {
				return vBackColorCell;
			}
			set {
				// No invalidation happens here, unlike GridCellPadding, so no repaint is triggered
				// by this setter.
				vBackColorCell = value;
			}
		}

		/// <summary>
		/// Serialiseirung bei set
		/// Für den Designer
		/// </summary>
		internal bool ShouldSerializeBackColorCell() {
			//
			return vBackColorCell!=SystemColors.Window;
		}


		/// <summary>
		/// Vordergrundfarbe
		/// </summary>
		[Category("Color"),
		Description("Farbe für die Ebene"),
		Browsable(true)]
		public Color ForeColorCell {
			get {
				return vForeColorCell;
			}
			set {
				vForeColorCell = value;
			}
		}

		/// <summary>
		/// Serialiseirung bei set
		/// Für den Designer
		/// </summary>
		internal bool ShouldSerializeForeColorCell() {
			//
			return vForeColorCell!=SystemColors.WindowText;
		}
	}
}

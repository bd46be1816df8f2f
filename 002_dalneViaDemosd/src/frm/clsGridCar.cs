/*
 * Holds one car's name, manufacturer number, colour, build date and picture as read-only values
 * that are set once in the constructor, and ToString returns the name.
 */
#region usings
using System;
using System.Drawing; 
#endregion


namespace grdDemo.frm
{
	public class clsGridCar
	{
		private string vName ; 
		/// <summary>
		/// Kept as a number rather than a name; usrCar fills it from its combo box's SelectedIndex.
		/// </summary>
		private int vHersteller ; 
		private Color vFarbe ; 
		private DateTime vBaujahr ; 
		private Image vBild ; 

		
		public clsGridCar(string nm, int hs, Color frb, DateTime bj, Image bld)
		{
			vName = nm; vHersteller = hs ; vFarbe = frb ; vBaujahr = bj ; vBild = bld ; 
		}


		public string Name { 
			get { return vName ; } 
		}
		
		public int Hersteller {
			get { return vHersteller ; }
		}

		public Color Farbe { 
			get { return vFarbe ; }
		}

		public DateTime Baujahr	{ 
			get { return vBaujahr ; }
		}

		public Image Bild { 
			get { return vBild ; }
		}

		public override string ToString() {
			return vName ;
		}


	}
}

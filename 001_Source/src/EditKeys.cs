using System.ComponentModel;
using System.Windows.Forms;

namespace dalneVia
{
	/// <summary>
	/// Represents a Pair of Keys. Every edit must start with a Key
	/// set over the Propertie "KeyEditBegin" in class 
	/// dalneVia.ControlEditInfo. The Edit is begined when the user pressed 
	/// the key of EditKeys.Key, and the Modifier-Key of EditKeys 
	/// at the same Time see also dalneVia.EditKeys.Modifier.
	/// So "KeyEditBegin.Key = Keys.F6 and .Modifier = Keys.None" 
	/// defines the Key "Function 6" as the edit start key.
	/// KeyEditBegin.Key = Keys.F6 and .Modifier = Keys.ControlKey 
	/// defines the Combination "Ctrl"-"Function 6" as the edit  
	/// start Keys.
	/// </summary>
	[Browsable(false)]
	public class EditKeys
	{
		internal Keys vKey, vModifier;
		/// <summary>
		/// Only the internal constructor below is usable, so code outside this assembly can read
		/// and change an EditKeys but never create one.
		/// </summary>
		private EditKeys(){}
		/// <summary>
		/// Stores both values as given; neither one is checked.
		/// </summary>
		internal EditKeys(Keys key, Keys mKey)
		{
			vKey = key;
			vModifier = mKey;
		}
		public override string ToString()
		{
			// A modifier of Keys.None prints the key alone, e.g. F6; otherwise both are joined by
			// a plus, so Key F6 with Modifier ControlKey gives "ControlKey+F6".
			if(vModifier == Keys.None)
				return this.vKey.ToString();
			else
				return this.vModifier.ToString() + "+" + this.vKey.ToString();
		}
		/// <summary>
		/// Begins the edit when the user pressed the key and the 
		/// Modifier-Key of EditKeys at the same Time see also 
		/// dalneVia.EditKeys.Modifier.
		/// So "KeyEditBegin.Key = Keys.F6 and .Modifier = Keys.None" 
		/// defines the Key "Function 6" as the edit start key.
		/// KeyEditBegin.Key = Keys.F6 and .Modifier = Keys.ControlKey    
		/// defines the Combination "Ctrl"-"Function 6" as the edit start Keys.
		/// </summary>
		public Keys Key
		{
			get{return vKey;}
			set{vKey = value;}
		}
		/// <summary>
		/// Begins the edit when the user pressed the key
		/// of EditKeys.Key, and the Modifier-Key at the same Time
		/// see also dalneVia.EditKeys.Key.
		/// So "KeyEditBegin.Key = Keys.F6 and .Modifier = Keys.None" 
		/// defines the Key "Function 6" as the edit start key.
		/// KeyEditBegin.Key = Keys.F6 and .Modifier = Keys.ControlKey    
		/// defines the Combination "Ctrl"-"Function 6" as the edit start Keys.
		/// </summary>
		public Keys Modifier
		{
			get{return vModifier;}
			set{vModifier = value;}
		}
	}
}

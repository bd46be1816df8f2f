using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace dalneVia
{
	/// <summary>
	/// Is a propertie at the DataCols.
	/// This class defines how to edit the content of a 
	/// Cell (For example a textbox or a combobox with some options).
	/// It contains a ContainerControl (inheritted from System.Windows.Forms)
	/// and a child control (see "Control") inside. "Control" contains 
	/// the real control wich will be displayed in the Cell when edditing.
	/// You must decide wich property of the Edit Control will be used 
	/// to change the Cell Data (Propertie "PropertyName").
	/// </summary>
	[Serializable()]
	public class ControlEditInfo
	{
		[NonSerialized]
		private Grid vGrid = null;
		[NonSerialized] 
		private PropertyInfo vCtrlPropInfo = null;

		[NonSerialized]
		private Control vCtrl = null;
		[NonSerialized]
		private Button vTabStopButton = null;
		[NonSerialized]
		private ContainerControl vContainer = null;
		/// <summary>
		/// Only the property name is serialized; the controls, reflection data and edit keys are
		/// rebuilt at run time.
		/// </summary>
		private string vPropName = null;

		[NonSerialized]
		private EditKeys vKeyEditBegin = null;
		[NonSerialized]
		private EditKeys vKeyEditEnd = null;
		[NonSerialized]
		private EditKeys vKeyEditCancel = null;

	
		internal ControlEditInfo(Grid grd)
		{
			vGrid = grd;
			this.Init();
		}
		private ControlEditInfo(Grid grd, Control ctrl, string propName)
		{
			vGrid = grd;
			this.Init();
			this.Control = ctrl;
			this.PropertyName = propName;
		}
		public override string ToString()
		{
			if(this.Control == null) return "(None)";
			else
				return this.Control.Name;
		}
		private void Init()
		{
			// Defaults are F2 to begin, Escape to cancel and Enter to end, all without modifiers.
			vKeyEditBegin = new EditKeys(Keys.F2, Keys.None);
			vKeyEditCancel = new EditKeys(Keys.Escape, Keys.None);
			vKeyEditEnd = new EditKeys(Keys.Enter, Keys.None);
			if(vContainer == null)
			{
				vContainer = new ContainerControl();
				vContainer.Name = "ContainerEditCtrl" ;
				vContainer.DockPadding.All = 0;
				vContainer.Visible = false;
			}
			if(vTabStopButton == null)
			{
				vTabStopButton = new Button();
				vTabStopButton.Name = "TabStopButton";
				vTabStopButton.TabStop = true;
				// The button is hidden and sits one width left of the container's origin.
				vTabStopButton.Left = -vTabStopButton.Width;
				vTabStopButton.Visible = false;
				vContainer.Controls.Add(vTabStopButton);
			}
			vGrid.Controls.Add(vContainer);
		}
		private void UpdatePropInfo()
		{
			vCtrlPropInfo = null;
			if(vPropName != null  && vCtrl != null)
			{
				// Container and button are NonSerialized and set to null by Dispose, so they are
				// rebuilt before use.
				if(vContainer == null || vTabStopButton == null)
					this.Init();
				// Null means no property and is allowed; only the empty string is rejected.
				if(vPropName == string.Empty)
					throw new ArgumentException("Illegal Propertyname");
				vCtrlPropInfo = vCtrl.GetType().GetProperty(vPropName);
				if(vCtrlPropInfo == null)
					throw new ArgumentException("Property '" + vPropName + "' not found");
			}
			// The container is refilled with exactly two children, the tab stop button first and
			// the edit control second.
			if(vCtrl != null  && !vContainer.Controls.Contains(vCtrl))
			{
				vContainer.Controls.Clear();
				vContainer.Controls.Add(vTabStopButton);
				vContainer.Controls.Add(vCtrl);
			}
			
		}
		public void Dispose()
		{
			if(vTabStopButton != null)
			{
				vTabStopButton.Dispose();
				vTabStopButton = null;
			}
			if(vContainer != null)
			{
				// Clearing before Dispose detaches the edit control, so disposing the container
				// leaves it undisposed; vCtrl is only dropped.
				vContainer.Controls.Clear();
				vContainer.Dispose();
				vContainer = null;
			}
			vCtrlPropInfo = null;
			vCtrl = null;
			vGrid = null;
		}
		/// <summary>
		/// Contains the Control wich, for the edit mode in the Cell.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(null)]
		[Browsable(true)]
		public Control Control
		{
			get{return vCtrl;}
			set
			{
				if(vCtrl != value)
				{
					try
					{
						if(value != null)
						{
							// Adding to the container takes the new control away from whatever
							// parent it had, and removing it again leaves it with no parent. It is
							// attached for good further down, after the old control has been taken
							// out.
							vContainer.Controls.Add(value); // First Parrent
							vContainer.Controls.Remove(value);
						}
						if(vContainer.Controls.Contains(vCtrl))
						{
							vContainer.Controls.Remove(vCtrl);
							// In the designer the replaced control goes back onto the form, so it
							// stays on the design surface instead of losing its parent.
							if(vGrid != null)
								if(vGrid.DesignMode)
									vGrid.FindForm().Controls.Add(vCtrl);
						}
						vCtrl = value;
						if(vCtrl == null)
							this.PropertyName = null;
						else
						{
							// The name becomes the full type name, which is what ToString shows.
							vCtrl.Name = vCtrl.GetType().ToString();
							vCtrl.Location = Point.Empty;
							vContainer.Controls.Add(vCtrl);
							// At run time an unknown property name throws from UpdatePropInfo. In
							// the designer the name is instead checked against the new control's
							// public readable properties and cleared when missing, so switching
							// the control type there does not throw.
							if(!vGrid.DesignMode)
								this.UpdatePropInfo();
							else
							{
								PropertyInfo[] pInfos = vCtrl.GetType().GetProperties();
								bool found = false;
								foreach(PropertyInfo pInfo in pInfos)       
									if(pInfo.Name == this.PropertyName)
										if(pInfo.CanRead)
											if(pInfo.ReflectedType.IsPublic)
												found = true;
								if(!found)
									this.PropertyName = null;
							}
						}
					}
					catch(Exception ex)
					{
						throw ex;
					}
				}
			}
		}
		/// <summary>
		/// Defines the property of the Control wich will be used 
		/// to edit the cell in the Grid. For Example a DataCol 
		/// with a TextBox on this Colomn contains a Textbox for 
		/// editing. Set the property PropertyName to "Text" for 
		/// implementing of the TextBox Content of the specific 
		/// Column in the Edit.
		/// </summary>
		[Description("Bestimmt die Eigenschaft des Steuerelements zur Anzeige der Daten")]
		[DefaultValue(null)]
		[Editor(typeof(dalneVia.CtrlEditPropertyNameTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		public string PropertyName
		{
			get{return vPropName;}
			set
			{
				// "(None)" is the text ToString gives for an empty entry; it is stored as null.
				if(value == "(None)") 
					vPropName = null; 
				else 
					vPropName = value;
				this.UpdatePropInfo();
			}
		}
		public bool ShouldSerializePropertyName()
		{
			if(this.vPropName == null)
				return false;
			else
				return true;
		}
		public virtual void ResetPropertyName() 
		{
			this.vPropName = null;
		}
		internal Button TabStopButton
		{
			get{return vTabStopButton;}
		}
		internal ContainerControl ContainerControl
		{
			get{return vContainer;}
		}
		internal PropertyInfo PropInfo
		{
			get{return vCtrlPropInfo;}
		}
		/// <summary>
		/// GetValue and SetValue need both PropertyName and Control set; otherwise vCtrlPropInfo is
		/// null.
		/// </summary>
		internal object GetValue()
		{
			return vCtrlPropInfo.GetValue(vCtrl,null);
		}
		internal void SetValue(object value)
		{
			vCtrlPropInfo.SetValue(vCtrl, value, null);
		}
		/// <summary>
		/// Defines the Key/Keys to start an Edit for a Cell. Start example in 
		/// code: grd[0,0].EditInfo.KeyEditBegin.Key = Keys.F2; 
		/// With .Modifier you can set the keyboard control modifier Keys, 
		/// default value: Keys.None
		/// </summary>
		[Browsable(false)]
		public EditKeys KeyEditBegin
		{
			get{return vKeyEditBegin;}
			set{vKeyEditBegin = value;}
		}
		/// <summary>
		/// Represents the Keys that should switch from Editmode
		/// back to Displaymode (default: the "Enter" key).
		/// </summary>
		[Browsable(false)]
		public EditKeys KeyEditEnd
		{
			get{return vKeyEditEnd;}
			set{vKeyEditEnd = value;}
		}
		/// <summary>
		/// Represents the Keys that should cancel an Edit mode
		/// (default: the "Escape" key).
		/// </summary>
		[Browsable(false)]
		public EditKeys KeyEditCancel
		{
			get{return vKeyEditCancel;}
			set{vKeyEditCancel = value;}
		}
	}
}

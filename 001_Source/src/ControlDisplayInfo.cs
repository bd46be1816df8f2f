using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace dalneVia
{
	/// <summary>
	/// Is a propertie at the DataCols.
	/// This class defines how to display a cell of a DataCol in the Grid.
	/// It contains a ContainerControl (inheritted from System.Windows.Forms)
	/// and its dock control. The dock contron (Type: ContainerControl) 
	/// contains the real Control wich will be displayed in the 
	/// Cell. (For future use we splitted them). Its good to set a 
	/// Control an(not directly to the DockControl 
	/// or the ContainerControl)! 
	/// You must decide wich property of the Display Control will be 
	/// used to dispaly the Cell Data (Propertie "PropertyName"). 
	/// </summary>
	[Serializable]
	public class ControlDisplayInfo
	{
		[NonSerialized] private Grid vGrid = null;
		[NonSerialized] private PropertyInfo vCtrlPropInfo = null;
		[NonSerialized] private ContainerControl vCellCtrl = null;
		[NonSerialized] private ContainerControl vDockCtrl = null;
		[NonSerialized] private Control vCtrl = null;
		private string vPropName = null;
		private ControlDisplayInfo(){}
		internal ControlDisplayInfo(Grid grd)
		{
			vGrid = grd;
			this.Control = null;
			this.Init();
		}
		/// <summary>
		/// Init runs first, because the Control setter does nothing until the dock container
		/// exists.
		/// </summary>
		internal ControlDisplayInfo(Grid grd, Control ctrl, string propName)
		{
			vGrid = grd;
			this.Init();
			this.Control = ctrl;
			this.PropertyName = propName;
		}
		/// <summary>
		/// Requires a non-null grid. The cell container starts hidden and is added to the grid. The
		/// dock container sits inside it and holds the display control.
		/// </summary>
		private void Init()
		{
			if(vCellCtrl == null)
			{
				vCellCtrl = new ContainerControl();
				vCellCtrl.Name = "CellCtrl";
				vCellCtrl.Visible = false;
				vCellCtrl.DockPadding.All = 0;
				vGrid.DockPadding.All = 0;
				vGrid.Controls.Add(vCellCtrl);
			}
			if(vDockCtrl == null)
			{
				vDockCtrl = new ContainerControl();
				vDockCtrl.Name = "DockCtrl";
				vDockCtrl.DockPadding.All = 0;
				if(vCellCtrl != null)
					vCellCtrl.Controls.Add(vDockCtrl);
				if(vCtrl != null)
					vDockCtrl.Controls.Add(vCtrl);
			}
		}
		public override string ToString()
		{
			if(this.Control == null) return "(None)";
			else
				return this.Control.Name;
		}
		/// <summary>
		/// Clearing the control also clears PropertyName. Both containers are emptied before they
		/// are disposed.
		/// </summary>
		public void Dispose()
		{
			if(this.Control != null) 
					this.Control = null;
			if(vCtrlPropInfo != null) 
					vCtrlPropInfo = null;
			if(vDockCtrl != null)
			{
				vDockCtrl.Controls.Clear();
				vDockCtrl.Dispose();
				vDockCtrl = null;
			}
			if(vCellCtrl != null)
			{
				vCellCtrl.Controls.Clear();
				vCellCtrl.Dispose();
				vCellCtrl = null;
			}
			vGrid = null;
		}
		/// <summary>
		/// PropInfo is resolved only when the name, the control and the grid are all set; otherwise
		/// it stays null. An empty name, or a name the control's type lacks, throws an
		/// ArgumentException.
		/// </summary>
		private void UpdatePropInfo()
		{
			vCtrlPropInfo = null;
			if(vPropName != null  && vCtrl != null && vGrid != null)
			{
				if(vCellCtrl == null || vDockCtrl == null)
					this.Init();
				if(vPropName == string.Empty)
					throw new ArgumentException("Illegal Propertyname");
				vCtrlPropInfo = vCtrl.GetType().GetProperty(vPropName);
				if(vCtrlPropInfo == null)
					throw new ArgumentException("Property '" + vPropName + "' not found");
			}
		}
		internal ContainerControl CellCtrl
		{
			get{return vCellCtrl;}
		}
		internal ContainerControl DockCtrl
		{
			get{return vDockCtrl;}
		}
		internal PropertyInfo PropInfo
		{
			get{return vCtrlPropInfo;}
		}
		/// <summary>
		/// Requires PropInfo to be resolved. Reflection wraps an exception thrown by the property
		/// in a TargetInvocationException, and the inner exception is rethrown.
		/// </summary>
		internal object GetValue()
		{
			try
			{
				return vCtrlPropInfo.GetValue(vCtrl,null);
			}
			catch(Exception ex)
			{
				throw ex.InnerException;
			}
		}
		internal void SetValue(object value)
		{
			try
			{
				vCtrlPropInfo.SetValue(vCtrl, value, null);
			}
			catch(Exception ex)
			{
				throw ex.InnerException;
			}
		}
		/// <summary>
		/// Contains the Control wich will be displayed in the 
		/// Cell. Normally for Cells with no editable content.
		/// This is the "parrent control" of all other Controls!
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
						// Without a dock container, the new value is not stored at all.
						if(vDockCtrl != null)
						{
							if(value != null)
							{
								// Adding the control to the dock detaches it from any previous
								// parent. Removing it again leaves it without a parent until the
								// final Add below.
								vDockCtrl.Controls.Add(value); // First Parrent
								vDockCtrl.Controls.Remove(value);
							}
							if(vDockCtrl.Controls.Contains(vCtrl))
							{
								vDockCtrl.Controls.Remove(vCtrl);
								// In design mode the replaced control is moved onto the form
								// instead of being left without a parent.
								if(vGrid != null)
									if(vGrid.DesignMode)
										vGrid.FindForm().Controls.Add(vCtrl);
							}
							vCtrl = value;
							// Removing the control also clears PropertyName.
							if(vCtrl == null)
								this.PropertyName = null;
							else
							{
								// The control's Name is overwritten with its type name.
								vCtrl.Name = vCtrl.GetType().ToString();
								vCtrl.Location = Point.Empty;
								vCtrl.Visible = true;
								vDockCtrl.Controls.Add(vCtrl);
								// At run time a missing property throws from UpdatePropInfo. In
								// design mode an unusable PropertyName is cleared instead; a
								// usable one must be writable and declared on a public type.
								if(!vGrid.DesignMode)
									this.UpdatePropInfo();
								else
								{
									PropertyInfo[] pInfos = vCtrl.GetType().GetProperties();
									bool found = false;
									foreach(PropertyInfo pInfo in pInfos)       
										if(pInfo.Name == this.PropertyName)
											if(pInfo.CanWrite)
												if(pInfo.ReflectedType.IsPublic)
													found = true;
									if(!found)
										this.PropertyName = null;
								}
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
		/// to display the cell in the Grid. For Example a DataCol 
		/// with a TextBox on this Colomn contains a Textbox for 
		/// diplaying. Set the property PropertyName to "Text" for 
		/// implementing of the TextBox Content of the specific 
		/// Column in the Display.
		/// </summary>
		[Description("Bestimmt die Eigenschaft des Steuerelements zur Anzeige der Daten")]
		[DefaultValue(null)]
		[Editor(typeof(dalneVia.CtrlDisplayPropertyNameTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Browsable(true)]
		public string PropertyName
		{
			get{return vPropName;}
			set
			{
				// "(None)" is the text ToString shows when there is no control, and it maps to
				// null here.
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
	}
}

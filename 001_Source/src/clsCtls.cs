using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms.Design;
using System;

namespace dalneVia
{
	// Control Display Property Name Type Editor
	// *****************************************
	internal class CtrlDisplayPropertyNameTypeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService vService;

		public override object EditValue(ITypeDescriptorContext c, IServiceProvider p, object v)
		{
			ListBox	combo 				= new ListBox();
			Control	control 			= ((ControlDisplayInfo)c.Instance).Control;
			PropertyInfo[] properties	= null;
			object	returnValue 		= v;

			combo.BorderStyle = BorderStyle.None;
			combo.Items.Add("(None)");
			
			combo.SelectedIndexChanged	+= new EventHandler(combo_SelectedIndexChanged);

			if(control != null)
			{
				properties = control.GetType().GetProperties();
				foreach (PropertyInfo property in properties)
					if (property.CanWrite && property.ReflectedType.IsPublic)
						combo.Items.Add(property.Name);
			}

			combo.Height	= (combo.Items.Count > 12 ? 12 : combo.Items.Count) * combo.Font.Height;
			combo.Sorted	= true;
			combo.SelectedItem = returnValue;

			vService = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
			vService.DropDownControl(combo);
			returnValue = combo.SelectedItem;

			return returnValue;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		
		private void combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (vService != null)
				vService.CloseDropDown();
		}	
	}
	
	// Control Edit Property Name Type Editor
	// **************************************
	internal class CtrlEditPropertyNameTypeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService vService;

		public override object EditValue(ITypeDescriptorContext c, IServiceProvider p, object v)
		{
			ListBox	combo 				= new ListBox();
			Control	control 			= ((ControlEditInfo)c.Instance).Control;
			PropertyInfo[] properties	= null;
			object	returnValue 		= v;

			combo.BorderStyle = BorderStyle.None;
			combo.Items.Add("(None)");
			combo.SelectedIndexChanged	+= new EventHandler(combo_SelectedIndexChanged);

			if(control != null)
			{
				properties = control.GetType().GetProperties();
				foreach (PropertyInfo property in properties)
					if (property.CanRead && property.CanWrite && property.ReflectedType.IsPublic)
						combo.Items.Add(property.Name);
			}

			combo.Height	= (combo.Items.Count > 12 ? 12 : combo.Items.Count) * combo.Font.Height;
			combo.Sorted	= true;
			combo.SelectedItem = returnValue;

			vService = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
			vService.DropDownControl(combo);
			returnValue = combo.SelectedItem;

			return returnValue;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		
		private void combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (vService != null)
				vService.CloseDropDown();
		}	
	}
}

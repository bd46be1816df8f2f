/*
 * Two property-grid drop-down editors let the user pick a property name from the Control held by
 * the ControlDisplayInfo or ControlEditInfo being edited. Each fills a borderless ListBox with
 * "(None)" and the control's public property names, shows it through the designer's
 * IWindowsFormsEditorService, and returns the selected item once the drop-down closes. Picking an
 * entry closes the drop-down through the SelectedIndexChanged handler, which reaches the service
 * through the vService field set in EditValue. The display editor lists writable properties; the
 * edit editor lists only those that can be both read and written.
 */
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
			ListBox	list 				= new ListBox();
			Control	control 			= ((ControlDisplayInfo)c.Instance).Control;
			PropertyInfo[] properties	= null;
			object	returnValue 		= v;

			list.BorderStyle = BorderStyle.None;
			list.Items.Add("(None)");
			
			list.SelectedIndexChanged	+= new EventHandler(list_SelectedIndexChanged);

			if(control != null)
			{
				properties = control.GetType().GetProperties();
				foreach (PropertyInfo property in properties)
					if (property.CanWrite && property.ReflectedType.IsPublic)
						list.Items.Add(property.Name);
			}

			// The list is at most 12 lines tall, so 30 entries still give a height of 12 times the
			// font height.
			list.Height	= (list.Items.Count > 12 ? 12 : list.Items.Count) * list.Font.Height;
			list.Sorted	= true;
			list.SelectedItem = returnValue;

			vService = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
			vService.DropDownControl(list);
			returnValue = list.SelectedItem;

			return returnValue;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		
		private void list_SelectedIndexChanged(object sender, EventArgs e)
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
			ListBox	list 				= new ListBox();
			Control	control 			= ((ControlEditInfo)c.Instance).Control;
			PropertyInfo[] properties	= null;
			object	returnValue 		= v;

			list.BorderStyle = BorderStyle.None;
			list.Items.Add("(None)");
			list.SelectedIndexChanged	+= new EventHandler(list_SelectedIndexChanged);

			if(control != null)
			{
				properties = control.GetType().GetProperties();
				foreach (PropertyInfo property in properties)
					if (property.CanRead && property.CanWrite && property.ReflectedType.IsPublic)
						list.Items.Add(property.Name);
			}

			// Same 12-line cap as the display editor.
			list.Height	= (list.Items.Count > 12 ? 12 : list.Items.Count) * list.Font.Height;
			list.Sorted	= true;
			list.SelectedItem = returnValue;

			vService = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
			vService.DropDownControl(list);
			returnValue = list.SelectedItem;

			return returnValue;
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		
		private void list_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (vService != null)
				vService.CloseDropDown();
		}	
	}
}

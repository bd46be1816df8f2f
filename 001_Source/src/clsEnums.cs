/*
 * Three drop-down editors for flag values in a property grid. Each shows a CheckedListBox with one
 * box per flag, pre-checked from the current value, and opens it through
 * IWindowsFormsEditorService.DropDownControl, which returns when the user closes it. The value is
 * then rebuilt from the checked boxes alone, so the order in which the boxes are added must match
 * the GetItemChecked indices read afterwards.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;

namespace dalneVia 
{
	// Modifier Key Combo Editor
	// *************************
	internal class ModifierKeyTypeEditor : System.Drawing.Design.UITypeEditor
	{
		IWindowsFormsEditorService	srv;

		public override object EditValue(ITypeDescriptorContext c, IServiceProvider p, object v)
		{
			// Only Shift, Control and Alt survive the edit: any key code in the incoming value is
			// dropped, so Control|A comes back as Control if its box stays checked.
			Keys							key		= (Keys)v;
			CheckedListBox		chk		= new CheckedListBox();
			Keys[]						modifiers = {Keys.Shift, Keys.Control, Keys.Alt};

			chk.BorderStyle = BorderStyle.None;
			foreach(Keys itm in modifiers)
				chk.Items.Add(itm, (key & itm) == itm);

			chk.Height			= 4 * chk.Font.Height;

			srv = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
			srv.DropDownControl(chk);

			// Starting from zero means an unchecked box clears its modifier.
			key	= 0;
			if(chk.GetItemChecked(0)) key |= Keys.Shift;
			if(chk.GetItemChecked(1)) key |= Keys.Control;
			if(chk.GetItemChecked(2)) key |= Keys.Alt;

			return key; 
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c)
		{
			return UITypeEditorEditStyle.DropDown;
		}
	}
	
	// FixedColType Editor
	// ***********************
	internal class FixedColTypeEditor : System.Drawing.Design.UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext c, IServiceProvider p, object v)
		{
			CheckedListBox							chk		= new CheckedListBox();
			IWindowsFormsEditorService	srv;
			eFixedColType						tp		= (eFixedColType)v;

			chk.BorderStyle = BorderStyle.None;
			chk.Height			= 4 * chk.Font.Height;

			// The labels are German user-facing text; index 0 is Sortable, 1 is Moveable and 2 is
			// Sizeable, matching the checks read after the drop-down closes.
			chk.Items.Add("Sortieren",  (tp & eFixedColType.Sortable)  == eFixedColType.Sortable );
			chk.Items.Add("Verschieben",(tp & eFixedColType.Moveable)  == eFixedColType.Moveable );
			chk.Items.Add("Größe ändern",          (tp & eFixedColType.Sizeable)  == eFixedColType.Sizeable );

			srv = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
			srv.DropDownControl(chk);

			// Starting from None means unchecked boxes clear their flags, and no other bits of the
			// old value are carried over.
			tp	= eFixedColType.None;
			if(chk.GetItemChecked(0)) tp |= eFixedColType.Sortable;
			if(chk.GetItemChecked(1)) tp |= eFixedColType.Moveable;
			if(chk.GetItemChecked(2)) tp |= eFixedColType.Sizeable;

			return tp;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c)
		{
			return UITypeEditorEditStyle.DropDown;
		}
	}


	

	// FixedRowType Editor
	// ***********************
	internal class FixedRowTypeEditor : System.Drawing.Design.UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext c, IServiceProvider p, object v)
		{
			CheckedListBox							chk		= new CheckedListBox();
			IWindowsFormsEditorService	srv;
			eFixedRowType						tp		= (eFixedRowType)v;

			chk.BorderStyle = BorderStyle.None;
			chk.Height			= 3 * chk.Font.Height;

			// Index 0 is Moveable and 1 is Sizeable, matching the reads after the drop-down
			// closes.
			chk.Items.Add("Verschieben",(tp & eFixedRowType.Moveable)  == eFixedRowType.Moveable );
			chk.Items.Add("Größe ändern",          (tp & eFixedRowType.Sizeable)  == eFixedRowType.Sizeable );

			srv = (IWindowsFormsEditorService)p.GetService(typeof(IWindowsFormsEditorService));
			srv.DropDownControl(chk);

			// As in the column editor, only the two checked flags make up the result.
			tp	= eFixedRowType.None;
			if(chk.GetItemChecked(0)) tp |= eFixedRowType.Moveable;
			if(chk.GetItemChecked(1)) tp |= eFixedRowType.Sizeable;

			return tp;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext c)
		{
			return UITypeEditorEditStyle.DropDown;
		}
	}
}

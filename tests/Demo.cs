using System;
using System.Linq;
using System.Windows.Forms;
using dalneVia;
using grdDemo.frm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dalneVia.Tests
{
	// öffnet die Demo-Formulare über das Menü von frmMain, wie ein Anwender
	public static class Demo
	{
		public static frmMain Main()
		{
			frmMain main = new frmMain();
			main.Show();
			return main;
		}

		public static MenuItem Item(frmMain main, string menu, string entry)
		{
			MenuItem top = main.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == menu);
			return top.MenuItems.Cast<MenuItem>().Single(m => m.Text == entry);
		}

		// Klick auf den Menüeintrag; ein Fehlerfenster (MessageBox) wird geschlossen und gemeldet
		public static Form Open(string menu, string entry)
		{
			return Open(Main(), menu, entry);
		}

		public static Form Open(frmMain main, string menu, string entry)
		{
			Form[] before = main.MdiChildren;
			string error = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.Modal) {
						object text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f);
						error = f.Text + ": " + text;
						f.Close();
					}
			};
			timer.Start();
			Item(main, menu, entry).PerformClick();
			Application.DoEvents();
			timer.Stop();
			timer.Dispose();
			Assert.Null(error);
			return main.MdiChildren.Except(before).Single();
		}

		// Feld des Formulars (die Designer-Felder sind privat)
		public static T Find<T>(Control form, string name) where T : class
		{
			return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
		}
	}
}

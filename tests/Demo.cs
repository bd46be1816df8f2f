using System;
using System.Drawing;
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
		[System.Runtime.InteropServices.DllImport("__Internal")]
		static extern int mono_runtime_set_main_args(int argc, string[] argv);

		// das Programm liest seine Dateien aus Application.StartupPath, dem Ordner von grdDemo.exe;
		// unter dem Testhost ist das dessen Ordner: so startet es aus dem Testordner, wo sie liegen
		static Demo()
		{
			// A static constructor runs once, before the first member of Demo is used, and so
			// before any frmMain is built here.
			mono_runtime_set_main_args(1, new string[] { typeof(frmMain).Assembly.Location });
		}

		public static frmMain Main()
		{
			frmMain main = new frmMain();
			main.Show();
			return main;
		}

		/// <summary>
		/// Single throws when the menu or entry text is missing or appears twice. The texts must
		/// match exactly.
		/// </summary>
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
			// The MDI children before the click are recorded so the new form can be found by
			// difference. Single fails if the click opened no form or more than one.
			Form[] before = main.MdiChildren;
			string error = null;
			// The WinForms Timer ticks on the UI thread through the message loop, so it still
			// fires while PerformClick is blocked in a modal dialog's own loop. Without it a
			// MessageBox would stall the test. Ticks come every 100 ms.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.Modal) {
						// The text field is looked up by name. The ?. keeps a dialog type without
						// it from throwing, and the message then carries only the title.
						object text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f);
						error = f.Text + ": " + text;
						// Closing ends the modal loop, so PerformClick can return.
						f.Close();
					}
			};
			timer.Start();
			Item(main, menu, entry).PerformClick();
			Application.DoEvents();
			timer.Stop();
			timer.Dispose();
			// This runs after the timer is disposed, so a failing assertion leaves no timer
			// ticking.
			Assert.True(error == null, error);
			return main.MdiChildren.Except(before).Single();
		}

		// Mausklick auf die Mitte einer Zelle, wie ein Anwender ihn macht (X-Ereignisse über xdotool)
		public static void Click(Grid grid, int col, int row)
		{
			Xdotool("mousemove " + CellPoint(grid, col, row) + " mousedown 1");
			Xdotool("mouseup 1");
		}

		// zwei Klicks in der Doppelklickzeit: das Grid meldet CellDoubleClick
		public static void DoubleClick(Grid grid, int col, int row)
		{
			// Waiting longer than the double-click time first keeps an earlier click from pairing
			// with the first of these two.
			System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime + 50);
			Rectangle cell = (Rectangle)Call(grid, "CellRect", col, row);
			// The handlers are called directly, so the point is in grid client coordinates. For a
			// cell at X 82 and width 80, X is 82 + 40 = 122.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
			for (int i = 0; i < 2; i++) {
				Call(grid, "OnMouseDown", e);
				Call(grid, "OnMouseUp", e);
			}
			Application.DoEvents();
		}

		static string CellPoint(Grid grid, int col, int row)
		{
			Rectangle cell = (Rectangle)Call(grid, "CellRect", col, row);
			// CellRect is in client coordinates, while xdotool moves the pointer in screen
			// coordinates.
			Point pt = grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
			return pt.X + " " + pt.Y;
		}

		// Ziehen mit gedrückter linker Maustaste von (x, y) um dx im Grid
		public static void Drag(Grid grid, int x, int y, int dx)
		{
			Point pt = grid.PointToScreen(new Point(x, y));
			Xdotool("mousemove " + pt.X + " " + pt.Y + " mousedown 1");
			Xdotool("mousemove " + (pt.X + dx) + " " + pt.Y);
			Xdotool("mouseup 1");
		}

		// ein Tastendruck an das Grid, wie Windows ihn zustellt
		public static void Key(Grid grid, Keys key)
		{
			Call(grid, "OnKeyDown", new KeyEventArgs(key));
			Call(grid, "OnKeyUp", new KeyEventArgs(key));
		}

		public static void Xdotool(string args)
		{
			// WaitForExit returns once xdotool has sent its events. The loop then pumps messages
			// for about 20 × 10 ms = 200 ms, so the controls see the events before the test reads
			// their state.
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("xdotool", args);
			start.UseShellExecute = false;
			System.Diagnostics.Process.Start(start).WaitForExit();
			for (int i = 0; i < 20; i++) {
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		/// <summary>
		/// The method is always looked up on typeof(Grid), whatever obj is, so only Grid's
		/// non-public instance methods can be called. An overloaded name makes GetMethod throw, and
		/// an unknown name gives null, which fails at Invoke.
		/// </summary>
		public static object Call(object obj, string method, params object[] args)
		{
			return typeof(Grid).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(obj, args);
		}

		// was der Bildschirm vom Grid zeigt
		public static Bitmap Screen(Control ctrl)
		{
			// Pending messages and paints are handled first. CopyFromScreen reads real screen
			// pixels, so the control must be visible and uncovered.
			Application.DoEvents();
			ctrl.Update();
			Bitmap bmp = new Bitmap(ctrl.Width, ctrl.Height);
			using (Graphics gfx = Graphics.FromImage(bmp))
				gfx.CopyFromScreen(ctrl.PointToScreen(Point.Empty), Point.Empty, ctrl.Size);
			return bmp;
		}

		// Feld des Formulars (die Designer-Felder sind privat)
		public static T Find<T>(Control form, string name) where T : class
		{
			// The field is looked up on the runtime type. A private field of a base class isn't
			// found, and a field of another type fails the cast.
			return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
		}
	}
}

/*
 * Checks the grid's Win32 stubs under Mono by opening demo forms and comparing screen captures or
 * cell values. One test scrolls both ways and compares the result pixel by pixel with a full
 * repaint. Another clicks a checkbox cell, and a third checks that a display-control cell draws
 * more than background colours.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dalneVia;
using Xunit;

namespace dalneVia.Tests
{
	// die Windows-API des Grids (stubs/user32) unter Mono: Scrollen, Klick ins Edit-Control, Bild des Display-Controls
	public class Win32StubTests
	{
		/// <summary>
		/// Counts the pixels inside area whose ARGB values differ; both bitmaps must cover the
		/// whole area.
		/// </summary>
		static int Differences(Bitmap a, Bitmap b, Rectangle area)
		{
			int n = 0;
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (a.GetPixel(x, y).ToArgb() != b.GetPixel(x, y).ToArgb()) n++;
			return n;
		}

		[Fact]
		public void ScrolledGridShowsTheSameAsAFullRepaint()
		{
			Form form = Demo.Open("Grid-Demo", "100.000 Cells");
			Grid grid = Demo.Find<Grid>(form, "grid");
			Demo.Screen(grid);
			// Scrolls right and down, then back left and up, so both scroll directions are used
			// before the comparison.
			grid.LeftCol = grid.Cols[3];
			grid.TopRow = grid.Rows[40];
			grid.LeftCol = grid.Cols[2];
			grid.TopRow = grid.Rows[35];
			Bitmap scrolled = Demo.Screen(grid);
			// Forces a full repaint, so the second capture is a fresh paint to compare against the
			// scrolled image.
			grid.Invalidate();
			Bitmap repainted = Demo.Screen(grid);

			Assert.Equal(2, grid.LeftCol.Column);
			Assert.Equal("35.2", grid[2, 35].Text);
			Assert.Equal(0, Differences(scrolled, repainted, new Rectangle(Point.Empty, grid.Size)));
		}

		[Fact]
		public void ClickOnCheckBoxCellTogglesItsValue()
		{
			Form form = Demo.Open("Controls", "Checkbox");
			Grid grid = Demo.Find<Grid>(form, "grdEdit");
			bool old = (bool)grid["colEditCheck", 2].Value;
			Demo.Click(grid, grid.Cols["colEditCheck"].Column, 2);
			// Clicks row 4 of the same column, moving away from row 2 before its value is read.
			Demo.Click(grid, grid.Cols["colEditCheck"].Column, 4);
			Assert.Equal(!old, grid["colEditCheck", 2].Value);
		}

		[Fact]
		public void DisplayControlCellShowsTheControlsPicture()
		{
			Form form = Demo.Open("Controls", "Checkbox");
			Grid grid = Demo.Find<Grid>(form, "grdDisp");
			grid.BackColorCell = Color.Red;
			Bitmap screen = Demo.Screen(grid);
			Rectangle cell = (Rectangle)Demo.Call(grid, "CellRect", grid.Cols["colDispCheck"].Column, 1);
			// Shrinks the cell by 2 pixels on each side, e.g. 80×20 becomes 76×16.
			cell.Inflate(-2, -2);
			// A red cell with nothing drawn on it would give few colours, so more than two means
			// the control's picture was painted.
			int colors = Enumerable.Range(cell.Left, cell.Width).SelectMany(x => Enumerable.Range(cell.Top, cell.Height)
				.Select(y => screen.GetPixel(x, y).ToArgb())).Distinct().Count();
			Assert.True(colors > 2, colors + " Farben");
		}
	}
}

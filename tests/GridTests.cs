/*
 * Unit tests that build a PaintGrid in code and check cell values and names, enumeration of the
 * selection, row and column outline trees, sorting, renaming and replacing rows and columns.
 * PaintGrid calls the protected OnPaint on a bitmap, so the tests can read the pixels of text and
 * sort arrows. The pixel coordinates assume the cells start 2 pixels in, with columns 80 wide and
 * rows 16 high.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using dalneVia;
using Xunit;

namespace dalneVia.Tests
{
	// Grid, dessen Zeichnen ein Test aufrufen kann
	public class PaintGrid : Grid
	{
		/// <summary>
		/// Paints the whole client area into a new bitmap of the control's size through OnPaint.
		/// The caller owns the returned bitmap.
		/// </summary>
		public Bitmap PaintToBitmap()
		{
			Bitmap bmp = new Bitmap(Width, Height);
			using (Graphics gfx = Graphics.FromImage(bmp))
				OnPaint(new PaintEventArgs(gfx, new Rectangle(0, 0, Width, Height)));
			return bmp;
		}
	}

	public class GridTests
	{
		internal static PaintGrid NewGrid(int cols, int rows)
		{
			PaintGrid grid = new PaintGrid();
			// A fixed 400 × 300 size gives every test the same visible area, both for painting and
			// for the pixel positions it checks.
			grid.Size = new Size(400, 300);
			grid.AddCols(cols);
			grid.AddRows(rows);
			return grid;
		}

		[Fact]
		public void CellsTakeValuesAndNames()
		{
			Grid grid = NewGrid(3, 4);
			grid[1, 2].Value = 42;
			grid[2, 3].Name = "summe";
			// AddRows(1, 0) inserts one row at index 0 and moves every row down by one. The 42 is
			// then read at (1, 3), and the name "summe" finds the cell now at (2, 4).
			grid.AddRows(1, 0);

			Assert.Equal(42, grid[1, 3].Value);
			Assert.Same(grid[2, 4], grid["summe"]);
		}

		[Fact]
		public void SelectionCellsEnumeratesSelectedCells()
		{
			Grid grid = NewGrid(4, 5);
			grid[1, 1].Selected = true;
			grid[3, 1].Selected = true;
			grid[2, 3].Selected = true;

			List<GridCell> cells = new List<GridCell>();
			foreach (GridCell cell in grid.Selection.Cells) cells.Add(cell);
			// Cells come out row by row, left to right: both selected cells of row 1 come before
			// (2, 3).
			Assert.Equal(new GridCell[] {grid[1, 1], grid[3, 1], grid[2, 3]}, cells);
			Assert.Equal(grid.Selection.Cells.Count, cells.Count);
			cells.Clear();
			// A second pass must again yield three cells. MoveNext resets its position to the
			// empty point once it returns false, so a later pass starts over.
			foreach (GridCell cell in grid.Selection.Cells) cells.Add(cell);
			Assert.Equal(3, cells.Count);

			grid.Selection.Clear();
			Assert.Empty(grid.Selection.Cells);
		}

		[Fact]
		public void RowOutlineCollapsesAndExpandsChildren()
		{
			Grid grid = NewGrid(2, 2);
			grid.Cols[0].OutlineMode = true;
			// Row 1 gets two children, and then row 2 gets one child right below it. That pushes
			// row 1's second child to index 4, so the levels read 0, 0, 1, 2, 1.
			grid.Rows[1].Outline.AddChilds(2);
			grid.Rows[2].Outline.AddChilds(1);

			Assert.Equal(new int[] {0, 0, 1, 2, 1}, new int[] {grid.Rows[0].Outline.Level, grid.Rows[1].Outline.Level,
				grid.Rows[2].Outline.Level, grid.Rows[3].Outline.Level, grid.Rows[4].Outline.Level});
			Assert.Same(grid.Rows[1], grid.Rows[4].Outline.Parent);

			grid.Rows[1].Outline.OpenChild();
			Assert.True(grid.Rows[2].Visible && grid.Rows[4].Visible);
			Assert.True(grid.Rows[1].Outline.IsOpen);
			grid.Rows[1].Outline.CloseChild();
			// Closing row 1 hides both of its direct children.
			Assert.False(grid.Rows[2].Visible || grid.Rows[4].Visible);
		}

		// linkestes Pixel der Textfarbe in der Zeile
		static int FirstTextPixel(Bitmap bmp, Rectangle cell)
		{
			// Scans column by column from the left and returns the first x where some pixel has
			// red and green below 128. That is the black text, not the red outline or the white
			// background. It returns -1 if no such pixel exists.
			for (int x = cell.Left; x < cell.Right; x++)
				for (int y = cell.Top; y < cell.Bottom; y++)
					if (bmp.GetPixel(x, y).R < 128 && bmp.GetPixel(x, y).G < 128) return x;
			return -1;
		}

		[Fact]
		public void OutlinedCellTextIsShiftedByOutlineWidth()
		{
			PaintGrid grid = NewGrid(2, 2);
			grid.CellFrameType = eCellFrameType.None;
			grid.OutlineColor = Color.Red;
			grid.ForeColorCell = Color.Black;
			grid.BackColorCell = Color.White;
			grid.Cols[0].OutlineMode = true;
			grid.Rows[1].Outline.AddChilds(1);
			grid.Rows[1].Outline.OpenChild();
			grid[0, 2].Value = grid[1, 2].Value = "Kind";

			Bitmap bmp = grid.PaintToBitmap();
			// Row 2 is the opened child. Each text start is made relative to its own cell's left
			// edge, which is 2 for column 0 and 2 + 80 for column 1.
			int outlined = FirstTextPixel(bmp, new Rectangle(2, 2 + 2 * 16, 80, 16)) - 2;
			int plain = FirstTextPixel(bmp, new Rectangle(2 + 80, 2 + 2 * 16, 80, 16)) - 2 - 80;
			Assert.True(plain > 0);
			// The outline indent must be 16 per level plus 10 plus 2, within one pixel either way.
			Assert.InRange(outlined - plain, 1 * 16 + 10 + 2 - 1, 1 * 16 + 10 + 2 + 1);
		}

		[Fact]
		public void SortedHeaderPaintsItsArrow()
		{
			PaintGrid grid = NewGrid(2, 6);
			grid.Rows[0].Fixed = true;
			grid.FixedColType = eFixedColType.Sortable | eFixedColType.Sizeable;
			for (int r = 1; r < 6; r++) grid[1, r].Value = 10 - r;
			grid.Cols[1].Sort(eSortDirection.Ascending);

			// The values 9 down to 5 sorted ascending put 5 in row 1.
			Assert.Equal(5, grid[1, 1].Value);
			Bitmap bmp = grid.PaintToBitmap();
			Rectangle header = new Rectangle(2 + grid.Cols[0].Width, 2, grid.Cols[1].Width, grid.Rows[0].Height);
			bool arrow = false;
			for (int x = header.Left; x < header.Right; x++)
				for (int y = header.Top; y < header.Bottom; y++)
					arrow |= bmp.GetPixel(x, y).ToArgb() == SystemColors.ControlDarkDark.ToArgb();
			Assert.True(arrow);
		}

		[Fact]
		public void NestedLoopsOverSelectedColumnsAndRowsSeeThemAll()
		{
			Grid grid = NewGrid(3, 3);
			grid.Cols[1].Selected = grid.Cols[2].Selected = true;
			int pairs = 0;
			foreach (GridCol a in grid.Selection.Cols)
				foreach (GridCol b in grid.Selection.Cols) pairs++;
			// Two selected columns in nested loops give 2 × 2 = 4 pairs, so each loop must keep
			// its own position.
			Assert.Equal(4, pairs);

			grid.Selection.Clear();
			grid.Rows[0].Selected = grid.Rows[2].Selected = true;
			// Leaving the loop early must not spoil the next enumeration, which still has to list
			// rows 0 and 2.
			foreach (GridRow row in grid.Selection.Rows) break;
			Assert.Equal(new[] {grid.Rows[0], grid.Rows[2]}, grid.Selection.Rows.Cast<GridRow>());
		}

		// Umbenennen im Designer: der Name steht am Site, das Grid findet Zeile und Spalte unter dem neuen
		[Fact]
		public void RenamingASitedRowOrColumnMovesItsName()
		{
			Grid grid = NewGrid(2, 2);
			Container designer = new Container();
			// Adding rows and columns to a Container gives them a Site that carries the name. Each
			// is then renamed twice.
			designer.Add(grid.Rows[1], "zeile");
			designer.Add(grid.Cols[1], "spalte");
			grid.Rows[1].Name = "zeile1";
			grid.Rows[1].Name = "zeile2";
			grid.Cols[1].Name = "spalte1";
			grid.Cols[1].Name = "spalte2";

			Assert.Same(grid.Rows[1], grid.Rows["zeile2"]);
			Assert.Same(grid.Cols[1], grid.Cols["spalte2"]);
			// The old name is gone, and looking it up throws ArgumentException.
			Assert.Throws<System.ArgumentException>(() => grid.Rows["zeile1"]);
			Assert.Throws<System.ArgumentException>(() => grid.Cols["spalte1"]);
		}

		[Fact]
		public void OutlineReachesTheFirstRowAndColumn()
		{
			Grid grid = NewGrid(3, 2);
			grid.Cols[0].OutlineMode = true;
			grid[0, 0].Value = "Wurzel";
			grid.Rows[0].Outline.AddChilds(1);
			grid[0, 1].Value = "Kind";
			Assert.Same(grid.Rows[0], grid.Rows[1].Outline.Parent);
			// FullPath(0) joins column 0's values along the path from the root, with a slash
			// between them.
			Assert.Equal("Wurzel/Kind", grid.Rows[1].Outline.FullPath(0));
			Assert.Same(grid.Rows[0], grid.Rows[2].Outline.PrevRow);

			grid.Cols[0].Outline.AddChilds(1);
			Assert.Same(grid.Cols[0], grid.Cols[1].Outline.Parent);
			Assert.Same(grid.Cols[0], grid.Cols[2].Outline.PrevColumn);
		}

		// Namen, die nicht alphabetisch stehen: ersetzt wird die Zeile/Spalte dieses Namens
		[Fact]
		public void AssigningByNameReplacesTheNamedRowOrColumn()
		{
			Grid grid = NewGrid(2, 2);
			// The names "z" before "a" are out of alphabetical order, so a lookup has to go by the
			// name itself and not by a sorted position.
			grid.Rows[0].Name = grid.Cols[0].Name = "z";
			grid.Rows[1].Name = grid.Cols[1].Name = "a";
			GridRow row = new GridRow();
			GridCol col = new GridCol();
			grid.Rows["a"] = row;
			grid.Cols["a"] = col;
			Assert.Same(row, grid.Rows[1]);
			Assert.Same(col, grid.Cols[1]);
			Assert.Equal("z", grid.Rows[0].Name);
			Assert.Equal("z", grid.Cols[0].Name);
		}

		[Fact]
		public void ClearingTheColumnsTakesTheirCellsFromTheRows()
		{
			Grid grid = NewGrid(3, 3);
			grid.Cols.Clear();
			grid.AddCols(2);
			grid.Rows[1].Selected = true;
			Assert.True(grid.Rows[1].Selected);
			// After the columns are cleared and two are added, selecting row 1 selects exactly its
			// two new cells.
			Assert.Equal(new[] {grid[0, 1], grid[1, 1]}, grid.Selection.Cells.Cast<GridCell>());
		}
	}
}

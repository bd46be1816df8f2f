/*
 * Drives the grid through its key, mouse and paint handlers and through screen captures. The tests
 * check focus movement, selection growth, starting an edit, repaints after scrolling, column
 * sizing, hit testing, outline and drag behaviour, and several demo forms. Shown puts a grid with
 * a fixed title row and column on a real, shown form, so screen coordinates, Cursor.Position and
 * captures work. Protected handlers such as OnMouseDown are called through Demo.Call, which finds
 * non-public Grid methods by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dalneVia;
using Xunit;

namespace dalneVia.Tests
{
	// Tastatur des Grids und die Fehler, die falsche Ergebnisse gaben
	public class KeyboardAndSlipTests
	{
		// ein Grid mit Titelzeile und -spalte auf einem sichtbaren Formular
		static PaintGrid Shown(int cols, int rows)
		{
			PaintGrid grid = GridTests.NewGrid(cols, rows);
			grid.Rows[0].Fixed = true;
			grid.Cols[0].Fixed = true;
			Form form = new Form();
			form.ClientSize = new Size(400, 300);
			grid.Dock = DockStyle.Fill;
			form.Controls.Add(grid);
			form.Show();
			// DoEvents lets the new form handle its pending messages before the test reads pixels
			// or coordinates.
			Application.DoEvents();
			return grid;
		}

		[Fact]
		public void ArrowKeysMoveTheFocusAndShiftArrowGrowsTheSelection()
		{
			PaintGrid grid = Shown(6, 8);
			grid.SelectionType = eSelectionType.Free;
			grid.SelectionMode = eSelectionMode.MultipleEx;
			grid.Rows[3].Visible = false;
			int ends = 0;
			grid.SelectionEnd += delegate { ends++; };

			grid.FocusCell = new Point(2, 1);
			Demo.Key(grid, Keys.Left);
			Assert.Equal(new Point(1, 1), grid.FocusCell);
			Demo.Key(grid, Keys.Down);
			Demo.Key(grid, Keys.Down);
			Demo.Key(grid, Keys.Right);
			// Row 3 is hidden, so the moves go (2,1) → (1,1) → (1,2) → (1,4) → (2,4). Each of the
			// four moves raises SelectionEnd once.
			Assert.Equal(new Point(2, 4), grid.FocusCell);
			Assert.Equal(4, ends);
			Demo.Key(grid, Keys.Right | Keys.Shift);
			Demo.Key(grid, Keys.Up | Keys.Shift);
			// Shift+Right and then Shift+Up from (2, 4) skip hidden row 3 and end at (3, 2). The
			// selection grows to columns 2–3 across rows 2 and 4, and nothing outside that block
			// is selected.
			Assert.Equal(new Point(3, 2), grid.FocusCell);
			Assert.True(new[] {grid[2, 2], grid[3, 2], grid[2, 4], grid[3, 4]}.All(c => c.Selected));
			Assert.False(grid[1, 2].Selected || grid[2, 1].Selected || grid[4, 4].Selected);
			Demo.Key(grid, Keys.Left);
			Demo.Key(grid, Keys.Left);
			Demo.Key(grid, Keys.Left);
			// Three Left presses from (3, 2) stop at column 1, because column 0 is fixed.
			Assert.Equal(new Point(1, 2), grid.FocusCell);
		}

		[Fact]
		public void KeyEditBeginStartsEditingTheFocusCell()
		{
			Form form = Demo.Open("Controls", "Textbox");
			Grid grid = Demo.Find<Grid>(form, "grdEdit");
			Control edit = grid.Cols["colEditText"].ControlEditInfo.Control;
			Demo.Key(grid, Keys.Down);
			Assert.Equal(2, grid.FocusCell.Y);
			// F3 leaves the editor hidden. F2 shows it, filled with the focus cell's text.
			Demo.Key(grid, Keys.F3);
			Assert.False(edit.Parent.Visible);
			Demo.Key(grid, Keys.F2);
			Assert.True(edit.Parent.Visible);
			Assert.Equal(grid["colEditText", 2].Value, edit.Text);
		}

		[Fact]
		public void HeaderCellRepaintsWhenScrolledDown()
		{
			PaintGrid grid = Shown(3, 100);
			grid.TopRow = grid.Rows[30];
			Assert.Same(grid.Rows[30], grid.TopRow);
			// The first capture is thrown away, so paints still pending after the scroll are done
			// before the reference image is taken.
			Demo.Screen(grid);
			Rectangle header = new Rectangle(2 + grid.Cols[0].Width, 2, grid.Cols[1].Width, grid.Rows[0].Height);
			Bitmap before = Demo.Screen(grid);
			grid[1, 0].Value = "Kopf";
			Bitmap after = Demo.Screen(grid);
			// The header text changes while TopRow is 30, and some pixel of the fixed header cell
			// must differ.
			Assert.Contains(Enumerable.Range(header.Left, header.Width), x => Enumerable.Range(header.Top, header.Height)
				.Any(y => before.GetPixel(x, y) != after.GetPixel(x, y)));
		}

		[Fact]
		public void ColumnSizingReportsEveryColumn()
		{
			PaintGrid grid = Shown(20, 3);
			grid.FixedColType = eFixedColType.Sizeable;
			for (int c = 0; c < 20; c++) grid.Cols[c].Width = 16;
			List<int> sized = new List<int>();
			grid.AfterColumnSize += (s, e) => { sized.Add(e.Column); sized.Add(e.OldWidth); };

			// With every column 16 wide, column 16 spans x = 258 to 273, so 2 + 17 × 16 − 1 = 273
			// is its right border. A 10-pixel drag makes it 26, and only column 16 is reported,
			// with old width 16.
			Demo.Drag(grid, 2 + 17 * 16 - 1, 2 + 8, 10);
			Assert.Equal(new[] {16, 16}, sized);
			Assert.Equal(26, grid.Cols[16].Width);
		}

		[Fact]
		public void OptimizingAColumnOfAGridWithOnlyFixedRows()
		{
			PaintGrid grid = Shown(3, 1);
			grid.FixedColType = eFixedColType.Sizeable;
			grid.Cols[1].Width = 200;
			grid[1, 0].Value = "Name";
			Point border = grid.PointToScreen(new Point(2 + grid.Cols[0].Width + 200 - 1, 2 + 8));
			Cursor.Position = border;
			// The cursor is put on column 1's right border and a move is sent, so the double click
			// that follows targets that border. The fitted width for "Name" must fall between 10
			// and 100 even though the grid has only the fixed row.
			Demo.Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, border.X, border.Y, 0));
			Demo.Call(grid, "OnDoubleClick", EventArgs.Empty);
			Assert.InRange(grid.Cols[1].Width, 10, 100);
		}

		[Fact]
		public void TopRowReadsBackWhatWasSet()
		{
			PaintGrid grid = Shown(3, 200);
			grid.TopRow = grid.Rows[30];
			Assert.Same(grid.Rows[30], grid.TopRow);
			// The second TopRow is above the first, so scrolling back up must also read back
			// exactly.
			grid.TopRow = grid.Rows[23];
			Assert.Same(grid.Rows[23], grid.TopRow);
		}

		[Fact]
		public void SelectionOfTheLastRowsSurvivesRemovingAnotherRow()
		{
			PaintGrid grid = GridTests.NewGrid(3, 10);
			grid.Rows[0].Fixed = true;
			grid.Cols[0].Fixed = true;
			grid[1, 7].Selected = grid[2, 8].Selected = true;
			grid.Rows.RemoveAt(9);
			// Removing row 9 must keep the selected cells in rows 7 and 8.
			Assert.Equal(new[] {grid[1, 7], grid[2, 8]}, grid.Selection.Cells.Cast<GridCell>());
		}

		[Fact]
		public void SearchFindsTheValueInTheFirstRow()
		{
			PaintGrid grid = GridTests.NewGrid(4, 5);
			grid.Rows[0].Fixed = true;
			grid.Cols[0].Fixed = grid.Cols[1].Fixed = true;
			grid[2, 1].Value = "etc";
			grid[2, 4].Value = "etc";
			// Search returns the first row holding the value, which is row 1, not row 4.
			Assert.Same(grid.Rows[1], grid.Cols[2].Search("etc"));

			PaintGrid header = GridTests.NewGrid(2, 1);
			header.Rows[0].Fixed = true;
			// A grid with only its fixed row gives null.
			Assert.Null(header.Cols[1].Search("etc"));
		}

		static MouseEventArgs Left(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

		// Maustaste auf dem +/- gedrückt und links oberhalb des Grids losgelassen
		[Fact]
		public void OutlineBoxReleasedOutsideTheGrid()
		{
			PaintGrid grid = Shown(3, 4);
			grid.Cols[1].OutlineMode = true;
			grid.Rows[2].Outline.AddChilds(1);
			Rectangle cell = (Rectangle)Demo.Call(grid, "CellRect", 1, 2);
			// Tests every pixel of cell (1, 2) and takes the first point IsOutlineClick accepts,
			// which is the +/- box.
			Point box = Enumerable.Range(cell.Left, cell.Width).SelectMany(x => Enumerable.Range(cell.Top, cell.Height).Select(y => new Point(x, y)))
				.First(p => (bool)Demo.Call(grid, "IsOutlineClick", p.X, p.Y));
			Demo.Call(grid, "OnMouseDown", Left(box.X, box.Y));
			// The button is released at (-5, -5), outside the grid, yet row 2 must open and show
			// its child, row 3.
			Demo.Call(grid, "OnMouseUp", Left(-5, -5));
			Assert.True(grid.Rows[3].Visible);
		}

		[Fact]
		public void HitTestOnTheHeaderOfAScrolledGrid()
		{
			PaintGrid grid = Shown(3, 100);
			grid.TopRow = grid.Rows[30];
			// x = 2 + 80 + 40 is the middle of column 1 and y = 2 + 8 lies in row 0. The fixed row
			// must be hit as row 0 even though TopRow is 30.
			Point header = new Point(2 + 80 + 40, 2 + 8);
			Cursor.Position = grid.PointToScreen(header);
			Demo.Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, header.X, header.Y, 0));
			GridHitTestInfo info = grid.HitTest(header);
			Assert.Equal(eHitTestType.FixedRow, info.Type);
			Assert.Equal(0, info.Row);
			Assert.Equal(1, info.Column);
		}

		// Zeile/Spalte, hinter der nur noch ihre Kinder stehen, ans Ende ziehen: sie bleibt, wo sie ist
		[Fact]
		public void DraggingARowOrColumnFollowedOnlyByItsChildren()
		{
			PaintGrid grid = Shown(2, 2);
			grid.FixedRowType = eFixedRowType.Moveable;
			grid.FixedColType = eFixedColType.Moveable;
			grid.Rows[1].Outline.AddChilds(2);
			grid.Cols[1].Outline.AddChilds(2);
			// The children are made visible by hand, so the drag ends on rows and columns that are
			// shown.
			for (int i = 2; i < 4; i++) grid.Rows[i].Visible = grid.Cols[i].Visible = true;
			grid[1, 1].Value = "Eltern";

			// The first drag starts on row 1 and ends below row 3. The second starts on column 1
			// and ends past column 3. Each press, move and release follows the same order.
			foreach (Point[] drag in new[] {
				new[] {new Point(40, 2 + 16 + 4), new Point(40, 2 + 16 + 12), new Point(40, 2 + 3 * 16 + 10)},
				new[] {new Point(2 + 80 + 10, 10), new Point(2 + 80 + 20, 10), new Point(2 + 3 * 80 + 50, 10)}})
			{
				Demo.Call(grid, "OnMouseDown", Left(drag[0].X, drag[0].Y));
				Demo.Call(grid, "OnMouseMove", Left(drag[1].X, drag[1].Y));
				Cursor.Position = grid.PointToScreen(drag[2]);
				// The paint runs with the cursor already at the target, before the release.
				grid.PaintToBitmap();
				Demo.Call(grid, "OnMouseUp", Left(drag[2].X, drag[2].Y));
				// After each drag, cell (1, 1) still reads "Eltern".
				Assert.Equal("Eltern", grid[1, 1].Value);
			}
		}

		[Fact]
		public void ClickReachesTheEditControlAtItsOwnPoint()
		{
			Form form = Demo.Open("Controls", "Checkbox");
			Grid grid = Demo.Find<Grid>(form, "grdEdit");
			Control check = grid.Cols["colEditCheck"].ControlEditInfo.Control;
			Point down = Point.Empty, at = Point.Empty;
			check.MouseDown += (s, e) => { down = e.Location; at = check.PointToClient(Control.MousePosition); };
			Demo.Click(grid, grid.Cols["colEditCheck"].Column, 3);
			// The checkbox's MouseDown location must equal the cursor mapped into the checkbox, so
			// the click reaches it at the point it was made.
			Assert.Equal(at, down);
			Assert.NotEqual(Point.Empty, down);
		}

		[Fact]
		public void CellWhoseDisplayInfoHasNoControlPaintsItsText()
		{
			PaintGrid grid = GridTests.NewGrid(2, 3);
			grid.ForeColorCell = Color.Black;
			grid.BackColorCell = Color.White;
			Assert.NotNull(grid.Cols[1].ControlDisplayInfo);
			grid[1, 1].Value = "Hallo";
			Bitmap bmp = grid.PaintToBitmap();
			Rectangle cell = new Rectangle(2 + 80 + 2, 2 + 16 + 2, 70, 12);
			// Column 1 has a ControlDisplayInfo object with no control, and its text must still
			// appear as dark pixels inside the cell.
			Assert.Contains(Enumerable.Range(cell.Left, cell.Width), x => Enumerable.Range(cell.Top, cell.Height)
				.Any(y => bmp.GetPixel(x, y).R < 128));
		}

		[Fact]
		public void EqualNeighboursOfAMergingRowShowOnce()
		{
			PaintGrid grid = GridTests.NewGrid(3, 3);
			grid.CellFrameColor = Color.Black;
			grid.BackColorCell = Color.White;
			grid.Rows[1].CellMerge = true;
			grid[1, 1].Value = grid[2, 1].Value = "wenig";
			Bitmap bmp = grid.PaintToBitmap();
			// border is the last pixel of column 1, the line between columns 1 and 2. y lies in
			// row 1, the merging row.
			int border = 2 + 80 + 80 - 1, y = 2 + 16 + 8;
			Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(border, 2 + 2 * 16 + 8).ToArgb());
			// Row 2 has its black line there, but in row 1 the two equal values join and no line
			// is drawn.
			Assert.NotEqual(Color.Black.ToArgb(), bmp.GetPixel(border, y).ToArgb());
		}

		[Fact]
		public void RichtextboxGivesTheTitleRowNoChildren()
		{
			// The form is opened five times, and each time row 1 must start at level 0.
			for (int i = 0; i < 5; i++)
			{
				Grid grid = Demo.Find<Grid>(Demo.Open("Controls", "Richtextbox"), "grdDispEdit");
				Assert.Equal(0, grid.Rows[1].Outline.Level);
			}
		}

		[Fact]
		public void ExplorerOpensTheDoubleClickedFolderInTheTree()
		{
			// A unique folder name under /tmp keeps repeated runs apart. It holds usr/hier.txt.
			string name = "dalneVia" + Guid.NewGuid().ToString("N");
			Directory.CreateDirectory(Path.Combine("/tmp", name, "usr"));
			File.WriteAllText(Path.Combine("/tmp", name, "usr", "hier.txt"), "");
			Form form = Demo.Open("Clones", "Explorer");
			Grid dir = Demo.Find<Grid>(form, "grdDir"), file = Demo.Find<Grid>(form, "grdFile");
			Demo.Click(dir, 0, 1); // öffnet "/" und zeigt seine Ordner
			foreach (string folder in new[] {"tmp", name, "usr"})
			{
				// Each folder is found by name in the file list and scrolled to the top before it
				// is double clicked. The tree's focus row must then show that folder.
				int row = Enumerable.Range(1, file.Rows.Count - 1).First(r => file["colName", r].Text.Trim() == folder);
				file.TopRow = file.Rows[row];
				Demo.DoubleClick(file, 0, row);
				Assert.Equal(folder, dir[0, dir.FocusCell.Y].Value);
			}
			// The focus row's parent in the tree is the unique folder, and the file list now shows
			// hier.txt.
			Assert.Equal(name, dir.Rows[dir.FocusCell.Y].Outline.Parent[0].Value);
			Assert.Equal("hier.txt", file["colName", 1].Text.Trim());

			// ein Ordner verschwindet, nachdem Baum und Liste ihn zeigen: Doppelklick und Aufklappen bleiben ohne Fehler
			Directory.CreateDirectory(Path.Combine("/tmp", name, "usr", "weg", "tief"));
			dir.TopRow = dir.Rows[dir.FocusCell.Y];
			// The double click opens usr in the tree, and the file list then shows the new folder
			// weg.
			Demo.DoubleClick(dir, 0, dir.FocusCell.Y);
			int weg = Enumerable.Range(1, file.Rows.Count - 1).First(r => file["colName", r].Text.Trim() == "weg");
			// weg is deleted after both grids show it. The double click on it must still move the
			// tree's focus to weg and leave only the file list's title row.
			Directory.Delete(Path.Combine("/tmp", name, "usr", "weg"), true);
			Demo.DoubleClick(file, 0, weg);
			Assert.Equal("weg", dir[0, dir.FocusCell.Y].Value);
			Assert.Single(file.Rows);
			dir.Rows[dir.FocusCell.Y].Outline.OpenChild();
			// Opening the deleted folder in the tree gives it no children.
			Assert.Null(dir.Rows[dir.FocusCell.Y].Outline.FirstChild);
			Directory.Delete(Path.Combine("/tmp", name), true);
		}
	}
}

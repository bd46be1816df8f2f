/*
 * Each test opens one demo form through frmMain's menu with Demo.Open, which fails if the click
 * raises a modal message box. It then reads the form's private Grid field by name and checks what
 * the form's setup put into rows, columns, cells and edit controls. Several tests go on to drive
 * the form: real mouse clicks and typing pass through Demo.Click and Demo.Xdotool, while double
 * clicks, keys, context menus and outline toggles call the grid or menu directly. The assembly
 * turns off parallel test runs, so the tests run one after another.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dalneVia;
using grdDemo.frm;
using Xunit;

namespace dalneVia.Tests
{
	// je Menüeintrag von frmMain ein Test: das Formular öffnet sich und Init() hat sein Grid gefüllt
	public class DemoTests
	{
		/// <summary>
		/// Reads the form's non-public instance field of that name through Demo.Find and casts it
		/// to Grid. The default "grid" fits forms whose grid field has that name; the others pass
		/// their own, such as "grdEdit". A name with no such field makes GetField return null, and
		/// reading from it throws.
		/// </summary>
		static Grid G(Form form, string name = "grid") { return Demo.Find<Grid>(form, name); }

		[Fact]
		public void BigSizeFillsHundredThousandCells()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "100.000 Cells"));
			Assert.Equal(25, grid.Cols.Count);
			Assert.Equal(4000, grid.Rows.Count);
			// The last cell of the 25 × 4000 grid is column 24, row 3999, and its value is the row
			// and the column joined by a dot.
			Assert.Equal("3999.24", grid[24, 3999].Value);
		}

		[Fact]
		public void FontsListsFontsSortedByName()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Schriften"));
			Assert.True(grid.Rows.Count > 8);
			Assert.Equal(eSortDirection.Descending, grid.Cols["colName"].SortDirection);
			// Descending order is checked on each neighbour pair: the row above must compare
			// greater or equal. The loop starts at 2, so row 0, the title row, is never compared.
			for (int r = 2; r < grid.Rows.Count; r++)
				Assert.True(string.Compare(grid["colName", r - 1].Text, grid["colName", r].Text) >= 0);
		}

		[Fact]
		public void SortFillsTypedColumnsSortedByName()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Sort"));
			// 51 rows are one title row plus the data rows, and row 0 holds the header text
			// "Name".
			Assert.Equal(51, grid.Rows.Count);
			Assert.Equal("Name", grid["colName", 0].Value);
			Assert.IsType<int>(grid["colNumber", 1].Value);
			Assert.IsType<DateTime>(grid["colDate", 1].Value);
			Assert.Equal(eSortDirection.Ascending, grid.Cols["colName"].SortDirection);
			for (int r = 2; r < grid.Rows.Count; r++)
				Assert.True(string.Compare((string)grid["colName", r - 1].Value, (string)grid["colName", r].Value) <= 0);

			// Klick auf den Spaltenkopf sortiert auf-, dann absteigend
			int number = grid.Cols["colNumber"].Column;
			// Two clicks on the header of colNumber: after the first it must be ascending, after
			// the second descending.
			foreach (eSortDirection dir in new[] {eSortDirection.Ascending, eSortDirection.Descending})
			{
				// Row 0 is the header, so this is a real mouse click on the column title.
				Demo.Click(grid, number, 0);
				Assert.Equal(dir, grid.Cols["colNumber"].SortDirection);
				// int.CompareTo gives -1 for an ascending pair and 1 for a descending one. Equal
				// neighbours give 0 and pass through the Equals branch instead.
				for (int r = 2; r < grid.Rows.Count; r++)
					Assert.True(((int)grid[number, r - 1].Value).CompareTo(grid[number, r].Value) == (dir == eSortDirection.Ascending ? -1 : 1) || grid[number, r - 1].Value.Equals(grid[number, r].Value));
			}
		}

		[Fact]
		public void OutlineRowBuildsRowTree()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Outline Zeilen (vert. TreeView)"));
			Assert.Equal("Level", grid["colLevel", 0].Value);
			// At least one row sits below the top outline level, so the form has built a tree.
			Assert.Contains(grid.Rows.Cast<GridRow>(), r => r.Outline.Level > 0);
		}

		[Fact]
		public void TextAlignPlacesTextInNinePositions()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Text-Alignment"));
			// Cells are addressed by column name and row name. The top-right cell is far
			// horizontally, and the bottom-left cell is far vertically.
			Assert.Equal(eContentAlign.Far, grid.Cells["colRight", "rowTop"].StringAlignHorz);
			Assert.Equal(eContentAlign.Far, grid.Cells["colLeft", "rowBottom"].StringAlignVert);
			Assert.StartsWith("The quick", grid.Cells["colCenter", "rowCenter"].Text);
		}

		[Fact]
		public void StrTrimSetsOneTrimmingPerColumn()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "String Trimming"));
			// There is one column per StringTrimming member plus a leading column. The grid-wide
			// default stays None, and each column sets its own trimming.
			StringTrimming[] trims = (StringTrimming[])Enum.GetValues(typeof(StringTrimming));
			Assert.Equal(1 + trims.Length, grid.Cols.Count);
			Assert.Equal(StringTrimming.None, grid.StringTrimming);
			foreach (StringTrimming trim in trims)
			{
				// Finds the column whose header in row 0 shows the member's name instead of
				// relying on enum order. Single fails if a name appears twice or not at all.
				int c = Enumerable.Range(1, trims.Length).Single(i => (string)grid[i, 0].Value == trim.ToString());
				Assert.Equal(trim, grid.Cols[c].StringTrimming);
				Assert.StartsWith("The quick", grid[c, 1].Text);
			}
		}

		[Fact]
		public void CellSpanFillsRandomValues()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Cell-Span"));
			Assert.True(grid.Rows.Count > 500);
			Assert.True(grid.CellSpan);
			// The fill is random, so no single cell is checked. Some cell in the first 100 rows
			// below the fixed rows and right of the fixed columns must hold a value.
			Assert.Contains(Enumerable.Range(grid.FixedRowCount, 100), r => Enumerable.Range(grid.FixedColCount, grid.Cols.Count - grid.FixedColCount).Any(c => grid[c, r].Value != null));
		}

		[Fact]
		public void PropEditsTheGridLive()
		{
			Form form = Demo.Open("Grid-Demo", "Property-Editor");
			Grid grid = G(form);
			PropertyGrid prop = form.Controls.OfType<PropertyGrid>().Single();
			// The PropertyGrid edits this same grid object, so property changes show on it
			// directly.
			Assert.Same(grid, prop.SelectedObject);
			Assert.Equal(6, grid.Cols.Count);
			Assert.Equal(21, grid.Rows.Count);
			Assert.Equal("20.5", grid[5, 20].Value);
		}

		[Fact]
		public void QuitClosesTheProgram()
		{
			frmMain main = Demo.Main();
			Demo.Item(main, "Grid-Demo", "Quit").PerformClick();
			// Quit either disposes or hides the main window, and both count as closed.
			Assert.True(main.IsDisposed || !main.Visible);
		}

		[Fact]
		public void PositionFillsInvoiceLines()
		{
			Grid grid = G(Demo.Open("Controls", "Positionen"), "grdPos");
			Assert.True(grid.Rows.Count > 1);
			Demo.Click(grid, grid.Cols["colPosMenge"].Column, 1);
			Demo.Xdotool("key ctrl+a type --delay 50 12");
			// Clicking the next line ends the edit. The quantity then reads as decimal 12, and the
			// total equals 12 times the unit price.
			Demo.Click(grid, grid.Cols["colPosMenge"].Column, 2);
			Assert.Equal(12m, grid["colPosMenge", 1].Value);
			Assert.Equal(12m * (decimal)grid["colPosEinzel", 1].Value, grid["colPosGesamt", 1].Value);
		}

		[Fact]
		public void TextboxShowsAndEditsText()
		{
			Form form = Demo.Open("Controls", "Textbox");
			Grid edit = G(form, "grdEdit");
			Assert.Equal(21, edit.Rows.Count);
			Assert.IsType<TextBox>(edit.Cols["colEditText"].ControlEditInfo.Control);
			// Display row 1 holds lowercase letters only; an empty string also matches the
			// pattern.
			Assert.Matches("^[a-z]*$", (string)G(form, "grdDisp")["colDispText", 1].Value);
		}

		[Fact]
		public void DateboxShowsAndEditsDates()
		{
			Form form = Demo.Open("Controls", "DateTimePicker");
			Assert.IsType<DateTimePicker>(G(form, "grdEdit").Cols["colEditDate"].ControlEditInfo.Control);
			Assert.IsType<DateTime>(G(form, "grdDisp")["colDispDate", 1].Value);
		}

		[Fact]
		public void ComboboxShowsAndEditsNames()
		{
			Form form = Demo.Open("Controls", "Combobox");
			ComboBox cbx = (ComboBox)G(form, "grdEdit").Cols["colEditCombo"].ControlEditInfo.Control;
			// The combobox editor's items must contain the value shown in row 1.
			Assert.Contains(G(form, "grdEdit")["colEditCombo", 1].Value, cbx.Items.Cast<object>());
		}

		[Fact]
		public void ListboxShowsAndEditsNames()
		{
			Form form = Demo.Open("Controls", "Listbox");
			ListBox lbx = (ListBox)G(form, "grdEdit").Cols["colEditListbox"].ControlEditInfo.Control;
			Assert.Contains(G(form, "grdEdit")["colEditListbox", 1].Value, lbx.Items.Cast<object>());
		}

		[Fact]
		public void ThirdPartyEditsWithVerticalButton()
		{
			Grid grid = G(Demo.Open("Controls", "3rd Party Control"), "grdDispEdit");
			Assert.IsType<usrButtonVert>(grid.Cols["colDispEdit3rdParty"].ControlEditInfo.Control);
			// Row 1 is 64 pixels high, the height the form gives rows that hold the vertical
			// button.
			Assert.Equal(64, grid.Rows[1].Height);
		}

		[Fact]
		public void GridTestShowsRegionsAndYears()
		{
			Grid grid = G(Demo.Open("Controls", "Grid-Test"));
			Assert.Equal("Europa", grid[1, 2].Value);
			Assert.Equal("2003", grid[5, 1].Value);
			// Column 2 has outline children, so the grid is also a tree across its columns.
			Assert.True(grid.Cols[2].Outline.HasChild);

			// Europa, dann Afrika aufklappen: jede Region bekommt ihre Länder; die Zeile unter Asien hat keine
			grid.Rows[2].Outline.OpenChild();
			// Africa's row is looked up only after Europe's row has been opened, because its index
			// can change. Its first child then sits directly below it.
			int afrika = Enumerable.Range(3, grid.Rows.Count - 3).First(r => "Afrika".Equals(grid[1, r].Value));
			grid.Rows[afrika].Outline.OpenChild();
			Assert.Equal("Kenia", grid[1, afrika + 1].Value);
			// Opening the last row must work and give it no children.
			grid.Rows[grid.Rows.Count - 1].Outline.OpenChild();
			Assert.Null(grid.Rows[grid.Rows.Count - 1].Outline.FirstChild);
		}

		[Fact]
		public void ExplorerListsDrives()
		{
			Form form = Demo.Open("Clones", "Explorer");
			Grid dir = G(form, "grdDir");
			// Row 1 of the tree shows the first logical drive of the machine the test runs on.
			Assert.Equal(Environment.GetLogicalDrives()[0], dir["colDir", 1].Value);
			Assert.Equal("Name", G(form, "grdFile")["colName", 0].Value);
			Assert.Equal(7, Demo.Find<ImageList>(form, "imgList").Images.Count);
		}

		[Fact]
		public void ColorsShowTheBackgroundThroughTransparentCells()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Colors"));
			Assert.Equal(new Size(320, 200), grid.BackgroundImage.Size);
			// Transparent cells with no value let the 320 × 200 background image show through.
			Assert.Contains(grid.Rows.Cast<GridRow>(), r => r[1].BackColorCell == Color.Transparent && r[1].Value == null);
		}

		[Fact]
		public void PicsShowOneCarPerRow()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Bilder"));
			Assert.Equal(19, grid.Rows.Count);
			// Row 18 is the last of 19. Its picture is 120 × 72, and the row takes the picture's
			// height of 72.
			Assert.Equal("smart_2", grid["colName", 18].Value);
			Assert.Equal(new Size(120, 72), grid["colBild", 18].Image.Size);
			Assert.Equal(72, grid.Rows[18].Height);
		}

		[Fact]
		public void OutlineColBuildsColumnTree()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Outline Spalten (horiz. Treeview)"));
			Assert.Equal("Level", grid[0, "rowLevel"].Value);
			Assert.Contains(grid.Cols.Cast<GridCol>(), c => c.Outline.Level > 0);
		}

		[Fact]
		public void PicAlignPlacesThePictureInNinePositions()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Picture-Alignment"));
			Assert.Equal(new Size(64, 64), grid.Cells["colRight", "rowDown"].Image.Size);
			Assert.Equal(eContentAlign.Far, grid.Cells["colRight", "rowDown"].ImageAlignHorz);
			Assert.Equal(eContentAlign.Far, grid.Cells["colRight", "rowDown"].ImageAlignVert);
			// The bottom row is 24 pixels taller than its 64-pixel picture.
			Assert.Equal(64 + 24, grid.Rows["rowDown"].Height);
		}

		[Fact]
		public void CellMergeShowsCarPictures()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Cell-Merge"));
			// There are two leading rows and 18 car rows, so row 19 is the last one and carries a
			// picture.
			Assert.Equal(2 + 18, grid.Rows.Count);
			Assert.NotNull(grid["colBild", 19].Image);
			Assert.Equal("BMW", grid[1, 2].Value);
		}

		[Fact]
		public void RichtextboxLoadsTheRtfFile()
		{
			Grid grid = G(Demo.Open("Controls", "Richtextbox"), "grdDisp");
			// The text loaded from the rtf file into display row 1 contains this word.
			Assert.Contains("Festbreitenschrift", (string)grid["colDispText", 1].Value);
		}

		[Fact]
		public void UsercontrolShowsACarPerRow()
		{
			Grid grid = G(Demo.Open("Controls", "Usercontrol"), "grdDispEdit");
			// The cell value is a clsGridCar object, and the column draws it with a usrCar
			// control.
			clsGridCar car = (clsGridCar)grid["colDispEditUserctrl", 1].Value;
			Assert.Equal(new Size(120, 72), car.Bild.Size);
			Assert.IsType<usrCar>(grid.Cols["colDispEditUserctrl"].ControlDisplayInfo.Control);

			// die Baujahre stehen deutsch in der Liste, auch auf einem Rechner, der den Monat voranstellt
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// The form is opened a second time under en-US, where dates put the month first. The
			// finally block restores the previous culture even if Open throws, so later tests keep
			// it.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			try
			{
				grid = G(Demo.Open("Controls", "Usercontrol"), "grdDispEdit");
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			// Every car row below the title row must have one of the ten listed build years.
			Assert.All(Enumerable.Range(1, grid.Rows.Count - 1), r => Assert.Contains(((clsGridCar)grid["colDispEditUserctrl", r].Value).Baujahr.Year,
				new[] {1982, 1983, 1992, 1994, 1997, 1999, 2000, 2002, 2004, 2005}));
		}

		[Fact]
		public void ControlsGalleryHostsControls()
		{
			Grid grid = G(Demo.Open("Controls", "Controls"));
			Assert.IsType<TrackBar>(grid.Cols["colTrackBar"].ControlEditInfo.Control);
			Assert.Contains("Festbreitenschrift", ((RichTextBox)grid.Cols["colRichTextBox"].ControlDisplayInfo.Control).Text);
			// The nested grid used as a display control is drawn without a border.
			Assert.Equal(BorderStyle.None, ((Grid)grid.Cols["colGrid"].ControlDisplayInfo.Control).BorderStyle);
		}

		[Fact]
		public void AdrShowsItsButtonImage()
		{
			Form form = Demo.Open("Clones", "Adressen");
			Assert.Single(Demo.Find<ImageList>(form, "imgImages").Images);
			Assert.Equal("Vorname", G(form, "grdList")["colVorname", 0].Text);
		}

		[Fact]
		public void AdrCopiesAndPastesAnAddress()
		{
			Form form = Demo.Open("Clones", "Adressen");
			Grid list = G(form, "grdList");
			int rows = list.Rows.Count;
			TextBox first = Demo.Find<TextBox>(form, "txtVorname");
			first.Focus();
			// A first name is typed, and focus then moves to the last-name box. This adds the
			// address to the list as one more row.
			first.Text = "Hans";
			Demo.Find<TextBox>(form, "txtNachname").Focus();
			Assert.Equal(rows + 1, list.Rows.Count);
			ContextMenu menu = Demo.Find<ContextMenu>(form, "mnuListe");
			// The menu is never shown, so ContextMenu.OnPopup is invoked through reflection. It is
			// called again after copying, and only then is mnuPaste's Enabled state checked.
			Action popup = () => typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			popup();
			Demo.Find<MenuItem>(form, "mnuCopy").PerformClick();
			popup();
			Assert.True(Demo.Find<MenuItem>(form, "mnuPaste").Enabled);
			Demo.Find<MenuItem>(form, "mnuPaste").PerformClick();
			Assert.Equal(rows + 2, list.Rows.Count);
			// rowLast is the entry row at the end, so the newest address sits right above it.
			Assert.Equal("Hans", list["colVorname", list.Rows["rowLast"].Row - 1].Text);

			// Klick auf die leere Zeile, dann nur ein Vorname: die neue Adresse hat keinen Geburtstag
			Demo.Find<DateTimePicker>(form, "dteGeburtstag").Value = new DateTime(1980, 5, 1);
			Demo.Click(list, 1, list.Rows["rowLast"].Row);
			first.Focus();
			first.Text = "Ohne";
			Demo.Find<TextBox>(form, "txtNachname").Focus();
			Assert.Equal("Ohne", list["colVorname", list.Rows["rowLast"].Row - 1].Text);
			// Zero ticks is the default DateTime, meaning no birthday is stored.
			Assert.Equal(0, ((DateTime)list["colGeburtstag", list.Rows["rowLast"].Row - 1].Value).Ticks);
		}

		[Fact]
		public void TetrisShowsItsButtons()
		{
			Form form = Demo.Open("Clones", "Tetris");
			Assert.Equal(5, Demo.Find<ImageList>(form, "imgList").Images.Count);
			Assert.NotNull(Demo.Find<Button>(form, "button1").Image);

			// der liegende lange Stein eine Zeile über dem Boden lässt sich nicht drehen
			frmTetris tetris = (frmTetris)form;
			// The game is paused, and then the private fields for the stone, its shape rows and
			// its position are written directly.
			tetris.PauseClick(null, EventArgs.Empty);
			Set(tetris, "vCurrCube", 3);
			// Row 1 of the four shape strings holds the lying bar.
			Set(tetris, "vCurrCubeBits", new[] {"    ", "####", "    ", "    "});
			Set(tetris, "vCurrPosX", 6);
			Set(tetris, "vCurrPosY", 22);
			tetris.DrawCube();
			tetris.RotaClick(null, EventArgs.Empty);
			// Row 1 still holds the bar, so the rotation was refused.
			Assert.Equal("####", Demo.Find<string[]>(tetris, "vCurrCubeBits")[1]);
		}

		static void Set(Form form, string field, object value)
		{
			// Writes a non-public instance field found on the form's runtime type. A wrong name
			// makes GetField return null, and the write throws.
			form.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, value);
		}

		[Fact]
		public void SweeperOpensCellsWithTheMouse()
		{
			Form form = Demo.Open("Clones", "Sweeper");
			Grid grid = G(form);
			Assert.Equal(13, Demo.Find<ImageList>(form, "imgList").Images.Count);

			// eine markierte Mine explodiert beim Linksklick nicht
			frmSweeper sweeper = (frmSweeper)form;
			// Walks the 24 × 16 field row by row: i % 24 is the column and i / 24 the row, so i =
			// 30 gives (6, 1). It takes the first mine, and First throws if there is none.
			Point mine = Enumerable.Range(0, 24 * 16).Select(i => new Point(i % 24, i / 24)).First(p => sweeper.IsFieldMine(p.X, p.Y));
			sweeper.DefuseMine(mine.X, mine.Y);
			// A left click on a defused mine starts the game timer, and the mine stays defused.
			Demo.Click(grid, mine.X, mine.Y);
			Assert.True(Demo.Find<Timer>(form, "tmeTime").Enabled);
			Assert.True(sweeper.IsFieldDefused(mine.X, mine.Y));
			// Samples the closed image of cell (5, 5) before the click. An image that is not a
			// Bitmap gives Color.Empty.
			Color closed = grid[5, 5].Image is Bitmap b ? b.GetPixel(8, 8) : Color.Empty;
			Demo.Click(grid, 5, 5);
			Assert.NotEqual(closed, ((Bitmap)grid[5, 5].Image).GetPixel(2, 2));
		}

		[Fact]
		public void WindowMenuArrangesTheForms()
		{
			Form first = Demo.Open("Grid-Demo", "Text-Alignment");
			frmMain main = (frmMain)first.MdiParent;
			Form second = Demo.Open(main, "Grid-Demo", "Sort");
			// Horizontal tiling stacks the two MDI children on the same left edge, and Vertikal
			// places them side by side on the same top.
			Demo.Item(main, "Fenster", "Horizontal").PerformClick();
			Assert.Equal(first.Left, second.Left);
			Assert.NotEqual(first.Top, second.Top);
			Demo.Item(main, "Fenster", "Vertikal").PerformClick();
			Assert.Equal(first.Top, second.Top);
			Assert.NotEqual(first.Left, second.Left);
		}
	}
}

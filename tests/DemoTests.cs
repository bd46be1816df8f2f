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
		static Grid G(Form form, string name = "grid") { return Demo.Find<Grid>(form, name); }

		[Fact]
		public void BigSizeFillsHundredThousandCells()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "100.000 Cells"));
			Assert.Equal(25, grid.Cols.Count);
			Assert.Equal(4000, grid.Rows.Count);
			Assert.Equal("3999.24", grid[24, 3999].Value);
		}

		[Fact]
		public void FontsListsFontsSortedByName()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Schriften"));
			Assert.True(grid.Rows.Count > 8);
			Assert.Equal(eSortDirection.Descending, grid.Cols["colName"].SortDirection);
			for (int r = 2; r < grid.Rows.Count; r++)
				Assert.True(string.Compare(grid["colName", r - 1].Text, grid["colName", r].Text) >= 0);
		}

		[Fact]
		public void SortFillsTypedColumnsSortedByName()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Sort"));
			Assert.Equal(51, grid.Rows.Count);
			Assert.Equal("Name", grid["colName", 0].Value);
			Assert.IsType<int>(grid["colNumber", 1].Value);
			Assert.IsType<DateTime>(grid["colDate", 1].Value);
			Assert.Equal(eSortDirection.Ascending, grid.Cols["colName"].SortDirection);
			for (int r = 2; r < grid.Rows.Count; r++)
				Assert.True(string.Compare((string)grid["colName", r - 1].Value, (string)grid["colName", r].Value) <= 0);
		}

		[Fact]
		public void OutlineRowBuildsRowTree()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Outline Zeilen (vert. TreeView)"));
			Assert.Equal("Level", grid["colLevel", 0].Value);
			Assert.Contains(grid.Rows.Cast<GridRow>(), r => r.Outline.Level > 0);
		}

		[Fact]
		public void TextAlignPlacesTextInNinePositions()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "Text-Alignment"));
			Assert.Equal(eContentAlign.Far, grid.Cells["colRight", "rowTop"].StringAlignHorz);
			Assert.Equal(eContentAlign.Far, grid.Cells["colLeft", "rowBottom"].StringAlignVert);
			Assert.StartsWith("The quick", grid.Cells["colCenter", "rowCenter"].Text);
		}

		[Fact]
		public void StrTrimSetsOneTrimmingPerColumn()
		{
			Grid grid = G(Demo.Open("Grid-Demo", "String Trimming"));
			StringTrimming[] trims = (StringTrimming[])Enum.GetValues(typeof(StringTrimming));
			Assert.Equal(1 + trims.Length, grid.Cols.Count);
			Assert.Equal(StringTrimming.None, grid.StringTrimming);
			foreach (StringTrimming trim in trims)
			{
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
			Assert.Contains(Enumerable.Range(grid.FixedRowCount, 100), r => Enumerable.Range(grid.FixedColCount, grid.Cols.Count - grid.FixedColCount).Any(c => grid[c, r].Value != null));
		}

		[Fact]
		public void PropEditsTheGridLive()
		{
			Form form = Demo.Open("Grid-Demo", "Property-Editor");
			Grid grid = G(form);
			PropertyGrid prop = form.Controls.OfType<PropertyGrid>().Single();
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
			Assert.True(main.IsDisposed || !main.Visible);
		}

		[Fact]
		public void PositionFillsInvoiceLines()
		{
			Grid grid = G(Demo.Open("Controls", "Positionen"), "grdPos");
			Assert.True(grid.Rows.Count > 1);
		}

		[Fact]
		public void GridTestShowsRegionsAndYears()
		{
			Grid grid = G(Demo.Open("Controls", "Grid-Test"));
			Assert.Equal("Europa", grid[1, 2].Value);
			Assert.Equal("2003", grid[5, 1].Value);
			Assert.True(grid.Cols[2].Outline.HasChild);
		}

		[Fact]
		public void ExplorerListsDrives()
		{
			Form form = Demo.Open("Clones", "Explorer");
			Grid dir = G(form, "grdDir");
			Assert.Equal(Environment.GetLogicalDrives()[0], dir["colDir", 1].Value);
			Assert.Equal("Name", G(form, "grdFile")["colName", 0].Value);
		}

		[Fact]
		public void WindowMenuArrangesTheForms()
		{
			Form first = Demo.Open("Grid-Demo", "Text-Alignment");
			frmMain main = (frmMain)first.MdiParent;
			Form second = Demo.Open(main, "Grid-Demo", "Sort");
			Demo.Item(main, "Fenster", "Horizontal").PerformClick();
			Assert.Equal(first.Left, second.Left);
			Assert.NotEqual(first.Top, second.Top);
			Demo.Item(main, "Fenster", "Vertikal").PerformClick();
			Assert.Equal(first.Top, second.Top);
			Assert.NotEqual(first.Left, second.Left);
		}
	}
}

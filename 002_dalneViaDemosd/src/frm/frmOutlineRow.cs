/*
 * Builds a demo of outline rows in a dalneVia grid. Init sets column widths and headers and adds
 * ten records, two of them fixed. It fills the remaining rows with random text, random data values
 * and random child rows. A second pass writes each row's level and the names of its parent, first
 * child, last child, previous row and next row, so the tree links can be read in the grid. The
 * constructor only builds the controls, so Init must be called before the grid shows data. The
 * handlers write grid events to the debug output, and a mouse press shows the hit-test result
 * below the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Text;
using dalneVia;

namespace grdDemo.frm
{
    /// <summary>
    /// Zeigt den Outline-Rows-Betrieb
    /// </summary>
    public partial class frmOutlineRow : Form
    {
        /// <summary>
        /// InitializeComponent adds the columns in the order colNo, colName, colStadt, colData,
        /// colLevel, colParent, colFirstChild, colLastChild, colPrevRow, colNextRow, colPath, so
        /// the numeric indices used in Init are 0 to 10 in that order.
        /// </summary>
        private Grid grid;
        private GridCol colNo;
        private GridCol colPrevRow;
        private GridCol colStadt;
        private Label labHitTest;
        private GridCol colParent;
        private ImageList imgList;
        private GridCol colData;
        private TextBox txtHitTest;
        private GridCol colName;
        private GridCol colLevel;
        private GridCol colLastChild;
        public GridRow rowTitle;
        private GridCol colNextRow;
        private GridCol colFirstChild;
        private GridCol colPath;
        public frmOutlineRow()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Initialisierung des Grids
        /// </summary>
        public void Init()
        {
            try
            {
                grid.Scrollbar = eScrollbar.Both;
                // Index 0:ColHead
                grid.Cols[0].Width = 50;
                // Columns 1 to 4 (Name, Stadt, Data, Level) share one width through the chained
                // assignment.
                grid.Cols[1].Width =
                    grid.Cols[2].Width =
                    grid.Cols[3].Width =
                    grid.Cols[4].Width = 150;
                // Column 10 is colPath and is wider because the path text joins several names.
                grid.Cols[10].Width = 400;

                // Column 0 is the auto-numbered colNo, so the format pads numbers to four digits,
                // for example 7 becomes 0007.
                grid.Cols[0].FormatString = "0000";
                grid.Cols[0].Fixed = true;


                // Row 0 is the fixed rowTitle, so these values become the column headers.
                grid.Cells["colName", 0].Value = "Name";
                grid.Cells["colStadt", 0].Value = "Stadt";
                grid.Cells["colData", 0].Value = "Daten";
                grid.Cells["colLevel", 0].Value = "Level";
                grid.Cells["colParent", 0].Value = "Parent";
                grid.Cells["colFirstChild", 0].Value = "First-Child";
                grid.Cells["colLastChild", 0].Value = "Last-Child";
                grid.Cells["colPrevRow", 0].Value = "Prev-Row";
                grid.Cells["colNextRow", 0].Value = "Next-Row";
                grid.Cells["colPath", 0].Value = "Path";
                // Records
                grid.AddRows(10);
                // Together with rowTitle these fixed rows raise FixedRowCount, and both data loops
                // below start at FixedRowCount, so they skip these rows.
                grid.Rows[1].Fixed = true;
                grid.Rows[2].Fixed = true;
                // Farben
                grid.Rows[3].BackColorCell = Color.FromKnownColor(KnownColor.Gold);
                // Adds eight level colors, indices 0 to 7: the background goes from gray 255 down
                // to 199 in steps of 8, and the text from 0 up to 112 in steps of 16; for example,
                // index 3 gets background 231 and text 48.
                for (int i = 0; i < 8; i++)
                {
                    int c = 255 - (i * 8);
                    grid.LevelColors.Add(new GridColor(Color.FromArgb(c, c, c)));
                    grid.LevelColors[i].ForeColorCell = Color.FromArgb(i * 16, i * 16, i * 16);
                }
                grid.ResetCellPadding();
                grid.BackColorApp = Color.Yellow;
                Random rndz = new Random();
                // Outline-Builden
                for (int row = grid.FixedRowCount; row < grid.Rows.Count; row++)
                {
                    // Rows.Count is read again on every pass, so rows that AddChilds puts into the
                    // grid are also filled and can get children of their own.
                    GridRow r = grid.Rows[row];
                    // The chance of children falls with depth: at level 0, Next(10) must return 3
                    // to 9 (7 in 10), and at level 7 or deeper it would need a value above 9,
                    // which never happens. Because children are added only up to level 6, the
                    // argument 8 - level is at least 2, giving 1 to 8 children at level 0 and 1 to
                    // 2 at level 6.
                    if (rndz.Next(10) > 2 + r.Outline.Level)
                        r.Outline.AddChilds(rndz.Next(8 - r.Outline.Level) + 1);
                    // Columns 1 and 2 are colName and colStadt; each gets a string of 2 to 12
                    // letters.
                    for (int col = 1; col < 3; col++)
                        grid.Cells[col, row].Value = RandomString(rndz, 2, rndz.Next(12) + 2);
                    // Column 3 is colData; cases 3 and 4 both give strings, so text turns up twice
                    // as often as each of the other value types.
                    switch (rndz.Next(5))
                    {
                        case 0:
                            grid.Cells[3, row].Value = rndz.Next();
                            break;
                        case 1:
                            grid.Cells[3, row].Value = rndz.NextDouble() * 1000;
                            break;
                        case 2:
                            grid.Cells[3, row].Value = new DateTime(DateTime.Today.Year, 1, 1).AddDays(rndz.Next(366));
                            break;
                        case 3:
                            grid.Cells[3, row].Value = RandomString(rndz, 2, rndz.Next(10) + 2);
                            break;
                        case 4:
                            grid.Cells[3, row].Value = RandomString(rndz, 2, rndz.Next(10) + 2);
                            break;
                    }
                    // In one row of three, a random column gets a border-side value from 0 to 15
                    // cast to eCellBorderSide.
                    if (rndz.Next(3) == 1)
                        grid.Cells[rndz.Next(grid.Cols.Count), row].CellBorderSide = (eCellBorderSide)rndz.Next(16);
                }

                // The link columns are filled in a separate pass after all rows exist, so every
                // related row, even one further down, already has its name.
                for (int row = grid.FixedRowCount; row < grid.Rows.Count; row++)
                {
                    GridRow r = grid.Rows[row];
                    grid.Cells["colLevel", row].Value = r.Outline.Level;
                    // The related rows are shown by the name in their colName cell, not by their
                    // row index.
                    int iCol = grid.Cols["colName"].Column;
                    if (r.Outline.Parent != null)
                        grid.Cells["colParent", row].Value = grid.Cells[iCol, r.Outline.Parent.Row].Value;
                    if (r.Outline.FirstChild != null)
                        grid.Cells["colFirstChild", row].Value = grid.Cells[iCol, r.Outline.FirstChild.Row].Value;
                    if (r.Outline.LastChild != null)
                        grid.Cells["colLastChild", row].Value = grid.Cells[iCol, r.Outline.LastChild.Row].Value;
                    if (r.Outline.PrevRow != null)
                        grid.Cells["colPrevRow", row].Value = grid.Cells[iCol, r.Outline.PrevRow.Row].Value;
                    if (r.Outline.NextRow != null)
                        grid.Cells["colNextRow", row].Value = grid.Cells[iCol, r.Outline.NextRow.Row].Value;
                    // Writes the string that Outline.FullPath returns for this row, called with 2
                    // and ".".
                    grid.Cells["colPath", row].Value = r.Outline.FullPath(2, ".");
                }

            }
            catch (Exception ex)
            {
                // Any exception stops the rest of Init and is shown only as its stack trace.
                System.Windows.Forms.MessageBox.Show(ex.StackTrace);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Builds a lowercase ASCII string from byte values 97 to 122. Next(min, max) excludes max,
        /// so the length runs from min to max - 1, and it is exactly min when max equals min; for
        /// min 2 and max 5, the length is 2, 3 or 4.
        /// </summary>
        private string RandomString(Random rnd, int min, int max)
        {
            int l = rnd.Next(min, max);
            byte[] byteArr = new byte[max];

            for (int i = 0; i < l; i++)
                byteArr[i] = (byte)(rnd.Next(97, 123));
            return Encoding.ASCII.GetString(byteArr, 0, l);
        }

        /// <summary>
        /// These Before and After handlers only write the event arguments to the debug output.
        /// </summary>
        private void grid_AfterColumnMove(object sender, AfterColumnMoveEventArgs e)
        {
            Debug.WriteLine("afterColMove:" + e.ColBefore.ToString() + " nach " + e.ColAfter.ToString());
        }
        private void grid_AfterColumnSort(object sender, AfterColumnSortEventArgs e)
        {
            Debug.WriteLine("AfterColSort:" + e.Column.ToString() + " " + e.Direction.ToString());
        }
        private void grid_AfterColumnSize(object sender, AfterColumnSizeEventArgs e)
        {
            // The old width comes from the event arguments and the new one is read from the grid,
            // so the size has already changed when this runs.
            Debug.WriteLine("afterColSize:" + e.Column.ToString() + " von " + e.OldWidth.ToString() + " nach " + grid.Cols[e.Column].Width.ToString());
        }
        private void grid_AfterRowMove(object sender, AfterRowMoveEventArgs e)
        {
            Debug.WriteLine("afterRowMove:" + e.RowBefore.ToString() + " nach " + e.RowAfter.ToString());
        }
        private void grid_AfterRowSize(object sender, AfterRowSizeEventArgs e)
        {
            Debug.WriteLine("afterRowSize:" + e.Row.ToString() + " von " + e.OldHeight.ToString() + " nach " + grid.Rows[e.Row].Height.ToString());
        }

        private void grid_BeforeColumnMove(object sender, BeforeColumnMoveEventArgs e)
        {
            Debug.WriteLine("beforeColMove:" + e.Column.ToString());
        }
        private void grid_BeforeColumnSize(object sender, BeforeColumnSizeEventArgs e)
        {
            Debug.WriteLine("beforeColSize:" + e.Column.ToString());
        }
        private void grid_BeforeColumnSort(object sender, BeforeColumnSortEventArgs e)
        {
            Debug.WriteLine("beforeColSort:" + e.Column.ToString() + " " + e.Direction.ToString());
        }
        private void grid_BeforeRowMove(object sender, BeforeRowMoveEventArgs e)
        {
            Debug.WriteLine("beforeRowMove:" + e.Row.ToString());
        }
        private void grid_BeforeRowSize(object sender, BeforeRowSizeEventArgs e)
        {
            Debug.WriteLine("beforeRowSize:" + e.Row.ToString());
        }

        private void grid_Click(object sender, EventArgs e)
        {
            GridHitTestInfo hi;
            // Click carries no position, so the current mouse position is converted to grid client
            // coordinates before the hit test.
            hi = grid.HitTest(grid.PointToClient(Control.MousePosition));
            Debug.WriteLine("HitTest:" + hi.Type.ToString());
        }
        private void grid_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Logs whether the row is open in each of the four expand and collapse handlers, so
            // comparing the Before and After lines shows when the state changes.
            bool b = grid.Rows[e.Row].Outline.IsOpen;
            string s = b ? "" : " nicht";
            Debug.WriteLine("beforeExpand:" + e.Column + "." + e.Row + " ist" + s + " offen");
        }
        private void grid_AfterExpand(object sender, AfterExpandEventArgs e)
        {
            bool b = grid.Rows[e.Row].Outline.IsOpen;
            string s = b ? "" : " nicht";
            Debug.WriteLine("afterExpand:" + e.Column + "." + e.Row + " ist" + s + " offen");
        }
        private void grid_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            bool b = grid.Rows[e.Row].Outline.IsOpen;
            string s = b ? "" : " nicht";
            Debug.WriteLine("beforeCollapsed:" + e.Column + "." + e.Row + " ist" + s + " offen");
        }
        private void grid_AfterCollapse(object sender, AfterCollapseEventArgs e)
        {
            bool b = grid.Rows[e.Row].Outline.IsOpen;
            string s = b ? "" : " nicht";
            Debug.WriteLine("afterCollapsed:" + e.Column + "." + e.Row + " ist" + s + " offen");
        }

        private void grid_FocusCellChanged(object sender, FocusCellChangedEventArgs e)
        {
        }
        private void grid_SelectionEnd(object sender, SelectionEndEventArgs e)
        {
            Debug.WriteLine("SelectionEnd:" + e.Column.ToString() + "." + e.Row.ToString());
        }
        private void grid_SelectionStart(object sender, SelectionStartEventArgs e)
        {
            Debug.WriteLine("SelectionStart:" + e.Column.ToString() + "." + e.Row.ToString());
        }
        private void grid_BeforeSelectionChange(object sender, BeforeSelectionChangeEventArgs e)
        {
            Debug.WriteLine("beforeSelChanged:" + e.Column.ToString() + "." + e.Row.ToString());
        }
        private void grid_AfterSelectionChange(object sender, AfterSelectionChangeEventArgs e)
        {
            Debug.WriteLine("afterSelChanged:" + e.Column.ToString() + "." + e.Row.ToString());
        }
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            // The mouse event coordinates are already relative to the grid, so they go straight to
            // HitTest; the text box shows the hit type, column and row.
            GridHitTestInfo ht = grid.HitTest(new Point(e.X, e.Y));
            txtHitTest.Text = ht.Type.ToString() + ":  " + ht.Column.ToString() + " " + ht.Row.ToString();
        }
    }
}

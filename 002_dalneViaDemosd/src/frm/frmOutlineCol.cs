/*
 * A WinForms demo form that shows data transposed: each data item is a column, and the named rows
 * hold its fields and its outline relations. InitializeComponent builds the grid with one fixed
 * left column, twelve named rows and eight level colors. Init is not called by the constructor, so
 * the caller must invoke it after construction. It adds ten columns, randomly nests them into an
 * outline tree and fills rowName, rowStadt and rowData with random values. A second loop then
 * writes each column's level, relations and paths; it must run after the first because the
 * relation rows copy names from the columns they point to.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace grdDemo.frm {
	public class frmOutlineCol : System.Windows.Forms.Form {
		private System.Windows.Forms.Label labHitTest;
		private System.Windows.Forms.TextBox txtHitTest;
		private dalneVia.Grid grid;
		private dalneVia.GridCol colLeft;
		private dalneVia.GridRow rowNo;
		private dalneVia.GridRow rowName;
		private dalneVia.GridRow rowStadt;
		private dalneVia.GridRow rowData;
		private dalneVia.GridRow rowLevel;
		private dalneVia.GridRow rowParent;
		private dalneVia.GridRow rowFirstChild;
		private dalneVia.GridRow rowLastChild;
		private dalneVia.GridRow rowPrevCol;
		private dalneVia.GridRow rowNextCol;
		private dalneVia.GridRow rowPathName;
		private dalneVia.GridRow rowPathStadt;
		private dalneVia.GridColor gridColor1;
		private dalneVia.GridColor gridColor2;
		private dalneVia.GridColor gridColor3;
		private dalneVia.GridColor gridColor4;
		private dalneVia.GridColor gridColor5;
		private dalneVia.GridColor gridColor6;
		private dalneVia.GridColor gridColor7;
		private dalneVia.GridColor gridColor8;
		private System.ComponentModel.IContainer components = null;

		public frmOutlineCol() {
			InitializeComponent();
		}


		protected override void Dispose(bool disposing) {
		    if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Any exception is caught and only its stack trace is shown, so a failure leaves the grid
		/// partly filled.
		/// </summary>
		public void Init() {
			System.Random rnd = new System.Random();
			DateTime absDate = new DateTime(System.DateTime.Today.Year, 1, 1);

			try {
				this.grid.AddRows(1);
				this.grid.OutlineDashStyle = dalneVia.eDashStyle.Dot;
				// Numeric indexes here rely on the designer's row order: 0 is rowNo, 1 rowName, 2
				// rowStadt, 3 rowData.
				this.grid.Rows[0].FormatString = "0000";
				this.grid.Rows[1].OutlineMode = true;
				this.grid.Rows[1].Height = 92;
				this.grid.Cells[0,"rowName"].Value = "Name";
				this.grid.Cells[0,"rowStadt"].Value = "Stadt";
				this.grid.Cells[0,"rowData"].Value = "Daten";
				this.grid.Cells[0,"rowLevel"].Value = "Level";
				this.grid.Cells[0,"rowParent"].Value = "Parent";
				this.grid.Cells[0,"rowFirstChild"].Value = "First-Child";
				this.grid.Cells[0,"rowLastChild"].Value = "Last-Child";
				this.grid.Cells[0,"rowPrevCol"].Value = "Prev-Col";
				this.grid.Cells[0,"rowNextCol"].Value = "Next-Col";
				this.grid.Cells[0,"rowPathName"].Value = "Path Name";
				this.grid.Cells[0,"rowPathStadt"].Value = "Path Stadt";

				this.grid.AddCols(10);
				this.grid.Cols[1].Fixed = this.grid.Cols[2].Fixed = true;
				this.grid.Cols[3].BackColorCell = Color.FromKnownColor(KnownColor.Gold);
				int color, idx;
				// Replaces the eight designer level colors with computed grays; for example i=3
				// gives back color 231,231,231 and fore color 48,48,48.
				this.grid.LevelColors.Clear();
				for(int i=0; i<8; i++) {
					color = 255 - i * 8;
					this.grid.LevelColors.Add(new dalneVia.GridColor(Color.FromArgb(color,color,color)));
					this.grid.LevelColors[i].ForeColorCell = Color.FromArgb(i * 16, i * 16, i * 16);
				}
				this.grid.ResetCellPadding();
				this.grid.BackColorApp = Color.Yellow;

				for(int i=this.grid.FixedColCount; i<this.grid.Cols.Count; i++) {
					dalneVia.GridCol col = this.grid.Cols[i];
					// rnd.Next(7) yields 0 to 6, so a level 0 column gets children with chance 4/7
					// and a column at level 4 or deeper never does; a level 0 column gets 1 to 4
					// children.
					if(rnd.Next(7) > 2 + col.Outline.Level)
						col.Outline.AddChilds(rnd.Next(4 - col.Outline.Level) + 1);

					// Cells take the column index first, so t=1 and t=2 fill rowName and rowStadt.
					for(int t=1; t<3; t++)
						this.grid.Cells[i,t].Value = this.RandomString(rnd,2,rnd.Next(12)+2);
					// Cases 3 and 4 both produce a string, making a string twice as likely as each
					// other type.
					switch(rnd.Next(5)) {
						case 0:
							this.grid.Cells[i,3].Value = rnd.Next();
							break;
						case 1:
							this.grid.Cells[i,3].Value = rnd.NextDouble() * 1000;
							break;
						case 2:
							// Adds 0 to 365 days to January 1 of the current year.
							this.grid.Cells[i,3].Value = absDate.AddDays(rnd.Next(366));
							break;
						case 3:
						case 4:
							this.grid.Cells[i,3].Value = this.RandomString(rnd,2,rnd.Next(10)+2);
							break;
					}
				}
				for(int i=this.grid.FixedColCount; i<this.grid.Cols.Count; i++) {
					dalneVia.GridCol col = this.grid.Cols[i];
					this.grid.Cells[i, "rowLevel"].Value = col.Outline.Level;
					// The relation rows below show the rowName value of the related column, not
					// its index.
					idx = this.grid.Rows["rowName"].Row;
					if(col.Outline.Parent != null)
						this.grid.Cells[i, "rowParent"].Value = this.grid.Cells[col.Outline.Parent.Column, idx].Value;
					if(col.Outline.FirstChild != null)
						this.grid.Cells[i, "rowFirstChild"].Value = this.grid.Cells[col.Outline.FirstChild.Column, idx].Value;
					if(col.Outline.LastChild != null)
						this.grid.Cells[i, "rowLastChild"].Value = this.grid.Cells[col.Outline.LastChild.Column, idx].Value;
					if(col.Outline.PrevColumn != null)
						this.grid.Cells[i, "rowPrevCol"].Value = this.grid.Cells[col.Outline.PrevColumn.Column, idx].Value;
					if(col.Outline.NextColumn != null)
						this.grid.Cells[i, "rowNextCol"].Value = this.grid.Cells[col.Outline.NextColumn.Column, idx].Value;
					// The first argument matches the row indexes of rowName and rowStadt filled
					// above.
					this.grid.Cells[i, "rowPathName"].Value = col.Outline.FullPath(1,".");
					this.grid.Cells[i, "rowPathStadt"].Value = col.Outline.FullPath(2,".");
				}
			}
			catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(e.StackTrace);
			}
		}

		/// <summary>
		/// Next(min, max) excludes max, so min 2 and max 5 give 2 to 4 lowercase letters (97 to
		/// 122); when max equals min the length is exactly min. Only the first cnt bytes of the
		/// buffer are encoded.
		/// </summary>
		private string RandomString(System.Random rnd, int min, int max) {
			int cnt = rnd.Next(min, max);
			byte[] strRand = new byte[max];
			for(int i=0; i<cnt; i++)
				strRand[i] = (byte)rnd.Next(97,123);
			return System.Text.Encoding.ASCII.GetString(strRand,0,cnt);
		}

		/// <summary>
		/// The order of Rows.AddRange fixes the row indexes that Init uses numerically.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOutlineCol));
			this.labHitTest = new System.Windows.Forms.Label();
			this.txtHitTest = new System.Windows.Forms.TextBox();
			this.grid = new dalneVia.Grid();
			this.colLeft = new dalneVia.GridCol();
			this.gridColor1 = new dalneVia.GridColor();
			this.gridColor2 = new dalneVia.GridColor();
			this.gridColor3 = new dalneVia.GridColor();
			this.gridColor4 = new dalneVia.GridColor();
			this.gridColor5 = new dalneVia.GridColor();
			this.gridColor6 = new dalneVia.GridColor();
			this.gridColor7 = new dalneVia.GridColor();
			this.gridColor8 = new dalneVia.GridColor();
			this.rowNo = new dalneVia.GridRow();
			this.rowName = new dalneVia.GridRow();
			this.rowStadt = new dalneVia.GridRow();
			this.rowData = new dalneVia.GridRow();
			this.rowLevel = new dalneVia.GridRow();
			this.rowParent = new dalneVia.GridRow();
			this.rowFirstChild = new dalneVia.GridRow();
			this.rowLastChild = new dalneVia.GridRow();
			this.rowPrevCol = new dalneVia.GridRow();
			this.rowNextCol = new dalneVia.GridRow();
			this.rowPathName = new dalneVia.GridRow();
			this.rowPathStadt = new dalneVia.GridRow();
			this.SuspendLayout();
			this.labHitTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.labHitTest.Location = new System.Drawing.Point(8, 288);
			this.labHitTest.Name = "labHitTest";
			this.labHitTest.Size = new System.Drawing.Size(80, 16);
			this.labHitTest.TabIndex = 4;
			this.labHitTest.Text = "GridHitTestInfo";
			this.txtHitTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtHitTest.Location = new System.Drawing.Point(92, 284);
			this.txtHitTest.Name = "txtHitTest";
			this.txtHitTest.Size = new System.Drawing.Size(360, 21);
			this.txtHitTest.TabIndex = 5;
			this.txtHitTest.Text = "";
			this.grid.BackColorCell = Color.FromArgb(255, 255, 192);
			this.grid.BackColorFixedGradient = Color.RosyBrown;
			this.grid.BackColorRowAlternate = Color.FromArgb(128, 255, 128);
			this.grid.BottomRow = this.rowPathStadt;
			this.grid.CellHomeVisible = true;
			this.grid.Cols.AddRange(new object[] {
																		   this.colLeft});
			this.grid.ControlEditInfo.Control = null;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FixedColType = dalneVia.eFixedColType.Sizeable;
			this.grid.FixedRowType = dalneVia.eFixedRowType.Sizeable;
			this.grid.LeftCol = this.colLeft;
			this.grid.LevelColors.AddRange(new object[] {
																			 this.gridColor1,
																			 this.gridColor2,
																			 this.gridColor3,
																			 this.gridColor4,
																			 this.gridColor5,
																			 this.gridColor6,
																			 this.gridColor7,
																			 this.gridColor8});
			this.grid.Location = new System.Drawing.Point(4, 4);
			this.grid.Name = "grid";
			this.grid.RightCol = this.colLeft;
			this.grid.Rows.AddRange(new object[] {
																		this.rowNo,
																		this.rowName,
																		this.rowStadt,
																		this.rowData,
																		this.rowLevel,
																		this.rowParent,
																		this.rowFirstChild,
																		this.rowLastChild,
																		this.rowPrevCol,
																		this.rowNextCol,
																		this.rowPathName,
																		this.rowPathStadt});
			this.grid.Scrollbar = dalneVia.eScrollbar.Vertical;
			this.grid.SelectionMode = dalneVia.eSelectionMode.Free;
			this.grid.SelectionType = dalneVia.eSelectionType.Single;
			this.grid.Size = new System.Drawing.Size(448, 277);
			this.grid.TabIndex = 7;
			this.grid.TopRow = this.rowName;
			this.colLeft.Fixed = true;
			this.colLeft.FixedGradientMode = dalneVia.eGradientMode.Horizontal;
			this.colLeft.Name = "colLeft";
			this.gridColor1.BackColorCell = Color.White;
			this.gridColor2.BackColorCell = Color.WhiteSmoke;
			this.gridColor3.BackColorCell = Color.Gainsboro;
			this.gridColor4.BackColorCell = Color.LightGray;
			this.gridColor5.BackColorCell = Color.Silver;
			this.gridColor6.BackColorCell = Color.DarkGray;
			this.gridColor7.BackColorCell = Color.Gray;
			this.gridColor8.BackColorCell = Color.DimGray;
			this.rowNo.Fixed = true;
			this.rowNo.FixedGradientMode = dalneVia.eGradientMode.Horizontal;
			this.rowNo.Name = "rowNo";
			this.rowName.Name = "rowName";
			this.rowStadt.Name = "rowStadt";
			this.rowData.Name = "rowData";
			this.rowLevel.Name = "rowLevel";
			this.rowParent.Name = "rowParent";
			this.rowFirstChild.Name = "rowFirstChild";
			this.rowLastChild.Name = "rowLastChild";
			this.rowPrevCol.Name = "rowPrevCol";
			this.rowNextCol.Name = "rowNextCol";
			this.rowPathName.Name = "rowPathName";
			this.rowPathStadt.Name = "rowPathStadt";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(456, 285);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grid,
																		  this.txtHitTest,
																		  this.labHitTest});
			this.DockPadding.All = 4;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "frmOutlineCol";
			this.Text = "Outline";
			this.ResumeLayout(false);
		}
	}
}

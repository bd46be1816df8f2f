/*
 * Runs a falling-block game on a dalneVia.Grid in which the cell background colours are the whole
 * board state: white is empty, any other colour is occupied, and black cells form the side walls
 * and the floor. Init lays out the board, loads the seven 4x4 patterns and starts the timer. Each
 * tick erases the active piece, moves it down one row, and then either redraws it or locks it in
 * place, clears full rows and spawns the next piece. Left, right and rotate follow the same order:
 * hide, change, check for a collision, draw.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using dalneVia;

namespace grdDemo.frm
{
	/// <summary>
	/// Summary description for frmTetris.
	/// </summary>
	public class frmTetris : System.Windows.Forms.Form
	{
		/// <summary>
		/// WIDTH is both the number of playfield columns and the pixel size of every cell. HEIGHT
		/// is the number of playfield rows, so grid row HEIGHT (24) is the floor.
		/// </summary>
		const int CUBE_COUNT = 7;
		const int WIDTH = 16;
		const int HEIGHT = 24;
		/// <summary>
		/// Each piece is four strings of four characters where only '#' marks a filled cell;
		/// GetCubeBit treats every other character as empty.
		/// </summary>
		private string[,] vCubeList;
		/// <summary>
		/// Working copy of the current pattern, replaced in place by RotaClick.
		/// </summary>
		private string[]  vCurrCubeBits;
		private Color[]   vCubeCols;
		private int vCurrCube;
		/// <summary>
		/// Top-left corner of the piece's 4x4 box in playfield coordinates; GetCell adds the 3
		/// border columns. vCurrPosY of -1 means no piece has been spawned yet.
		/// </summary>
		private int vCurrPosX;
		private int vCurrPosY;
		private int vCubesDone;
		private int vPoints;
		private int vLevel;
		/// <summary>
		/// Tick interval in milliseconds, lowered by GetNewCube for every new piece.
		/// </summary>
		private int	vTimeSpan = 750;

		private dalneVia.Grid grid;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.ToolTip tipToolTip;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Timer tmeTime;
		private System.Windows.Forms.Label labLevel;
		private System.Windows.Forms.Label labPoints;
		private System.Windows.Forms.Label labPts;
		private System.Windows.Forms.Label labCubes;
		private System.ComponentModel.IContainer components = null;

		public frmTetris() {
			InitializeComponent();

			this.Size = new System.Drawing.Size(334, 498);		// Designer-Bug
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		public void Init() {
			// Grid initialisieren
			grid.AddCols(22);
			grid.AddRows(25);

			foreach(GridCol x in grid.Cols) x.Width = WIDTH;
			foreach(GridRow x in grid.Rows) x.Height = WIDTH;
			grid.Rows[HEIGHT].Height = 6;
			for(int i=0; i < 3;i++) {
				grid.Cols[0 + i].Width = 6;
				grid.Cols[19 + i].Width = 6;
			}
				
			for(int x=0; x<grid.Cols.Count; x++) {
				for(int y=0; y<grid.Rows.Count; y++) {
					// Black border and floor cells count as occupied in CollisionCheck, so they
					// stop pieces without any separate bounds test.
					if(x < 3 || x > 18 || y == HEIGHT) {
						grid[x,y].BackColorCell = Color.Black;
					} else {
						grid[x,y].BackColorCell = Color.White;
					}
				}
			}

			// Die 7 notwendingen Cube-Muster packen
			vCubeList = new string[CUBE_COUNT, 4];

			vCubeList[0,0] = "    ";
			vCubeList[0,1] = " ## ";
			vCubeList[0,2] = " ## ";
			vCubeList[0,3] = "    ";

			vCubeList[1,0] = "    ";
			vCubeList[1,1] = "##  ";
			vCubeList[1,2] = " ## ";
			vCubeList[1,3] = "    ";

			vCubeList[2,0] = "    ";
			vCubeList[2,1] = "  ##";
			vCubeList[2,2] = " ## ";
			vCubeList[2,3] = "    ";

			vCubeList[3,0] = "    ";
			vCubeList[3,1] = "####";
			vCubeList[3,2] = "    ";
			vCubeList[3,3] = "    ";

			vCubeList[4,0] = "    ";
			vCubeList[4,1] = " #  ";
			vCubeList[4,2] = "### ";
			vCubeList[4,3] = "    ";

			vCubeList[5,0] = "    ";
			vCubeList[5,1] = "#  \t";
			vCubeList[5,2] = "### ";
			vCubeList[5,3] = "    ";

			vCubeList[6,0] = "    ";
			vCubeList[6,1] = "###\t";
			vCubeList[6,2] = "#   ";
			vCubeList[6,3] = "    ";

			vCubeCols    = new Color[] {
			               			Color.Red,
			               			Color.Orange,
			               			Color.Blue,
			               			Color.Silver,
			               			Color.Navy,
			               			Color.Green,
			               			Color.Lime
			               		};

			vCurrCubeBits = new string[4];

			// Makes the first tick spawn a piece.
			vCurrPosY = -1;

			vLevel = vCubesDone = vPoints = 0;
			tmeTime.Interval = vTimeSpan;

			tmeTime.Start();
		}

		private void tmeTime_Tick(object sender, System.EventArgs e) {
			int KeepX;
			int KeepY;

			if(vCurrPosY == -1) GetNewCube();
			// alten Cube loeschen
			HideCube();
			KeepX = vCurrPosX;
			KeepY = vCurrPosY;
			CubeDown();
			if(!CollisionCheck()) {
				// neu zeichnen
				DrawCube();
			} else {
				// On a collision the old position is restored and drawn, which leaves the piece
				// locked into the board.
				vCurrPosX = KeepX;
				vCurrPosY = KeepY;
				DrawCube();

				// Volle Zeilen ausputzen
				RemoveFullRow(vCurrPosY);

				// A piece that locks in row 0 or 1 spawns nothing; otherwise it is counted, every
				// 25th piece starts a new level, and the next piece appears.
				if(vCurrPosY > 1) {
					vCubesDone ++;
					if(vCubesDone == 25) NewLevel();
					GetNewCube();
					// und weiter geht`s
				}
				// The game also ends when the freshly spawned piece at (8,0) already overlaps
				// occupied cells.
				if(KeepY <= 1 || CollisionCheck()) {		// oben angekommen, oder kein Platz für den neuen Cube
					DisplayState();
					tmeTime.Stop();
					MessageBox.Show(this, "The End");
					return;
				}
			}

			DisplayState();
		}

		public void NewLevel() {
			// ersteinmal alles loeschen
			for(int y=0; y<HEIGHT; y++) {
				for(int x=0; x<WIDTH; x++) {
					GetCell(y,x).BackColorCell = Color.White;
				}
			}

			vLevel ++;
			vPoints += 20;
			vCubesDone = 0;
		}

		public void GetNewCube() {
			Random rnd = new Random();

			// Example: 750 drops to 740, 730 and so on; after 74 pieces it would reach 10 and is
			// held at 11. Setting Interval here also ends any fast drop started by DownClick.
			vTimeSpan -= 10;
			if(vTimeSpan < 11) vTimeSpan = 11;

			tmeTime.Interval = vTimeSpan;

			vCurrCube = rnd.Next(CUBE_COUNT);
			for(int i=0; i<4; i++) vCurrCubeBits[i] = vCubeList[vCurrCube,i];

			vCurrPosY = 0;
			vCurrPosX = 8;

			vPoints +=3;
		}

		public void HideCube() {
			int xPos;
			int yPos;

			for(int y = 0; y < 4; y++) {
				for(int x = 0; x < 4; x++) {
					// Only the set bits are painted white, so neighbouring board cells are
					// untouched.
					if(GetCubeBit(y, x)) {
						xPos = vCurrPosX + x;
						yPos = vCurrPosY + y;
						GetCell(yPos, xPos).BackColorCell = Color.White;
					}
				}
			}
		}

		public void DrawCube() {
			GridCell gCell;
			int xPos;
			int yPos;

			for(int y = 0; y < 4; y++) {
				for(int x = 0; x < 4; x++) {
					if(GetCubeBit(y, x)) {
						xPos = vCurrPosX + x;
						yPos = vCurrPosY + y;
						gCell = GetCell(yPos, xPos);
						gCell.BackColorCell = vCubeCols[vCurrCube];
					}
				}
			}
		}

		public void CubeDown() {
			vCurrPosY ++;
		}

		public bool CollisionCheck() {
			GridCell gCell;
			int xPos;
			int yPos;
			
			// When yPos equals HEIGHT the lookup lands on the black floor row; anything deeper
			// returns before GetCell.
			for(int y=3; y>=0; y--) {		// von unten nach oben abchecken
				for(int x=0; x<4; x++) {
					if(GetCubeBit(y, x)) {
						xPos = vCurrPosX + x;
						yPos = vCurrPosY + y;
						if(yPos > HEIGHT) return true;		// unter dem Boden
						gCell = GetCell(yPos, xPos);
						if(gCell.BackColorCell != Color.White) return true;
					}
				}
			}

			return false;
		}
		
		public bool GetCubeBit(int y, int x) {
			// Rows stay null until GetNewCube fills them, and a null row has no set bits.
			if(vCurrCubeBits[y] == null) return false;

			if(vCurrCubeBits[y].Substring(x, 1) == "#") return true;
			else return false;
		}

		public void RemoveFullRow(int row) {
			GridCell src;
			GridCell tgt;

			for(int r = 0; r < 4; r++) {
				if(row + r < HEIGHT && IsFullRow(row + r)) {
					vPoints += 10;
					// Each row y-1 is copied into row y from the full row up to row 2, while rows
					// 0 and 1 keep their contents. Checking r in ascending order works because the
					// shift only changes rows at and above the cleared one.
					for(int y = (row + r); y > 1; y--) {		// top down
						for(int x = 0; x < WIDTH; x++) {
							src = GetCell(y-1, x);
							tgt = GetCell(y, x);
							tgt.BackColorCell = src.BackColorCell;
						}
					}
				}
			}
		}

		public bool IsFullRow(int row) {
			for(int x = 0; x < WIDTH; x++) {
				if(GetCell(row, x).BackColorCell == Color.White) return false;
			}

			return true;
		}
		
		public GridCell GetCell(int y, int x) {
			GridCell gCell;
			// The y value maps straight to the grid row; x is shifted past the three left border
			// columns.
			gCell = grid.Cells[x+3, y];
			return gCell;
		}

		public void LeftClick(object sender, System.EventArgs e) {
			HideCube();
			vCurrPosX --;
			// The walls at grid columns 2 and 19 are black, so the move is undone.
			if(CollisionCheck()) vCurrPosX ++;
			DrawCube();
		}

		public void RightClick(object sender, System.EventArgs e) {
			HideCube();
			vCurrPosX ++;
			if(CollisionCheck()) vCurrPosX --;
			DrawCube();
		}

		public void RotaClick(object sender, System.EventArgs e) {
			string[] Orig = new string[4];
			string Buf = "";
			string Swap;
			int i,t;

			for(i=0; i<4; i++) {
				Buf = "";
				// Orig[i] is column i read from bottom to top, which rotates the pattern
				// clockwise. Example: "####" in row 1 becomes '#' at column 2 of every row.
				for(t = 3; t >= 0; t--) {
					if(GetCubeBit(t, i)) Buf += "#";
					else Buf += " ";
				}
				Orig[i] = Buf;
			}

			HideCube();

			// The swap leaves the old pattern in Orig, so a collision can restore it.
			for(t=0; t<4; t++) {
				Swap = vCurrCubeBits[t];
				vCurrCubeBits[t] = Orig[t];
				Orig[t] = Swap;
			}

			if(CollisionCheck()) {
				for(t=0; t<4; t++) vCurrCubeBits[t] = Orig[t];
			}
			DrawCube();
		}

		public void PauseClick(object sender, System.EventArgs e) {
			if(!tmeTime.Enabled) tmeTime.Start();
			else tmeTime.Stop();
			DisplayState();
		}

		public void DownClick(object sender, System.EventArgs e) {
			// The fast drop lasts until GetNewCube resets the interval for the next piece.
			tmeTime.Interval = 10;
		}

		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			switch(e.KeyCode) {
				case System.Windows.Forms.Keys.Left:
					LeftClick(sender, e);
					break;
				case System.Windows.Forms.Keys.Right:
					RightClick(sender, e);
					break;
				case System.Windows.Forms.Keys.Down:
					DownClick(sender, e);
					break;
				case System.Windows.Forms.Keys.Space:
				case System.Windows.Forms.Keys.Up:
					RotaClick(sender, e);
					break;
				case System.Windows.Forms.Keys.Escape:
				case System.Windows.Forms.Keys.P:
					PauseClick(sender, e);
					break;
				case System.Windows.Forms.Keys.PageUp:
					break;
				case System.Windows.Forms.Keys.PageDown:
					break;
				case System.Windows.Forms.Keys.End:
					break;
				case System.Windows.Forms.Keys.Home:
					break;
			}
		}

		public void DisplayState() {
			if(!tmeTime.Enabled) labPoints.Text = "Pause";
			else labPoints.Text = vPoints.ToString();

			labLevel.Text = vLevel.ToString();
			// Pieces done and pieces left in the level, e.g. 7 gives "7:18".
			labCubes.Text = vCubesDone.ToString() + ":" + (25 - vCubesDone).ToString();
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTetris));
			this.grid = new dalneVia.Grid();
			this.button1 = new System.Windows.Forms.Button();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.tipToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.button5 = new System.Windows.Forms.Button();
			this.tmeTime = new System.Windows.Forms.Timer(this.components);
			this.labLevel = new System.Windows.Forms.Label();
			this.labCubes = new System.Windows.Forms.Label();
			this.labPoints = new System.Windows.Forms.Label();
			this.labPts = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.grid.BackColorApp = System.Drawing.SystemColors.Window;
			this.grid.Location = new System.Drawing.Point(5, 8);
			this.grid.Name = "grid";
			this.grid.Scrollbar = dalneVia.eScrollbar.None;
			this.grid.SelectionType = dalneVia.eSelectionType.Single;
			this.grid.Size = new System.Drawing.Size(242, 337);
			this.grid.TabIndex = 0;
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button1.ImageIndex = 0;
			this.button1.ImageList = this.imgList;
			this.button1.Location = new System.Drawing.Point(34, 347);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(18, 18);
			this.button1.TabIndex = 1;
			this.tipToolTip.SetToolTip(this.button1, "Links bewegen");
			this.button1.Click += new System.EventHandler(this.LeftClick);
			// 
			// imgList
			// 
			this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.SystemColors.Window;
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button2.ImageIndex = 1;
			this.button2.ImageList = this.imgList;
			this.button2.Location = new System.Drawing.Point(56, 347);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(17, 18);
			this.button2.TabIndex = 1;
			this.tipToolTip.SetToolTip(this.button2, "rechts bewegen");
			this.button2.Click += new System.EventHandler(this.RightClick);
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
			this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button3.ImageIndex = 2;
			this.button3.ImageList = this.imgList;
			this.button3.Location = new System.Drawing.Point(43, 370);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(23, 16);
			this.button3.TabIndex = 1;
			this.tipToolTip.SetToolTip(this.button3, "vorzeitig runter");
			this.button3.Click += new System.EventHandler(this.DownClick);
			// 
			// button4
			// 
			this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
			this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button4.ImageIndex = 4;
			this.button4.ImageList = this.imgList;
			this.button4.Location = new System.Drawing.Point(5, 347);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(19, 20);
			this.button4.TabIndex = 1;
			this.tipToolTip.SetToolTip(this.button4, "Pause");
			this.button4.Click += new System.EventHandler(this.PauseClick);
			// 
			// button5
			// 
			this.button5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
			this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button5.ImageIndex = 3;
			this.button5.ImageList = this.imgList;
			this.button5.Location = new System.Drawing.Point(86, 347);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(21, 18);
			this.button5.TabIndex = 1;
			this.tipToolTip.SetToolTip(this.button5, "drehen");
			this.button5.Click += new System.EventHandler(this.RotaClick);
			// 
			// tmeTime
			// 
			this.tmeTime.Tick += new System.EventHandler(this.tmeTime_Tick);
			// 
			// labLevel
			// 
			this.labLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labLevel.Font = new System.Drawing.Font("Tahoma", 24F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labLevel.Location = new System.Drawing.Point(188, 356);
			this.labLevel.Name = "labLevel";
			this.labLevel.Size = new System.Drawing.Size(66, 32);
			this.labLevel.TabIndex = 2;
			this.labLevel.Text = "99";
			// 
			// labCubes
			// 
			this.labCubes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labCubes.BackColor = System.Drawing.Color.Transparent;
			this.labCubes.Location = new System.Drawing.Point(186, 348);
			this.labCubes.Name = "labCubes";
			this.labCubes.Size = new System.Drawing.Size(58, 11);
			this.labCubes.TabIndex = 2;
			this.labCubes.Text = "LEVEL";
			// 
			// labPoints
			// 
			this.labPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labPoints.Font = new System.Drawing.Font("Tahoma", 20.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labPoints.Location = new System.Drawing.Point(116, 360);
			this.labPoints.Name = "labPoints";
			this.labPoints.Size = new System.Drawing.Size(80, 35);
			this.labPoints.TabIndex = 2;
			this.labPoints.Text = "999";
			// 
			// labPts
			// 
			this.labPts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labPts.BackColor = System.Drawing.Color.Transparent;
			this.labPts.Location = new System.Drawing.Point(128, 348);
			this.labPts.Name = "labPts";
			this.labPts.Size = new System.Drawing.Size(64, 11);
			this.labPts.TabIndex = 2;
			this.labPts.Text = "POINTS";
			// 
			// frmTetris
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(249, 386);
			this.Controls.Add(this.labCubes);
			this.Controls.Add(this.labPts);
			this.Controls.Add(this.labLevel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.labPoints);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTetris";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "GridTris";
			this.ResumeLayout(false);

		}
	}
}

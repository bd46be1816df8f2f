/*
 * A minesweeper game drawn on a dalneVia.Grid. Init sizes the form and grid to 16-pixel cells,
 * derives the mine count and calls CreateMines, which retags every cell and places the mines at
 * random. Each cell's state lives in its string Tag: the first letter is c (closed), m (mine), e
 * (opened, no neighbouring mines) or b (opened, numbered), and a second letter d marks a flag.
 * Grid mouse events turn pixel positions into cells: right clicks toggle flags, and left clicks
 * either end the game or open cells through DisplayMine, OpenArea and OpenOrDisplay. The
 * remaining-mine count and the elapsed seconds are kept only as label text and parsed back on each
 * update.
 */
namespace grdDemo.frm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using dalneVia;
	
	/// <summary>
	/// GridSweeper's Main Window
	/// </summary>
	public class frmSweeper : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private dalneVia.Grid grid;
		private System.Windows.Forms.Label labMines;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer tmeTime;
		private System.Windows.Forms.ToolTip tipToolTip;
		private System.Windows.Forms.Button btnSmilie;
		private System.Windows.Forms.Label labTime;
		private System.Windows.Forms.ImageList imgList;

		// Sizes...
		private int vDff      = 6;
		private int vRowCount = 16;
		private int vColCount = 24;
		/// <summary>
		/// Set in Init as cells divided by vDff, e.g. 24*16/6 = 64.
		/// </summary>
		private int vMineCount= 0;
		
		// Code for Grids....
		private static int bm_Empty   = 0;
		private static int bm_Defused = 1;
		private static int bm_nomine  = 2;
		private static int bm_mine    = 3;
		
		/// <summary>
		/// Indexes of the smiley button images: bad after a mine is hit, oha while a mouse button
		/// is down, good otherwise.
		/// </summary>
		private static int bm_bad     = 10;
		private static int bm_good    = 11;
		private static int bm_oha     = 12;
		
		public frmSweeper()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
			grid.BackColorCell=Color.FromKnownColor(KnownColor.ActiveBorder);
		}
		
		
		// Inits Mines' Game
		public void Init()
		{
			// With 24 columns and 16 rows this gives 404 by 316 pixels.
			this.Size= new System.Drawing.Size(vColCount*16+20,vRowCount*16+60);
			this.vMineCount= vColCount*vRowCount/vDff;
			
			// render grid's columns and rows
			this.grid.AddCols(vColCount);
			this.grid.AddRows(vRowCount);
			
			// resize cell
			grid.CellPadding.All= 0;
			
			// format rows and cols
			for( int i=0; i<this.grid.Cols.Count; i++ )		grid.Cols[i].Width= 16;
			for( int i=0; i<this.grid.Rows.Count; i++ )		grid.Rows[i].Height= 16;

			this.grid.Width= vColCount*16+4;
			this.grid.Height= vRowCount*16+4;

			// render mines
			CreateMines();
		}

		// erzeugt ein neues Spielfeld
		public void CreateMines()
		{
			// The same Bitmap object is assigned to every cell below.
			Bitmap bm= new Bitmap((Bitmap)this.imgList.Images[bm_Empty]);
			Random vRand= new Random();
			
			// empty grid
			for(int x=0; x<this.grid.Cols.Count; x++)
			{
				for(int y=0; y<this.grid.Rows.Count; y++)
				{
					grid[x,y].Image= bm;
					grid[x,y].Tag= "c";
				}
			}

			// set mines
			for(int i=0; i< vMineCount;i++)
			{
				int y= vRand.Next(this.vRowCount);
				int x= vRand.Next(this.vColCount);

				// A spot that already holds a mine is retried, so exactly vMineCount distinct
				// cells are mined. This loop only ends if vMineCount is below the cell count.
				if( this.IsFieldMine(x,y) ) { i--; continue; }
				grid[x,y].Tag= "m";
			}

			// set UI state
			this.labTime.Text= "0";
			this.labMines.Text= this.vMineCount.ToString();
			this.btnSmilie.Image= this.imgList.Images[bm_good];
			this.tmeTime.Interval= 1000;
			// Restarted for every new game. Each one-second tick runs Timer.
			this.tmeTime.Start();
		}

		
		// render time
		public void Timer(object sender, System.EventArgs e)
		{
			// The label is the only store of elapsed time.
			int vNum= int.Parse(this.labTime.Text);
			this.labTime.Text= (++vNum).ToString();
		}
		
		// handle mouse-clicks
		public void onMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.btnSmilie.Image= this.imgList.Images[bm_oha];
			// Dividing by 16 maps pixels to cell indices. This relies on the 16-pixel cells and
			// zero padding set in Init.
			if (e.Button==System.Windows.Forms.MouseButtons.Right)
				this.DefuseMine(e.X/16, e.Y/16);
			else
				this.onClick(sender, e);
		}

		// render UI state
		public void onMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.btnSmilie.Image= this.imgList.Images[bm_good];
		}
		
		// handle mouse-clicks
		public void onClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int x,y;
			
			Bitmap bm= new Bitmap((Bitmap)this.imgList.Images[bm_mine]);
			x= e.X/16; y= e.Y/16;
			
			// markiertes Feld?
			if( this.IsFieldDefused(x,y) )  return ;
			if( this.IsFieldMine(x,y) )
			{
				// stop game
				this.tmeTime.Stop();
				this.btnSmilie.Image= this.imgList.Images[bm_bad];
				
				// disclose grid
				for(y=0; y<this.vRowCount; y++)
				{
					for(x=0; x<this.vColCount; x++)
						if( this.IsFieldMine(x,y) )	grid[x,y].Image= bm;
				}
				
				return;
			}

			// simple field?
			int num= this.CountMines(x,y);
			// A cell with no neighbouring mines opens a whole region. Otherwise only that cell
			// shows its count.
			if(num==0)
				this.OpenArea(x,y);
			else
				this.DisplayMine(x,y);
			return;
		}

		// initialize field
		private void btnSmilie_Click(object sender, System.EventArgs e)
		{
			CreateMines();
		}
		
		// return a GridCell
		public GridCell getField(int x, int y)
		{ return grid[x,y]; }

		// counts mines around
		public int CountMines(int xPos,int yPos)
		{
			int anz= 0;
			
			// Scans the 3x3 block around the cell and skips the centre. Neighbours off the grid
			// count as no mine because IsFieldMine returns false there, so a corner cell can
			// report at most 3.
			for(int y=0;y< 3;y++)
				for(int x=0; x< 3;x++)
					if (x==1 && y==1) continue;
					else if( this.IsFieldMine(xPos+x-1,yPos+y-1) ) anz++;
			return anz;
		}

		// defuse mine
		public void DefuseMine(int xPos,int yPos)
		{
			GridCell cell= this.getField(xPos,yPos);
			int num= int.Parse(this.labMines.Text);
			
			// Opened cells (e or b) cannot be flagged. Flagged tags such as "cd" or "md" still
			// pass because their first letter is c or m.
			if( !this.IsFieldClosed(xPos, yPos) && !this.IsFieldMine(xPos, yPos) ) return;	// schon geöffnet
			if( this.IsFieldDefused(xPos, yPos) ) 
			{
				// Removing a flag keeps only the base letter, e.g. "md" becomes "m", and gives the
				// count back.
				cell.Tag= ((string)cell.Tag).Substring(0,1);
				cell.Image= new Bitmap((Bitmap)this.imgList.Images[bm_Empty]);
				this.labMines.Text=(num+1).ToString();
			}
			else
			{
				// Flagging appends d, e.g. "c" becomes "cd".
				cell.Tag= cell.Tag+"d";
				cell.Image= new Bitmap((Bitmap)this.imgList.Images[bm_Defused]);
				this.labMines.Text=(num-1).ToString();
			}
		}

		// open field (openarea-function)
		public void DisplayMine(int xPos,int yPos)
		{
			int anz= this.CountMines(xPos, yPos);
			GridCell cell= this.getField(xPos, yPos);
			
			// The Tag is overwritten below, so a flag being opened returns its count to the mine
			// label first.
			if( this.IsFieldDefused(xPos, yPos) ) this.labMines.Text= (int.Parse(this.labMines.Text)+1).ToString();	// Markierung wird aufgedeckt
			if(anz==0)
			{
				cell.Image= new Bitmap((Bitmap)this.imgList.Images[bm_nomine]);
				cell.Tag= "e";
			}
			else if(anz<7)
			{
				cell.Image= new Bitmap((Bitmap)this.imgList.Images[3+anz]);
				cell.Tag= "b";
			}
		}

		// is cell a mine?
		public bool IsFieldMine(int x,int y)
		{
			// The bounds check lets callers probe neighbours off the grid without indexing outside
			// it.
			return
				x>=0 && x<vColCount && y>=0 && y<vRowCount
				?	(this.getField(x,y).Tag as string).StartsWith("m")
				:	false;
		}

		// is cell empty?
		public bool IsFieldEmpty(int x,int y)
		{
			return
				x>=0 && x<vColCount && y>=0 && y<vRowCount
				?	(this.getField(x,y).Tag as string).StartsWith("e")
				:	false;
		}

		// is cell defused?
		public bool IsFieldDefused(int x,int y)
		{
			if(x>=0 && x<vColCount && y>=0 && y<vRowCount)
			{
				string str= this.getField(x,y).Tag as string;
				// Only the second letter marks a flag, so single-letter tags are never flagged.
				if(str.Length > 1) return str.Substring(1,1)=="d";
			}
			return false;
		}

		// is cell closed?
		public bool IsFieldClosed(int x,int y)
		{
			return
				x>=0 && x<vColCount && y>=0 && y<vRowCount
				?	(this.getField(x,y).Tag as string).StartsWith("c")
				:	false;
		}


		// open several cells
		public void OpenArea(int xPos,int yPos)
		{
			int xFrom;

			// Walks left along the row. Each cell is opened, and the cells above and below are
			// opened or expanded. The walk stops after the first cell that has neighbouring mines.
			// The second loop does the same to the right.
			for(xFrom= xPos; xFrom> -1; xFrom--)
			{
				this.DisplayMine(xFrom, yPos);
				this.OpenOrDisplay(xFrom, yPos-1);
				this.OpenOrDisplay(xFrom, yPos+1);
				if( this.CountMines(xFrom, yPos) > 0 ) break;
			}
			
			for(xFrom= xPos; xFrom< this.vColCount;xFrom++)
			{
				this.DisplayMine(xFrom, yPos);
				this.OpenOrDisplay(xFrom, yPos-1);
				this.OpenOrDisplay(xFrom, yPos+1);
				if( this.CountMines(xFrom, yPos) > 0 ) return;
			}
		}


		// open or display cell
		public void OpenOrDisplay(int x,int y)
		{
			// Out-of-range rows are ignored here. Out-of-range columns make IsFieldClosed return
			// false.
			if(y< 0 || y>= this.vRowCount) return ;
			// Only cells still tagged c continue, and DisplayMine retags the cells it opens, which
			// bounds the recursion with OpenArea.
			if( !this.IsFieldClosed(x,y) ) return;
			if( this.CountMines(x, y) > 0 )
				this.DisplayMine(x, y);
			else
				this.OpenArea(x,y);
		}

		#region Windows Form Designer generated code
		/// <summary>
		///  Code which was generated by Visual Desinger's drag and drop...
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSweeper));
			this.imgList = new System.Windows.Forms.ImageList(components);
			this.labTime = new System.Windows.Forms.Label();
			this.btnSmilie = new System.Windows.Forms.Button();
			this.tipToolTip = new System.Windows.Forms.ToolTip(components);
			this.tmeTime = new System.Windows.Forms.Timer(components);
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labMines = new System.Windows.Forms.Label();
			this.grid = new dalneVia.Grid();
			this.SuspendLayout();
			// 
			// imgList
			// 
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.SystemColors.Window;
			// 
			// labTime
			// 
			this.labTime.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labTime.Location = new System.Drawing.Point(162, 3);
			this.labTime.Name = "labTime";
			this.labTime.Size = new System.Drawing.Size(68, 18);
			this.labTime.TabIndex = 2;
			this.labTime.Text = "160";
			this.labTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSmilie
			// 
			this.btnSmilie.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSmilie.ImageList = this.imgList;
			this.btnSmilie.Location = new System.Drawing.Point(3, 3);
			this.btnSmilie.Name = "btnSmilie";
			this.btnSmilie.Size = new System.Drawing.Size(19, 17);
			this.btnSmilie.TabIndex = 1;
			this.btnSmilie.Click += new System.EventHandler(this.btnSmilie_Click);
			// 
			// tmeTime
			// 
			this.tmeTime.Tick += new System.EventHandler(this.Timer);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(142, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(21, 11);
			this.label2.TabIndex = 3;
			this.label2.Text = "Zeit";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(35, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(27, 11);
			this.label1.TabIndex = 3;
			this.label1.Text = "Minen";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labMines
			// 
			this.labMines.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labMines.Location = new System.Drawing.Point(62, 3);
			this.labMines.Name = "labMines";
			this.labMines.Size = new System.Drawing.Size(55, 18);
			this.labMines.TabIndex = 2;
			this.labMines.Text = "160";
			this.labMines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grid
			// 
			this.grid.BackColorApp = System.Drawing.SystemColors.Window;
			this.grid.Location = new System.Drawing.Point(3, 22);
			this.grid.Name = "grid";
			this.grid.Scrollbar = dalneVia.eScrollbar.None;
			this.grid.SelectionType = dalneVia.eSelectionType.Single;
			this.grid.Size = new System.Drawing.Size(324, 447);
			this.grid.TabIndex = 0;
			this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onMouseDown);
			this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.onMouseUp);
			// 
			// frmSweeper
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(329, 472);
			this.Controls.Add(this.labMines);
			this.Controls.Add(this.btnSmilie);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.labTime);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.DockPadding.Top = 19;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSweeper";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "GridSweeeeep...";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

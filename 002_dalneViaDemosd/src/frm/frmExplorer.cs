/*
 * A two-pane file browser. The left grid holds a folder tree that starts at the logical drives and
 * is built as rows are expanded. The right grid lists the contents of the selected folder. Init
 * must run after construction to write the header cells and the drive rows. Selecting or
 * double-clicking a tree row rebuilds the file list from a path that DirPath assembles from
 * outline parents. Double-clicking a folder in the list finds its tree row below the focused
 * folder, selects it and lists its contents.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using dalneVia;
using Microsoft;
using System.IO;

namespace grdDemo.frm
{
	/// <summary>
	/// File Explorer using dalneVia control... :)
	/// </summary>
	public class frmExplorer : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imgList;
		private dalneVia.GridCol colName;
		private dalneVia.GridRow rowTitle;
		private dalneVia.GridCol colSize;
		private dalneVia.Grid grdFile;
		private dalneVia.GridCol colDir;
		private dalneVia.Grid grdDir;
		private dalneVia.GridCol colDate;
		private dalneVia.GridCol colType;
		private dalneVia.GridRow rowDir;
		private System.Windows.Forms.Splitter splitter1;
		[DllImport("kernel32.dll", CharSet=CharSet.Auto)]
		public static extern int GetDriveType(string rootPathName);

		#region Constructor & Clean up rsources
		/// <summary>
		/// Row height applied to every data row added to either grid.
		/// </summary>
		private int vRowHeight=16;

		public frmExplorer()
		{
			InitializeComponent();
		}
		public void Init()
		{
			// Row 0 is the fixed header row in both grids, so data rows start at index 1.
			grdDir.Cells["colDir",0].Value = "Ordner";
			grdFile.Cells["colName",0].Value = "Name";
			grdFile.Cells["colDate",0].Value = "Datum";
			grdFile.Cells["colSize",0].Value = "Größe";
			grdFile.Cells["colType",0].Value = "Typ";
			grdFile.Cells["colType",0].BackColorFixed = Color.FromKnownColor(KnownColor.Yellow);

			// Laufwerke einlesen
			string[] Drv = System.Environment.GetLogicalDrives();
			// Drive i goes to row i+1. The drive string is also kept in Tag, and because the row
			// has no outline parent it is the root of every path DirPath builds below it.
			grdDir.AddRows(Drv.Length);
			for(int i=0; i<Drv.Length; i++)
			{
				grdDir.Cells["colDir",i+1].Value = Drv[i];
				grdDir.Rows[i+1].Height = vRowHeight;
				grdDir.Rows[i+1].Tag = Drv[i];
				// A drive that cannot be read, such as one with no media, throws here. The error
				// is swallowed and the row keeps its default expand state.
				try
				{
					DirectoryInfo dir = new DirectoryInfo(Drv[i]);
					grdDir.Rows[i+1].Outline.HasChild = HasDirOrFile(dir);
				}
				catch{};
			}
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
		}

		#endregion
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmExplorer));
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.rowDir = new dalneVia.GridRow();
			this.colType = new dalneVia.GridCol();
			this.colDate = new dalneVia.GridCol();
			this.grdDir = new dalneVia.Grid();
			this.colDir = new dalneVia.GridCol();
			this.grdFile = new dalneVia.Grid();
			this.colSize = new dalneVia.GridCol();
			this.rowTitle = new dalneVia.GridRow();
			this.colName = new dalneVia.GridCol();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(212, 4);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(8, 125);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// rowDir
			// 
			this.rowDir.Fixed = true;
			this.rowDir.Name = "rowDir";
			// 
			// colType
			// 
			this.colType.Name = "colType";
			// 
			// colDate
			// 
			this.colDate.FormatString = "";
			this.colDate.Name = "colDate";
			// 
			// grdDir
			// 
			this.grdDir.BackColorColAlternate = System.Drawing.SystemColors.Info;
			this.grdDir.CellFrameType = dalneVia.eCellFrameType.None;
			this.grdDir.Cols.AddRange(new dalneVia.GridCol[] {
															this.colDir});
			this.grdDir.Dock = System.Windows.Forms.DockStyle.Left;
			this.grdDir.FixedColType = dalneVia.eFixedColType.None;
			this.grdDir.FixedRowType = dalneVia.eFixedRowType.None;
			this.grdDir.HideSelection = dalneVia.eHighlight.None;
			this.grdDir.Location = new System.Drawing.Point(4, 4);
			this.grdDir.Name = "grdDir";
			this.grdDir.Rows.AddRange(new dalneVia.GridRow[] {
															this.rowDir});
			this.grdDir.Size = new System.Drawing.Size(208, 125);
			this.grdDir.StringAlignVert = dalneVia.eContentAlign.Center;
			this.grdDir.TabIndex = 0;
			this.grdDir.CellDoubleClick += new dalneVia.OnCellDoubleClick(this.grdDir_CellDoubleClick);
			this.grdDir.SelectionEnd += new dalneVia.OnSelectionEnd(this.grdDir_SelectionEnd);
			this.grdDir.BeforeExpand += new dalneVia.OnBeforeExpand(this.grdDir_BeforeExpand);
			// 
			// colDir
			// 
			this.colDir.Name = "colDir";
			this.colDir.OutlineMode = true;
			this.colDir.WidthPercent = 100;
			this.colDir.WidthType = dalneVia.eWidthType.Percent;
			// 
			// grdFile
			// 
			this.grdFile.BackColorColAlternate = System.Drawing.SystemColors.Info;
			this.grdFile.CellFrameType = dalneVia.eCellFrameType.None;
			this.grdFile.Cols.AddRange(new dalneVia.GridCol[] {
																this.colName,
																this.colDate,
																this.colSize,
																this.colType});
			this.grdFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdFile.HideSelection = dalneVia.eHighlight.None;
			this.grdFile.Location = new System.Drawing.Point(220, 4);
			this.grdFile.Name = "grdFile";
			this.grdFile.Rows.AddRange(new dalneVia.GridRow[] {
																 this.rowTitle});
			this.grdFile.Scrollbar = dalneVia.eScrollbar.Both;
			this.grdFile.Size = new System.Drawing.Size(344, 125);
			this.grdFile.StringAlignVert = dalneVia.eContentAlign.Center;
			this.grdFile.TabIndex = 2;
			this.grdFile.CellDoubleClick += new dalneVia.OnCellDoubleClick(this.grdFile_CellDoubleClick);
			// 
			// colSize
			// 
			this.colSize.Name = "colSize";
			// 
			// rowTitle
			// 
			this.rowTitle.Fixed = true;
			this.rowTitle.Name = "rowTitle";
			// 
			// colName
			// 
			this.colName.Name = "colName";
			// 
			// imgList
			// 
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmExplorer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 133);
			this.Controls.Add(this.grdFile);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.grdDir);
			this.DockPadding.All = 4;
			this.Name = "frmExplorer";
			this.Text = "Explorer";
			this.ResumeLayout(false);

		}
		#endregion

		#region Get directory / files

		public bool HasDirOrFile(DirectoryInfo dir)
		{
			// Files are counted only when no subfolder exists, so the check stops early for any
			// folder with subfolders. Exceptions from either call reach the caller.
			int count = dir.GetDirectories().Length;
			if(count==0) count += dir.GetFiles().Length;
			return count>0;
		}
		public bool HasDir(DirectoryInfo dir)
		{
			try
			{
				return dir.GetDirectories().Length>0;
			}
			catch{return false;};
		}

		/// <summary>
		/// Array.Sort reorders items in step with the name keys, using the default string comparer.
		/// Any exception yields an empty array, so an unreadable folder simply looks empty.
		/// </summary>
		public FileSystemInfo[] ReadDirectory(DirectoryInfo dir)
		{
			try
			{
				FileSystemInfo[] items = dir.GetDirectories();
				string[]s = new string[items.Length];
				for(int i=0; i<items.Length; i++) s[i] = items[i].Name;
				Array.Sort(s, items);
				return items;
			} 
			catch{return new FileSystemInfo[0];};
		}

		/// <summary>
		/// Same name sorting and empty-on-failure rule as ReadDirectory, applied to files.
		/// </summary>
		public FileSystemInfo[] ReadFiles(DirectoryInfo dir)
		{
			try
			{
				FileSystemInfo[] items = dir.GetFiles();
				string[]s = new string[items.Length];
				for(int i=0; i<items.Length; i++) s[i] = items[i].Name;
				Array.Sort(s, items);
				return items;
			} 
			catch{return new FileSystemInfo[0];};
		}
		#endregion
    #region Grid1: Directory

		// Pfad des Ordners im Baum; das Laufwerk ("C:\\", "/") endet schon mit dem Trenner
		private static string DirPath(GridRow row)
		{
			// Example: row "System32" under "Windows" under drive "C:\" gives
			// Path.Combine("C:\Windows", "System32"), which is "C:\Windows\System32".
			GridRow parent = row.Outline.Parent;
			return parent == null ? row[0].Text : Path.Combine(DirPath(parent), row[0].Text);
		}


		private void grdDir_BeforeExpand(object sender, dalneVia.BeforeExpandEventArgs e)
		{
			// Children are inserted only on the first expansion; later expansions show the rows
			// already added.
			if(!e.FirstTime) return;
			GridRow row = grdDir.Rows[e.Row];
			string path = DirPath(row);
			
			DirectoryInfo dir = new DirectoryInfo(path);
			FileSystemInfo [] items;
			// The loop writes child k into row e.Row + k, which relies on AddChilds placing the
			// new rows directly beneath the expanded row.
			int rw = 1;
			items = ReadDirectory(dir);
			grdDir.Rows[e.Row].Outline.AddChilds(items.Length); // Childs einfügen
			foreach(DirectoryInfo d in items){
				row = grdDir.Rows[e.Row + rw];
				row.Height = vRowHeight;
				grdDir.Cells[0, row.Row].Value = d.Name;
				// HasDir checks only for subfolders, so a folder holding just files gets no
				// expander in the tree.
				row.Outline.HasChild           = HasDir(d);
				// Image 1 serves the childless and closed states, image 2 the open state.
				row.Outline.PictureNone        = (Bitmap)imgList.Images[1];
				row.Outline.PictureClose       = (Bitmap)imgList.Images[1];
				row.Outline.PictureOpen        = (Bitmap)imgList.Images[2];
				++rw;
			}
		}

		private void grdDir_SelectionEnd(object sender, dalneVia.SelectionEndEventArgs e)
		{
			GridRow row = grdDir.Rows[e.Row];
			string path = DirPath(row);

			try{
				
				DirectoryInfo dir = new DirectoryInfo(path);
				FileSystemInfo [] items;

				// Alle alten Rows entfernen
				int rw = grdFile.FixedRowCount;
				while(grdFile.Rows.Count > rw)
					grdFile.Rows.RemoveAt(rw);

				rw = grdFile.FixedRowCount;
				items = ReadDirectory(dir);
				grdFile.AddRows(items.Length);
				foreach(DirectoryInfo d in items)
					DisplayDir(d, rw++);

				items = ReadFiles(dir);
				grdFile.AddRows(items.Length);
				foreach(FileInfo f in items)
					DisplayFile(f, rw++);
			} 
			catch{};
		}
		
		private void grdDir_CellDoubleClick(object sender, dalneVia.CellClickEventArgs e)
		{
			GridRow row = grdDir.Rows[e.Row];
			if(row!=null){
				// Opens the row's children, then reuses the selection handler so the file list
				// shows the same folder.
				row.Outline.OpenChild();
				SelectionEndEventArgs args = new dalneVia.SelectionEndEventArgs(e.Column, e.Row);
				grdDir_SelectionEnd(sender, args);
			}
		}
		#endregion
		#region Grid2: Files

		// Doppelklicken auf Register
		private void grdFile_CellDoubleClick(object sender, dalneVia.CellClickEventArgs e)
		{
			GridRow row = grdFile.Rows[e.Row];
			if(row!=null && row.Tag is DirectoryInfo ){
				// The name cell carries the leading spaces DisplayDir adds, hence the Trim before
				// searching.
				string path = (string) grdFile.Cells["colName",row.Row].Value; // Directory-Name holen
				grdDir.Rows[grdDir.FocusCell.Y].Outline.OpenChild(); // aktuellen Ordner aufklappen
				// The search starts at the focused tree row, which is the folder currently listed,
				// so matches are sought from that folder downward.
				row = grdDir.Cols["colDir"].Search(path.Trim(), grdDir.FocusCell.Y); // Im Dir-Trée ab dem aktuellen Ordner suchen
				if(row!=null){
					// Directory-Link sichtbar und selektiert machen
					grdDir.Selection.Clear();
					row.Selected = true;
					// Moving FocusCell makes this folder the starting point for the next
					// double-click search.
					grdDir.FocusCell = new Point(0, row.Row); // ist nun der aktuelle Ordner
					path = DirPath(row);

					// Files Verzeichnis öffnen
					DirectoryInfo dir = new DirectoryInfo(path);
					FileSystemInfo [] items;

					// Alle alten Rows entfernen
					int rw = grdFile.FixedRowCount;
					while(grdFile.Rows.Count > rw)
						grdFile.Rows.RemoveAt(rw);

					items = ReadDirectory(dir);
					grdFile.AddRows(items.Length);
					foreach(DirectoryInfo d in items)
						DisplayDir(d, rw++);

					items = ReadFiles(dir);
					grdFile.AddRows(items.Length);
					foreach(FileInfo f in items)
						DisplayFile(f, rw++);
				}
			}
		}

		public void DisplayDir(DirectoryInfo di, int rw)
		{
			grdFile.Rows[rw].Height = vRowHeight;
			// The leading spaces leave room for the folder image drawn in the same cell.
			grdFile.Cells["colName"    , rw].Value = "      "+di.Name;
			grdFile.Cells["colSize"    , rw].Value = null;
			grdFile.Cells["colDate"    , rw].Value = di.CreationTime;
			// The DirectoryInfo in Tag is what grdFile_CellDoubleClick tests to tell folders from
			// files.
			grdFile.Rows[rw].Tag = di;
			grdFile.Cells["colType"    , rw].Value = "Dateiordner";
			grdFile.Cells["colName"    , rw].Image = (Bitmap)imgList.Images[1];
		}

		public void DisplayFile(FileInfo fi, int rw)
		{
			GridRow row = grdFile.Rows[rw];

			string type = fi.Extension;
			// Integer division truncates and the result is raised to at least 1: 500 bytes gives 1
			// kb, 3000 bytes gives 2 kb.
			long size = fi.Length/1024; if(size<1) size = 1;	// 1kb Minimum
			grdFile["colName"    , rw].Value = "      "+fi.Name;
			grdFile["colSize"    , rw].Value = size.ToString()+" kb";
			grdFile["colDate"    , rw].Value = fi.CreationTime;
			// Extension includes the dot, so ".txt" becomes "txt-Datei". A file with no extension
			// leaves the type cell unset.
			if(type.Length>0) grdFile["colType"    , rw].Value = type.Substring(1)+"-Datei";
			grdFile["colName"    , rw].Image = (Bitmap)imgList.Images[6];

			row.Height = vRowHeight;
			row.Tag = fi;
		}
				#endregion
	}
}

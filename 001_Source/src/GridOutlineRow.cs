using System;
using System.Drawing;
using System.ComponentModel;

namespace dalneVia
{
	/// <summary>
	/// A Row inside the Grid! A row has a visible part for the Row-height, and a notvisible part, wich you can 
	/// dispaly with the propertie IsOpen. On an open Row (IsOpen true) additionally the size of the invisible Part is 
	/// displayed.
	/// </summary>
	public class GridOutlineRow
	{
		/// <summary>
		/// Children of a row are the rows that follow it with a higher Level, up to the next row
		/// whose Level is equal or lower.
		/// </summary>
		private GridRow vRow;
		private bool vHasChild;
		private int vLevel;
		private int vOpenCounter;
		private Bitmap vImageOpen;
		private Bitmap vImageClose;
		private Bitmap vImageNone;
		private Object vTag;
		/// <summary>
		/// Instances are only created through the internal constructor, which binds them to their
		/// GridRow.
		/// </summary>
		private GridOutlineRow() { throw new System.NotSupportedException("GridOutline-#ctor-Exception"); }
		internal GridOutlineRow(GridRow row){ vRow = row; }
		/// <summary>
		/// The picture resets run before vRow is cleared, because a setter that drops an image
		/// calls vRow.Invalidate().
		/// </summary>
		internal void Dispose()
		 {
			 this.ResetPictureClose();
			 this.ResetPictureNone();
			 this.ResetPictureOpen();
			 vRow = null;
		 }
		 internal int _OpenCounter
		 {
			get{return vOpenCounter;}
			set{vOpenCounter = value;}
		 }
		/// <summary>
		/// Represents if this row owns childs or not. For example this is used to get the +/- sign at the 
		/// left of the Gridrow,  if this is used as the ouline row.
		/// </summary>
		 public bool HasChild
		 {
			get
			{
				// An explicit true wins; otherwise children are derived from the next row's level,
				// so setting false never hides real children.
				if(vHasChild) 
					return true;
				else
				{
					int index,count = vRow._Grid.Rows.Count;
					index = vRow.Index + 1;
					if(index < count) 
						return vRow._Grid.Rows[index].Outline.Level > vLevel;
					else
						return false;
				}
			}
			set
			{
				if(vHasChild != value)
				{
					vHasChild = value;
					vRow.Invalidate();
				}
			}
		 }
		/// <summary>
		/// Indicates whether this node is open or closed. This value is also available as a smaller 
		/// icon next to the outlinerow.
		/// </summary>
		 public bool IsOpen
		 {
			 get
			 {
				 // Open means the first child is visible, so this assumes a node's children are
				 // shown or hidden together.
				 if(this.HasChild == true && this.FirstChild != null && this.FirstChild.Visible) 
					 return true; 
				 else 
					 return false;
			 }
		 }
		 public int Level
		 {
			get{return vLevel;}
		 }
		 internal int _Level
		 {
			 get{return vLevel;}
			 set{vLevel = value;}
		 }
		 /// <summary>
		/// Gets the next visible row within this grid, if no visible row is availabe null will be returned.
		/// </summary>
		 [Browsable(false)]
		 public GridRow NextVisibleRow
		 {
			 get
			 {
				 int i;
				 // Deeper descendants are skipped, and a lower level ends the parent's subtree.
				 // Only same-level siblings are returned, e.g. levels 0,1,2,1 from index 1 give
				 // index 3 if it is visible.
				 for(i = vRow.Index + 1; i < vRow._Grid.Rows.Count; i++)
				 {
					 if(vRow._Grid.Rows[i].Outline.Level == vLevel)
						 if(vRow._Grid.Rows[i].Visible) 
							 return vRow._Grid.Rows[i];
					 if(vRow._Grid.Rows[i].Outline.Level < vLevel)
						 break;
				 }
				 return null;
			 }
		 }
		 /// <summary>
		 /// Gets the previous visible row within this grid or return nulll if no previous visible row is avaiable.
		 /// </summary>
		[Browsable(false)]
		public GridRow PrevVisibleRow
		{
			 get
			 {
				 int i;
				 GridRowCollection rws = vRow._Grid.Rows;
				 for(i = vRow.Index - 1; i >= 0; i--)
				 {
					 int level = 	rws[i].Outline.Level;
					 if(level == vLevel)
						 if(rws[i].Visible) 
							 return rws[i];
					 if(level < vLevel)
						 break;
				 }
				 return null;
			 }
		}
		/// <summary>
		/// Gets a GridRow with a lower level increment of this one. If no parent node is available null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridRow  Parent 
		{
			get
			{
				// Level 0 has no parent. Otherwise this is the nearest earlier row with any lower
				// level, not only Level - 1.
				if(vLevel > 0)
				{
					for(int i = vRow.Index - 1; i >= 0; i--)
						if(vRow._Grid.Rows[i].Outline.Level < vLevel) return vRow._Grid.Rows[i];
				}
				return null;
			}
		}
		/// <summary>
		/// Gets the first child outline row of this gridrow. If no child exist null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridRow  FirstChild 
		{
			get
			{
				// Only the row directly after this one is checked; the bound test avoids indexing
				// past the last row.
				if(vRow.Index < vRow._Grid.Rows.Count - 1 && vRow._Grid.Rows[vRow.Index + 1].Outline.Level > vLevel)
					return vRow._Grid.Rows[vRow.Index + 1];
				else
					return null;
			}
		}
		/// <summary>
		/// Gets the last child of this GridRow, if no childnode exist null will be retuned.
		/// </summary>
		[Browsable(false)]
		public GridRow LastChild
		{
			get
			{
				GridRowCollection rws = vRow._Grid.Rows;
				int i;
				int count = rws.Count;
				int level;
				 GridRow last = null;
				 for(i = vRow.Index + 1; i < count; i++)
				 {
					 level = rws[i].Outline.Level;
					 // The scan stops at the end of the subtree and keeps only direct children,
					 // e.g. levels 0,1,2,1,2,0 from index 0 give index 3.
					 if(level <= vLevel) break;					 
					 if(level == vLevel + 1) last = rws[i];
				 }
				 return last;
			}
		}
		/// <summary>
		/// Gets the previos GridRow which has the same level, if no one exist null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridRow PrevRow
		{
			get
			{
				GridRowCollection rws = vRow._Grid.Rows;
				int i;
				for(i = vRow.Index - 1; i >= 0; i--)
				{
					int level = rws[i].Outline.Level;
					if(level == vLevel) 
						return rws[i];
					if(level < vLevel) break;
				}
				return null;
			}
		}
		/// <summary>
		/// Gets the next GridRow which has the same level, if no one exist null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridRow NextRow
		{
			get
			{
				GridRowCollection rws = vRow._Grid.Rows;
				int i;
				for(i = vRow.Index + 1; i < rws.Count; i++)
				{
					int level = rws[i].Outline.Level;
					if(level == vLevel) 
						return rws[i];
					if(level < vLevel) 
						break;
				}
				return null;
			}
		}
		/// <summary>
		/// Gets the full path and title for a given outline row in a specified column.
		/// </summary>
		/// <param name="columnIndex">Represents placeholder of the column for which to return the first child row.</param>
		[Browsable(false)]
		public string FullPath(int columnIndex)
		{
			return this.FullPath(columnIndex, "/");
		}
		/// <summary>
		/// Gets the full path and title for a given outline row in a specified column.
		/// </summary>
		/// <param name="columnIndex">Represents placeholder of the column for which to return the first child row.</param>
		/// <param name="pathSeparator">Gets or sets the path seperator.</param>
		[Browsable(false)]
		public string FullPath(int columnIndex, string pathSeparator)
		{
			string path = "";
			string s;
			GridRow gRow = vRow;
			// A null separator is treated as empty, so the Remove below takes nothing off.
			if(pathSeparator == null) pathSeparator = "";
			do
			{
				if(gRow.Cells[columnIndex].Value == null)
					s = "<null>";
				else
					s = gRow.Cells[columnIndex].Text;
				// Segments are prepended while walking up to the root, e.g. "A/B/" for root A with
				// child B. The trailing separator is removed below, giving "A/B".
				path = s + pathSeparator + path;
				gRow = gRow.Outline.Parent;
			} while(gRow != null);
			if(path.Length > 0)
				path = path.Remove(path.Length - pathSeparator.Length, pathSeparator.Length);
			return path;
		}
		/// <summary>
		/// Contains the icon of the "closed" row. For example the "+" sign on the left side.
		/// </summary>
		public Bitmap PictureClose
		{
			get{return vImageClose;}
			set
			{
				// The comparison is by reference, so assigning the current getter value back is a
				// no-op and does not dispose it.
				if(vImageClose != value)
				{
					if( vImageClose != null )
						vImageClose.Dispose();
					// The caller's bitmap is copied and stays owned by the caller. The copy is
					// owned here and disposed on the next assignment.
					vImageClose = value == null ? null : new Bitmap(value);
					if(vImageClose != null ) 
						vImageClose.MakeTransparent();
					vRow.Invalidate();
				}
			}
		}
		public void ResetPictureClose() 
		{
			this.PictureClose = null;
		}
		/// <summary>
		/// Contains the icon of the "open" row. For example the "-" sign on the left side.
		/// </summary>
		public Bitmap PictureOpen
		{
			get{return vImageOpen;}
			set
			{
				if(vImageOpen != value)
				{
					if( vImageOpen != null )
						vImageOpen.Dispose();
					vImageOpen = value == null ? null : new Bitmap(value);
					if(vImageOpen != null ) 
						vImageOpen.MakeTransparent();
					vRow.Invalidate();
				}
			}
		}
		public void ResetPictureOpen() 
		{
			this.PictureOpen = null;
		}
		/// <summary>
		/// Contains the icon of the "leaf" row. The outline bar without sub content. This icon is not clickable.
		/// </summary>
		public Bitmap PictureNone
		{
			get{return vImageNone;}
			set
			{
				if(vImageNone != value)
				{
					if( vImageNone != null )
						vImageNone.Dispose();
					vImageNone = value == null ? null : new Bitmap(value);
					if(vImageNone != null ) 
						vImageNone.MakeTransparent();
					vRow.Invalidate();
				}
			}
		}
		public void ResetPictureNone() 
		{
			this.PictureNone = null;
		}
		/// <summary>
		/// Contains any custom data user defined Data.
		/// </summary>
		[Description("Benutzerdefinierte Daten")]
		[DefaultValue(null)]
		public Object Tag
		{
			get{return vTag;}
			set{vTag = value;}
		}
		/// <summary>
		/// Adds the the given amount of rows as childs to the current row.
		/// </summary>
		/// <param name="count">The amount of child rows to add.</param>
		public void AddChilds(int count)
		{
			Grid grd = vRow._Grid;
			try
			{
				grd.BeginUpdate();
				GridRow row;
				int i;
				// The insertion point is after the last descendant, so new children are appended
				// at the end of this row's subtree.
				for(i = vRow.Index + 1; i < grd.Rows.Count; i++)
					if(grd.Rows[i].Outline.Level <= vRow.Outline.Level) break;
				grd.AddRows(count, i, false);
				// This assumes AddRows placed the new rows at index i.
				for(int ii = 0; ii < count; ii++)
				{
					row = grd.Rows[i+ii];
					row.Outline._Level = this.Level + 1;
					row.vVisibleCount = vRow.vVisibleCount + 1;
				}
			}
			finally{grd.EndUpdate();}
		}
		public void CloseChild()
		{
			Grid grd = vRow._Grid;
			GridCol col = null;
			// The loop does not break, so the last column in outline mode is used. Column 0 is the
			// fallback, so the grid needs at least one column.
			foreach(GridCol cl in grd.Cols)
				if(cl.OutlineMode)
					col = cl;
			if(col == null) col = grd.Cols[0];
			grd.HandleOutlineClick(col, vRow, eOutlineClickMode.Close);
			grd.Invalidate();
		}
		public void OpenChild()
		{
			Grid grd = vRow._Grid;
			GridCol col = null;
			// As in CloseChild, the last column in outline mode is used, with column 0 as the
			// fallback.
			foreach(GridCol cl in grd.Cols)
				if(cl.OutlineMode)
					col = cl;
			if(col == null) col = grd.Cols[0];
			grd.HandleOutlineClick(col, vRow, eOutlineClickMode.Open);
			grd.Invalidate();
		}
		public void ResetOpenCounter()
		{
			this.vOpenCounter = 0;
		}
	}
}

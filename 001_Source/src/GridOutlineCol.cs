using System;
using System.Drawing;
using System.ComponentModel;

namespace dalneVia
{
	/// <summary>
	/// A Col inside the Grid! A GridCol has a visible part for the Col-Width, and a notvisible part, which can 
	/// dispaly with the propertie IsOpen. On an open Col (IsOpen true) additionally the size of the invisible Part is displayed.
	/// </summary>
	public class GridOutlineCol
	{
		/// <summary>
		/// The outline tree is flat: the children of a column are the columns that follow it with a
		/// higher Level, up to the next column whose Level is equal or lower.
		/// </summary>
		private GridCol vCol;
		private bool vHasChild;
		private int vLevel;
		private int vOpenCounter;
		private Bitmap vImageOpen;
		private Bitmap vImageClose;
		private Bitmap vImageNone;
		private Object vTag;

		/// <summary>
		/// Instances are only created through the internal constructor, which binds them to their
		/// GridCol.
		/// </summary>
		private GridOutlineCol() { throw new System.NotSupportedException("GridOutline-#ctor-Exception"); }
		internal GridOutlineCol(GridCol col){ vCol = col; }
		/// <summary>
		/// The picture resets run before vCol is cleared, because a setter that drops an image
		/// calls vCol.Invalidate().
		/// </summary>
		internal void Dispose()
		{
			this.ResetPictureClose();
			this.ResetPictureNone();
			this.ResetPictureOpen();
			vCol = null;
		}
		internal int _OpenCounter
		{
			get{return vOpenCounter;}
			set{vOpenCounter = value;}
		}
		/// <summary>
		/// Represents if this column owns childs or not. For example this is used to get the +/- sign at the left of the GridCol,  if this
		/// is used as the ouline col.
		/// </summary>
		public bool HasChild
		{
			get
			{
				// An explicit true wins; otherwise children are derived from the next column's
				// level, so setting false never hides real children.
				if(vHasChild) 
					return true;
				else
				{
					int index,count = vCol._Grid.Cols.Count;
					index = vCol.Index + 1;
					if(index < count) 
						return vCol._Grid.Cols[index].Outline.Level > vLevel;
					else
						return false;
				}
			}
			set
			{
				if(vHasChild != value)
				{
					vHasChild = value;
					vCol.Invalidate();
				}
			}
		}
		/// <summary>
		/// Indicates whether this node is open or closed. This value is also available as a smaller icon next to the outline col.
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
		/// Gets the next visible col within this grid, if no visible col is availabe null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridCol NextVisibleColumn
		{
			get
			{
				int i;
				// Deeper descendants are skipped, and a lower level ends the parent's subtree.
				// Only same-level siblings are returned, e.g. levels 0,1,2,1 from index 1 give
				// index 3 if it is visible.
				for(i = vCol.Index + 1; i < vCol._Grid.Cols.Count; i++)
				{
					if(vCol._Grid.Cols[i].Outline.Level == vLevel)
						if(vCol._Grid.Cols[i].Visible) 
							return vCol._Grid.Cols[i];
					if(vCol._Grid.Cols[i].Outline.Level < vLevel)
						break;
				}
				return null;
			}
		}
		/// <summary>
		/// Gets the previous visible col within this grid or return nulll if no previous visible col is avaiable.
		/// </summary>
		[Browsable(false)]
		public GridCol PrevVisibleColumn
		{
			get
			{
				int i;
				GridColCollection cls = vCol._Grid.Cols;
				for(i = vCol.Index - 1; i >= 0; i--)
				{
					int level = 	cls[i].Outline.Level;
					if(level == vLevel)
						if(cls[i].Visible) 
							return cls[i];
					if(level < vLevel)
						break;
				}
				return null;
			}
		}
		/// <summary>
		/// Gets a GridColl with a lower level increment of this one. If no parent node is available null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridCol  Parent 
		{
			get
			{
				// Level 0 has no parent. Otherwise this is the nearest earlier column with any
				// lower level, not only Level - 1.
				if(vLevel > 0)
				{
					for(int i = vCol.Index - 1; i >= 0; i--)
						if(vCol._Grid.Cols[i].Outline.Level < vLevel) return vCol._Grid.Cols[i];
				}
				return null;
			}
		}
		/// <summary>
		/// Gets the first child outline col of this GridCol. If no child exist null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridCol  FirstChild 
		{
			get
			{
				// Only the column directly after this one is checked; the bound test avoids
				// indexing past the last column.
				if(vCol.Index < vCol._Grid.Cols.Count - 1 && vCol._Grid.Cols[vCol.Index + 1].Outline.Level > vLevel)
					return vCol._Grid.Cols[vCol.Index + 1];
				else
					return null;
			}
		}
		/// <summary>
		/// Gets the last child of this GridCol, if no childnode exist null will be retuned.
		/// </summary>
		[Browsable(false)]
		public GridCol LastChild
		{
			get
			{
				GridColCollection cls = vCol._Grid.Cols;
				int i;
				int count = cls.Count;
				int level;
				 GridCol last = null;
				 for(i = vCol.Index + 1; i < count; i++)
				 {
					 level = cls[i].Outline.Level;
					 // The scan stops at the end of the subtree and keeps only direct children,
					 // e.g. levels 0,1,2,1,2,0 from index 0 give index 3.
					 if(level <= vLevel) break;					 
					 if(level == vLevel + 1) last = cls[i];
				 }
				 return last;
			}
		}
		/// <summary>
		/// Gets the previos GridCol which has the same level, if no one exist null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridCol PrevColumn
		{
			get
			{
				GridColCollection cls = vCol._Grid.Cols;
				int i;
				for(i = vCol.Index - 1; i >= 0; i--)
				{
					int level = cls[i].Outline.Level;
					if(level == vLevel) 
						return cls[i];
					if(level < vLevel) break;
				}
				return null;
			}
		}
		/// <summary>
		/// Gets the next GridCol which has the same level, if no one exist null will be returned.
		/// </summary>
		[Browsable(false)]
		public GridCol NextColumn
		{
			get
			{
				GridColCollection cls = vCol._Grid.Cols;
				int i;
				for(i = vCol.Index + 1; i < cls.Count; i++)
				{
					int level = cls[i].Outline.Level;
					if(level == vLevel) 
						return cls[i];
					if(level < vLevel) 
						break;
				}
				return null;
			}
		}
		/// <summary>
		/// Gets the full path and title for a given outline col in a specified row.
		/// </summary>
		/// <param name="rowIndex">Represents placeholder of the row for which to return the full path.</param>
		[Browsable(false)]
		public string FullPath(int rowIndex)
		{
			return this.FullPath(rowIndex, "/");
		}
		///<summary>
		/// Gets the full path and title for a given outline col in a specified row.</summary>
		/// <param name="rowIndex">Represents placeholder of the Row for which to return the first child row.</param>
		/// <param name="pathSeparator">Gets or sets the path seperator.</param>
		[Browsable(false)]
		public string FullPath(int rowIndex, string pathSeparator)
		{
			string path = "";
			string s;
			Grid grd = vCol._Grid;
			GridCol gCol = vCol;
			// A null separator is treated as empty, so the Remove below takes nothing off.
			if(pathSeparator == null) pathSeparator = "";
			do
			{
				if(grd[gCol.Index, rowIndex].Value == null)
					s = "<null>";
				else
					s = grd[gCol.Index, rowIndex].Text;
				// Segments are prepended while walking up to the root, each followed by the
				// separator, e.g. "A/B/" for root A with child B. The trailing separator is
				// removed below, giving "A/B".
				path = s + pathSeparator + path;
				gCol = gCol.Outline.Parent;
			} while(gCol != null);
			if(path.Length > 0)
				path = path.Remove(path.Length - pathSeparator.Length, pathSeparator.Length);
			return path;
		}
		/// <summary>
		/// Contains the icon of the "closed" col. For example the "+" sign on the left side.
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
					if(vImageClose!= null ) 
						vImageClose.MakeTransparent();
					vCol.Invalidate();
				}
			}
		}
		public void ResetPictureClose()
		{
			this.PictureClose = null;
		}
		/// <summary>
		/// Contains the icon of the "open" col. For example the "-" sign on the left side.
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
					vCol.Invalidate();
				}
			}
		}
		public void ResetPictureOpen()
		{
			this.PictureOpen = null;
		}
		/// <summary>
		/// Contains the icon of the "leaf" col. The outline bar without sub content. This icon is not clickable.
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
					vCol.Invalidate();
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
		[DefaultValue(null)]
		[Description("Benutzerdefinierte Daten")]
		public Object Tag
		{
			get{return vTag;}
			set{vTag = value;}
		}
		/// <summary>
		/// Adds the the given amount of cols as childs to the current GridCol.
		/// </summary>
		/// <param name="count">The amount of child cols to add.</param>
		public void AddChilds(int count)
		{
		
			Grid grd = vCol._Grid;
			try
			{
				grd.BeginUpdate();
				GridCol col;
				int i;
				// The insertion point is after the last descendant, so new children are appended
				// at the end of this column's subtree.
				for(i = vCol.Index + 1; i < grd.Cols.Count; i++)
					if(grd.Cols[i].Outline.Level <= vCol.Outline.Level) break;
				grd.AddCols(count, i, false);
				// This assumes AddCols placed the new columns at index i.
				for(int ii = 0; ii < count; ii++)
				{
					col = grd.Cols[i+ii];
					col.Outline._Level = this.Level + 1;
					col.vVisibleCount = vCol.vVisibleCount + 1;
				}
			}
			finally{grd.EndUpdate();}
		}
		public void CloseChild()
		{
			Grid grd = vCol._Grid;
			GridRow row = null;
			// The first row in outline mode is used. Row 0 is the fallback, so the grid needs at
			// least one row.
			foreach(GridRow rw in grd.Rows)
				if(rw.OutlineMode)
				{ 
					row = rw;
					break;
				}
			if(row == null) row = grd.Rows[0];
			grd.HandleOutlineClick(vCol, row, eOutlineClickMode.Close);
			grd.Invalidate();
		}
		public void OpenChild()
		{
			Grid grd = vCol._Grid;
			GridRow row = null;
			foreach(GridRow rw in grd.Rows)
				if(rw.OutlineMode) 
				{
					row = rw;
					break;
				}
			if(row == null) row = grd.Rows[0];
			grd.HandleOutlineClick(vCol, row, eOutlineClickMode.Open);
			grd.Invalidate();
		}
		public void ResetOpenCounter()
		{
			this.vOpenCounter = 0;
		}
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

namespace dalneVia
{
	[DesignTimeVisible(false)]
	public partial class GridCell : iInvalidate
	{
		#region Fields

		private Point vTmpOutlinePicSize;

		#region Colors

		private Color vBackColorCell;
		private Color vForeColorCell;
		private Color vBackColorCellGradient;
		private Color vBackColorFixed;
		private Color vForeColorFixed;
		private Color vBackColorFixedGradient;
		private Color vBackColorFocus;
		private Color vForeColorFocus;
		private Color vBackColorHover;
		private Color vForeColorHover;
		private Color vBackColorHighlight;
		private Color vForeColorHighlight;
		private Color vOutlineColor;
		private Color vCellFrameColor;

		#endregion

		#region Cell owner

		private GridCol vCol;
		private GridRow vRow;

		#endregion

		#region Cell state

		internal int vSelectCount;

		#endregion

		#region Cell Span

		private int vCellSpanID;

		internal GridCell vCellSpan;
		internal ArrayList vCellSpanList;

		#endregion

		#region Format

		private eCellBorderSide vCellBorderSide;
		private eDashStyle vCellFrameDashStyle;
		private Cursor vCursor;
		private eGradientMode vCellGradientMode;

		#endregion

		#region Edit

		internal ControlDisplayInfo vControlDisplayInfo;
		internal ControlEditInfo vControlEditInfo;
		private WeakReference vCtrlBitmapWeakReference;
		private Rectangle vControlClipRect;

		#endregion

		private eGradientMode vFixedGradientMode;
		private string vFormatString;
		private Font vFont;
		private Bitmap vImage;
		private eContentAlign vImageAlignHorz;
		private eContentAlign vImageAlignVert;
		private GridCellPadding vCellPadding;
		private string vName;
		private eDashStyle vOutlineDashStyle;
		private eContentAlign vStringAlignHorz;
		private eContentAlign vStringAlignVert;
		private StringTrimming vStringTrimming;
		private object vTag;
		private string vText;
		private SizeF vTextMeasure;
		private string vToolTipText;
		private object vValue;
		#endregion

		#region Construction and Destruction

		internal GridCell()
		{
			Init();
		}

		internal GridCell(GridCol col, GridRow row)
		{
			// Initialize owner variables
			Init(col, row);
			// Continue initialize
			Init();
		}

		internal void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Initialization after owner is set
		/// </summary>
		private void Init()
		{
			vName = null;
			vFont = null;
			vFormatString = null;
			vImage = null;

			// Set default values for merged variables
			vBackColorCell = vForeColorCell =
				vBackColorFixed = vForeColorFixed =
				vBackColorFocus = vForeColorFocus =
				vBackColorHighlight = vForeColorHighlight =
				vOutlineColor = vCellFrameColor = Color.Empty;

			vImageAlignHorz = vImageAlignVert = eContentAlign.None;
			vStringAlignHorz = vStringAlignVert = eContentAlign.None;
			vStringTrimming = StringTrimming.None;

			vSelectCount = 0;

			vControlClipRect = Rectangle.Empty;
			vTextMeasure = SizeF.Empty;
			vValue = null;
			vCursor = Cursors.Default;
			vCellFrameDashStyle = eDashStyle.None;
			vOutlineDashStyle = eDashStyle.None;

			vCellPadding = new GridCellPadding(this);
			vCellGradientMode = vFixedGradientMode = eGradientMode.None;

			vCellSpanList = new ArrayList();
		}

		internal void Init(GridCol col, GridRow row)
		{
			vCol = col;
			vRow = row;
		}

		/// <summary>
		/// Free objects and null references that are instantiated by the user
		/// </summary>
		private void Close()
		{
			ResetBackColorCell();
			ResetForeColorCell();

			ResetBackColorFixed();
			ResetForeColorFixed();
			ResetBackColorHighlight();
			ResetForeColorHighlight();
			ResetBackColorFocus();
			ResetForeColorFocus();

			ResetFont();

			if (vImage != null) vImage.Dispose();
			vImage = null;
			
			if (vCellSpanList != null) vCellSpanList.Clear();
			vCellSpanList = null;
			
			vRow = null;
			vCol = null;
		}

		#endregion

		#region Inheritance

		internal ControlDisplayInfo _ControlDisplayInfo
		{
			get
			{
				// eine Anzeige-Info ohne Control ist kein Anzeige-Control
				if (vControlDisplayInfo != null && vControlDisplayInfo.Control != null) return vControlDisplayInfo;
				if (vRow.vControlDisplayInfo != null && vRow.vControlDisplayInfo.Control != null) return vRow.vControlDisplayInfo;
				if (vCol.vControlDisplayInfo != null && vCol.vControlDisplayInfo.Control != null) return vCol.vControlDisplayInfo;
				ControlDisplayInfo info = vRow._Grid.vControlDisplayInfo;
				return info != null && info.Control != null ? info : null;
			}
		}

		internal ControlEditInfo _ControlEditInfo
		{
			get
			{
				if (vControlEditInfo != null) return vControlEditInfo;
				if (vRow.vControlEditInfo != null) return vRow.vControlEditInfo;
				if (vCol.vControlEditInfo != null) return vCol.vControlEditInfo;
				return vRow._Grid.vControlEditInfo;
			}
		}

		#endregion

		#region Methods

		#region edit stuff

		internal Control BeforeEdit(bool setFocus)
		{
			ControlEditInfo info = _ControlEditInfo;
			Control ctrl = info.Control;
			ContainerControl dock = info.ContainerControl;
			int col = vCol.Index;
			int row = vRow.Index;

			if (ctrl != null)
			{
				Grid grid = vRow._Grid;
				Rectangle cellRect = grid.CellRect(col, row);
				GridCellPadding cellPadding = _CellPadding;

				if (!grid.FireBeforeEdit(col, row))
				{
					dock.Size = new Size(cellRect.Width - 1, cellRect.Height - 1);
					dock.Location = cellRect.Location;
					if (ctrl.Dock == DockStyle.None) // set control offset (Padding)
					{
						ctrl.Left += cellPadding.Left;
						ctrl.Top += cellPadding.Top;
					}
					else // no offset for children (DockStyle)
					{
						dock.DockPadding.Left = cellPadding.Left;
						dock.DockPadding.Top = cellPadding.Top;
						dock.DockPadding.Right = cellPadding.Right;
						dock.DockPadding.Bottom = cellPadding.Bottom;
					}
					ctrl.Font = (Font)_Font.Clone();
					// Wert der Zelle in Control eintragen
					if (info.PropInfo != null) info.SetValue(vValue);

					ctrl.Visible = true;
					dock.Visible = true;

					// search for focus object (the handlers stay on the edit control, AfterEdit removes them there)
					Control focus = ctrl;
					if (!ctrl.CanFocus && ctrl.HasChildren)
						while ((focus = focus.GetNextControl(focus, true)) != null)
							if (focus.CanFocus) break;
					if (focus == null) focus = ctrl;
					
					if (setFocus)
					{
						grid.vCurrFocusControl = focus;
						grid.vCurrFocusControl.Tag = this;
						if (focus.CanFocus) 
						{
							focus.Focus();
							focus.Select();
						}
					}

					ctrl.LostFocus += new EventHandler(ctrl_LostFocus);
					ctrl.Leave += new EventHandler(ctrl_Leave);
					ctrl.KeyDown += new KeyEventHandler(ctrl_KeyDown);

					SetEscEventHandler(ctrl);
				}
			}

			return ctrl;
		}

		internal void AfterEdit(bool committ)
		{
			Grid grid = vRow._Grid;
			ControlEditInfo info = _ControlEditInfo;
			ContainerControl dock = info.ContainerControl;
			Control ctrl = info.Control;
			object value = Value;

			if(grid.vCurrFocusControl != null)
			{
				ctrl.LostFocus -= new EventHandler(ctrl_LostFocus);
				ctrl.Leave -= new EventHandler(ctrl_Leave);
				ctrl.KeyDown -= new KeyEventHandler(ctrl_KeyDown);
				info.TabStopButton.GotFocus -= new EventHandler(tabStopButton_GotFocus);

				UnsetEscEventHandler(ctrl);

				grid.vCurrFocusControl = null;
				dock.Visible = false;
				ctrl.Visible = false;

				// get text from edit control
				if (committ)
				{
					if (info.PropInfo != null) 
						Value = info.GetValue();
				}
				else
					TextRefresh();

				// reinitialize control position
				if (ctrl.Dock == DockStyle.None)
				{
					GridCellPadding cellPadding = _CellPadding;
					ctrl.Left -= cellPadding.Left;
					ctrl.Top -= cellPadding.Top;
				}

				if (grid.CanFocus)
				{
					grid.Focus();
					grid.Select();
				}

				#region RemovePictureBox

				if (vCtrlBitmapWeakReference != null)
				{
					vCtrlBitmapWeakReference = null;
					vControlClipRect = Rectangle.Empty;
					Invalidate();
					grid.Update();
				}
				grid.FireAfterEdit(vCol.Index, vRow.Index, value);
				#endregion
			}
		}

		private void SetEscEventHandler(Control ctrl)
		{
			foreach (Control c in ctrl.Controls)
			{
				c.KeyDown += new KeyEventHandler(ctrl_KeyDown);
				if (c.HasChildren) SetEscEventHandler(c);
			}
		}

		private void UnsetEscEventHandler(Control ctrl)
		{
			foreach (Control c in ctrl.Controls)
			{
				c.KeyDown -= new KeyEventHandler(ctrl_KeyDown);
				if (c.HasChildren) UnsetEscEventHandler(c);
			}
		}

		internal void PerformMouseClick(int x, int y, MouseButtons btn)
		{
			ControlEditInfo info = _ControlEditInfo;
			if (info != null && info.Control != null)
			{
				Grid grid = vRow._Grid;
				Point pt = Control.MousePosition;
				Point ptOrig = grid.PointToClient(pt);
				int lparam = Win32.MakeLong(ptOrig.X, ptOrig.Y);
				Win32.MkButton mk = 0;
				Control parent;

				if(grid.vCurrFocusControl != null)
				{
					GridCell lastCell = (GridCell)grid.vCurrFocusControl.Tag;
					lastCell.AfterEdit(true);
					lastCell.Invalidate();
					grid.Update();
				}

				BeforeEdit(false);

				if ((btn & MouseButtons.Left) == MouseButtons.Left) mk |= Win32.MkButton.MkLButton;
				if ((btn & MouseButtons.Middle) == MouseButtons.Middle) mk |= Win32.MkButton.MkMButton;
				if ((btn & MouseButtons.Right) == MouseButtons.Right) mk |= Win32.MkButton.MkRButton;

				Win32.SendMessage(grid.Handle, (uint)Win32.WM_MSG.WM_LBUTTONUP, (IntPtr)(int)mk, (IntPtr)lparam);
				// search for control to perform mouseclick
				parent = info.ContainerControl;
				ptOrig = parent.PointToClient(pt);
				while (parent.GetChildAtPoint(ptOrig) != null)

				{
					parent = parent.GetChildAtPoint(ptOrig);
					ptOrig = parent.PointToClient(pt);
				}
				if (parent == info.ContainerControl)
				{
					foreach (Control c in parent.Controls)
						if (c.CanFocus)
						{
							c.Focus();
							c.Select();
							break;
						}
				}
				else
					Win32.SendMessage(parent.Handle, (uint)Win32.WM_MSG.WM_LBUTTONDOWN, (IntPtr)(int)mk, (IntPtr)Win32.MakeLong(ptOrig.X, ptOrig.Y));

				grid.vCurrFocusControl = info.Control;
				grid.vCurrFocusControl.Tag = this;
			}
		}

		#endregion

		#region event handler

		private void ctrl_Leave(object sender, EventArgs e)
		{
			AfterEdit(true);
		}

		private void ctrl_LostFocus(object sender, EventArgs e)
		{
		}

		private void ctrl_KeyDown(object sender, KeyEventArgs e)
		{
			ControlEditInfo info = _ControlEditInfo;

			if (e.KeyCode == info.KeyEditEnd.Key && 
				e.Modifiers == info.KeyEditEnd.Modifier)
			{
				AfterEdit(true);
				e.Handled = true;
			}
			
			if (e.KeyCode == info.KeyEditCancel.Key && 
				e.Modifiers == info.KeyEditCancel.Modifier)
			{
				AfterEdit(false);
				e.Handled = true;
			}
		}


		private void tabStopButton_GotFocus(object sender, EventArgs e)
		{
		}
		#endregion
		#endregion

		#region Public properties

		#region readonly

		internal GridCol Col
		{
			get { return vCol; }
		}

		internal int _CellSpanID
		{
			get
			{
				if (CellSpanID != 0) return vCellSpanID;
				if (vRow.CellSpanID != 0) return vRow.CellSpanID;
				if (vCol.CellSpanID != 0) return vCol.CellSpanID;
				return 0;
			}
		}

		internal bool CanFocused
		{
			get
			{
				if (vCol.Visible && vRow.Visible) return true;
				return false;
			}
		}

		internal Cursor _Cursor
		{
			get
			{
				if (vCursor != Cursors.Default) return vCursor;
				if (vRow.Cursor != Cursors.Default) return vRow.Cursor;
				if (vCol.Cursor != Cursors.Default) return vCol.Cursor;
				return vRow._Grid.vCursor;
			}
		}

		internal eGradientMode _CellGradientMode
		{
			get
			{
				if (vCellGradientMode != eGradientMode.None) return vCellGradientMode;
				if (vRow.CellGradientMode != eGradientMode.None) return vRow.CellGradientMode;
				if (vCol.CellGradientMode != eGradientMode.None) return vCol.CellGradientMode;
				return vRow._Grid.CellGradientMode;
			}
		}

		internal eGradientMode _FixedGradientMode
		{
			get
			{
				if (vFixedGradientMode != eGradientMode.None) return vFixedGradientMode;
				if (vRow.FixedGradientMode != eGradientMode.None) return vRow.FixedGradientMode;
				if (vCol.FixedGradientMode != eGradientMode.None) return vCol.FixedGradientMode;
				return vRow._Grid.FixedGradientMode;
			}
		}

		internal Font _Font
		{
			get
			{
				if (vFont != null) return vFont;
				if (vRow.Font != null) return vRow.Font;
				if (vCol.Font != null) return vCol.Font;
				return vRow._Grid.Font;
			}
		}

		internal string _FormatString
		{
			get
			{
				if (vFormatString != null) return vFormatString;
				if (vRow.FormatString != null) return vRow.FormatString;
				if (vCol.FormatString != null) return vCol.FormatString;
				return vRow._Grid.FormatString;
			}
		}

		internal void TextRefresh()
		{
			Grid grid = vRow._Grid;

			if (grid.DesignMode)
			{
				if (vCol.Fixed) vValue = vRow.Name;
				else if (vRow.Fixed) vValue = vCol.Name;
				// dont overwrite inheritated values
			}
			else if (vCol.AutoNumber)
			{
				if (vRow.Fixed) vValue = "";
				else
				{
					object valueTag = vValue;
					vValue = vRow.VisibleRowNo - grid.FixedRowCount + 1;
					if (vValue.Equals(valueTag)) return; // value did not change; no repaint
				}
			}

			if (vValue == null) vText = "";
			else
			{
				string format = _FormatString;
				if (format == string.Empty) vText = vValue.ToString();
				else vText = string.Format("{0:" + format + "}", vValue);
			}
			vTextMeasure = SizeF.Empty;
		}


		internal Size TextMeasure
		{
			get
			{
				if (vTextMeasure == SizeF.Empty)
				{
					vRow._Grid.CreateGfx();
					vTextMeasure = vRow._Grid.vTmpGraphics.MeasureString(Text, _Font);
					vTextMeasure.Width += 1;
				}
				return Size.Round(vTextMeasure);
			}
		}

		internal int InnerWidth
		{
			get
			{
				GridCellPadding cellPadding = _CellPadding;
				return vCol.Width - cellPadding.Left - cellPadding.Right;
			}
		}

		internal int InnerHeight
		{
			get
			{
				GridCellPadding cellPadding = _CellPadding;
				return vRow.Height - cellPadding.Top - cellPadding.Bottom;
			}
		}

		internal int PaddingHorz
		{
			get
			{
				GridCellPadding cellPadding = _CellPadding;
				return cellPadding.Left + cellPadding.Right;
			}
		}

		internal int PaddingVert
		{
			get
			{
				GridCellPadding cellPadding = _CellPadding;
				return cellPadding.Top + cellPadding.Bottom;
			}
		}

		internal eDashStyle _CellFrameDashStyle
		{
			get
			{
				if (vCellFrameDashStyle != eDashStyle.None) return vCellFrameDashStyle;
				if (vRow.CellFrameDashStyle != eDashStyle.None) return vRow.CellFrameDashStyle;
				if (vCol.CellFrameDashStyle != eDashStyle.None) return vCol.CellFrameDashStyle;
				return vRow._Grid.CellFrameDashStyle;
			}
		}

		internal eDashStyle _OutlineDashStyle
		{
			get
			{
				if (vOutlineDashStyle != eDashStyle.None) return vOutlineDashStyle;
				if (vRow.OutlineDashStyle != eDashStyle.None) return vRow.OutlineDashStyle;
				if (vCol.OutlineDashStyle != eDashStyle.None) return vCol.OutlineDashStyle;
				return vRow._Grid.OutlineDashStyle;
			}
		}

		internal GridCellPadding _CellPadding
		{
			get
			{
				if (!vCellPadding.IsDefault) return vCellPadding;
				if (!vRow.vCellPadding.IsDefault) return vRow.vCellPadding;
				if (!vCol.vCellPadding.IsDefault) return vCol.vCellPadding;
				return vRow._Grid.CellPadding;
			}
		}

		internal eContentAlign _ImageAlignHorz
		{
			get
			{
				if (vImageAlignHorz != eContentAlign.None) return vImageAlignHorz;
				if (vRow.ImageAlignHorz != eContentAlign.None) return vRow.ImageAlignHorz;
				if (vCol.ImageAlignHorz != eContentAlign.None) return vCol.ImageAlignHorz;
				return vRow._Grid.ImageAlignHorz;
			}
		}

		internal eContentAlign _ImageAlignVert
		{
			get
			{
				if (vImageAlignVert != eContentAlign.None) return vImageAlignVert;
				if (vRow.ImageAlignVert != eContentAlign.None) return vRow.ImageAlignVert;
				if (vCol.ImageAlignVert != eContentAlign.None) return vCol.ImageAlignVert;
				return vRow._Grid.ImageAlignVert;
			}
		}

		internal Size _OptimizeSize(Graphics gfx)
		{
			int width, height, offsetWidth = 0;
			GridCellPadding cellPadding = _CellPadding;

#region handle outline
			if (vCol.OutlineMode)
			{
				int indent = vRow._Grid.OutlineIndent;
				int level = vRow.Outline.Level;
				offsetWidth = (level * indent) + 10 + vTmpOutlinePicSize.X + 2;
			}
#endregion

			width = vCol.Width - cellPadding.Left - cellPadding.Right;
			height = gfx.MeasureString(Text, _Font, width - offsetWidth).ToSize().Height;
			width = gfx.MeasureString(Text, _Font).ToSize().Width + offsetWidth + 4;

			height = Math.Max(height,
				vTmpOutlinePicSize.Y + 2);

			if (vImage != null) 
			{
				width = Math.Max(width, vImage.Width);
				height = Math.Max(height, vImage.Height);
			}

			if (_ControlDisplayInfo != null)
			{
				width = Math.Max(width, _ControlDisplayInfo.Control.Width);
				height = Math.Max(height, _ControlDisplayInfo.Control.Height);
			}
			
			width += cellPadding.Left + cellPadding.Right;
			height += cellPadding.Top + cellPadding.Bottom;
			
			return new Size(width, height);
		}

		internal Bitmap _OutlinePicClose
		{
			get
			{
				if (vRow.Outline.PictureClose != null) return vRow.Outline.PictureClose;
				return vRow._Grid.OutlinePictureClose;
			}
		}

		internal Bitmap _OutlinePicOpen
		{
			get
			{
				if (vRow.Outline.PictureOpen != null) return vRow.Outline.PictureOpen;
				return vRow._Grid.OutlinePictureOpen;
			}
		}

		internal Bitmap _OutlinePicNone
		{
			get
			{
				if (vRow.Outline.PictureNone != null) return vRow.Outline.PictureNone;
				return vRow._Grid.OutlinePictureNone;
			}
		}

		internal eContentAlign _StringAlignHorz
		{
			get
			{
				if (vStringAlignHorz != eContentAlign.None) return vStringAlignHorz;
				if (vRow.StringAlignHorz != eContentAlign.None) return vRow.StringAlignHorz;
				if (vCol.StringAlignHorz != eContentAlign.None) return vCol.StringAlignHorz;
				return vRow._Grid.StringAlignHorz;
			}
		}

		internal StringAlignment _StringAlignHorzByValue
		{
			get
			{
				if (vValue == null) return StringAlignment.Near;
				eContentAlign dsgnAlign = _StringAlignHorz;
				Type type = vValue.GetType();

				if (dsgnAlign <= eContentAlign.Far)
				{
					return (StringAlignment) dsgnAlign;
				}
				else if (type.Equals(typeof(System.Byte)) ||
					type.Equals(typeof(System.Int16)) ||
					type.Equals(typeof(System.Int32)) ||
					type.Equals(typeof(System.Int64)) ||
					type.Equals(typeof(SByte)))
					return StringAlignment.Far;
				else if (type.Equals(typeof(System.Double)) ||
					type.Equals(typeof(System.Single)) ||
					type.Equals(typeof(System.Decimal)))
					return StringAlignment.Far;
				return StringAlignment.Near;
			}
		}

		internal eContentAlign _StringAlignVert
		{
			get
			{
				if (vStringAlignVert != eContentAlign.None) return vStringAlignVert;
				if (vRow.StringAlignVert != eContentAlign.None) return vRow.StringAlignVert;
				if (vCol.StringAlignVert != eContentAlign.None) return vCol.StringAlignVert;
				return vRow._Grid.StringAlignVert;
			}
		}

		internal StringTrimming _StringTrimming
		{
			get
			{
				if (vStringTrimming != StringTrimming.None) return vStringTrimming;
				if (vRow.StringTrimming != StringTrimming.None) return vRow.StringTrimming;
				if (vCol.StringTrimming != StringTrimming.None) return vCol.StringTrimming;
				return vRow._Grid.StringTrimming;
			}
		}

		internal string _ToolTipText
		{
			get
			{
				if (vToolTipText != null) return vToolTipText;
				if (vRow.ToolTipText != null) return vRow.ToolTipText;
				if (vCol.ToolTipText != null) return vCol.ToolTipText;
				return vRow._Grid.ToolTipText;
			}
		}

#region Colors

		internal Color _BackColorCell
		{
			get
			{
				Grid grid = vRow._Grid;

				if (vBackColorCell != Color.Empty) return vBackColorCell;
				if (vRow.BackColorCell != Color.Empty) return vRow.BackColorCell;
				if (vRow.Outline.Level > 0 && grid.LevelColors.Count >= vRow.Outline.Level) return grid.LevelColors[vRow.Outline.Level - 1].BackColorCell;
				if (vCol.Outline.Level > 0 && grid.LevelColors.Count >= vCol.Outline.Level) return grid.LevelColors[vCol.Outline.Level - 1].BackColorCell;
				if (vCol.BackColorCell != Color.Empty) return vCol.BackColorCell;
				if (grid.BackColorRowAlternate != Color.Empty)
					if(vRow.VisibleRowNo % 2 == 0) return grid.BackColorCell;
					else return grid.BackColorRowAlternate;
				if (grid.BackColorColAlternate != Color.Empty)
					if(vCol.Index % 2 == 0) return grid.BackColorCell;
					else return grid.BackColorColAlternate;
				return grid.BackColorCell;
			}
		}

		internal Color _BackColorCellGradient
		{
			get
			{
				if (vBackColorCellGradient != Color.Empty) return vBackColorCellGradient;
				if (vRow.BackColorCellGradient != Color.Empty) return vRow.BackColorCellGradient;
				if (vCol.BackColorCellGradient != Color.Empty) return vCol.BackColorCellGradient;
				return vRow._Grid.BackColorCellGradient;
			}
		}

		internal Color _ForeColorCell
		{
			get
			{
				Grid grid = vRow._Grid;

				if (vForeColorCell != Color.Empty) return vForeColorCell;
				if (vRow.ForeColorCell != Color.Empty) return vRow.ForeColorCell;
				if (vRow.Outline.Level > 0 && grid.LevelColors.Count >= vRow.Outline.Level) return grid.LevelColors[vRow.Outline.Level - 1].ForeColorCell;
				if (vCol.ForeColorCell != Color.Empty) return vCol.ForeColorCell;
				if (grid.ForeColorRowAlternate != Color.Empty)
					if(vRow.VisibleRowNo % 2 == 0) return grid.ForeColorCell;
					else return grid.ForeColorRowAlternate;
				if (grid.ForeColorColAlternate != Color.Empty)
					if(vCol.Index % 2 == 0) return grid.ForeColorCell;
					else return grid.ForeColorColAlternate;
				return grid.ForeColorCell;
			}
		}

		internal Color _BackColorRowAlt
		{
			get
			{
				return vRow._Grid.BackColorRowAlternate;
			}
		}

		internal Color _ForeColorRowAlt
		{
			get
			{
				return vRow._Grid.ForeColorRowAlternate;
			}
		}

		internal Color _BackColorFixed
		{
			get
			{
				if (vBackColorFixed != Color.Empty) return vBackColorFixed;
				if (vRow.BackColorFixed != Color.Empty) return vRow.BackColorFixed;
				if (vCol.BackColorFixed != Color.Empty) return vCol.BackColorFixed;
				return vRow._Grid.BackColorFixed;
			}
		}

		internal Color _BackColorFixedGradient
		{
			get
			{
				if (vBackColorFixedGradient != Color.Empty) return vBackColorFixedGradient;
				if (vRow.BackColorFixedGradient != Color.Empty) return vRow.BackColorFixedGradient;
				if (vCol.BackColorFixedGradient != Color.Empty) return vCol.BackColorFixedGradient;
				return vRow._Grid.BackColorFixedGradient;
			}
		}

		internal Color _ForeColorFixed
		{
			get
			{
				if (vForeColorFixed != Color.Empty) return vForeColorFixed;
				if (vRow.ForeColorFixed != Color.Empty) return vRow.ForeColorFixed;
				if (vCol.ForeColorFixed != Color.Empty) return vCol.ForeColorFixed;
				return vRow._Grid.ForeColorFixed;
			}
		}

		internal Color _BackColorFocus
		{
			get
			{
				if (vBackColorFocus != Color.Empty) return vBackColorFocus;
				if (vRow.BackColorFocus != Color.Empty) return vRow.BackColorFocus;
				if (vCol.BackColorFocus != Color.Empty) return vCol.BackColorFocus;
				return vRow._Grid.BackColorFocus;
			}
		}

		internal Color _ForeColorFocus
		{
			get
			{
				if (vForeColorFocus != Color.Empty) return vForeColorFocus;
				if (vRow.ForeColorFocus != Color.Empty) return vRow.ForeColorFocus;
				if (vCol.ForeColorFocus != Color.Empty) return vCol.ForeColorFocus;
				return vRow._Grid.ForeColorFocus;
			}
		}

		internal Color _ForeColorHover
		{
			get
			{
				if (vForeColorHover != Color.Empty) return vForeColorHover;
				if (vRow.ForeColorHover != Color.Empty) return vRow.ForeColorHover;
				if (vCol.ForeColorHover != Color.Empty) return vCol.ForeColorHover;
				return vRow._Grid.ForeColorHover;
			}
		}

		internal Color _BackColorHover
		{
			get
			{
				if (vBackColorHover != Color.Empty) return vBackColorHover;
				if (vRow.BackColorHover != Color.Empty) return vRow.BackColorHover;
				if (vCol.BackColorHover != Color.Empty) return vCol.BackColorHover;
				return vRow._Grid.BackColorHover;
			}
		}

		internal Color _BackColorHighlight
		{
			get
			{
				if (vBackColorHighlight != Color.Empty) return vBackColorHighlight;
				if (vRow.BackColorHighlight != Color.Empty) return vRow.BackColorHighlight;
				if (vCol.BackColorHighlight != Color.Empty) return vCol.BackColorHighlight;
				return vRow._Grid.BackColorHighlight;
			}
		}

		internal Color _ForeColorHighlight
		{
			get
			{
				if (vForeColorHighlight != Color.Empty) return vForeColorHighlight;
				if (vRow.ForeColorHighlight != Color.Empty) return vRow.ForeColorHighlight;
				if (vCol.ForeColorHighlight != Color.Empty) return vCol.ForeColorHighlight;
				return vRow._Grid.ForeColorHighlight;
			}
		}

		internal Color _CellFrameColor
		{
			get
			{
				if (vCellFrameColor != Color.Empty) return vCellFrameColor;
				if (vRow.CellFrameColor != Color.Empty) return vRow.CellFrameColor;
				if (vCol.CellFrameColor != Color.Empty) return vCol.CellFrameColor;
				return vRow._Grid.CellFrameColor;
			}
		}

		internal Color _OutlineColor
		{
			get
			{
				if (vOutlineColor != Color.Empty) return vOutlineColor;
				if (vRow.OutlineColor != Color.Empty) return vRow.OutlineColor;
				if (vCol.OutlineColor != Color.Empty) return vCol.OutlineColor;
				return vRow._Grid.OutlineColor;
			}
		}

#endregion


#endregion

		#region readonly/writable

		public int CellSpanID
		{
			get { return vCellSpanID; }
			set
			{
				if (vCellSpanID != value)
				{
					vCellSpanID = value;
					Invalidate();
				}
			}
		}

		#region Formats

		[Category("Appearance"),
			Description("Bestimmt das Linienmuster, mit dem der Zellenrahmen gezeichnet wird."),
			DefaultValue(eDashStyle.None)]
		public eDashStyle CellFrameDashStyle
		{
			get { return vCellFrameDashStyle; }
			set 
			{ 
				if (vCellFrameDashStyle != value)
				{
					vCellFrameDashStyle = value;
					Invalidate(); 
				}
			}
		}

		[Category("Appearance"),
			DefaultValue(eGradientMode.None),
			Description("Bestimmt die Richtung des Farbverlaufs der Zellen der Zeile.")]
		public eGradientMode CellGradientMode
		{
			get { return vCellGradientMode; }
			set
			{
				if (value != vCellGradientMode)
				{
					vCellGradientMode = value;
					this.Invalidate();
				}
			}
		}

		public ControlDisplayInfo ControlDisplayInfo
		{
			get
			{
				if (vControlDisplayInfo == null) vControlDisplayInfo = new ControlDisplayInfo(vRow._Grid);
				return vControlDisplayInfo;
			}
		}

		public ControlEditInfo ControlEditInfo
		{
			get
			{
				if (vControlEditInfo == null) vControlEditInfo = new ControlEditInfo(vRow._Grid);
				return vControlEditInfo;
			}
		}

		[Category("Appearance"),
			Description("Bestimmt das Linienmuster, mit dem die Strukturknoten in der Zelle gezeichnet werden."),
			DefaultValue(eDashStyle.None)]
		public eDashStyle OutlineDashStyle
		{
			get { return vOutlineDashStyle; }
			set 
			{
				if (vOutlineDashStyle != value)
				{
					vOutlineDashStyle = value; 
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gibt den Cursor zurück oder legt ihn fest, der angezeigt wird, wenn sich der Mauszeiger über einen bestimmten Bereich befindet.
		/// </summary>
		[Browsable(true),
			Description("Bestimmt den Cursor, der angezeigt wird, wenn sich der Mauszeiger über der Zelle befindet."),
			DefaultValue("Cursors.Default")] public Cursor Cursor
		{
			get { return vCursor; }
			set
			{
				if (vCursor != null) 
				{
					vCursor = Cursors.Default;
				}
				if (value != null) vCursor = value;
			}
		}

		[Category("Appearance"),
			Description("Bestimmt die Richtung des Farbverlaufs der Zellen der Zeile."),
			DefaultValue(eGradientMode.None)] public eGradientMode FixedGradientMode
		{
			get { return vFixedGradientMode; }
			set
			{
				if (value != vFixedGradientMode)
				{
					vFixedGradientMode = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Bestimmt die Schriftart der Zelle zur Anzeige von Text.
		/// </summary>
		[Description("Bestimmt die Schriftart der Zelle zur Anzeige von Text.")]
		public Font Font
		{
			get { return vFont; }
			set 
			{
				if (vFont != null) 
				{
					vFont.Dispose();
					vFont = null;
				}
				if (value != null) vFont = (Font) value.Clone();
				ResetText();
				Invalidate();
			}
		}
		/// <summary>
		/// Setzt die Schriftart der Zelle auf die Schriftart des Elternobjekts zurück.
		/// </summary>
		public void ResetFont()
		{
			this.Font = null;
		}

		#region CellFrameType

		/// <summary>
		/// Bestimmt die Rahmenart der Zellen
		/// </summary>
		[Category("Appearance"),
		Description("Bestimmt die Rahmenart der Zellen"),
		DefaultValue(eCellFrameType.None)]
		public eCellBorderSide CellBorderSide
		{
			get { return vCellBorderSide; }
			set { if (value != vCellBorderSide) { vCellBorderSide = value; Invalidate(); } }
		}

		/// <summary>
		/// Bestimmt die Rahmenart der Zellen
		/// </summary>
		public virtual void ResetCellFrameType()
		{
			CellBorderSide = eCellBorderSide.None;
		}

		#endregion

		/// <summary>
		/// Stellt die in der Zelle anzuzeigende Bitmap dar.
		/// </summary>
		public Bitmap Image
		{
			get { return vImage; }
			set
			{
				if (vImage != null) vImage.Dispose();
				if (value == null) vImage = value;
				else vImage = (Bitmap) value.Clone();
				Invalidate();
			}
		}

		/// <summary>
		/// Stellt die in der Zelle anzuzeigende Bitmap dar.
		/// </summary>
		public void ResetImage()
		{
			Image = null;
		}

		/// <summary>
		/// Bitmap einer Zelle horizontal ausrichten
		/// </summary>
		public eContentAlign ImageAlignHorz
		{
			get { return vImageAlignHorz; }
			set
			{
				if (vImageAlignHorz != value)
				{
					vImageAlignHorz = value;
					ResetText();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Bitmap einer Zelle vertikal ausrichten
		/// </summary>
		public eContentAlign ImageAlignVert
		{
			get { return vImageAlignVert; }
			set
			{
				if (vImageAlignVert != value)
				{
					vImageAlignVert = value;
					Invalidate();
				}
			}
		}


		[Browsable(false)]
		public bool Focused
		{
			get
			{
				Point focusPoint = vRow._Grid.FocusCell;
				return (focusPoint.X == vCol.Index) &&
					(focusPoint.Y == vRow.Index);
			}
		}

		[Description("Bestimmt das Format zur Anzeige des Wertes der Zelle.")]
		public string FormatString
		{
			get { return vFormatString; }
			set
			{
				if (value != vFormatString)
				{
					vFormatString = value;
					ResetText();
					Invalidate();
				}
			}
		}

		[Description("Bestimmt die Abstände vom Zellenrahmen zum Inhalt.")]
		public GridCellPadding CellPadding { get { return vCellPadding; } }

		public virtual string Name
		{
			get { return vName;}
			set
			{
				if (value != vName)
				{
					if (vName != null && vName != "") vRow.vGrid.vCellKeyList.Remove(vName);
					vName = value;
					if (vName != null && vName != "") vRow.vGrid.vCellKeyList.Add(vName, this);
				}
			}
		}

		
		internal GridRow Row
		{
			get{ return vRow; }
		}

		public bool Selected
		{
			get { return (vSelectCount != 0); }
			set
			{
				bool old = Selected;
				if (value) vSelectCount ++;
				else if (vSelectCount > 0) vSelectCount --;

				
				if (Selected != old)
				{
					Grid grid = vRow._Grid;

					vRow.SelCellCount += vSelectCount > 0 ? 1 : -1;
					vCol.SelCellCount += vSelectCount > 0 ? 1 : -1;
					if (Selected) grid.Selection.AddSelection(vCol.Index, vRow.Index);
					for (int i = vCol.Index - 1; i < vCol.Index + 2; i++)
						for( int j = vRow.Index - 1; j < vRow.Index + 2; j++)
							if (i > 0 && i < grid.Cols.Count && j > 0 && j < grid.Rows.Count) grid[i, j].Invalidate();

					if (vCol.CellMerge)
					{
						GridCell parent = FindMergeVertParent();
						while (parent != null && parent.CanMerge(this))
						{
							if (parent.vSelectCount != vSelectCount)
							{
								parent.vSelectCount = vSelectCount;
								if (parent.Selected) grid.Selection.AddSelection(parent.Col.Index, parent.Row.Index);
								parent.Invalidate();
							}
							parent = parent.Row.Index == (grid.Rows.Count - 1) ? null : vCol[parent.Row.Index + 1];
						}
					}

					if (vRow.CellMerge)
					{
						GridCell parent = FindMergeHorzParent();
						while (parent != null && parent.CanMerge(this))
						{
							if (parent.vSelectCount != vSelectCount)
							{
								parent.vSelectCount = vSelectCount;
								if (parent.Selected) grid.Selection.AddSelection(parent.Col.Index, parent.Row.Index);
								parent.Invalidate();
								System.Diagnostics.Debug.WriteLine(DateTime.Now + " Cell " + parent.Col.Index + "," + parent.Row.Index + ": " + (Selected ? "Select" : "Not Selected"));
							}
							parent = parent.Col.Index == (grid.Cols.Count - 1) ? null : vRow[parent.Col.Index + 1];
						}
					}
				}
			}
		}

		[Description("Bestimmt die horizontale Ausrichtung von Text in der Zelle.")]
		public eContentAlign StringAlignHorz
		{
			get { return vStringAlignHorz; }
			set 
			{
				if (value != vStringAlignHorz)
				{
					vStringAlignHorz = value;
					this.ResetText();
					Invalidate();
				}
			}
		}

		[Description("Bestimmt die vertikale Ausrichtung von Text in der Zelle.")]
		public eContentAlign StringAlignVert
		{ 
			get { return vStringAlignVert; }
			set 
			{ 
				if (value != vStringAlignVert)
				{
					vStringAlignVert = value; 
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Bestimmt wie text gezeichnet wird, wenn er über den Rand hinausgeht.
		/// </summary>
		[Description("Bestimmt, wie gezeichneter Text verkürzt wird, wenn er über die Ränder der Zelle hinausreicht."),
			Category("Appearance"),
			DefaultValue(StringTrimming.None)]
		public StringTrimming StringTrimming
		{
			get { return vStringTrimming; }
			set
			{
				if (value != vStringTrimming)
				{
					vStringTrimming = value;
					this.ResetText();
					Invalidate();
				}
			}
		}

		[Description("Benutzerdefinierte Daten"),
		DefaultValue(null)]
		public object Tag
		{
			get { return vTag; }
			set { vTag = value; }
		}

		[Browsable(false)]
		public string Text
		{
			get
			{
				if (vText == null || vCol.AutoNumber) TextRefresh();
				return vText;
			}
		}

		internal void ResetText()
		{
			vTextMeasure = SizeF.Empty;
			vText = null;
			if (vCol.vControlDisplayInfo != null) vControlClipRect = Rectangle.Empty;
		}

		/// <summary>
		/// Bestimmt den Text für die ToolTip-Anzeige
		/// </summary>
		[Category("Appearance"),
		DefaultValue(null),
		Description("Bestimmt den Text für die ToolTip-Anzeige der Zelle.")]
		public string ToolTipText
		{
			get { return vToolTipText; }
			set { vToolTipText = value; }
		}

		/// <summary>
		/// Dient zur Angabe des Zellenmodus; Enthält den Textinhalt der Zelle
		/// </summary>
		[Browsable(true),
		DefaultValue(null),
		Description("Wert der Zelle")]
		public object Value
		{
			get { return vValue; }
			set 
			{
				if (vValue != value)
				{
					object old = vValue;
					vValue = value;
					ResetText();
					if(vRow !=null && vCol != null && vRow._Grid != null)
					{
						Grid grid = vRow._Grid;
						grid.PerformValueChanged(vCol.Column, vRow.Row, old);
					}
					Invalidate();
				}
			}
		}

		#endregion

		#region Colors

		/// <summary>
		/// Bestimmt die Standardhintergrundfarbe des Grid.
		/// </summary>
		[Description("Bestimmt die Hintergrundfarbe der Zelle."),
			Category("Color")] public Color BackColorCell
		{
			get { return vBackColorCell; }
			set
			{
				if (value != vBackColorCell)
				{
					vBackColorCell = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Standardhintergrundfarbe auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetBackColorCell()
		{
			this.BackColorCell = Color.Empty;
		}

		/// <summary>
		/// Bestimmt die Standardhintergrundfarbe des zweiten Verlaufs.
		/// </summary>
		[Description("Bestimmt die zweite Hintergrundfarbe der Zellen für den Farbverlauf."),
			Category("Color")] public Color BackColorCellGradient
		{
			get { return vBackColorCellGradient; }
			set
			{
				if (value != vBackColorCellGradient)
				{
					vBackColorCellGradient = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die zweite Hintergrundfarbe der Zellen auf den Standardwert zurück.
		/// </summary>
		public void ResetBackColorCellGradient()
		{
			BackColorCellGradient = Color.Empty;
		}
		/// <summary>
		/// Fragt ab, ob BackColorCellGradient einen anderen Wert als den Standardwert hat.
		/// </summary>
		public bool ShouldSerializeBackColorCellGradient()
		{
			return (vBackColorCellGradient != Color.Empty);
		}

		/// <summary>
		/// Bestimmt die Standardvordergrundfarbe des Grid.
		/// </summary>
		[Description("Bestimmt die Vordergrundfarbe (Textfarbe) der Zelle."),
			Category("Color")]
		public Color ForeColorCell
		{
			get { return vForeColorCell; }
			set
			{
				if (value != vForeColorCell)
				{
					vForeColorCell = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Standardvordergrundfarbe des Grid auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetForeColorCell()
		{
			this.ForeColorCell = Color.Empty;
		}

		/// <summary>
		/// Bestimmt die Standardhintergrundfarbe für fixierte des Grid.
		/// </summary>
		[Description("Bestimmt die Hintergrundfarbe der fixierten Zelle."),
			Category("Color")]
		public Color BackColorFixed
		{
			get { return vBackColorFixed; }
			set
			{
				if (value != vBackColorFixed)
				{
					vBackColorFixed = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Standardhintergrundfarbe für fixierte des Grid auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetBackColorFixed()
		{
			this.BackColorFixed = Color.Empty;
		}

		/// <summary>
		/// Bestimmt die Standardhintergrundfarbe für fixierte des zweiten Verlaufs.
		/// </summary>
		[Description("Bestimmt die zweite Hintergrundfarbe der fixierten Zellen für den Farbverlauf."),
			Category("Color")] public Color BackColorFixedGradient
		{
			get { return vBackColorFixedGradient; }
			set
			{
				if (value != vBackColorFixedGradient)
				{
					vBackColorFixedGradient = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die zweite Hintergrundfarbe der fixierten Zellen auf den Standardwert zurück.
		/// </summary>
		public void ResetBackColorFixedGradient()
		{
			BackColorFixedGradient = Color.Empty;
		}
		/// <summary>
		/// Fragt ab, ob BackColorFixedGradient einen anderen Wert als den Standardwert hat.
		/// </summary>
		public bool ShouldSerializeBackColorFixedGradient()
		{
			return (vBackColorFixedGradient != Color.Empty);
		}

		/// <summary>
		/// Bestimmt die Standardvordergrundfarbe für fixierte des Grid.
		/// </summary>
		[Description("Bestimmt die Vordergrundfarbe (Textfarbe) der fixierten Zelle."),
			Category("Color")] public Color ForeColorFixed
		{
			get { return vForeColorFixed; }
			set
			{
				if (value != vForeColorFixed)
				{
					vForeColorFixed = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Standardvordergrundfarbe für fixierte des Grid auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetForeColorFixed()
		{
			this.ForeColorFixed = Color.Empty;
		}

		/// <summary>
		/// Bestimmt die Hintergrundfarbe der fokusierten Zelle (keine Zeilen-Nummer-Spalte).
		/// </summary>
		[Category("Color"),
			Description("Bestimmt die Hintergrundgrundfarbe der fokusierten Zelle.")]
		public Color BackColorFocus
		{
			get { return vBackColorFocus; }
			set
			{
				if (vBackColorFocus != value)
				{
					vBackColorFocus = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Hintergrundfarbe der fokusierten Zelle auf den Standardwert zurück.
		/// </summary>
		public void ResetBackColorFocus()
		{
			BackColorFocus = Color.Empty;
		}
		/// <summary>
		/// Bestimmt die Textfarbe der fokusierten Zelle (keine Zeilen-Nummer-Spalte).
		/// </summary>
		[Category("Color"),
			Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der fokusierten Zelle.")]
		public Color ForeColorFocus
		{
			get { return vForeColorFocus; }
			set
			{
				if (vForeColorFocus != value)
				{
					vForeColorFocus = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Textfarbe der fokusierten Zelle auf den Standardwert zurück.
		/// </summary>
		public void ResetForeColorFocus()
		{
			ForeColorFocus = Color.Empty;
		}

		[Category("Color"),
			Description("Bestimmt die Hintergrundgrundfarbe der Zelle in der Zeile unter dem Mauszeiger.")]
		public Color BackColorHover
		{
			get { return vBackColorHover; }
			set
			{
				if (vBackColorHover != value)
				{
					vBackColorHover = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Hintergrundfarbe der Zelle in der Zeile unter dem Mauszeiger auf den Standardwert zurück.
		/// </summary>
		public void ResetBackColorHover()
		{
			BackColorHover = SystemColors.Highlight;
		}
		/// <summary>
		/// Fragt ab, ob BackColorHover einen anderen Wert als den Standardwert hat.
		/// </summary>
		public bool ShouldSerializeBackColorHover()
		{
			return vBackColorHover != SystemColors.Highlight;
		}

		[Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der Zelle unter dem Mauszeiger."), 
		Category("Color")]
		public Color ForeColorHover
		{
			get { return vForeColorHover; }
			set
			{
				if (vForeColorHover != value)
				{
					vForeColorHover = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Textfarbe der Zelle in der Zeile unter dem Mauszeiger auf den Standardwert zurück.
		/// </summary>
		public void ResetForeColorHover()
		{
			ForeColorHover = Color.Empty;
		}

		public bool ShouldSerializeForeColorHover()
		{
			return vForeColorHover != Color.Empty;
		}

		/// <summary>
		/// Bestimmt die Standardhintergrundfarbe des Grid.
		/// </summary>
		[Category("Color"),
			Description("Bestimmt die Hintergrundgrundfarbe der markierten Zelle.")]
		public Color BackColorHighlight
		{
			get { return vBackColorHighlight; }
			set
			{
				if (value != vBackColorHighlight)
				{
					vBackColorHighlight = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Standardhintergrundfarbe des Grid auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetBackColorHighlight()
		{
			BackColorHighlight = Color.Empty;
		}

		/// <summary>
		/// Bestimmt die Standardvordergrundfarbe des Grid.
		/// </summary>
		[Category("Color"),
			Description("Bestimmt die Vordergrundgrundfarbe (Textfarbe) der markierten Zelle.")]
		public Color ForeColorHighlight
		{
			get { return vForeColorHighlight; }
			set
			{
				if (value != vForeColorHighlight)
				{
					vForeColorHighlight = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Setzt die Standardvordergrundfarbe des Grid auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetForeColorHighlight()
		{
			ForeColorHighlight = Color.Empty;
		}

		/// <summary>
		/// Setzt die Farbe der Linien für die Strukturansicht fest.
		/// </summary>
		[Category("Color"),
			Description("Bestimmt die Farbe der Linien für die Strukturansicht in der Zelle.")]
		public Color OutlineColor
		{
			get { return vOutlineColor;	}
			set 
			{ 
				if (vOutlineColor != value)
				{
					vOutlineColor = value; 
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Setzt die Standardfarbe der Rahmen auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetOutlineColor()
		{
			OutlineColor = Color.Empty;
		}

		/// <summary>
		/// Bestimmt die Standardfarbe der Rahmen für die Zellen.
		/// </summary>
		[Category("Color"),
		Description("Bestimmt die Farbe der Rahmen für die Zelle")]
		public Color CellFrameColor
		{
			get { return vCellFrameColor; }
			set
			{
				if (vCellFrameColor != value)
				{
					vCellFrameColor = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Setzt die Standardfarbe der Rahmen der Zelle auf die Farbe der Elternobjekte zurück.
		/// </summary>
		public void ResetCellFrameColor()
		{
			CellFrameColor = Color.Empty;
		}
		#endregion

		#endregion

		#endregion

		#region Public methods

		public void Invalidate()
		{
			int col, row, colCount, rowCount;
			Grid grid = vRow._Grid;
			if (grid.vDisposing) return;

			row = vRow.Index;
			col = vCol.Index;
			colCount = grid.Cols.Count;
			rowCount = grid.Rows.Count;

			grid._InvalidateCell(col, row); 
			if (grid.CellSpan) vRow.Invalidate();
			if (vRow.CellMerge)
			{
				while (--col >= 0 && (!grid.Cols[col].Fixed && CanMerge(grid[col, row])));
				while (++col < colCount && CanMerge(grid[col, row]))
					grid._InvalidateCell(col, row);
			}

			if (vCol.CellMerge)
			{
				col = vCol.Index;
				while (--row >= 0 && (!grid.Rows[row].Fixed && CanMerge(grid[col, row])));
				while (++row < rowCount && CanMerge(grid[col, row]))
					grid._InvalidateCell(col, row);
			}
		}

		#endregion

		#region painting and drawing helper routines

		internal void _Paint(Graphics gfx, int x, int y, Rectangle clpRct, bool alpha)
		{
			if (vRow.Visible && vCol.Visible)
			{	
				Grid grid = vRow._Grid;
				int width = vCol.Width;
				int height = vRow.Height;
				int innerX, innerY, innerWidth, innerHeight;
				Point cellpoint = new Point(vCol.Index, vRow.Index);
				bool focus = cellpoint.Equals(grid.FocusCell) && !(vCol.Fixed || vRow.Fixed);
				bool containsMouse = (_BackColorHover != Color.Empty || _ForeColorHover != Color.Empty);
				int mouseCol, mouseRow;
				bool selected = (vSelectCount > 0 && !(vCol.Fixed || vRow.Fixed));
				Color backColor = vCol.Fixed || vRow.Fixed ? _BackColorFixed : _BackColorCell;
				Color foreColor = vCol.Fixed || vRow.Fixed ? _ForeColorFixed : _ForeColorCell;
				Color gradientColor = vCol.Fixed || vRow.Fixed ? _BackColorFixedGradient : _BackColorCellGradient;
				eGradientMode gMode = vCol.Fixed || vRow.Fixed ? _FixedGradientMode : _CellGradientMode;
				SolidBrush aBrsh, bBrsh;
				GridCellPadding cellPadding;
				ControlDisplayInfo cDspInfo = _ControlDisplayInfo;

				#region Merging

				#region Horizontal

				if (vRow.CellMerge)
				{
					if (Text != string.Empty && vCol.Index > 0)
					{
						GridCell parent = FindMergeHorzParent();
						if (parent != null && parent != this)
						{
							int distance = vCol.PixelPos - parent.vCol.PixelPos;
							parent._Paint(gfx, x - distance, y, clpRct, alpha);
							return;
						}
					}
					width = DoMergeHorz(ref focus);
				}

				#endregion

				#region Vertical

				if (vCol.CellMerge)
				{
					if (Text != string.Empty && vRow.Index > 0)
					{
						GridCell parent = FindMergeVertParent();
						if (parent != null && parent != this)
						{
							int distance = vRow.PixelPos - parent.vRow.PixelPos;
							parent._Paint(gfx, x, y - distance, clpRct, alpha);
							return;
						}
					}
					height = DoMergeVert(ref focus);
				}

				#endregion

				#endregion

				#region Spanning

				if (grid.CellSpan)
				{
					if (vCellSpan != null) // minicell
					{
						int distance = vCellSpan.vCol.PixelPos - vCol.PixelPos;
						vCellSpan._Paint(gfx, x + distance, y, clpRct, alpha);
						return;
					}
					foreach (GridCell span in vCellSpanList) // parentcell
					{
						if (span.vCol.PixelPos < vCol.PixelPos) x -= span.vCol.Width; // get correct x-tangent
						width += span.vCol.Width; // summarize width
					}
					if (!focus) // focus if minicell is focused
						foreach (GridCell span in vCellSpanList)
							if (span.Focused) focus = true;
				}

				#endregion

				#region Inner Rectangle and colors

				if (!grid.Focused && grid.HideSelection == eHighlight.Focused) focus = false;
				if (grid.HideSelection == eHighlight.Always) focus = false;

				cellPadding = _CellPadding;
				innerX = x + cellPadding.Left;
				innerY = y + cellPadding.Top;
				innerWidth = width - cellPadding.Left - cellPadding.Right;
				innerHeight = height - cellPadding.Top - cellPadding.Bottom;
				{
					if (focus && grid.FocusCellDraw == eFocusCellDraw.Color)
					{
						backColor = _BackColorFocus;
						foreColor = _ForeColorFocus;
					}
					if (containsMouse && Control.MouseButtons == MouseButtons.None)
					{
						Point posCursor = grid.PointToClient(Control.MousePosition);
						bool mouseOnCell = grid.MouseToCell(posCursor.X, posCursor.Y,
							out mouseCol, out mouseRow);
					
						if (vCol.Index == mouseCol &&
							vRow.Index == mouseRow &&
							!(vCol.Fixed || vRow.Fixed))
						{
							if (_BackColorHover != Color.Empty) backColor = _BackColorHover;
							if (_ForeColorHover != Color.Empty) foreColor = _ForeColorHover;
						}
					}

					if (selected)
					{
						if (grid.HideSelection == eHighlight.None ||
							grid.HideSelection == eHighlight.Focused && grid.Focused)
						{
							backColor = _BackColorHighlight;
							foreColor = _ForeColorHighlight;
						}
					}

					bBrsh = new SolidBrush(foreColor);
					aBrsh = new SolidBrush(backColor);
					if (alpha)
					{
						aBrsh.Color = Color.FromArgb(160, aBrsh.Color.R & 211, aBrsh.Color.G & 211, aBrsh.Color.B & 211);
						gfx.FillRectangle(aBrsh, x, y, width, height);
					}
					else if (gradientColor == Color.Empty || gMode == eGradientMode.None)
					{
						gfx.FillRectangle(aBrsh, x, y, width, height);
					}
					else _PaintGradient(gfx, x, y, width, height, gMode, backColor, gradientColor, aBrsh);
				}
				#region Cell Outline

				System.Drawing.Point lineOffset = _PaintCellFrame(gfx, x, y, width - 1, height - 1);
				innerWidth -= lineOffset.X;
				innerHeight -= lineOffset.Y;

				#endregion

				if (focus && grid.FocusCellDraw == eFocusCellDraw.Color)
				{
					PaintCellFocus(gfx, x, y, width - 1, height - 1);
					_PaintCellFrame(gfx, x, y, width - 1, height - 1);
				}

				if(!(vCol.Fixed || vRow.Fixed)) if (vCol.OutlineMode || vRow.OutlineMode)
				{
					Point offset = PaintOutline(gfx, x, y, innerX, innerY);
					innerX += offset.X;
					innerWidth -= offset.X;
					innerY += offset.Y;
					innerHeight -= offset.Y;
				}

				if (innerWidth > 0 && innerHeight > 0)
				{

					#region draw edit control

					if (cDspInfo != null && !(vCol.Fixed || vRow.Fixed))
					{
						Control focusCtrl = grid.vCurrFocusControl;
						if (focusCtrl == null || (focusCtrl != null && focusCtrl.Tag != this))
							PaintControl(gfx, cDspInfo, aBrsh, clpRct, innerX, innerY, innerWidth, innerHeight);
					}

					#endregion

					PaintCellImage(gfx, innerX, innerY, innerWidth, innerHeight);
					if(!grid.Enabled) bBrsh.Color = SystemColors.GrayText;
					if (cDspInfo == null || (vCol.Fixed || vRow.Fixed))	PaintCellText(gfx, bBrsh, innerX, innerY, innerWidth, innerHeight);
				}

				bBrsh.Dispose();
				aBrsh.Dispose();

				if (focus && grid.FocusCellDraw != eFocusCellDraw.Color)
					PaintCellFocus(gfx, x, y, width - 1, height - 1);

				#endregion
			}
		}

		internal void PaintControl(Graphics gfx, ControlDisplayInfo ctrlInfo, SolidBrush brsh, Rectangle clpRct, int x, int y, int w, int h)
		{
			Grid grid = vRow._Grid;
			int cWidth = grid.ColsWidthFixed;
			int cHeight = grid.RowsHeightFixed;
			int xOffset = grid.Offset.X;
			int yOffset = grid.Offset.Y;
			Rectangle ctrlRct;
			Rectangle gridRct = grid.ClientRectangle;
			Rectangle rctIntersect, rctVisible, rctUnion;
			Bitmap ctrlBitmap = null;
			
			ctrlRct = new Rectangle(x, y, w, h);
			gridRct.Offset(cWidth + xOffset, cHeight + yOffset);
			gridRct.Width -= cWidth;
			gridRct.Height -= cHeight;
				
			rctIntersect = Rectangle.Intersect(gridRct, ctrlRct);
			rctVisible = Rectangle.Intersect(clpRct, rctIntersect);


			if (rctVisible.Width > 0 && rctVisible.Height > 0)
			{
				if (vCtrlBitmapWeakReference == null) vCtrlBitmapWeakReference = new WeakReference(null);
				else ctrlBitmap = (Bitmap) vCtrlBitmapWeakReference.Target;

				if (ctrlBitmap != null) // look if bitmap occours in GC is rescaled
				{
					int xdpi, ydpi;

					xdpi = (int) (gfx.DpiX * ctrlBitmap.Width / ctrlBitmap.HorizontalResolution);
					ydpi = (int) (gfx.DpiY * ctrlBitmap.Height / ctrlBitmap.VerticalResolution);

					if (rctVisible.Width != xdpi || rctVisible.Height != ydpi)
					{
						ctrlBitmap.Dispose();
						ctrlBitmap = null;
					}
				}

				if (ctrlBitmap == null)
				{
					ctrlBitmap = new Bitmap(rctVisible.Width, rctVisible.Height, gfx);
					vControlClipRect = Rectangle.Empty; // for redraw bitmap to intersect current draw cut
				}
				if (ctrlBitmap != vCtrlBitmapWeakReference.Target) vCtrlBitmapWeakReference.Target = ctrlBitmap;

				rctUnion = Rectangle.Union(vControlClipRect, rctVisible);
				if (vControlClipRect.Size != rctUnion.Size)
				{
					#region Create new picturebox rasterize image
					ContainerControl dockCtrl = ctrlInfo.DockCtrl;
					ContainerControl cellCtrl = ctrlInfo.CellCtrl;
					Graphics ctrlGfx;

					cellCtrl.Bounds = rctVisible;
					dockCtrl.Bounds = new Rectangle(0, 0, w, h);
					// Locate dock (ctrl-container)
					if (ctrlRct.Left < rctVisible.Left) dockCtrl.Left = ctrlRct.Left - rctVisible.Left;
					if (ctrlRct.Top < rctVisible.Top) dockCtrl.Top = ctrlRct.Top - rctVisible.Top;

					ctrlGfx = Graphics.FromImage(ctrlBitmap);
					ctrlGfx.Clear(brsh.Color);

					IntPtr gBm = ctrlGfx.GetHdc();
					IntPtr cDC = Win32.GetDC(cellCtrl.Handle);

					if (ctrlInfo.PropInfo != null) ctrlInfo.SetValue(Value);

					grid.vTmpCtrlPaint = true; // Mono zeichnet das Grid beim Verstecken des Controls sofort neu
					cellCtrl.Visible = true;
					cellCtrl.Refresh();
					Win32.BitBlt(gBm, 0, 0, rctIntersect.Width, rctIntersect.Height, cDC, 0, 0, Win32.TernaryRasterOperations.SRCCOPY);
					cellCtrl.Visible = false;
					grid.vTmpCtrlPaint = false;

					Invalidate();

					ctrlGfx.ReleaseHdc(gBm);
					Win32.ReleaseDC(cellCtrl.Handle, cDC);
					ctrlGfx.Dispose();
					vControlClipRect = rctUnion;
					#endregion
				}
			}
			if (ctrlBitmap != null) gfx.DrawImage(ctrlBitmap, rctVisible.X, rctVisible.Y);
		}

		private void PaintCellImage(Graphics gfx, int x, int y, int w, int h)
		{
			Grid grid = vRow._Grid;
			bool isSortingMode = vRow.Fixed && vCol.SortDirection != eSortDirection.None;
			
			if (isSortingMode) 
				isSortingMode &= (grid.FixedColType & eFixedColType.Sortable) == eFixedColType.Sortable;

			if (vImage != null || isSortingMode)
			{
				Rectangle cPos;
				int cX = 0, cY = 0, iWidth, iHeight;
				Image img = vImage;
				eContentAlign imgAlignHorz = _ImageAlignHorz;
				eContentAlign imgAlignVert = _ImageAlignVert;

				if (isSortingMode)
				{
					if (vCol.SortDirection == eSortDirection.Ascending)
						img = grid.vSortUpImage;
					else if (vCol.SortDirection == eSortDirection.Descending)
						img = grid.vSortDownImage;
					imgAlignHorz = eContentAlign.Far;
					if (_StringAlignHorz == eContentAlign.Far) imgAlignHorz = eContentAlign.Near;
				}

				// Mono: Bitmaps aus dem Speicher haben 0 dpi, wie Windows' Bildschirm-dpi ungestreckt zeichnen
				iWidth = img.HorizontalResolution > 0 ? (int) (gfx.DpiX * img.Size.Width / img.HorizontalResolution) : img.Width;
				iHeight = img.VerticalResolution > 0 ? (int) (gfx.DpiY * img.Size.Height / img.VerticalResolution) : img.Height;

				cPos = new Rectangle(0, 0, Math.Min(w, iWidth), Math.Min(h, iHeight));

				switch (imgAlignHorz)
				{
					case eContentAlign.Near:
					case eContentAlign.None:
					case eContentAlign.Default:
						break;
					case eContentAlign.Center:
						cX = (w - cPos.Width) / 2;
						break;
					case eContentAlign.Far:
						cX = w - cPos.Width;
						break;
				}
				switch (imgAlignVert)
				{
					case eContentAlign.Near:
					case eContentAlign.None:
					case eContentAlign.Default:
						break;
					case eContentAlign.Center:
						cY = (h - cPos.Height) / 2;
						break;
					case eContentAlign.Far:
						cY = h - cPos.Height;
						break;
				}
				if (cX < 0) cX = 0;
				if (cY < 0) cY = 0;

				gfx.DrawImage(img, x + cX, y + cY, cPos, GraphicsUnit.Pixel);
			}
		}

		private void PaintCellText(Graphics gfx, Brush fBrsh, int x, int y, int w, int h)
		{
			StringFormat strFmt = new StringFormat();
			Rectangle cPos;
			eContentAlign alignVert;
			string display = Text;
			float[] tabStopOffset = new float[1];
			Font cFont = _Font;
			
			cPos = new Rectangle(x, y, w, h);
			
			strFmt.Alignment = _StringAlignHorzByValue;
			tabStopOffset[0] = gfx.MeasureString(" ", cFont).Width * 13.5f;
			strFmt.SetTabStops(0, tabStopOffset);

			alignVert = _StringAlignVert;
			if (alignVert <= eContentAlign.Far) strFmt.LineAlignment = (StringAlignment) alignVert;
			else strFmt.LineAlignment = StringAlignment.Center;

			strFmt.Trimming = _StringTrimming;
			gfx.DrawString(	display, cFont, fBrsh, cPos, strFmt);

			strFmt.Dispose();
		}

		internal Point _PaintCellFrame(Graphics gfx, int x, int y, int w, int h)
		{
			eDashStyle frameStyle = _CellFrameDashStyle;
			int penWidth = vRow._Grid.CellFrameWidth;
			bool isFixedField = vRow.Fixed || vCol.Fixed;
			Pen cellPen = new System.Drawing.Pen(_CellFrameColor);
			Point lineOffset = Point.Empty;
			Grid grid = vRow._Grid;


			if (frameStyle == eDashStyle.None) cellPen.DashStyle = DashStyle.Solid;
			else cellPen.DashStyle = (DashStyle) frameStyle;

			if (this.vCellBorderSide == eCellBorderSide.None)
			{
				switch (isFixedField ? grid.FixedFrameType : grid.CellFrameType)
				{
					case eCellFrameType.None:
						break;
					case eCellFrameType.Flat:
						// borders
						for (int i = 0; i < penWidth; i++)
						{
							gfx.DrawLine(cellPen, x, y + h - i, x + w, y + h - i);
							gfx.DrawLine(cellPen, x + w - i, y, x + w - i, y + h);
						}
						lineOffset.X = penWidth;
						lineOffset.Y = penWidth;
						break;
					case eCellFrameType.Horiz: // horiz, flat
						#region Horiz
						// border
						for (int i = 0; i < penWidth; i++)
						{
							gfx.DrawLine(cellPen, x, y + h - i, x + w, y + h - i);
						}
						lineOffset.X = 0;
						lineOffset.Y = penWidth;
						#endregion
						break;
					case eCellFrameType.Vert: // vert, flat
						#region Vert
						// border
						for (int i = 0; i < penWidth; i++)
						{
							gfx.DrawLine(cellPen, x + w - i, y, x + w - i, y + h);
						}
						lineOffset.X = penWidth;
						lineOffset.Y = 0;
						#endregion
						break;
					case eCellFrameType.Raised: // raised
						if (vCol.Fixed || vRow.Fixed)
						{
							int r = x + w - 1;
							int b = y + h - 1;
							Pen oPen = SystemPens.WindowFrame;
							Pen iPen = SystemPens.ControlLightLight;               
                
							lineOffset.X = 2;
							lineOffset.Y = 2;

							gfx.DrawLine(iPen, x, y, r, y);
							gfx.DrawLine(iPen, x, y, x, b);
							gfx.DrawLine(oPen, r, y, r, b);
							gfx.DrawLine(oPen, x, b, r, b);
						}
						else
						{
							for (int i = 0; i < penWidth; i++)
							{
								gfx.DrawLine(cellPen, x + w - i, y + 3, x + w - i, y + h);
								gfx.DrawLine(cellPen, x + 3, y + h - i, x + w, y + h - i);
							}
							lineOffset.X = penWidth;
							lineOffset.Y = penWidth;
						}
						break;
					case eCellFrameType.Inset: // inset
						if (vCol.Fixed || vRow.Fixed)
						{
							int r = x + w - 1;
							int b = y + h - 1;
							Pen oPen = SystemPens.WindowFrame;
							Pen iPen = SystemPens.ControlLightLight;
                
							lineOffset.X = 0;
							lineOffset.Y = 0;

							gfx.DrawLine(oPen, x, y, r, y);
							gfx.DrawLine(oPen, x, y, x, b);
							gfx.DrawLine(iPen, r, y, r, b);
							gfx.DrawLine(iPen, x, b, r, b);
						}
						else
						{
							for (int i = 0; i < penWidth; i++)
							{
								gfx.DrawLine(cellPen, x + i, y + h - 3, x + i, y);
								gfx.DrawLine(cellPen, x, y + i, x + w - 3, y + i);
							}
							lineOffset.X = 0;
							lineOffset.Y = 0;
						}
						break;
				}
			}
			else
			{
				for (int i = 0; i < penWidth; i++)
				{
					if ((vCellBorderSide & eCellBorderSide.Left) == eCellBorderSide.Left)
					{
						gfx.DrawLine(cellPen, x + i, y, x + i, y + h);
					}
					if ((vCellBorderSide & eCellBorderSide.Right) == eCellBorderSide.Right)
					{
						gfx.DrawLine(cellPen, x + w - i, y, x + w - i, y + h);
					}
					if ((vCellBorderSide & eCellBorderSide.Top) == eCellBorderSide.Top)
					{
						gfx.DrawLine(cellPen, x, y + i, x + w, y + i);
					}
					if ((vCellBorderSide & eCellBorderSide.Bottom) == eCellBorderSide.Bottom)
					{
						gfx.DrawLine(cellPen, x, y + h - i, x + w, y + h - i);
					}
				}
			}

			// at last paint selection
			if (!isFixedField && grid.SelectionDashStyle != eDashStyle.None)
			{
				int fixedCols = grid.FixedColCount;
				int fixedRows = grid.FixedRowCount;
				int rightCol = grid.Cols.Count - 1;
				int bottomRow = grid.Rows.Count - 1;
				int right, bottom;
				int col, row;

				right = x + w;
				bottom = y + h;
				col = vCol.Index;
				row = vRow.Index;

				cellPen.Color = grid.SelectionFrameColor;
				cellPen.DashStyle = (DashStyle) grid.SelectionDashStyle;

				if (Selected)
				{
					int lastWidth = grid.SelectionFrameWidth - 1;
					for (int i = 0; i < grid.SelectionFrameWidth; i++)
					{
						if (col == fixedCols || col > 0 && !grid[col - 1, row].Selected)
						{
							gfx.DrawLine(cellPen, x + i, y, x + i, bottom);
						}
						if (col == rightCol || col < rightCol && !grid[col + 1, row].Selected)
						{
							gfx.DrawLine(cellPen, right - i, y, right - i, bottom);
						}
						if (row == fixedRows || row > 0 && !grid[col, row - 1].Selected)
						{
							gfx.DrawLine(cellPen, x, y + i, right, y + i);
						}
						if (row == bottomRow || row < bottomRow && !grid[col, row + 1].Selected)
						{
							gfx.DrawLine(cellPen, x, bottom - i, right, bottom - i);
						}

						if (col > 0 && row > 0 && !grid[col - 1, row - 1].Selected)
						{
							gfx.DrawLine(cellPen, x + i, y, x + i, y + lastWidth);
						}
						if (col < rightCol && row > 0 && !grid[col + 1, row - 1].Selected)
						{
							gfx.DrawLine(cellPen, right - i, y, right - i, y + lastWidth);
						}
						if (col > 0 && row < bottomRow && !grid[col - 1, row + 1].Selected)
						{
							gfx.DrawLine(cellPen, x + i, bottom, x + i, bottom - lastWidth);
						}
						if (col < rightCol && row < bottomRow && !grid[col + 1, row + 1].Selected)
						{
							gfx.DrawLine(cellPen, right - i, bottom, right - i, bottom - lastWidth);
						}
					}
				}
			}

			cellPen.Dispose();
			return lineOffset;
		}

		private void PaintCellFocus(Graphics gfx, int x, int y, int wdth, int hght)
		{
			if (vRow._Grid.Focused && vRow._Grid.vCurrFocusControl == null)
			{
				Grid grid = vRow._Grid;
				Rectangle cellFcs = new Rectangle(x, y, wdth, hght);
				SolidBrush bBrsh;

				switch (grid.FocusCellDraw)
				{
					case eFocusCellDraw.None:
						return;
					case eFocusCellDraw.Light:
						ControlPaint.DrawFocusRectangle(gfx, cellFcs);
						return;
					case eFocusCellDraw.Medium:
						ControlPaint.DrawFocusRectangle(gfx, cellFcs);
						cellFcs.Inflate(-1, -1);
						ControlPaint.DrawFocusRectangle(gfx, cellFcs);
						return;
					case eFocusCellDraw.Heavy:
						ControlPaint.DrawFocusRectangle(gfx, cellFcs);
						cellFcs.Inflate(-1, -1);
						ControlPaint.DrawFocusRectangle(gfx, cellFcs);
						cellFcs.Inflate(-1, -1);
						ControlPaint.DrawFocusRectangle(gfx, cellFcs);
						return;
					case eFocusCellDraw.Color:
						break;
					default:
						return;
				}

				bBrsh = new SolidBrush(_BackColorFocus);
				gfx.FillRectangle(bBrsh, cellFcs);
				bBrsh.Dispose();
			}
		}

		internal int _PaintAlphaCol(Graphics gfx, int x, int y, Rectangle clpRct, int idx, int startX)
		{
			int idxNew, xOrg;
			Grid grid = vCol._Grid;
			GridColCollection cols = grid.Cols;
			GridCol col;
			Pen cellPen = new Pen(Color.Blue, 4);

			xOrg = cols[idx].PixelPos - grid.scrHorz.Value + (x - startX);
			_Paint(gfx, xOrg, y, clpRct, true);
			idxNew = cols.Search(x + grid.scrHorz.Value);
			if (idxNew < grid.FixedColCount) idxNew = grid.FixedColCount;
			col = cols[idxNew];
			if (x + grid.scrHorz.Value > col.PixelPos + col.Width / 2)
				if (idxNew < cols.Count - 1) col = cols[++idxNew];
				else col = cols[idxNew];
			x = col.PixelPos - grid.scrHorz.Value + 2;
			gfx.DrawLine(cellPen, x, y, x, y + grid.RowsHeightFixed - 1);
			cellPen.Dispose();
			return idxNew;
		}

		internal int _PaintAlphaRow(Graphics gfx, int x, int y, Rectangle clpRct, int idx, int startY)
		{
			int idxNew, yOrg;
			Grid grid = vCol._Grid;
			GridRowCollection rows = grid.Rows;
			GridRow row;
			Pen cellPen = new Pen(Color.Blue, 4);

			yOrg = rows[idx].PixelPos - grid.scrVert.Value + (y - startY);
			_Paint(gfx, x, yOrg, clpRct, true);
			idxNew = rows.Search(y + grid.scrVert.Value);
			if (idxNew < grid.FixedRowCount) idxNew = grid.FixedRowCount;
			row = rows[idxNew];
			if (y + grid.scrVert.Value > row.PixelPos + row.Height / 2)
				if (idxNew < rows.Count - 1) row = rows[++idxNew];
				else row = rows[idxNew];
			y = row.PixelPos - grid.scrVert.Value + 2;
			gfx.DrawLine(cellPen, x, y, x + grid.ColsWidthFixed - 1, y);
			cellPen.Dispose();
			return idxNew;
		}

		private Point PaintOutline(Graphics gfx, int x, int y, int mrgX, int mrgY)
		{
			eOutlineMode outlineMode;
			GridRow rowChild;
			GridCol colChild;
			int retX = 0, retY = 0;
			
			#region handle Row Outline

			if (vCol.OutlineMode)
			{
				GridOutlineRow rowOutline = vRow.Outline;
				outlineMode = eOutlineMode.Off;

				if(rowOutline.HasChild) outlineMode = eOutlineMode.Close; 
				if (vRow.Index < vRow._Grid.Rows.Count - 1)
				{
					rowChild = vRow._Grid.Rows[vRow.Index + 1];
					if (rowChild.Outline.Level > rowOutline.Level)
					{
                        outlineMode = rowChild.Visible ? eOutlineMode.Open : eOutlineMode.Close;
                    }
				}

				retX = DrawRowOutline(gfx, outlineMode, x, y, mrgX, mrgY);
			}

			#endregion

			#region handle Column Outline

			if (vRow.OutlineMode)
			{
				GridOutlineCol colOutline = vCol.Outline;
				outlineMode = eOutlineMode.Off;

				if(colOutline.HasChild) outlineMode = eOutlineMode.Close; 
				if (vCol.Index < vCol._Grid.Cols.Count - 1)
				{
					colChild = vCol._Grid.Cols[vCol.Index + 1];
					if (colChild.Outline.Level > colOutline.Level)
					{
                        outlineMode = colChild.Visible ? eOutlineMode.Open : eOutlineMode.Close;
                    }
				}
				
				retY = DrawColOutline(gfx, outlineMode, x, y, mrgX, mrgY);
			}

			#endregion

			return new Point(retX, retY);
		}

		private int DrawRowOutline(Graphics gfx, eOutlineMode mode, int x, int y, int mrgX, int mrgY)
		{
			GridOutlineRow outline = vRow.Outline;
			Bitmap pic = _OutlinePicNone;
			if (mode == eOutlineMode.Open) pic = _OutlinePicOpen;
			else if (mode == eOutlineMode.Close) pic = _OutlinePicClose;

			vTmpOutlinePicSize = pic == null ? Point.Empty : new Point(pic.Width, pic.Height);
			DrawOutline(gfx, mode, pic, false, outline.Level, outline.NextRow != null, y, vRow.Height, mrgX, mrgY);
			return outline.Level * vRow._Grid.OutlineIndent + 10 + vTmpOutlinePicSize.X + 2;
		}

		private int DrawColOutline(Graphics gfx, eOutlineMode mode, int x, int y, int mrgX, int mrgY)
		{
			GridOutlineCol outline = vCol.Outline;
			Grid grid = vCol._Grid;
			Bitmap pic = outline.PictureNone != null ? outline.PictureNone : grid.OutlinePictureNone;
			if (mode == eOutlineMode.Open) pic = outline.PictureOpen != null ? outline.PictureOpen : grid.OutlinePictureOpen;
			else if (mode == eOutlineMode.Close) pic = outline.PictureClose != null ? outline.PictureClose : grid.OutlinePictureClose;

			DrawOutline(gfx, mode, pic, true, outline.Level, outline.NextColumn != null, x, vCol.Width, mrgY, mrgX);
			return outline.Level * grid.OutlineIndent + 10 + (pic == null ? 0 : pic.Height) + 2;
		}

		// Strukturlinien, +/- Kasten und Knotenbild; a entlang des Einzugs, b quer dazu (bei Spalten vertauscht)
		private void DrawOutline(Graphics gfx, eOutlineMode mode, Bitmap pic, bool colOutline, int level, bool hasNext, int cellB, int cellSize, int mrgA, int mrgB)
		{
			Grid grid = vRow._Grid;
			int boxA = mrgA + level * grid.OutlineIndent;
			int mid = mrgB + 5;
			Pen pen = new Pen(_OutlineColor);
			Pen boxPen = new Pen(_OutlineColor);
			SmoothingMode smoothing = gfx.SmoothingMode;

			if (_OutlineDashStyle != eDashStyle.None) pen.DashStyle = (DashStyle) _OutlineDashStyle;
			if (grid.OutlineSmooth) gfx.SmoothingMode = SmoothingMode.AntiAlias;

			if (level > 0)
			{
				int parentA = boxA - grid.OutlineIndent + 5;
				DrawOutlineLine(gfx, pen, colOutline, parentA, cellB, parentA, hasNext ? cellB + cellSize : mid);
				DrawOutlineLine(gfx, pen, colOutline, parentA, mid, boxA + (mode == eOutlineMode.Off ? 10 : 0), mid);
			}
			if (mode != eOutlineMode.Off)
			{
				int bx = colOutline ? mrgB : boxA;
				int by = colOutline ? boxA : mrgB;
				gfx.DrawRectangle(boxPen, bx, by, 9, 9);
				gfx.DrawLine(boxPen, bx + 2, by + 5, bx + 7, by + 5);
				if (mode == eOutlineMode.Close) gfx.DrawLine(boxPen, bx + 5, by + 2, bx + 5, by + 7);
			}
			if (pic != null)
			{
				if (colOutline) gfx.DrawImage(pic, mrgB, boxA + 11, pic.Width, pic.Height);
				else gfx.DrawImage(pic, boxA + 11, mrgB, pic.Width, pic.Height);
			}

			gfx.SmoothingMode = smoothing;
			pen.Dispose();
			boxPen.Dispose();
		}

		private void DrawOutlineLine(Graphics gfx, Pen pen, bool colOutline, int a1, int b1, int a2, int b2)
		{
			if (colOutline) gfx.DrawLine(pen, b1, a1, b2, a2);
			else gfx.DrawLine(pen, a1, b1, a2, b2);
		}

		internal void _PaintGradient(Graphics gfx, int x, int y, int w, int h, eGradientMode gMde, Color bColor, Color gColor, SolidBrush bBrsh)
		{
			Rectangle cellRect = new Rectangle(x, y, w, h);

			#if (DEBUG)
			if ((int) gMde < 0 || (int) gMde > 4)
				throw new ArgumentException("The specified LinearGradientMode was not valid.");
			#endif

			if (cellRect.Width > 0 && cellRect.Height > 0)
				if ((int) gMde >= 0 && (int) gMde <= 3)
				{
					LinearGradientBrush gBrsh;
					LinearGradientMode lMde = (LinearGradientMode) gMde;

					gBrsh = new LinearGradientBrush(cellRect, bColor, gColor, lMde);
					gBrsh.WrapMode = WrapMode.TileFlipXY;
					gfx.FillRectangle(gBrsh, cellRect);
					gBrsh.Dispose();
				}
				else
				{
					PathGradientBrush pgBrsh;
					GraphicsPath gp;
					
					if (gMde == eGradientMode.PathRectangle)
					{
						gp = new GraphicsPath();
						gp.AddRectangle(cellRect);
						pgBrsh = new PathGradientBrush(gp);
						pgBrsh.CenterPoint = new PointF(x + w / 3, y + h / 3);
						pgBrsh.CenterColor = gColor;
						pgBrsh.SurroundColors = new Color[] {bColor};
						gfx.FillRectangle(pgBrsh, cellRect);
						pgBrsh.Dispose();
						gp.Dispose();
					}
					else if (gMde == eGradientMode.PathEllipse)
					{
						gp = new GraphicsPath();
						gp.AddEllipse(x, y, w, h);
						pgBrsh = new PathGradientBrush(gp);
						pgBrsh.CenterPoint = new PointF(x + w / 3, y + h / 3);
						pgBrsh.CenterColor = gColor;
						pgBrsh.SurroundColors = new Color[] {bColor};
						gfx.FillRectangle(bBrsh, cellRect);
						gfx.FillRectangle(pgBrsh, cellRect);
						pgBrsh.Dispose();
						gp.Dispose();
					}
				}
		}

		#endregion

		#region Cellspan

		/// <summary>
		/// Listet alle Zellen auf die in den Bereich der Zelle einblenden.
		/// </summary>
		internal ArrayList CellSpanList
		{
			get
			{
				GridCell sel = ((vCellSpan == null) ? this : vCellSpan);
				return sel.vCellSpanList;
			}
		}

		/// <summary>
		/// Setzt eine Zelle als aktive Zelle des Cellspan
		/// </summary>
		private void SetSpan(GridCell child) 
		{
			if (child.vCellSpan != null) 
			{
				child.vCellSpan.vCellSpanList.Remove(child);
				child.vCellSpan.Invalidate();
			}
			if (vCellSpanList.IndexOf(child) == -1)
			{
				vCellSpanList.Add(child);
				child.vCellSpan = this;
			}
			this.Invalidate();
		}

		private void ResetSpan() 
		{
			this.Invalidate();
			foreach (GridCell span in vCellSpanList) span.vCellSpan = null;
			vCellSpanList.Clear();
		}

		/// <summary>
		/// Teile Zelle auf
		/// </summary>
		private void SplitSpan()
		{
			GridCell neighbor = null;
			if (this.Text != string.Empty) 
			{
				if (this.vCellSpan != null) 
				{
					neighbor = this.vCellSpan;
					neighbor.Invalidate();
					this.vCellSpan.vCellSpanList.Remove(this);
					this.vCellSpan = null;
					neighbor.SpanArea();
				}
				ResetSpan();
			} 
			else
			{
				StringAlignment alignHorz;
				Grid grid = vRow._Grid;
				int rID = vRow.Index;

				ResetSpan();

				// left neighbor
				if (vCol.Index > 0) 
				{
					neighbor = grid[vCol.Index - 1, rID];
					if (neighbor.vCellSpan != null) neighbor = neighbor.vCellSpan;
					else if (neighbor.Text == string.Empty) neighbor = null;
					if (neighbor != null)
					{
						alignHorz = neighbor._StringAlignHorzByValue;
						if (alignHorz == StringAlignment.Near || alignHorz == StringAlignment.Center) neighbor.SpanArea();
					}
				}
				// right neighbor
				if (vCol.Index < grid.Cols.Count - 1) 
				{
					neighbor = grid[vCol.Index + 1, rID];
					if (neighbor.vCellSpan != null) neighbor = neighbor.vCellSpan;
					else if (neighbor.Text == string.Empty) neighbor = null;
					if (neighbor != null)
					{
						alignHorz = neighbor._StringAlignHorzByValue;
						if (alignHorz == StringAlignment.Far || alignHorz == StringAlignment.Center) neighbor.SpanArea();
					}
				}
			}
		}

		/// <summary>
		/// Teilt die notwendige Fläche auf die die Zelle benötigt
		/// </summary>
		internal void SpanArea() 
		{
			Grid grid = vRow._Grid;
			GridCell span, spanRight;
			int spanWidth;
			int rID = vRow.Index;
			int colCount = grid.Cols.Count;
			int cID = vCol.Index;
			int sRowID = _CellSpanID;

			if (vTextMeasure == SizeF.Empty)
			{
				grid.CreateGfx();
				vTextMeasure = Size.Round(grid.vTmpGraphics.MeasureString(Text, _Font));
				vTextMeasure.Width += 1;
			}

			SplitSpan();

			GridCellPadding cellPadding = _CellPadding;
			spanWidth = vCol.Width - cellPadding.Left - cellPadding.Right;
			switch (_StringAlignHorzByValue)
			{
				case StringAlignment.Near:
					for (int i = cID + 1; i < colCount; i++) 
					{
						span = grid[i, rID];
						if (span.vCellSpan != null) break;
						else if (span.Text != string.Empty) break;
						else if (vTextMeasure.Width < spanWidth) break;
						else if (grid.Cols[i].Fixed != vCol.Fixed) break;
						else if (span._CellSpanID != sRowID) break;
						else if (!grid.Cols[i].Visible) break;
						SetSpan(span);
						spanWidth += grid.Cols[i].Width;
					}
					break;
				case StringAlignment.Far:
					for (int i = cID - 1; i > -1; i--) 
					{
						span = grid[i, rID];
						if (span.vCellSpan != null) break;
						else if (span.Text != string.Empty) break;
						else if (vTextMeasure.Width < spanWidth) break;
						else if (grid.Cols[i].Fixed != vCol.Fixed) break;
						else if (span._CellSpanID != sRowID) break;
						else if (!grid.Cols[i].Visible) break;
						SetSpan(span);
						spanWidth += grid.Cols[i].Width;
					}
					break;
				case StringAlignment.Center:
					for (int i = 1; (cID - i >= 0) && (cID + i < colCount); i++) 
					{
						span = grid[cID - i, rID];
						spanRight = grid[cID + i, rID];
						if (span.vCellSpan != null) break; //left
						else if (spanRight.vCellSpan != null ) break; //right
						else if (vTextMeasure.Width < spanWidth) break;
						else if (span.Text != string.Empty) break;//left
						else if (spanRight.Text != string.Empty) break; //right
						else if (span._CellSpanID != sRowID) break; //left
						else if (spanRight._CellSpanID != sRowID) break; //right
						else if (grid.Cols[cID - i].Fixed != vCol.Fixed) break;
						else if (grid.Cols[cID + i].Fixed != vCol.Fixed) break;
						else if (!grid.Cols[cID - i].Visible) break;
						else if (!grid.Cols[cID + i].Visible) break;
						SetSpan(span);
						SetSpan(spanRight);
						spanWidth += grid.Cols[cID - i].Width;
						spanWidth += grid.Cols[cID + i].Width;
					}
					break;
			}
		}

		/// <summary>
		/// prüft ob 2 Zellen verschmoltzen werden können.
		/// </summary>
		internal bool CanMerge(GridCell c)
		{
			if (c.Text != string.Empty &&
				c.Text == Text &&
				c.Col.Fixed == Col.Fixed && 
				c.Row.Fixed == Row.Fixed &&
				c.Col.Visible &&
				c.Row.Visible)
				return true;
			
			return false;
		}

		/// <summary>
		/// kann die Zelle in horizontaler Richtung mit einer Zelle verschmelzen (werden
		/// mehere Zellen in vertikaler Richtung gleich können sie nicht verschmolzen werden).
		/// </summary>
		internal bool CanMergeHorz(GridCell c)
		{
			Grid grid = Row._Grid;
			int rowCount = grid.Rows.Count;
			int rID = c.Row.Index;
			int cID = c.Col.Index;
			bool ret = CanMerge(c);

			if (ret && rID > 0) ret &= !CanMerge(grid[cID, rID - 1]);
			if (ret && rID < rowCount - 1) ret &= !CanMerge(grid[cID, rID + 1]);
			return ret;
		}

		/// <summary>
		/// sucht die Zelle der äusseren Verschmmelzung.
		/// </summary>
		private GridCell FindMergeHorzParent()
		{
			Grid grid = vRow._Grid;
			int rID = vRow.Index;
			int cID = vCol.Index;
			GridCell ret = this;

			while (++cID < grid.Cols.Count && CanMerge(grid[cID, rID]));
			while (--cID >= 0 && CanMerge(grid[cID, rID]))
			{
				if (grid.Cols[cID].CellMerge)
				{
					if (rID > 0 && CanMerge(grid[cID, rID - 1])) return null;
					if (rID < grid.Rows.Count - 1 && CanMerge(grid[cID, rID + 1])) return null;
				}
			}
			for (cID = vCol.Index - 1; cID >= 0; cID --)
				if (CanMerge(grid[cID, rID])) ret = grid[cID, rID];
				else break;

			return ret;
		}

		private GridCell FindMergeVertParent()
		{
			Grid grid = vRow._Grid;
			int cID = vCol.Index;
			GridCell ret = this;
			for (int i = vRow.Index - 1; i >= 0; i --)
				if (CanMerge(grid[cID, i])) ret = grid[cID, i];
				else break;
			return ret;
		}

		private int DoMergeHorz(ref bool focus)
		{
			Grid grid = vRow._Grid;
			int rID = vRow.Index;
			int cID = vCol.Index;
			int width = vCol.Width;
			int rCount = grid.Rows.Count;

			if (rID > 0 && CanMerge(grid[cID, rID -1])) return width;
			if (rID < rCount - 1 && CanMerge(grid[cID, rID + 1])) return width;

			while (++cID < grid.Cols.Count && CanMerge(grid[cID, rID]));
			while (--cID >= 0 && CanMerge(grid[cID, rID]))
			{
				if (cID != vCol.Index)
				{
					if (grid.Cols[cID].CellMerge && rID > 0 && CanMerge(grid[cID, rID -1])) {width = vCol.Width; break;}
					if (grid.Cols[cID].CellMerge && rID < grid.Rows.Count - 1 && CanMerge(grid[cID, rID + 1])) {width = vCol.Width; break;}
					if (!CanMerge(grid[cID, rID])) break;
					width += grid.Cols[cID].Width;
					focus |= grid[cID, rID].Focused;
				}
			}

			return width;
		}

		private int DoMergeVert(ref bool focus)
		{
			Grid grid = vRow._Grid;
			int cID = vCol.Index;
			int rCount = grid.Rows.Count;
			int height = vRow.Height;
			for (int i = vRow.Index + 1; i < rCount; i ++)
				if (CanMerge(grid[cID, i]))
				{
					height += grid.Rows[i].Height;
					focus |= grid[cID, i].Focused;
				}
				else break;

			return height;
		}
		#endregion
	}
}

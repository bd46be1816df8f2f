/*
 * A grid control derived from dalneVia.Grid that adds four columns and fifty rows, fixes the first
 * row and column, and fills every cell with a random string. The myValue property copies cell
 * values from another grid, and Text joins all cells into plain text.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using dalneVia ;

namespace grdDemo.frm {
	public class GridInGrid : dalneVia.Grid {

		/// <summary>
		/// Required designer method - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			//
			// GridInGrid
			//
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackColorCell = System.Drawing.SystemColors.Control;
			this.BackColorFixed = System.Drawing.SystemColors.ActiveCaptionText;
			this.BackColorFixedGradient = System.Drawing.Color.Gray;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ForeColorFixed = System.Drawing.Color.FromArgb(192, 255, 255);
			this.Name = "GridInGrid";
			this.Scrollbar = dalneVia.eScrollbar.Both;
			this.Size = new System.Drawing.Size(192, 184);
			this.ResumeLayout(false);
		}
		public GridInGrid() {
			InitializeComponent();
			// One Random is shared by every cell rather than created once per cell.
			Random randomNumber= new Random();
			this.AddCols(4);
			this.AddRows(50);
			this.Rows[0].Fixed = this.Cols[0].Fixed = true ;
			for ( int c = 0 ; c < this.Cols.Count ; c++ ) {
				for ( int r=0;r<this.Rows.Count;r++) this[c,r].Value = frmCtrlControl.RandomString(randomNumber, 20) ;
			}
		}
        public GridInGrid myValue {
            get {
                return this;
            }
            set {
				// The source grid must have at least as many columns and rows as this grid,
				// because each index here is read from it.
				for ( int c = 0 ; c < this.Cols.Count ; c++ ) {
					for ( int r=0;r<this.Rows.Count;r++) base[c, r].Value = value[c, r].Value;
				}
            }
        }

		public override string Text {
			get {
				string mem = "" ;
				for ( int r = 0 ; r < Rows.Count ; r++ ) {
					// Cells in a row are joined with no separator, and each row ends with NewLine,
					// so fifty rows give fifty lines.
					for ( int c = 0 ; c < Cols.Count ; c++ ) mem += base[c,r].Text ;
					mem += System.Environment.NewLine ;
				}
				return mem;
			}
			set {
				// Assigning Text stores nothing and only pauses an attached debugger.
				Debugger.Break();
			}
		}
	}
}

/*
 * Draws a button's caption as vertical text through an off-screen bitmap that covers the button
 * inset by 6 pixels on each side, and gives the button its own ToolTip component. Mouse down and
 * the space key set a pressed flag, and mouse up, key up and leaving clear it. OnPaint reads that
 * flag to shift the text. A disabled button gets a two-pass greyed caption instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace grdDemo.frm
{
	public class usrButtonVert : System.Windows.Forms.Button
	{
		/// <summary>
		/// Created in the constructor and released in Dispose; setting it to null there makes a
		/// second Dispose skip it.
		/// </summary>
		private System.Windows.Forms.ToolTip vToolTip;
		/// <summary>
		/// Pressed state, read only by OnPaint to offset the caption.
		/// </summary>
		private bool vClicked;

		public usrButtonVert()
		{
			vToolTip = new System.Windows.Forms.ToolTip();
			vToolTip.AutoPopDelay = 5000;
			vToolTip.InitialDelay = 300;
			vToolTip.ReshowDelay = 100;
			vToolTip.ShowAlways = true;
		}

		protected override void Dispose(bool disposing) {
			if (vToolTip != null) {
				vToolTip.Dispose() ;
				vToolTip = null ;
			}
			base.Dispose(disposing) ;
		}


		[Category("Behavior"), DefaultValue("")]
		public virtual string ToolTip {
			// The text is stored in the ToolTip component keyed by this button, not in a field of
			// its own.
			get { return vToolTip.GetToolTip(this) ; }
			set { vToolTip.SetToolTip(this, value) ; }
		}


		public override string Text {
			get { return base.Text ; }
			set { base.Text = value ; }
		}   

		protected override void OnMouseUp(MouseEventArgs mevent) {
			vClicked = false;
			base.OnMouseUp (mevent);
		}

		protected override void OnMouseDown(MouseEventArgs mevent) {
			this.vClicked = true;
			base.OnMouseDown (mevent);
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			// Only the space character marks the button pressed; other keys leave the flag as it
			// is.
			if(e.KeyChar==' ') this.vClicked = true;
			base.OnKeyPress (e);
		}

		protected override void OnKeyUp(KeyEventArgs e) {
			// Any key's release clears the flag, not only the space key's.
			this.vClicked = false;
			base.OnKeyUp (e);
		}

		protected override void OnLeave(EventArgs e) {
			this.vClicked = false;
			base.OnLeave (e);
		}

		protected override void OnPaint(PaintEventArgs e) {
			// Without this guard, 12 pixels or less would leave no room after the inset. For
			// example, a width of 12 minus 6 on each side gives a 0-wide bitmap, which the Bitmap
			// constructor rejects. Such buttons get only the base painting.
			if(( this.Width > 12 ) && 
				( this.Height > 12 )){
				
				Rectangle clipArea = this.DisplayRectangle;
				// Shrinks every side by 6. A 100×40 rectangle at (0,0) becomes 88×28 at (6,6), so
				// the button's border stays outside the bitmap.
				clipArea.Inflate(-6, -6);
				Bitmap buffer = new Bitmap(clipArea.Width, clipArea.Height);
				Graphics bufgraphics = Graphics.FromImage(buffer);
				SolidBrush textBrush = new SolidBrush(this.ForeColor);
				StringFormat strFormat = new StringFormat();
				// The base button face is painted first, and the bitmap drawn at the end then
				// covers its inner area, including the base caption.
				base.OnPaint (e);

				// All nine ContentAlignment values have a case, so both alignments of strFormat
				// are always set.
				switch(this.TextAlign) {
					case ContentAlignment.TopLeft : {
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Near;
					}break;
					case ContentAlignment.MiddleLeft : {
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Near;
					}break;
					case ContentAlignment.BottomLeft : {
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Near;
					}break;

					case ContentAlignment.TopCenter : {
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Center;
					}break;
					case ContentAlignment.MiddleCenter : {
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Center;
					}break;
					case ContentAlignment.BottomCenter : {
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Center;
					}break;

					case ContentAlignment.TopRight : {
						strFormat.LineAlignment = StringAlignment.Near;
						strFormat.Alignment = StringAlignment.Far;
					}break;
					case ContentAlignment.MiddleRight : {
						strFormat.LineAlignment = StringAlignment.Center;
						strFormat.Alignment = StringAlignment.Far;
					}break;
					case ContentAlignment.BottomRight : {
						strFormat.LineAlignment = StringAlignment.Far;
						strFormat.Alignment = StringAlignment.Far;
					}break;
				}

				strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical ;
				// A new bitmap starts transparent, so it is filled with the button colour before
				// drawing text.
				bufgraphics.Clear(this.BackColor); 

				if(!this.Enabled) {
					// Draws the text in the Window colour 1 pixel right and down, then in GrayText
					// at the origin, giving an engraved look.
					Rectangle disabledArea = new Rectangle(0, 0, clipArea.Width, clipArea.Height);
					disabledArea.Offset(1,1);
					textBrush.Color = SystemColors.Window;
					bufgraphics.DrawString(this.Text, this.Font,textBrush, disabledArea,strFormat);
					disabledArea.Offset(-1,-1);
					textBrush.Color = SystemColors.GrayText;
					bufgraphics.DrawString(this.Text, this.Font,textBrush, disabledArea,strFormat);
				}
				else {
					Rectangle shrinkedClipArea = new Rectangle(0, 0, clipArea.Width, clipArea.Height);
					// While pressed, the caption moves 2 pixels right and down.
					if(vClicked) shrinkedClipArea.Offset(2,2);
					bufgraphics.DrawString(this.Text, this.Font,textBrush, shrinkedClipArea,strFormat);
				}

				// Drawn unscaled at the inset corner, so the bitmap's pixels line up exactly with
				// clipArea.
				e.Graphics.DrawImageUnscaled(buffer, clipArea.Left, clipArea.Top);
				strFormat.Dispose();
				textBrush.Dispose();
				bufgraphics.Dispose();
				buffer.Dispose();
			}
			else base.OnPaint (e);
		}
	}
}

/*
 * Draws a button by hand: an optional caption strip above or below, a state frame around the rest,
 * and an image inset by a margin inside that frame. The mouse handlers set m_enState and
 * invalidate, and OnPaint hands each repaint to paintControlRegion, which reads that state with
 * the caption, direction, margin and image fields. Focus changes only invalidate, so the focus
 * rectangle appears or goes away on the next paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
    /// <summary>
    /// This control represents a button, if it is found that the default .NET control
    /// is not doing the job and you need your own custom button. This buttons directly
    /// supports images and text
    /// </summary>
	public class FlexButton : System.Windows.Forms.UserControl
	{
        #region Private vars
        /// <summary>
        /// Pen width passed to FuncLib.drawMenuRect for the Active and Pressed frames.
        /// </summary>
        private const float FLT_BORDERWIDTH = 1;

        private string          m_strCaption;
        private FlexButtonState m_enState;
        private System.Drawing.Color m_clrBorder;
        private System.Drawing.Image m_imgCaption;
        private CaptionDirection m_enDirection;
        private int m_intMargin;
        #endregion

        #region Public Props
        /// <summary>
        /// Defines the caption of the button, if Direction = none then this caption 
        /// does not show
        /// </summary>
        public string Caption
        {
            get { return m_strCaption; }
            set 
            {
                m_strCaption = value; 
                Invalidate();
            }
        }
        /// <summary>
        /// Defines the border color of the button when the button is active
        /// </summary>
        public Color ActiveBorderColor
        {
            get { return m_clrBorder; }
            set { m_clrBorder = value; }
        }
        /// <summary>
        /// This setter and ActiveBorderColor's do not invalidate, unlike Caption, Direction and
        /// Margin, so a new value shows only at the next repaint.
        /// </summary>
        public Image CaptionImage
        {
            get { return m_imgCaption;  }
            set { m_imgCaption = value;  }
        }
        public CaptionDirection Direction
        {
            get { return m_enDirection; }
            set 
            {
                m_enDirection = value; 
                Invalidate();
            }
        }
        /// <summary>
        /// Inset in pixels on each side of the image box; a box of 64 by 50 with Margin 4 draws the
        /// image into 56 by 42 at offset (4, 4).
        /// </summary>
        public int Margin
        {
            get { return m_intMargin; }
            set 
            {
                m_intMargin = value; 
                Invalidate();
            }
        }
        #endregion

        #region Paint
        /// <summary>
        /// rcBox starts as the whole client area and is narrowed step by step: the caption strip
        /// comes off first, the frame uses what remains, and the image and focus rectangle use that
        /// minus the margin.
        /// </summary>
        private void paintControlRegion(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rcBox = ClientRectangle;
            // A null caption skips the strip; an empty string, the constructor's default, is still
            // measured and its height taken off the box.
            if (m_strCaption != null)
            {
                RectangleF rcText;
                Size szText = FuncLib.getTextSize(g, m_strCaption, Font, Size);
                Brush bText = new SolidBrush(ForeColor);
                StringFormat strFormat = new StringFormat(
                    StringFormatFlags.FitBlackBox);
                // Only Down and Top reserve a strip and draw text; any other direction leaves
                // rcBox whole and shows no caption. A 64-pixel-high control with a 14-pixel
                // caption gets rcBox Y 0, height 50 for Down and Y 14, height 50 for Top.
                switch (m_enDirection)
                {
                    case CaptionDirection.Down:
                        strFormat.Alignment = StringAlignment.Center;
                        rcText = new RectangleF(0, Height - szText.Height, Width, szText.Height);
                        rcBox.Height -= szText.Height;
                        g.DrawString(m_strCaption, Font, bText, rcText, strFormat);
                        break;
                    case CaptionDirection.Top:
                        strFormat.Alignment = StringAlignment.Center;
                        rcText = new RectangleF(0, 0, Width, szText.Height);
                        rcBox.Height -= szText.Height;
                        rcBox.Y += szText.Height;
                        g.DrawString(m_strCaption, Font, bText, rcText, strFormat);
                        break;
                }
                bText.Dispose();
                strFormat.Dispose();
            }
            // Active and Pressed pass white and m_clrBorder in swapped order; Inactive draws no
            // frame.
            if(m_enState == FlexButtonState.Active)
                FuncLib.drawMenuRect(rcBox, g, Color.White, m_clrBorder, Color.Empty, FLT_BORDERWIDTH);
            else if(m_enState == FlexButtonState.Pressed)
                FuncLib.drawMenuRect(rcBox, g, m_clrBorder, Color.White, Color.Empty, FLT_BORDERWIDTH);
            if(m_imgCaption != null)
            {
                rcBox.Height -= m_intMargin * 2;
                rcBox.Width -= m_intMargin * 2;
                rcBox.Offset(m_intMargin, m_intMargin);
                if(Enabled)
                    g.DrawImage(m_imgCaption, rcBox, 0, 0, m_imgCaption.Width, m_imgCaption.Height, GraphicsUnit.Pixel);
                else if(!Enabled)
                {
                    // A disabled button draws the image through a matrix that keeps red, green and
                    // blue and multiplies alpha by 0.5, so it shows half transparent.
                    System.Drawing.Imaging.ImageAttributes imAtt = new System.Drawing.Imaging.ImageAttributes();
                    System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
                    cm.Matrix00 = cm.Matrix11 = cm.Matrix22 = 1.0f;
                    cm.Matrix33 = 0.50f;
                    imAtt.SetColorMatrix(cm);
                    g.DrawImage(m_imgCaption, rcBox, 0, 0, m_imgCaption.Width, m_imgCaption.Height, GraphicsUnit.Pixel, imAtt);
                    imAtt.Dispose();
                }                    
            }
            if(Focused)
                ControlPaint.DrawFocusRectangle(e.Graphics, rcBox);
        }
        #endregion

		private System.ComponentModel.Container components = null;

		public FlexButton()
		{
			InitializeComponent();
            m_strCaption = "";
            m_enState = FlexButtonState.Inactive;
            m_clrBorder = Color.Black;
            m_enDirection = CaptionDirection.Down;
            // The layout depends on Width and Height, so the whole control repaints on every
            // resize.
            ResizeRedraw = true;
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion
        #region Events
        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        #endregion
        #region Overriden Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            paintControlRegion(e);
        }
        /// <summary>
        /// Enter and release set Active, press sets Pressed and leave sets Inactive, so releasing
        /// over the button returns to Active.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            m_enState = FlexButtonState.Active;
            Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            m_enState = FlexButtonState.Inactive;
            Invalidate();
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_enState = FlexButtonState.Pressed;
            Invalidate();
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_enState = FlexButtonState.Active;
            Invalidate();
            base.OnMouseUp(e);
        }
        #endregion
    }
}

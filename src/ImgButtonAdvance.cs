/*
 * Draws the same two-image button as ImgButton, with an optional red highlight border painted
 * last, over the image, caption and focus rectangle. The mouse handlers toggle m_blnOnControl and
 * invalidate. On the next paint, paintControlRegion picks ImageOn or ImageOff from that flag,
 * stretches it over the client area and centres the caption on top. Caption, AutoSize and font
 * changes pass through setButtonSize, which can change the width before a repaint. Enter, or Alt
 * plus the caption's mnemonic letter, raises Click just as a mouse click does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	/*	ImgButtonAdvance - custom image button, draws an image (on/off state) stretched over
		the control with an optional caption on top of it and an optional highlight border
	*/
	public class ImgButtonAdvance : System.Windows.Forms.UserControl
	{
		private const float FLT_PENWIDTH = 2f;
		private const int INT_ROUND_RADIUS = 7;
		private const int INT_BOTTOM_MARGIN = 4;
		private const int INT_HMARGIN = 20;
		private const int INT_MIN_WIDTH = 60;
		private const int INT_MAX_WIDTH = 110;
		private Image m_imgOff;
		private Image m_imgOn;
		private string m_strCaption;
		/// <summary>
		/// Selects ImageOn when true. Mouse enter and mouse up set it, and mouse leave and mouse
		/// down clear it.
		/// </summary>
		private bool m_blnOnControl;
		private bool m_blnCaptionAtBottom;
		private bool m_blnShowFocusRect;
		/// <summary>
		/// When true, the outer edge is framed in red and orange-red. Its setter repaints at once;
		/// the other boolean flags here wait for the next repaint.
		/// </summary>
		private bool m_blnShowBorderRect;
		private bool m_blnAutoSize;
		/// <summary>
		/// Zero until setButtonSize first runs. It then holds the width at that moment, for the
		/// AutoSize setter to restore.
		/// </summary>
		private int m_intOrigWidth;
		
		public bool AutoSize
		{
			get {return m_blnAutoSize;}
			set  
				{
					// Turning auto-size off gives back the width recorded before auto-sizing.
					if (m_blnAutoSize == true && value == false) Width = m_intOrigWidth;
					m_blnAutoSize = value;
					setButtonSize();
				}
		}

		public bool ShowFocusRect
		{
			get {return m_blnShowFocusRect;}
			set  {m_blnShowFocusRect = value;}
		}
		public bool ShowBorderRect
		{
			get {return m_blnShowBorderRect;}
			set  {m_blnShowBorderRect = value; Invalidate();}
		}

		public string Caption
		{
			get {return m_strCaption;}
			set 
				{
					m_strCaption = value;
					setButtonSize();
				}
		}
		public Image ImageOff
		{
			get {return m_imgOff;}
			set  {m_imgOff = value; Invalidate();}
		}
		public Image ImageOn
		{
			get {return m_imgOn;}
			set  {m_imgOn = value; Invalidate();}
		}
		public bool CaptionAtBottom
		{
			get {return m_blnCaptionAtBottom;}
			set  {m_blnCaptionAtBottom = value;}
		}

		private void setButtonSize()
		{
			if (m_intOrigWidth == 0) m_intOrigWidth = Width;
			if (m_blnAutoSize == true)
			{
				Graphics g = CreateGraphics();
				// resize the button
				Width = System.Drawing.Size.Ceiling(g.MeasureString(m_strCaption,Font)).Width;
				Width += INT_HMARGIN;
				if (Width < INT_MIN_WIDTH) Width = INT_MIN_WIDTH;
				else if (Width > INT_MAX_WIDTH) Width = INT_MAX_WIDTH;
				g.Dispose();
			}
			// Invalidates in every case, so a caption change shows even with auto-size off.
			Invalidate();
		}

		private void paintControlRegion( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			// When the image for the current state is null, image drawing is skipped and the
			// caption is painted by itself.
			if (m_blnOnControl == true)
			{
				if (m_imgOn != null)
					g.DrawImage(m_imgOn,rect,0,0,m_imgOn.Width,m_imgOn.Height,GraphicsUnit.Pixel);
			}
			else
			{
				if (m_imgOff != null)
					g.DrawImage(m_imgOff,rect,0,0,m_imgOff.Width,m_imgOff.Height,GraphicsUnit.Pixel);
			}
			// draw the caption
			Brush txtBrush;
			// A disabled control paints the caption in the system grey text colour.
			if (Enabled == true)
				txtBrush = new System.Drawing.SolidBrush(ForeColor);
			else
				txtBrush = new System.Drawing.SolidBrush(SystemColors.GrayText);
			// computes drawing rectangle
			StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
			// An ampersand underlines the next character, which is the letter that ProcessMnemonic
			// responds to.
			sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			// The caption is always centred horizontally. Vertically it is centred, or pushed to
			// the bottom when CaptionAtBottom is set.
			sf.Alignment = StringAlignment.Center  ;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			if (m_blnCaptionAtBottom == false)
				sf.LineAlignment = StringAlignment.Center ;
			else
				sf.LineAlignment = StringAlignment.Far; // positioning at the bottom
			// The layout rectangle is the client area shrunk by FLT_PENWIDTH at the top and
			// bottom, so 120x40 gives (0, 2, 120, 36).
			RectangleF txtRect = new System.Drawing.RectangleF(ClientRectangle.X,ClientRectangle.Y,ClientRectangle.Width,ClientRectangle.Height);
			txtRect.Y += FLT_PENWIDTH;
			txtRect.Height -= 2*FLT_PENWIDTH;
			g.DrawString(m_strCaption,Font,txtBrush,txtRect,sf);
			txtBrush.Dispose();
			sf.Dispose();
			// Drawn only while the control has focus and the flag is set, inset 4 px on every
			// side, so 120x40 gives (4, 4, 112, 32).
			if ((m_blnShowFocusRect == true) && (Focused == true))
				ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle( ClientRectangle.Left+4,
					ClientRectangle.Top+4,ClientRectangle.Width-8,ClientRectangle.Height-8) );

			// custom highlight border drawing
			if (m_blnShowBorderRect == true)
			{
				Brush br;
				Pen p;

				// The border is two strokes. First a 1 px red ControlPaint border runs along the
				// client edge. Then a 2 px orange-red pen traces the rectangle shrunk by 1 px per
				// side, (1, 1, 118, 38) for 120x40, lying over and just inside the red line.
				br = new SolidBrush(Color.OrangeRed);
				p = new Pen(br,2.0f);

				ControlPaint.DrawBorder(e.Graphics,new Rectangle( ClientRectangle.Left,ClientRectangle.Top,ClientRectangle.Width,ClientRectangle.Height),
					Color.Red,ButtonBorderStyle.Solid);
				Rectangle rectBorder = new Rectangle(ClientRectangle.Left,ClientRectangle.Top,ClientRectangle.Width,ClientRectangle.Height);
				rectBorder.Inflate(-1,-1);
				g.DrawRectangle(p,rectBorder);
				// The pen and brush are created on each paint and released here.
				p.Dispose(); br.Dispose();
			}
		}

		private System.ComponentModel.Container components = null;

		public ImgButtonAdvance()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Repaints the stretched image on every resize.
			ResizeRedraw = true;
			// Double-buffered user painting keeps the image swap on hover from flickering.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
			m_strCaption = "";
			m_blnOnControl = false;
			m_blnCaptionAtBottom = false;
			m_blnShowFocusRect = false;
			m_blnAutoSize = false;
			m_intOrigWidth = 0;
		}

		public ImgButtonAdvance( string strCaption, Image imgOff, Image imgOn )
		{
			m_strCaption = strCaption;
			m_imgOff = imgOff;
			m_imgOn = imgOn;
			m_blnOnControl = false;
			ResizeRedraw = false;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components !=null )
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			if (Enabled && Visible)
			{
				// While the button is enabled and visible, only Alt plus the mnemonic letter is
				// handled, focusing the button and raising Click. Other keys return false and skip
				// the base class.
				if (Control.IsMnemonic(charCode, Caption) && (ModifierKeys & Keys.Alt) != 0)
				{
					this.Focus(); // set the focus to this control
					this.OnClick(EventArgs.Empty);
					return true;
				}
				else
					return false;
			}
			else
				return base.ProcessMnemonic(charCode);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Enter raises Click after the base KeyDown handlers.
			if (e.KeyCode == Keys.Return)
				this.OnClick(EventArgs.Empty);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// Painting reads Focused only when the focus rectangle is enabled, so only then does
			// focus need a repaint.
			if (m_blnShowFocusRect == true)
				Invalidate(); // to show the focus rect
			base.OnGotFocus (e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			if (m_blnShowFocusRect == true)
				Invalidate(); // to remove the focus rect
			base.OnLostFocus (e);
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint(e);
			paintControlRegion(e);
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter (e);
			m_blnOnControl = true;
			Invalidate();
			// DoEvents pumps the queued paint, so the hover image appears before the handler
			// returns.
			Application.DoEvents();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave (e);
			m_blnOnControl = false;
			Invalidate();
			Application.DoEvents();
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// While the button is pressed it shows ImageOff; releasing it restores ImageOn.
			m_blnOnControl = false;
			Invalidate();
			Application.DoEvents();
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp (e);
			m_blnOnControl = true;
			Invalidate();
			Application.DoEvents();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);
			// The caption width depends on the font, so the auto-size step runs again.
			setButtonSize();
		}
	} // end of class ImgButtonAdvance
}

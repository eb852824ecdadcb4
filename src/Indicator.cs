/*
 * Draws a caption image over most of the control and a column of dot images at its left, and keeps
 * a footer label in the bottom strip showing the caption text. The caption is held twice: a
 * working copy that scrolling rotates, and a trimmed original that endScroll restores. beginScroll
 * starts a System.Timers.Timer whose Elapsed handler pushes the current text into the label and
 * rotates it by one character. Visibility changes pause and resume the timer while scrolling is
 * on, and OnResize keeps the label in the bottom strip.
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
	/*	Indicator user control

	Shows a caption image, an optional column of dot images (m_intDots of them,
	stacked upwards from the bottom left) and a footer caption that can scroll.
	*/
	public class Indicator : System.Windows.Forms.UserControl
	{
		private const int INT_MARGIN = 2;
		private const int INT_FOOTER_HEIGHT = 7;
		/// <summary>
		/// The working copy of the caption, with ampersands doubled. While scrolling, it is rotated
		/// by one character on each timer tick.
		/// </summary>
		private string m_strCaption;
		private string m_strOrigCaption;
		private Image m_imgCaption;
		private Image m_imgDot;
		private int m_intDots;
		private int m_intDotMargin;
		private bool m_blnScrolling;
		private System.Windows.Forms.Label lblFooter;
		private long m_lngInterval;
		private System.Timers.Timer m_tmrFooter;
		private char m_chrBG;
		private Color m_clrBGChar;

		[Browsable(false)]
		public Color CharColor
		{
			get {return m_clrBGChar;}
			set {m_clrBGChar = value; Invalidate();}
		}

		[Browsable(false)]
		public char BackgroundChar
		{
			get {return m_chrBG;}
			set {m_chrBG = value; Invalidate();}
		}
		
		[Browsable(false)]
		public string OriginalCaption
		{
			get {return m_strOrigCaption;} 
		}

		public string Caption
		{
			get {return m_strCaption;}
			set 
				{	try
					{
						lock(this)
						{
							// Doubling each ampersand makes the label show a literal ampersand
							// instead of a mnemonic underline. A null value throws here, and the
							// empty catch then leaves the caption as it was.
							m_strOrigCaption = m_strCaption = value.Replace("&","&&");
							// Only trailing whitespace is removed; "A B " becomes "A B".
							m_strOrigCaption = System.Text.RegularExpressions.Regex.Replace(m_strOrigCaption,"\\s+$","");
							lblFooter.Text = m_strCaption;
							// The footer is hidden while the caption is empty.
							lblFooter.Visible = (m_strCaption !=string.Empty);
						}
					}
					catch
					{
					}
				}
		}
		public Image CaptionImage
		{
			get {return m_imgCaption;}
			set  {m_imgCaption = value; Invalidate();}
		}
		public Image DotImage
		{
			get {return m_imgDot;}
			set  {m_imgDot = value; Invalidate();}
		}
		public int Dots
		{
			get {return m_intDots;}
			// The number of dot images OnPaint draws; zero or a negative value draws none.
			set  {m_intDots = value; Invalidate();}
		}
		public int DotMargin
		{
			get {return m_intDotMargin;}
			// The vertical gap in pixels between stacked dots.
			set {m_intDotMargin = value; Invalidate();}
		}
		public bool IsScrolling
		{
			get {return m_blnScrolling;}
		}
		public long ScrollInterval
		{
			get {return m_lngInterval;}
			set {m_lngInterval = value;}
		}

		private void OnScrollCaption(Object state)
		{	
			lblFooter.Text = m_strCaption;
			m_strCaption = m_strCaption.Substring(1) + m_strCaption.Substring(0,1);

		}

		/// <summary>
		/// The timer raises this on the UI thread once the control has a handle, since the
		/// control is its synchronizing object.
		/// </summary>
		private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Stopping the timer first means no further Elapsed is raised while DoEvents below
			// pumps messages.
			m_tmrFooter.Enabled = false;
			// The label shows the text as it was before this tick's rotation: with "ABC" it shows
			// "ABC", and the field becomes "BCA" for the next tick.
			lblFooter.Text = m_strCaption;
			Application.DoEvents();
			// An empty caption has nothing to rotate.
			if (m_strCaption.Length > 0)
				m_strCaption = m_strCaption.Substring(1) + m_strCaption.Substring(0,1);
			// An endScroll that ran during DoEvents keeps the timer stopped.
			m_tmrFooter.Enabled = m_blnScrolling;
		}

		public void beginScroll()
		{
			// Timer_Elapsed re-enables the timer from m_blnScrolling after each tick, so the flag
			// keeps the scrolling going.
			m_tmrFooter.Enabled = true;
			m_blnScrolling = true;
		}
		public void endScroll()
		{
			m_tmrFooter.Enabled = false;
			// Restores the caption as it was set, less any trailing whitespace.
			m_strCaption = m_strOrigCaption;
			m_blnScrolling = false;
		}

		private System.ComponentModel.Container components = null;

		public Indicator()
		{
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer |
				ControlStyles.ResizeRedraw,true);
			m_strCaption = "";
			m_imgCaption = null;
			m_imgDot = null;
			m_intDots = 0;
			m_intDotMargin = 2;
			m_blnScrolling = false;
			m_lngInterval = 200;
			m_chrBG = '\0';
			m_clrBGChar = Color.Blue;
			// Ticks every 200 ms.
			m_tmrFooter = new System.Timers.Timer(200);
			m_tmrFooter.SynchronizingObject = this;
			m_tmrFooter.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
			lblFooter.TextAlign = ContentAlignment.MiddleCenter;
			// The label takes the control's font, replacing the one set in InitializeComponent,
			// and its height becomes one measured line of that font.
			lblFooter.Font = Font;
			lblFooter.Height = (int) base.CreateGraphics().MeasureString("INDICATOR",lblFooter.Font).Height;
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				m_tmrFooter.Elapsed -= new System.Timers.ElapsedEventHandler(Timer_Elapsed);
				m_tmrFooter.Enabled = false;
				m_tmrFooter.Dispose();
				if( components !=null )
					components.Dispose();
			}
			base.Dispose(disposing);

		}

		// Windows Form Designer generated code
		private void InitializeComponent()
		{
			lblFooter = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// lblFooter
			// 
			lblFooter.BackColor = System.Drawing.Color.Transparent;
			lblFooter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			lblFooter.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblFooter.Location = new System.Drawing.Point(5, 64);
			lblFooter.Name = "lblFooter";
			lblFooter.Size = new System.Drawing.Size(150, 16);
			lblFooter.TabIndex = 1;
			lblFooter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			lblFooter.Visible = false;
			Controls.Add(this.lblFooter);
			Name = "Indicator";
			ResumeLayout(false);
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			RectangleF rect = new RectangleF(ClientRectangle.X,ClientRectangle.Y,
				ClientRectangle.Width,ClientRectangle.Height);
			// The caption's text height in the control font sets the height of the bottom strip
			// kept for the footer, and it shortens the caption image by that amount.
			SizeF txtSize = g.MeasureString(m_strCaption,Font);
			RectangleF inforect = rect;	// information rect

			ImageAttributes imgattr = new ImageAttributes();
			ColorMatrix cmatrix = new ColorMatrix();
			// Alpha is scaled by 0.5 and the colour channels are left unchanged, so a disabled
			// control draws its caption image half-transparent.
			cmatrix.Matrix33 = 0.5f;
			cmatrix.Matrix22 = cmatrix.Matrix11 = cmatrix.Matrix00 = 1f;
			
			imgattr.SetColorMatrix(cmatrix);


			// draws the image
			if (m_imgDot != null) // the left quarter is left free for the dots
			{
				// The cast applies to rect.Width before the division, so a width of 162 gives 40.
				// The dots keep x < 40, and the caption image is stretched into x = 40, width 120,
				// from y = INT_MARGIN down to the text strip.
				int intLeftDot = (int) rect.Width/4;
				if (m_imgCaption != null)
					if (Enabled)
						g.DrawImage(m_imgCaption,new Rectangle(intLeftDot,INT_MARGIN,intLeftDot*3,(int)(rect.Height-txtSize.Height)),0,0,m_imgCaption.Width,m_imgCaption.Height,GraphicsUnit.Pixel);
					else
						g.DrawImage(m_imgCaption,new Rectangle(intLeftDot,INT_MARGIN,intLeftDot*3,(int)(rect.Height-txtSize.Height)),0,0,m_imgCaption.Width,m_imgCaption.Height,GraphicsUnit.Pixel,imgattr);
			}
			else
			{
				// Without a dot image, an enabled control draws the caption image at its natural
				// size at the origin. A disabled control stretches it to the full width above the
				// text strip.
				if (m_imgCaption != null)
					if (Enabled)
						g.DrawImage(m_imgCaption,0,0,m_imgCaption.Width,m_imgCaption.Height);
					else
						g.DrawImage(m_imgCaption,new Rectangle(0,INT_MARGIN,(int)rect.Width,(int)(rect.Height-txtSize.Height)),0,0,m_imgCaption.Width,m_imgCaption.Height,GraphicsUnit.Pixel,imgattr);
			}
			StringFormat sf = new StringFormat(StringFormatFlags.FitBlackBox);
			sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			sf.Alignment = StringAlignment.Center  ;
			// inforect becomes the bottom strip, the full width and one text line high.
			inforect.Y = ClientRectangle.Height - txtSize.Height;
			inforect.Height = txtSize.Height;
			inforect.X = ClientRectangle.X;
			inforect.Width = ClientRectangle.Width;

			if (m_imgDot != null)
			{
				int i;
				// Dots stack upwards from just above the text strip. With the strip at y = 68, 8
				// px dots and a margin of 2, the tops are at 60, 50 and 40.
				int intTop = (int) inforect.Y - m_imgDot.Height;
				for (i = 0 ; i < m_intDots ; i++)
				{
					g.DrawImage(m_imgDot,new Rectangle(INT_MARGIN,intTop,m_imgDot.Width,m_imgDot.Height),
						0,0,m_imgDot.Width,m_imgDot.Height,GraphicsUnit.Pixel);
					intTop = intTop - m_imgDot.Height - m_intDotMargin;
				}
			}
			
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			// Keeps the footer label's enabled state matching the control's.
			lblFooter.Enabled = Enabled;
			Invalidate();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);
			// While scrolling, hiding the control pauses the timer and showing it resumes the
			// timer. m_blnScrolling itself is left unchanged.
			if (!Visible)
			{
				if (m_blnScrolling)
					m_tmrFooter.Enabled = false;
			}
			else
			{
				if (m_blnScrolling)
					m_tmrFooter.Enabled = true;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// Turning off the label's AutoSize keeps SetBounds from being overridden by the
			// label's own measured size.
			lblFooter.AutoSize = false;
			// The footer fills the strip at the bottom that OnPaint keeps for the caption: the
			// full width and the caption's height, its text centred.
			lblFooter.SetBounds(0, ClientRectangle.Height - lblFooter.Height, ClientRectangle.Width, lblFooter.Height);
			
		}

	} // end of class Indicator
}

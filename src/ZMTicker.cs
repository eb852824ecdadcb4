using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using CyreZo;

namespace CyreZo
{
	/// <summary>
	/// The Scroll Directions
	/// </summary>
	public enum ZMScrollDirection
	{
		/// <summary>
		/// None leaves the caption where it is; the timer still refreshes the label text on each
		/// tick.
		/// </summary>
		None,
		RightToLeft,
		LeftToRight,
		BottomToTop,
		TopToBottom
	}

	/// <summary>
	/// The Shape of the Ticker
	/// </summary>
	public enum ZMTickerShape
	{
		Rect,
		RoundRect 
	}

	/// <summary>	
	/// A Ticker designed to scroll text 
	/// </summary>
	public class ZMTicker : System.Windows.Forms.Panel
	{
		#region Constants
		/// <summary>
		/// Spacing subtracted from the message window width, along with the indicator text height.
		/// </summary>
		private const int INT_MARGIN = 2;
		private const int INT_FOOTER_HEIGHT = 7;
		private const int INT_ROUND_RADIUS = 4;
		private const float FLT_PENWIDTH = 2f;
		/// <summary>
		/// Captions shorter than this are padded with spaces up to one past this length, so a short
		/// text leaves a gap before it wraps round again.
		/// </summary>
		private const int INT_MAX_TRAILING_SPACE = 70;
		#endregion


		#region Data Members
		private ZMTickerShape m_tickShape;
		private ZMTickerShape m_mwShape;
		private Image m_imgMessagebox = null;

		private string m_strCaption;
		private string m_strOrigCaption;
		private string m_strTitle ;
		private Image m_imgCaption = null;
		private int m_intDots;
		private int m_intDotMargin;
		private ZMScrollDirection m_scrollDirection;
		private bool m_blnScrolling ;
		private Label lblMessage;
		private long m_lngInterval;
		private System.Timers.Timer m_tmrFooter ;
		private char m_chrBG;
		private Color m_clrBGChar;
		private GraphicsPath m_gpthControl = null;

		// required members for painting foreground items correctly with regard to sliding text
		private float m_fltTitleWidth;
		private float m_fltTitleHeight ;

		private Color m_titleColor;
		private Color m_scrollTextColor;
		private Color m_scrollTextbgColor;
		private Color m_containerBorderColor;

		private Font m_scrollTextFont ;

		private Image m_imgIbuttonOn ;
		private Image m_imgIbuttonOff;
		private ImgButton imgInfoButton;
		private int m_intIbuttonWidth;

		private System.ComponentModel.Container components;
		#endregion Data Members

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ZMTicker() 
		{
			//The designer stuff
			this.components = null; 
			// Must run before the styles and defaults below, because they set properties on
			// lblMessage, which is created here.
			this.InitializeComponent();

			//some styles for smooth drawing
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);

			this.m_imgIbuttonOn = this.m_imgIbuttonOff = null;

			//Default Properties
			this.m_scrollTextFont = this.Font;
			this.m_scrollTextbgColor = Color.White;
			this.m_titleColor = this.m_scrollTextColor = this.m_containerBorderColor = Color.Black;
			this.m_strCaption = "";
			this.m_imgCaption = null;
			this.m_intDots = 0;
			this.m_intDotMargin = 2;
			this.m_blnScrolling = false;
			m_lngInterval = 200; // the preset value.
			m_chrBG = '\0';
			m_clrBGChar = Color.Blue;
			// Runs at a fixed 200 ms; ScrollInterval is stored but never passed to this timer.
			m_tmrFooter = new System.Timers.Timer(200);
			// The ticks are raised on the UI thread, which owns the label.
			m_tmrFooter.SynchronizingObject = this;
			m_tmrFooter.Elapsed+=new ElapsedEventHandler(Timer_Elapsed);
			this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
			this.lblMessage.Font = this.m_scrollTextFont;
			this.lblMessage.ForeColor = this.m_scrollTextColor;
			// The label height is taken from the measured height of a sample word in the caption
			// font, so it follows the font size and not the designer size.
			this.lblMessage.Height = (int)this.CreateGraphics().MeasureString(("INDICATOR"), this.lblMessage.Font).Height;
		}
		#endregion Constructors


		#region Destructors
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// The handler is detached and the timer stopped before disposing, so a pending
				// tick does not touch a disposed label.
				this.m_tmrFooter.Elapsed -= new ElapsedEventHandler(Timer_Elapsed);
				this.m_tmrFooter.Enabled = false;
				this.m_tmrFooter.Dispose();
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Properties
		/// <summary>
		/// The Shape of the TickerPanel
		/// </summary>
		public ZMTickerShape TickerShape
		{
			get { return this.m_tickShape; }
			set { this.m_tickShape = value; base.Invalidate(); }
		}

		/// <summary>
		/// The Shape of the MessageWindow
		/// </summary>
		public ZMTickerShape MessageWindowShape
		{
			get { return this.m_mwShape; }
			set { this.m_mwShape = value; base.Invalidate(); }
		}

		/// <summary>
		/// The Backround Image of the MessageWindow
		/// </summary>
		public Image MessageWindowBGImage
		{
			get { return this.m_imgMessagebox; }
			set { this.m_imgMessagebox = value; base.Invalidate(); }
		}

		/// <summary>
		/// The Foreground Color on editable text
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Color CharColor
		{
			get { return(m_clrBGChar);}
			set { m_clrBGChar = value; base.Invalidate(); }
		}


		/// <summary>
		/// The Backround Character in editable text
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public char BackgroundChar
		{
			get { return(m_chrBG);}
			set { m_chrBG = value; base.Invalidate(); }
		}


		/// <summary>
		/// The Original Caption set in the form
		/// </summary>
		public string OriginalCaption
		{
			get { return(m_strOrigCaption);}
		}


		/// <summary>
		/// The Caption Image
		/// </summary>
		public Image CaptionImage
		{
			get { return (m_imgCaption);}
			set { m_imgCaption = value; base.Invalidate(); }
		}


		/// <summary>
		/// The Scroll Properties
		/// </summary>
		public int Dots
		{
			get { return m_intDots; }
			set { m_intDots = value; base.Invalidate(); }
		}

		public int DotMargin
		{
			get { return m_intDotMargin; }
			set { m_intDotMargin = value; base.Invalidate(); }
		}

		public bool IsScrolling
		{
			get { return m_blnScrolling; }
		}

		/// <summary>
		/// Only stored; changing it does not alter the tick rate of the scroll timer.
		/// </summary>
		public long ScrollInterval
		{
			get	{ return this.m_lngInterval; }
			set { m_lngInterval = value; }
		}

		/// <summary>
		/// The ScrollDirection
		/// </summary>
		public ZMScrollDirection ScrollDirection
		{	
			get { return(m_scrollDirection); }
			set { m_scrollDirection = value; base.Invalidate(); }
		}

		public string Caption 
		{
			get
			{
				return(m_strCaption);
			}
			set
			{
				try
				{
					lock(this)
					{
						int leftChars = 0 ;

						// A single ampersand would be read by the Label as a mnemonic prefix, so
						// each one is doubled to show literally.
						m_strCaption = value.Replace("&", "&&");

						/* 
						 * m_strCaption and m_strOrigCaption differ by the trailing spaces added to the 
						 * text for proper scroll animation.
						 */
						m_strOrigCaption = m_strCaption;
						// Removes trailing whitespace only, e.g. "a  b " becomes "a  b"; the result
						// is what endScroll restores.
						m_strOrigCaption = System.Text.RegularExpressions.Regex.Replace(m_strOrigCaption, @"\s+$", "");
						
						lblMessage.Text = m_strCaption; 
						// An empty caption hides the label so no empty message band is shown.
						lblMessage.Visible = (m_strCaption != String.Empty)? true : false;
						
						//Add Trailing Spaces properly as we allow the Caption Image too
						if (INT_MAX_TRAILING_SPACE > m_strCaption.Length)
						{
							// Example: a 10-character caption gives leftChars = 60, and the loop
							// runs 61 times, so the padded text is 71 characters long.
							leftChars = INT_MAX_TRAILING_SPACE - m_strCaption.Length;
							for(int i=0; i<=leftChars;i++)
								m_strCaption += " ";
						}

						// The leading space puts the text one position in from the edge before the
						// first scroll step.
						m_strCaption = " " + m_strCaption;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The Caption Properties
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public Font CaptionFont
		{
			get { return m_scrollTextFont; }
			set { m_scrollTextFont = value; lblMessage.Font = m_scrollTextFont ; base.Invalidate();}
		}

		[System.ComponentModel.Browsable(true)]
		public Color CaptionColor
		{
			get { return m_scrollTextColor; }
			set { m_scrollTextColor = value; lblMessage.ForeColor = m_scrollTextColor; base.Invalidate(); }
		}

		[System.ComponentModel.Browsable(true)]
		public Color CaptionBGColor
		{
			get { return m_scrollTextbgColor; }
			set { m_scrollTextbgColor = value; base.Invalidate();}
		}

		[System.ComponentModel.Browsable(true)]
		public Color BorderColor
		{
			get { return m_containerBorderColor; }
			set { m_containerBorderColor = value; base.Invalidate(); }
		}

		/// <summary>
		/// The Title Properties
		/// </summary>
		public string Title
		{
			get { return m_strTitle; }
			set { m_strTitle = value; }
		}

		[System.ComponentModel.Browsable(true)]
		public Color TitleColor
		{
			get { return m_titleColor; }
			set { m_titleColor = value; base.Invalidate(); }
		}

		/// <summary>
		/// The Image for the Info Button
		/// </summary>
		public Image ButtonImageOn 
		{
			get { return m_imgIbuttonOn; } 
			set {  m_imgIbuttonOn = value; imgInfoButton.ImageOn = m_imgIbuttonOn; base.Invalidate();}
		}

		public Image ButtonImageOff 
		{
			get { return m_imgIbuttonOff; } 
			set {  m_imgIbuttonOff = value; imgInfoButton.ImageOff = m_imgIbuttonOff; base.Invalidate();}
		}
		#endregion Properties


		#region Methods
		/// <summary>
		/// Each call shows the current text and then adds two leading spaces, so the caption grows
		/// on every call.
		/// </summary>
		private void OnScrollCaption(Object state)
		{
			lblMessage.Text = m_strCaption;
			m_strCaption = "  "+m_strCaption;
		} 

		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// The timer stops for the whole handler, so a slow tick, slowed further by DoEvents,
			// cannot overlap the next Elapsed event.
			this.m_tmrFooter.Enabled = false;
			// An empty caption has nothing to rotate, so it is only shown.
			switch(m_strCaption.Length == 0 ? ZMScrollDirection.None : m_scrollDirection)
			{
				case ZMScrollDirection.RightToLeft:
					lblMessage.Text = m_strCaption;
					Application.DoEvents();
					// Rotates one character from the front to the back, so the text moves left and
					// the padding wraps round.
					m_strCaption = m_strCaption.Substring(1) + m_strCaption.Substring(0,1);
					break;
				case ZMScrollDirection.LeftToRight:
					lblMessage.Text = m_strCaption;
					Application.DoEvents();
					// Rotates the last character to the front, so the text moves right.
					m_strCaption = m_strCaption.Substring(m_strCaption.Length-1,1) + m_strCaption.Substring(0,m_strCaption.Length-1);
					break;
				case ZMScrollDirection.None:
					lblMessage.Text = m_strCaption;
					Application.DoEvents();
					break;
				// Vertical directions are not handled separately; they scroll right to left.
				default:
					lblMessage.Text = m_strCaption;
					Application.DoEvents();
					m_strCaption = m_strCaption.Substring(1) + m_strCaption.Substring(0,1);
					break;
			}
			// An endScroll that ran during DoEvents keeps the timer stopped.
			this.m_tmrFooter.Enabled = this.m_blnScrolling;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.imgInfoButton = new ImgButton();
			this.SuspendLayout();

			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblMessage.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(15, 19);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(150, 16);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMessage.Visible = false;
			this.imgInfoButton.AutoSize = false;
			this.imgInfoButton.Caption = "ALEX";
			this.imgInfoButton.CaptionAtBottom = false;
			this.imgInfoButton.ImageOff = null;
			this.imgInfoButton.ImageOn = null;
			this.imgInfoButton.Location = new System.Drawing.Point(121, 19);
			this.imgInfoButton.Name = "imgInfoButton";
			this.imgInfoButton.ShowFocusRect = false;
			this.imgInfoButton.TabIndex = 0;
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.imgInfoButton);
			this.Size = new System.Drawing.Size(312, 150);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Starts ticking; OnVisibleChanged also uses m_blnScrolling to pause and resume the timer
		/// while the control is hidden.
		/// </summary>
		public void beginScroll()
		{
			this.m_tmrFooter.Enabled = true;
			this.m_blnScrolling = true;
		}

		public void endScroll()
		{
			this.m_tmrFooter.Enabled = false;
			// Puts back the unpadded caption as it was set, so the next beginScroll rotates a
			// string with no trailing padding.
			m_strCaption = m_strOrigCaption;
			this.m_blnScrolling = false;
		}

		#endregion Methods


		#region Overriden Events
		/// <summary>
		/// Overridden OnPaint to just Draw a Border and Action
		/// </summary>
		/// <param name="e">PaintEventArgs instance</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;

			// we set up these values as zero by default, because we don't know
			// what lies ahead for us.
			m_fltTitleWidth = m_fltTitleHeight = 0;
			m_intIbuttonWidth = 0;

			// if the title has a value
			if (this.m_strTitle != null && this.m_strTitle !="" )
			{
				SizeF szTitle = g.MeasureString(this.m_strTitle, this.Font);
				m_fltTitleWidth = szTitle.Width ;
				m_fltTitleHeight = szTitle.Height ;
				float fx,fy ;
				fx = base.ClientRectangle.X ;
				fy = base.ClientRectangle.Height / 2 - szTitle.Height/2;
				RectangleF title = new RectangleF(fx, fy, this.m_fltTitleWidth, this.m_fltTitleHeight);

				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Near;
	
				// draw the heading
				g.DrawString(this.m_strTitle, this.Font, new SolidBrush(m_titleColor), title, stringFormat);
			}


			int width = 0,  height = 0,x = 0, y = 0,intIndicatorHeight=0;
			// Same measured height used in the constructor; it sets the label height and is also
			// taken off the window width.
			intIndicatorHeight = (int)g.MeasureString(("INDICATOR"), this.lblMessage.Font).Height;

			//The width of ticker frame
			x = (int) (base.ClientRectangle.X + m_fltTitleWidth);
			y = base.ClientRectangle.Y + 5 ;
			// Example: a 312-wide client with a 40-pixel title and a 12-pixel indicator height
			// gives 312 - 40 - 2 - 12 = 258.
			width = base.ClientRectangle.Width - (int)this.m_fltTitleWidth - INT_MARGIN - intIndicatorHeight;
			height = base.ClientRectangle.Height - 10 ;
				
			Rectangle rctWindow = new System.Drawing.Rectangle(x, y, width, height);
		
			Pen p = new Pen(this.m_containerBorderColor, FLT_PENWIDTH);

			//set the brush
			Brush b = new SolidBrush(this.m_scrollTextbgColor);

			#region DrawPanel

			// Only the two known shapes build a path; any other value reuses the path from the
			// previous paint.
			switch(m_mwShape)
			{
				case ZMTickerShape.Rect:
					m_gpthControl = new GraphicsPath();
					m_gpthControl.AddRectangle(rctWindow);
					break;

				case ZMTickerShape.RoundRect:
					m_gpthControl = FuncLib.getRoundRectPath(rctWindow, INT_ROUND_RADIUS);
					break;
			}
			e.Graphics.DrawPath(p, m_gpthControl);
			e.Graphics.FillPath(b, m_gpthControl);

			if (this.m_imgMessagebox != null)
				e.Graphics.DrawImage(this.m_imgMessagebox ,rctWindow);

			b.Dispose();
			p.Dispose();
			#endregion

			this.lblMessage.Left = x;
			// Centres the label vertically inside the message window, offset by 2 pixels for the
			// border pen.
			this.lblMessage.Top = y + 2 + (height - y - intIndicatorHeight)/2;
			this.lblMessage.Width = width;
			this.lblMessage.Height = intIndicatorHeight;

			this.imgInfoButton.Width = this.imgInfoButton.Height = 24 ;
			// Placed at the client width minus the title width, so its left edge moves in as the
			// title grows.
			this.imgInfoButton.Left = base.ClientRectangle.Width - (int)this.m_fltTitleWidth ;
			this.imgInfoButton.Top = base.ClientRectangle.Y + 5;
		}


		/// <summary>
		/// Enabled ?
		/// </summary>
		/// <param name="e">Empty EventArgs</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			lblMessage.Enabled = base.Enabled;
			base.Invalidate();
		}

		/// <summary>
		/// Visible now?
		/// </summary>
		/// <param name="e">Empty EventArgs</param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if(!base.Visible)
			{
				if(this.m_blnScrolling)
					this.m_tmrFooter.Enabled = false;
			}
			else
			{
				if(this.m_blnScrolling)
					this.m_tmrFooter.Enabled = true;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.lblMessage.Left = base.ClientRectangle.X + (int)m_fltTitleWidth;
			this.lblMessage.Top = base.ClientRectangle.Y + 5;
			// The fixed 130 is only a first guess; the next paint sets the width again from the
			// window geometry.
			this.lblMessage.Width = base.ClientRectangle.Width - 130 ;
			this.lblMessage.Height = base.ClientRectangle.Height - 10;
			base.Invalidate();
		}

		private void setControlRegion()
		{
			int titleWidth = 0;
			// Only checks for an empty string; a null title is passed on to MeasureString.
			if (this.m_strTitle != "")
				titleWidth = (int)base.CreateGraphics().MeasureString(this.m_strTitle, this.Font).Width;

			// The width is the full control width even though the left edge is shifted by the
			// title, so the region goes past the right edge.
			Rectangle rectContainer = new Rectangle(base.ClientRectangle.Left + titleWidth, (base.ClientRectangle.Top + 1), base.Width,  (base.Height - 1));
			switch(m_tickShape)
			{
				case ZMTickerShape.Rect:
					m_gpthControl = new GraphicsPath();
					m_gpthControl.AddRectangle(rectContainer);
					break;

				case ZMTickerShape.RoundRect:
					m_gpthControl = FuncLib.getRoundRectPath(rectContainer, INT_ROUND_RADIUS);
					break;
			}
			// Clips hit testing and drawing of the whole control to the container path.
			base.Region = new Region(m_gpthControl);
		}
		#endregion Overridden Events
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Resources;

namespace CyreZo
{
	/// <summary>
	/// This control is used to display 'animating' dots. It typically displays an animation while
	/// some event is happening.
	/// </summary>
	public class DotAnimator : UserControl
	{
		//--------------CONSTANTS---------------
		private const float FLT_OPPOSITE_ANGLE = 180.0F;
		/// <summary>
		/// Holds the Image off
		/// </summary>
		private Image m_imgOff;
		/// <summary>
		/// Holds the Image on
		/// </summary>
		private Image m_imgOn;
		/// <summary>
		/// Holds the style in which the image will animate.
		/// </summary>
		private DotAnimateStyle m_enStyle;
		/// <summary>
		/// Holds the animate timer.
		/// </summary>
		private System.Threading.Timer m_tmrAnimate;
		/// <summary>
		/// Holds the interval between animation frames.
		/// </summary>
		private int m_intInterval;
		/// <summary>
		/// Holds the margin between images.
		/// </summary>
		private int m_intMargin;
		/// <summary>
		/// Holds the maximum number of images to draw depending on the width of the control and the width of the image.
		/// </summary>
		private int m_intMaxImgCount;
		/// <summary>
		/// Holds the current number of images already drawn in certain frame.
		/// </summary>
		private int m_intImgCtr;
		/// <summary>
		/// Holds the boolean value of a flag indicating whether the control is currently animating.
		/// </summary>
		private bool m_blnAnimating;
		/// <summary>
		/// Holds the degree of image rotation.
		/// </summary>
		private int m_intRotateDegree;
		/// <summary>
		/// Holds the x-coordinate on which the transformation will be centered.
		/// </summary>
		private int m_intSourceX;
		/// <summary>
		/// Holds the y-coordinate on which the transformation will be centered.
		/// </summary>
		private int m_intSourceY;
		/// <summary>
		/// Holds the boolean value of a flag indicating whether the opposite of the Image In Out animation will be
		/// shown at the same time.
		/// </summary>
		private bool m_blnOppositeAnimate;
		/// <summary>
		/// Holds the x-margin offset used to set the y-coordinate on which the transformation will be centered.
		/// </summary>
		private int m_intXMargin;
		/// <summary>
		/// Holds the y-margin offset used to set the x-coordinate on which the transformation will be centered.
		/// </summary>
		private int m_intYMargin;

		#region Properties
		/// <summary>
		/// Gets or sets the off image.
		/// </summary>
		public Image ImageOff
		{
			get{return m_imgOff;}
			set{m_imgOff=value;}
		}
		/// <summary>
		/// Gets or sets the on image.
		/// </summary>
		public Image ImageOn
		{
			get{return m_imgOn;}
			set{m_imgOn=value;}
		}
		/// <summary>
		/// Gets or sets the AnimateStyle enumeration value
		/// </summary>
		public DotAnimateStyle AnimateStyle
		{
			get
			{
				return m_enStyle;
			}
			set
			{
				m_enStyle=value;
			}
		}
		/// <summary>
		/// Gets or sets the interval between animation frames.
		/// </summary>
		public int Interval
		{
			get{return m_intInterval;}
			set{m_intInterval=value;}
		}
		/// <summary>
		/// Gets or sets the degree of image rotation.
		/// </summary>
		public int RotationDegree
		{
			get{return m_intRotateDegree;}
			set
			{
				// The limits 0 and 360 are both accepted. Any other value resets the rotation to 0
				// before throwing, so a rejected value does not leave the previous angle in place.
				if(value>=0 && value<=360)
					m_intRotateDegree=value;
				else
				{
					m_intRotateDegree=0;
					throw new ApplicationException("Degree must be between 0 and 360.");
				}
			}
		}
		/// <summary>
		/// Gets or sets the margin between images.
		/// </summary>
		public int ImageMargin
		{
			get{return m_intMargin;}
			set{m_intMargin=value;}
		}
		/// <summary>
		/// Gets if the control is currently animating.
		/// </summary>
		public bool IsAnimating
		{
			get{return m_blnAnimating;}
		}
		/// <summary>
		/// Gets or sets the x-coordinate on which the transformation will be centered.
		/// </summary>
		public int SourceX
		{
			get{return m_intSourceX;}
			set{m_intSourceX=value;}
		}
		/// <summary>
		/// Gets or sets the y-coordinate on which the transformation will be centered.
		/// </summary>
		public int SourceY
		{
			get{return m_intSourceY;}
			set{m_intSourceY=value;}
		}
		/// <summary>
		/// Gets or sets the value to determine if the opposite of the Image In Out animation will be
		/// shown at the same time.
		/// </summary>
		public bool ShowOppositeAnimation
		{
			get{return m_blnOppositeAnimate;}
			set{m_blnOppositeAnimate=value;}
		}
		/// <summary>
		/// Gets or sets the x-margin offset used to set the y-coordinate on which the transformation will be centered.
		/// </summary>
		public int OppositeXMargin
		{
			get{return m_intXMargin;}
			set{m_intXMargin=value;}
		}
		/// <summary>
		/// Gets or sets the y-margin offset used to set the x-coordinate on which the transformation will be centered.
		/// </summary>
		public int OppositeYMargin
		{
			get{return m_intYMargin;}
			set{m_intYMargin=value;}
		}
		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Constructor. Initializes the default parameters.
		/// </summary>
		public DotAnimator()
		{
			InitializeComponent();
			this.ResizeRedraw=true;
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint,true);
			
			m_imgOff=m_imgOn=null;
			m_enStyle=DotAnimateStyle.OnOff;
			// A due time and period of -1 create the timer stopped; beginAnimation starts it.
			m_tmrAnimate=new System.Threading.Timer(new TimerCallback(this.OnAnimate),null,-1,-1);
			m_intInterval=200;
			m_intRotateDegree=0;
			m_intMargin=10;
			m_intMaxImgCount=10;
			m_intImgCtr=0;
			m_blnAnimating=false;
			m_intSourceX=m_intSourceY=0;
			m_blnOppositeAnimate=false;
			m_intYMargin=m_intXMargin=0;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The timer is stopped before disposal so no further ticks invalidate a control that
			// is being torn down.
			m_tmrAnimate.Change(-1,-1);
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		/// <summary>
		/// Sets the max image count.
		/// </summary>
		private void setMaxImageCount()
		{
			if(m_imgOff!=null)
				m_intMaxImgCount=(this.ClientRectangle.Width/m_imgOff.Width)/2;
			else
				m_intMaxImgCount=0;
		}
		/// <summary>
		/// Starts the animation of images.
		/// </summary>
		public void beginAnimation()
		{
			// The counter starts at 1 because OnOff highlights index m_intImgCtr-1 and RepeatOff
			// draws m_intImgCtr dots.
			m_intImgCtr=1;
			this.setMaxImageCount();
			m_blnAnimating=true;
			// A due time of 0 invalidates at once and then repeats every Interval milliseconds; an
			// Interval set later has no effect until the next beginAnimation.
			m_tmrAnimate.Change(0,m_intInterval);
		}
		/// <summary>
		/// Ends the animation of images.
		/// </summary>
		/// <param name="blnClearImage">Indicates whether the image will be deleted or if it will remain on screen.</param>
		public void endAnimation(bool blnClearImage)
		{
			m_tmrAnimate.Change(-1,-1);
			m_blnAnimating=false;
			if(blnClearImage)
			{
				Brush brush=new SolidBrush(this.BackColor);
				Graphics g=this.CreateGraphics();
				// The fill is drawn directly and not through paint, so it lasts only until the
				// next repaint, which draws nothing while not animating.
				g.FillRectangle(brush,this.ClientRectangle);
				brush.Dispose();
				g.Dispose();
			}
		}
		/// <summary>
		/// Handles the Resize event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			this.setMaxImageCount();
		}
		/// <summary>
		/// Handles the timer tick event.
		/// </summary>
		/// <param name="state"></param>
		private void OnAnimate(Object state)
		{
			// The timer runs on a thread-pool thread, so the repaint is asked for on the UI thread.
			if(this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(this.Invalidate));
		}
		/// <summary>
		/// Handles the paint event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// Nothing is drawn once animation has ended or while there is no off image, which keeps
			// m_imgOff from being read while it is null.
			if(!m_blnAnimating || m_imgOff==null)
				return;
			Rectangle ClientRect=this.ClientRectangle;
			Rectangle rect;
			Graphics g=e.Graphics;
			int i;

			// The container keeps the translate and rotate from leaking into base painting or the
			// next frame.
			GraphicsContainer container=g.BeginContainer();
			g.ResetTransform();
			// The strip is drawn at the origin after moving to (SourceX, SourceY) and rotating by
			// RotationDegree, so every dot shares one pivot.
			g.TranslateTransform(m_intSourceX,m_intSourceY);
			g.RotateTransform(m_intRotateDegree);
			// Every dot uses the off image's size, so the on image is scaled to match.
			int intWidth=m_imgOff.Width,intHeight=m_imgOff.Height;
			rect=new Rectangle(0,0,intWidth,intHeight);
			if(m_enStyle==DotAnimateStyle.RepeatOff)
			{
				for(i=0;i<m_intImgCtr;i++)
				{
					g.DrawImage(m_imgOff,rect,0,0,intWidth,intHeight,GraphicsUnit.Pixel);
					rect.X+=intWidth+m_intMargin;
				}
				Application.DoEvents();
				if(m_blnOppositeAnimate)
				{
					// The mirrored strip is offset with X and Y swapped: SourceY plus the Y margin
					// moves it horizontally, and SourceX plus the X margin moves it vertically. It
					// is then turned 180 degrees on top of the first rotation.
					g.TranslateTransform(m_intSourceY+m_intYMargin,m_intSourceX+m_intXMargin);
					g.RotateTransform(FLT_OPPOSITE_ANGLE);
					rect.X=0;
					for(i=0;i<m_intImgCtr;i++)
					{
						g.DrawImage(m_imgOn,rect,0,0,intWidth,intHeight,GraphicsUnit.Pixel);
						rect.X+=intWidth+m_intMargin;
					}
					Application.DoEvents();
				}
				// The number of drawn dots grows by one each frame up to the maximum, then
				// restarts at 1: with a maximum of 3 the frames draw 1, 2, 3, 1 dots. A maximum that
				// a resize dropped below the counter restarts it too.
				if(m_intImgCtr>=m_intMaxImgCount)
					m_intImgCtr=1;
				else
					m_intImgCtr++;
			}
			else if(m_enStyle==DotAnimateStyle.OnOff)
			{
				for(i=0;i<m_intMaxImgCount;i++)
				{
					// Exactly one dot per strip shows the on image, and the lit position moves
					// right one step per frame and wraps to the first dot.
					if(i==m_intImgCtr-1)
						g.DrawImage(m_imgOn,rect,0,0,intWidth,intHeight,GraphicsUnit.Pixel);
					else
						g.DrawImage(m_imgOff,rect,0,0,intWidth,intHeight,GraphicsUnit.Pixel);
					rect.X+=intWidth+m_intMargin;
				}
				
				Application.DoEvents();
				if(m_blnOppositeAnimate)
				{
					g.TranslateTransform(m_intSourceY+m_intYMargin,m_intSourceX+m_intXMargin);
					g.RotateTransform(FLT_OPPOSITE_ANGLE);
					rect.X=0;
					for(i=0;i<m_intMaxImgCount;i++)
					{
						if(i==m_intImgCtr-1)
							g.DrawImage(m_imgOn,rect,0,0,intWidth,intHeight,GraphicsUnit.Pixel);
						else
							g.DrawImage(m_imgOff,rect,0,0,intWidth,intHeight,GraphicsUnit.Pixel);
						rect.X+=intWidth+m_intMargin;
					}
					Application.DoEvents();
				}

				if(m_intImgCtr>=m_intMaxImgCount)
					m_intImgCtr=1;
				else
					m_intImgCtr++;
			}
			g.EndContainer(container);
		}
	}
}

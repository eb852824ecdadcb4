/*
 * Draws a panel whose outline and clipping region follow a chosen shape, with an optional caption
 * column on the left (gradient strip, image and centred text), an optional image stretched over
 * the client area, and a border traced along the outline. setControlRegion builds the outline path
 * from the current shape and size and hands it, with the previous path, to FuncLib.replaceRegion.
 * It runs from the constructor, from PanelShape and from OnResize. OnPaint reads that same path
 * for the border, so the path must exist before the first paint. The other property setters only
 * store a value and invalidate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CyreZo
{
	public class FlexInfoPanel : System.Windows.Forms.Panel
	{
		public FlexInfoPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set before setControlRegion below, which reads the shape to choose the path.
			m_enShape = FlexInfoPanelShape.Rect;
			m_clrBorder = SystemColors.Control;

			// OptimizedDoubleBuffer with AllPaintingInWmPaint stops flicker, and ResizeRedraw
			// repaints the whole panel on every size change so the border follows the new outline.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Runs while both margins and the image width are still zero, so an Info shape set
			// later uses them only when the path is rebuilt.
			setControlRegion();
			BorderColor = Color.FromArgb(100,150,200);	
		}

		#region public properties
		public Image DrawImage
		{
			get{return m_imgDraw;}
			set{m_imgDraw = value;this.Invalidate();}
		}

		public Image CaptionImage
		{
			get{return m_imgCaptionDraw;}
			set{m_imgCaptionDraw = value;this.Invalidate();}
		}
	

		public string CaptionText
		{
			get{return m_strCaption;}
			set{m_strCaption = value;this.Invalidate();}
		}

		public FlexInfoPanelShape PanelShape
		{
			get{return m_enShape;}
			// Only this setter and OnResize rebuild the outline, so changes to CaptionImageMargin
			// or CaptionImageWidth reach the Info shapes' path only on the next shape change or
			// resize.
			set{m_enShape = value;setControlRegion();this.Invalidate();}
		}

		public Color BorderColor
		{
			get{return m_clrBorder;}
			set{m_clrBorder = value;this.Invalidate();}
		}

		public int CaptionImageMargin
		{
			get{return m_intImageMargin;}
			set{m_intImageMargin = value;this.Invalidate();}
		}

		public int CaptionImageWidth
		{
			get{return m_intImageWidth;}
			set{m_intImageWidth = value;this.Invalidate();}
		}

		public int ImageTopMargin
		{
			get{return m_intTopImageMargin;}
			set{m_intTopImageMargin = value;this.Invalidate();}
		}
		#endregion

		#region private functions

		private void setControlRegion()
		{
			// The rectangle is one pixel narrower than the control but takes its full height.
			Rectangle rectRegion = new Rectangle(ClientRectangle.Left,ClientRectangle.Top,this.Width - 1,this.Height);
			GraphicsPath gpthOld = m_gpthControl;
			
			if (m_enShape == FlexInfoPanelShape.Rect)
			{
				this.m_gpthControl = new GraphicsPath();
				this.m_gpthControl.AddRectangle(rectRegion);
			}
			else if (m_enShape == FlexInfoPanelShape.RoundRect)
			{
				m_gpthControl = FuncLib.getRoundRectPath(rectRegion,INT_ROUND_RADIUS);
			}
			else if(m_enShape == FlexInfoPanelShape.BottomRoundRect)
			{
				m_gpthControl = FuncLib.getBottomRoundRectPath(rectRegion,INT_ROUND_RADIUS);
			}
			else if(m_enShape == FlexInfoPanelShape.TopRoundRect)
			{
				m_gpthControl = FuncLib.getTopRoundRectPath(rectRegion,INT_ROUND_RADIUS);
			}
			else if (m_enShape == FlexInfoPanelShape.InfoRoundRect)
			{
				m_gpthControl = FuncLib.getInfoRoundRectPath(rectRegion,INT_ROUND_RADIUS,m_intImageMargin,m_intImageWidth);
			}
			else if (m_enShape == FlexInfoPanelShape.InfoSquareRect)
			{
				m_gpthControl = FuncLib.getInfoSquareRectPath(rectRegion,m_intImageMargin,m_intImageWidth);
			}
			else
			{
				m_gpthControl = FuncLib.getRoundRectPath(rectRegion,INT_ROUND_RADIUS);
			}
			// The new path and the one it replaces are passed together, so the previous path is
			// still referenced at this point.
			FuncLib.replaceRegion(this,m_gpthControl,gpthOld);
		}
		#endregion

		#region Draw
		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_imgCaptionDraw != null)
			{
				int intImageLeft = 0; 
				int h = this.m_imgCaptionDraw.Height;
				int w = this.m_imgCaptionDraw.Width;
				
				// A narrower image is centred in the image column. For example, a 32 pixel image
				// in a 48 pixel column gets intImageLeft = (48 - 32) / 2 = 8. A wider image is
				// cropped to the column width from its left edge.
				if (w < m_intImageWidth)
				{
					intImageLeft = (m_intImageWidth - w)/2;
				}
				else
				{
					w = m_intImageWidth;
					intImageLeft = 0;
				}
			
				// Caps the image height so it fits inside the vertical margins. For example, a 100
				// pixel panel with a margin of 10 allows at most 100 - 2 * 10 = 80 pixels.
				if (h > (this.Height - (2 * m_intImageMargin)))
					h = (this.Height - (2 * m_intImageMargin));

				Rectangle rectDraw = ClientRectangle;
				Rectangle rectImage = new Rectangle(intImageLeft, rectDraw.Y + m_intImageMargin + m_intTopImageMargin, w, h);
				Rectangle rect;

				// The gradient strip starts 2 pixels in and is the margin plus 38 pixels wide,
				// independent of CaptionImageWidth.
				Rectangle rectCaptionArea = new Rectangle(rectDraw.X + 2, rectDraw.Y + 2, m_intImageMargin + 38, rectDraw.Height);
				LinearGradientBrush lgbCaptionArea = new LinearGradientBrush(rectCaptionArea,
					Color.FromArgb(225,235,246),Color.FromArgb(248,252,252),LinearGradientMode.Horizontal);
				
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				e.Graphics.FillRectangle(lgbCaptionArea,rectCaptionArea);
				lgbCaptionArea.Dispose();
				e.Graphics.DrawImage(m_imgCaptionDraw, rectImage, 0, 0, w, h, GraphicsUnit.Pixel);

				if (m_strCaption != "")
				{
					Font fntCaption = new Font("Microsoft Sans Serif",8);
					SolidBrush sbrCaption = new SolidBrush(Color.Black);
					StringFormat sfrmt = new StringFormat();
					sfrmt.Alignment = StringAlignment.Center;
					
					// The caption starts just below the drawn image, using the clamped height h,
					// and is centred across the image column width.
					rect = new Rectangle(3,rectDraw.Y + m_intImageMargin + h + m_intTopImageMargin,m_intImageWidth,rectDraw.Bottom - m_intImageMargin);
					e.Graphics.DrawString(m_strCaption, fntCaption ,sbrCaption,rect, sfrmt);
					sbrCaption.Dispose();
					sfrmt.Dispose();
					fntCaption.Dispose();
				}
			}

			if (m_imgDraw != null)
			{
				Rectangle rectDraw = ClientRectangle;
				// Widens the target by 5 pixels on each side and extends it 5 pixels down, so the
				// image overhangs the client area. It is drawn after the caption column and can
				// cover it.
				rectDraw.X -= 5;
				rectDraw.Height += 5;
				rectDraw.Width += 10;
				e.Graphics.DrawImage(m_imgDraw, rectDraw, 0, 0, m_imgDraw.Width, m_imgDraw.Height, GraphicsUnit.Pixel);
			}
				
			// Color.Empty turns the border off. The border is drawn last so it sits on top of both
			// images.
			if (m_clrBorder != Color.Empty)
			{
				Pen penBorder = new Pen(m_clrBorder, FLT_PENWIDTH);
			
				e.Graphics.DrawPath(penBorder, m_gpthControl); 
				penBorder.Dispose();
			}
			// Called after the custom drawing, so Paint event handlers draw over the panel.
			base.OnPaint (e);
		}
	
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			setControlRegion();
		}
		#endregion
	
		#region private fields

		private const int INT_ROUND_RADIUS = 7;
		private const float FLT_PENWIDTH = 2;
		private Image m_imgDraw;
		private Image m_imgCaptionDraw;
		private string m_strCaption;
		private int m_intImageMargin;
		private int m_intTopImageMargin;
		private int m_intImageWidth;
		private FlexInfoPanelShape m_enShape;
		private Color m_clrBorder;
		private GraphicsPath m_gpthControl;
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

}

/*
 * Draws a vertical progress bar as a column of filled boxes, stacked from the bottom up along the
 * right edge. Optional captions sit to the left of the column, and an optional bold caption strip
 * runs along the bottom. Setting MaximumValue, CurrentValue, BoxHeight, Margin or Caption, and
 * resizing, all go through calcMaxSize. That method works out how many boxes fit (MaximumBoxes)
 * and how many to fill (CurrentBoxes), then requests a repaint. OnPaint only reads those two
 * counts together with the colors and sizes. Most other setters store the value and invalidate.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for VProgressBar.
	/// </summary>
	public class VProgressBar : System.Windows.Forms.UserControl
	{
		#region Attributes
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Number of boxes that fit in the column; written only by calcMaxSize and exposed
		/// read-only through MaximumBoxes.
		/// </summary>
		private int m_intMax;
		/// <summary>
		/// Number of boxes to fill, kept between 0 and m_intMax by calcMaxSize and exposed
		/// read-only through CurrentBoxes.
		/// </summary>
		private int m_intCur;
		private int m_intBoxWidth;
		/// <summary>
		/// Value range; CurrentValue is scaled against it to get the share of boxes to fill.
		/// </summary>
		private int m_intVMax;
		private int m_intVCur;
		private Color m_clrFill;
		private Color m_clrBack;
		private int m_intMargin;
		/// <summary>
		/// Height in pixels of one box; each box also takes m_intMargin pixels of gap above it when
		/// stacking.
		/// </summary>
		private int m_intHeight;
		private BorderStyle m_enBordStyle;
		private Border3DStyle m_en3dBordStyle;
		/// <summary>
		/// Caption objects, each drawn with ToString, listed from the bottom up.
		/// </summary>
		private ArrayList m_arrlstCaptions;
		/// <summary>
		/// How many captions to spread over the column's height; 0 means every caption is drawn at
		/// plain line height.
		/// </summary>
		private int m_intShowCaptions;
		private string m_strCaption;
		private StringAlignment m_enAlign;

		
		/// <summary>
		/// Inset in pixels around the box column and again inside it around each filled box; also
		/// the column's top offset.
		/// </summary>
		const int INT_BOX_HMARGIN = 2;
		/// <summary>
		/// Vertical inset under the lowest box and the lowest caption, and above and below the
		/// caption strip text.
		/// </summary>
		const int INT_BOX_VMARGIN = 2;

		#endregion

		#region Accessors

		/// <summary>
		/// Hidden from the designer's property grid, but still settable in code.
		/// </summary>
		[Browsable(false)]
		public StringAlignment CaptionAlignment
		{
			get {return m_enAlign; }
			set {m_enAlign = value; Invalidate();}
		}

		/// <summary>
		/// Storing the color does not invalidate, so it appears from the next repaint onward.
		/// </summary>
		public Color BoxBackColor
		{
			get 
			{
				return m_clrBack;
			}
			set 
			{
				m_clrBack = value;
			}
		}

		public string Caption
		{
			get 
			{
				return m_strCaption;
			}
			set 
			{
				m_strCaption = value;
				// The caption strip takes height from the boxes.
				calcMaxSize();
			}
		}

		public int BoxWidth
		{
			get 
			{
				return m_intBoxWidth; 
			}
			set 
			{
				m_intBoxWidth  = value; 
				Invalidate();
			}

		}

		/// <summary>
		/// The check uses the caption count at the time of setting; for example, with 3 captions,
		/// setting 3 or more stores 0.
		/// </summary>
		public int ShowCaptions
		{
			get 
			{
				return m_intShowCaptions; 
			}
			set 
			{
				if (value >= m_arrlstCaptions.Count )
					m_intShowCaptions = 0; 
				else 
					m_intShowCaptions = value;
				Invalidate();
			}		
		}

		/// <summary>
		/// A null list makes OnPaint skip the captions entirely.
		/// </summary>
		public System.Collections.ArrayList Captions
		{
			get {return m_arrlstCaptions ;  }
			set {m_arrlstCaptions = value; Invalidate();}
		}

		public System.Windows.Forms.Border3DStyle ThreeDBorder
		{
			get {return m_en3dBordStyle ;}
			set {m_en3dBordStyle  = value; Invalidate();}
		}
		public System.Windows.Forms.BorderStyle Border
		{
			get {return m_enBordStyle ;}
			set {m_enBordStyle  = value; Invalidate();}
		}

		public int BoxHeight
		{
			get {return m_intHeight ;}
			// Changing the box height changes how many boxes fit, so the counts are recomputed.
			set {m_intHeight  = value; calcMaxSize ();}
		}

		public int MaximumBoxes
		{
			get {return m_intMax ;}
		}

		public int CurrentBoxes
		{
			get {return m_intCur ;}
		}

		/// <summary>
		/// Lowering the maximum below the current value pulls the current value down with it; a
		/// maximum of zero or less fills no boxes.
		/// </summary>
		public int MaximumValue
		{
			get {return m_intVMax ;}
			set  
			{
				m_intVMax  = value; 
				if (m_intVCur > m_intVMax) 
					m_intVCur = m_intVMax ; 
				calcMaxSize ();
			}
		}

		public int CurrentValue
		{
			get {return m_intVCur ;}
			set {
				// Values at or above the maximum are stored as the maximum, for example 150 with a
				// maximum of 100 becomes 100.
				if (value < m_intVMax ) 
					m_intVCur  = value;
				else
					m_intVCur = m_intVMax;
				calcMaxSize ();}
		}

		public Color BoxColor
		{
			get {return m_clrFill ;}
			set {m_clrFill  = value; Invalidate ();}
		}

		public int Margin
		{
			get {return m_intMargin ;}
			set {m_intMargin  = value; calcMaxSize ();}
		}

		#endregion

		#region Constructor and destructor
		/// <summary>
		/// Box width is taken from the control's width at construction minus 4, so a later resize
		/// does not change it.
		/// </summary>
		public VProgressBar()
		{
			InitializeComponent();
			ResizeRedraw = true;
			SetStyle (ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer  
				| ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			m_intMargin = 10;
			m_enBordStyle = BorderStyle.None; 
			m_en3dBordStyle = Border3DStyle.Flat;
			m_arrlstCaptions = new System.Collections.ArrayList();
			m_intBoxWidth = Width - 2*INT_BOX_HMARGIN;
			m_strCaption = "";
			m_clrBack = Color.White;
			m_enAlign = StringAlignment.Center;
		}		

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
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Drawing functions
		/// <summary>
		/// Recomputes m_intMax and m_intCur from the client height, box height, margin and value
		/// range, then repaints. For example, height 200 with no caption, box height 10 and margin
		/// 10 gives 200 / 20 = 10 boxes. A value of 45 out of 100 gives 45 percent, and 45 * 10 /
		/// 100 = 4 boxes filled.
		/// </summary>
		private void calcMaxSize()
		{
			int intTemp, intMod;
			int HeightRect = ClientRectangle.Height;
			// A caption keeps the strip at the bottom that OnPaint reserves for it.
			if (m_strCaption != null && m_strCaption.Length>0 )
				HeightRect -= (int)(this.Font.GetHeight()+10);
			// A single box taller than the usable height still counts as one box, so the column
			// never reports zero capacity this way.
			if (this.m_intHeight > HeightRect)
				intTemp = 1;
			else
				intTemp = HeightRect / (this.m_intHeight + this.m_intMargin);
			this.m_intMax = intTemp;
			// The percentage is truncated to a whole number before scaling, so 199 out of 200
			// gives 99 percent, not 99.5.
			if (this.m_intVMax > 0)
				intTemp = this.m_intVCur * 100 / this.m_intVMax;
			else
				intTemp = 0;
			this.m_intCur =intTemp * this.m_intMax / 100;
			// Keeps the filled count from exceeding the box count, for example when the value
			// range is inconsistent.
			if (this.m_intMax < this.m_intCur)
				this.m_intCur = this.m_intMax;
			Invalidate ();
		}
		#endregion

		#region Event Handler Overrides

		// Draw the control, its border, captions and boxes
		protected override void OnPaint(PaintEventArgs e)
		{		
			base.OnPaint (e);
			// Fixed3D uses the chosen 3D style and FixedSingle draws a solid line in ForeColor;
			// any other border style draws none.
			if (m_enBordStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D( e.Graphics, base.ClientRectangle, m_en3dBordStyle  );
			else if (m_enBordStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder( e.Graphics, base.ClientRectangle, this.ForeColor , ButtonBorderStyle.Solid );
			// Draw the caption if needed 
			int intCount,HeightRect, intBoxBottom;
			HeightRect = ClientRectangle.Height;
			Brush boxBrush,drawBrush;
			float fltHeight;
			RectangleF rtF;
			StringFormat format;
			Font boldFont;
			if (m_strCaption != null && m_strCaption.Length>0 )
			{
				fltHeight = this.Font.GetHeight (e.Graphics);
				// HeightRect becomes the height above the caption strip, and every later step lays
				// out within it.
				HeightRect -= (int)(fltHeight+10);
				drawBrush = new SolidBrush (this.ForeColor);
				format = new StringFormat ();
				format.Alignment = m_enAlign;
				format.LineAlignment = StringAlignment.Center; 
				format.Trimming = StringTrimming.EllipsisCharacter ;
				boldFont = new Font (this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
				// The caption fills the full width minus 2 pixels each side, with its bottom 2
				// pixels above the client bottom, and is trimmed with an ellipsis if too long.
				e.Graphics.DrawString (m_strCaption ,boldFont , 
					drawBrush ,new RectangleF(INT_BOX_HMARGIN, this.ClientRectangle.Bottom-(fltHeight+INT_BOX_VMARGIN),this.ClientRectangle.Width-INT_BOX_HMARGIN*2, fltHeight),
					format);
				boldFont.Dispose ();
				drawBrush.Dispose ();
			}
			// Draw the the capstions if needed.
			if (m_arrlstCaptions!=null && m_arrlstCaptions.Count >0)
			{
				drawBrush = new SolidBrush (this.ForeColor);
				format = new StringFormat ();
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Far; 
				format.Trimming = StringTrimming.EllipsisCharacter ;
				// Zero, or a value no longer below the number of captions, draws every caption at
				// line height, stacked upward from the bottom. Otherwise only the first
				// ShowCaptions entries are spread over the available height.
				if (m_intShowCaptions <= 0 || m_intShowCaptions >= m_arrlstCaptions.Count)
				{
					fltHeight = this.Font.GetHeight (e.Graphics);
					rtF = new RectangleF();
					// The first caption sits just above HeightRect, and each following one is
					// placed fltHeight + 2 pixels higher.
					rtF.Y = HeightRect - fltHeight ;
					rtF.X = INT_BOX_HMARGIN;
					// The width leaves room for the box column plus its insets on the right, and 2
					// pixels on the left.
					rtF.Width = this.Width-(INT_BOX_HMARGIN*4+m_intBoxWidth);
					rtF.Height = fltHeight+ INT_BOX_VMARGIN;
					for (intCount = 0; intCount < m_arrlstCaptions.Count; intCount++)
					{
						e.Graphics.DrawString (m_arrlstCaptions[intCount].ToString() ,this.Font , drawBrush ,rtF, format);
						rtF.Y = rtF.Y - rtF.Height;
					}
				}
				else
				{
					fltHeight = this.Font.GetHeight (e.Graphics);
					rtF = new RectangleF();
					rtF.X = INT_BOX_HMARGIN;
					rtF.Width = this.Width-(INT_BOX_HMARGIN*4+m_intBoxWidth);
					// When the captions fit, the spare height is shared equally among them. For
					// example, HeightRect 100, font height 13 and 3 captions gives 13 + (96 - 45)
					// / 3 = 30 pixels per row, with rows at Y 68, 38 and 8.
					if ((fltHeight+INT_BOX_VMARGIN)*m_intShowCaptions >= HeightRect-INT_BOX_VMARGIN*2)
						rtF.Height = fltHeight+INT_BOX_VMARGIN;
					else
						rtF.Height = fltHeight+ 
							((HeightRect-INT_BOX_VMARGIN*2-(fltHeight+INT_BOX_VMARGIN)*m_intShowCaptions)/m_intShowCaptions);
					rtF.Y = HeightRect- rtF.Height-INT_BOX_VMARGIN;
					for (intCount = 0; intCount < m_intShowCaptions; intCount++)
					{
						e.Graphics.DrawString (m_arrlstCaptions[intCount].ToString () ,this.Font , drawBrush ,rtF, format);
						rtF.Y = rtF.Y - rtF.Height;
					}
				}
				drawBrush.Dispose ();
			}
			// Draw the background of the graph and border
			boxBrush = new SolidBrush (m_clrBack );
			// The column background spans BoxWidth at the right edge, from 2 pixels down to 2
			// pixels short of HeightRect.
			e.Graphics.FillRectangle (boxBrush, this.ClientRectangle.Width - (INT_BOX_HMARGIN * 2 + m_intBoxWidth)
				, INT_BOX_HMARGIN, m_intBoxWidth, HeightRect - INT_BOX_HMARGIN);
			boxBrush.Dispose ();

			// Draw the rectangles
			if (m_intCur > 0 ) 
			{
				// Boxes are drawn bottom-up: the first box's bottom is 2 pixels above HeightRect,
				// and each box is inset 2 pixels from both sides of the column.
				intBoxBottom = HeightRect - INT_BOX_VMARGIN ;
				boxBrush = new SolidBrush (m_clrFill);
				for (intCount = 0; intCount < m_intCur; intCount ++)
				{
					e.Graphics.FillRectangle (boxBrush,this.ClientRectangle.Width - (INT_BOX_HMARGIN * 2 + m_intBoxWidth) + INT_BOX_HMARGIN
						,intBoxBottom-m_intHeight,
						m_intBoxWidth-INT_BOX_HMARGIN*2,m_intHeight  );
					// Each step moves up by one box plus the margin, matching the divisor
					// calcMaxSize used to count them.
					intBoxBottom -= m_intHeight + m_intMargin;
				}
				boxBrush.Dispose ();
			}

		}


		protected override void OnResize(EventArgs e)
		{		
			// A new height changes how many boxes fit, so the counts are recomputed on every
			// resize.
			base.OnResize (e);
			calcMaxSize ();
		}

		#endregion

	}
}

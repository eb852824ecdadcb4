/*
 * Draws a user control clipped to a rectangle or a rounded-rectangle outline and traces a 2 pixel
 * border along that same outline. setControlRegion builds the path from the shape and
 * RadiusOfCurve and passes it, with the previous path, to FuncLib.replaceRegion. It runs at
 * construction, on a shape change and on resize. OnPaint draws the border from the stored path,
 * whatever the border colour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CyreZo
{
	public class FlexLabel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public FlexLabel()
		{
			InitializeComponent();
			this.ResizeRedraw = true;
			m_enShape = FlexLabelShape.Rectangle;
			this.m_clrBorder = Color.Empty;
			// The radius is stored before setControlRegion below reads it for the rounded shapes.
			this.m_intRadius = INT_ROUND_RADIUS;
			setControlRegion();
		}

		#region Class Constants
		private const int INT_ROUND_RADIUS = 5;
		private const float FLT_PENWIDTH = 2;
		#endregion
		
		#region private fields
		private FlexLabelShape m_enShape;
		private GraphicsPath m_gpthControl;
		private Color m_clrBorder;
		private int m_intRadius;
		#endregion

		#region public properties
		
		public int RadiusOfCurve
		{
			get{return m_intRadius;}
			// Changing the radius does not rebuild the path or repaint. It takes effect on the
			// next shape change or resize.
			set{m_intRadius = value;}
		}

		public FlexLabelShape LabelShape
		{
			get{return this.m_enShape;}
			set{m_enShape = value;setControlRegion();this.Invalidate();}
		}

		public Color BorderColor
		{
			get{return this.m_clrBorder;}
			set{m_clrBorder = value;this.Invalidate();}
		}
		#endregion

		#region private functions

		private void setControlRegion()
		{
			// Insets the outline by one pixel on every side. For example, a 100x30 label gets the
			// rectangle (1,1,98,28).
			Rectangle rectRegion = new Rectangle(ClientRectangle.Left+1,ClientRectangle.Top+1,this.Width-2,this.Height-2);
			GraphicsPath gpthOld = this.m_gpthControl;
			
			if(this.m_enShape == FlexLabelShape.Rectangle)
			{
				this.m_gpthControl = new GraphicsPath();
				this.m_gpthControl.AddRectangle(rectRegion);
			}
			else if(this.m_enShape == FlexLabelShape.RoundRect)
			{
				this.m_gpthControl = FuncLib.getRoundRectPath(rectRegion ,m_intRadius );
			}
			else if(this.m_enShape == FlexLabelShape.BottomRoundRect)
			{
				this.m_gpthControl = FuncLib.getBottomRoundRectPath(rectRegion ,m_intRadius );
			}
			else if(this.m_enShape == FlexLabelShape.TopRoundRect)
			{
				this.m_gpthControl = FuncLib.getTopRoundRectPath(rectRegion ,m_intRadius );
			}
			// If the shape matches none of the four branches, the previous path is kept and passed
			// as both the new and the old path.
			FuncLib.replaceRegion(this,this.m_gpthControl,gpthOld);
		}
		#endregion
		#region Component Designer generated code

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		#region Draw
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			this.setControlRegion();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Pen penBorder = new Pen(m_clrBorder, FLT_PENWIDTH);
			
			e.Graphics.DrawPath(penBorder, m_gpthControl); 
			penBorder.Dispose();
		}
		#endregion
	}
}

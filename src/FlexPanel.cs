#region Imported Namespaces

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

#endregion

namespace CyreZo
{
    public class FlexPanel : System.Windows.Forms.Panel
    {
        #region Private Constants

        /// <summary>
        /// Corner radius in pixels used for RoundRect and BottomRoundRect; a path whose width or
        /// height is at most 14 (twice this) falls back to an ellipse or a plain rectangle.
        /// </summary>
        private const int INT_ROUND_RADIUS = 7;
        /// <summary>
        /// The pen is centred on the path, so with a width of 2 one pixel falls inside the region
        /// and the outer pixel is clipped by the region built from the same path.
        /// </summary>
        private const float FLT_PENWIDTH = 2;

        #endregion

        #region Private Members

        private Image m_imgDraw;
        private FlexPanelShape m_enShape;
        private Color m_clrBorder;
        /// <summary>
        /// Rebuilt on every resize and shape change; the same path defines the clipping Region and
        /// the border that OnPaint strokes, so the two always match.
        /// </summary>
        private GraphicsPath m_gpthControl;

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds the outline path for the current shape and sets it as the control's Region, so
        /// everything outside the path is clipped, children included.
        /// </summary>
        private void setControlRegion()
        {
            //create the graphics path for the control region
            //width is one pixel less to prevent the border line from being drawn outside the clientarea
            Rectangle rctSource = new Rectangle(ClientRectangle.Left, ClientRectangle.Top, Width - 1, Height);
            GraphicsPath gpthOld = m_gpthControl;
            // A shape value outside the four cases leaves the previous path in place, and the
            // Region is rebuilt from that older path.
            switch (m_enShape)
            {
                case FlexPanelShape.Rect:
                    m_gpthControl = new GraphicsPath();
                    m_gpthControl.AddRectangle(rctSource);
                    break;
                case FlexPanelShape.RoundRect:
                    // With the radius of 7, any panel 15 pixels wide (14 after the minus one) or
                    // 14 high gets an ellipse instead of a rounded rectangle.
                    m_gpthControl = FuncLib.getRoundRectPath(rctSource, INT_ROUND_RADIUS);
                    break;
                case FlexPanelShape.BottomRoundRect:
                    // Below the size threshold this shape falls back to a plain rectangle rather
                    // than an ellipse.
                    m_gpthControl = FuncLib.getBottomRoundRectPath(rctSource, INT_ROUND_RADIUS);
                    break;
                case FlexPanelShape.TopRoundRect:
                    m_gpthControl = FuncLib.getTopRoundRectPath(rctSource, INT_ROUND_RADIUS);
                    break;
            }
            // Region keeps its own copy of the path data, so the path can still be stroked in
            // OnPaint after this.
            FuncLib.replaceRegion(this, m_gpthControl, gpthOld);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Image for image in the panel
        /// </summary>
        public Image DrawImage
        {
            get { return m_imgDraw; }
            set
            {
                m_imgDraw = value;
                // Only a repaint is needed; the image does not affect the region.
                Invalidate();
            }
        }

        /// <summary>
        /// set or get the shape of the panel
        /// </summary>
        public FlexPanelShape PanelShape
        {
            get { return m_enShape; }
            set
            {
                m_enShape = value;
                // The region must be rebuilt before the repaint, or the old outline would still
                // clip the newly drawn border.
                setControlRegion();
                Invalidate();
            }
        }

        /// <summary>
        /// set or get the border color
        /// </summary>
        public Color BorderColor
        {
            get { return m_clrBorder; }
            set
            {
                m_clrBorder = value;
                // Color.Empty switches the border off altogether; see OnPaint.
                Invalidate();
            }
        }

        #endregion    

        #region Constructors

        public FlexPanel()
        {
            // Must stay before InitializeComponent, which creates the container that Dispose
            // releases.
            components = null;
            InitializeComponent();
            m_enShape = FlexPanelShape.Rect;
            // Defaults to the system control colour, which is not Color.Empty, so a border is
            // drawn unless the colour is cleared on purpose.
            m_clrBorder = SystemColors.Control;
            // Repaints the whole control on resize so the border and the stretched image follow
            // the new size.
            ResizeRedraw = true;
            // UserPaint with AllPaintingInWmPaint and double buffering draws image and border in a
            // single pass and avoids flicker on resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            // Called here as well because OnResize may not run before the first paint, and OnPaint
            // strokes m_gpthControl, which would otherwise still be null.
            setControlRegion();
        }

        #endregion

        #region Dispose Method

        private System.ComponentModel.Container components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }	

        #endregion          

        #region Overridden Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            //paint the background image
            if (m_imgDraw != null)
            {
                // The image is stretched over a rectangle larger than the client area. With a 100
                // by 50 client it spans x = -5 to 105 and height 55, so its edges fall outside and
                // are clipped.
                Rectangle rctImage = ClientRectangle;
                rctImage.X = rctImage.X - 5;
                rctImage.Height = rctImage.Height + 5;
                rctImage.Width = rctImage.Width + 10;
                // The whole source image is scaled into the enlarged rectangle, so its aspect
                // ratio is not kept.
                e.Graphics.DrawImage(
                    m_imgDraw,
                    rctImage,
                    0,
                    0,
                    m_imgDraw.Width,
                    m_imgDraw.Height,
                    GraphicsUnit.Pixel);
            }

            //paint the border for the panel
            if (m_clrBorder != Color.Empty)
            {
                // A new pen is created and disposed on each paint.
                Pen penBorder = new Pen(m_clrBorder, FLT_PENWIDTH);
                e.Graphics.DrawPath(penBorder, m_gpthControl);
                penBorder.Dispose();
            }            
            // Called last, so Paint event handlers draw on top of the image and border.
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The base call runs first so that Width and Height already hold the new size.
            setControlRegion();
        }

        #endregion

    }

    #region My Functions

    #region My Function Library

    #region Changed getRoundRect & getInfoRoundRect

    /// <summary>
    /// Static path and drawing helpers. Each path method returns a new GraphicsPath that the caller
    /// owns and has to dispose.
    /// </summary>
    public class FuncLib
    {
        /// <summary>
        /// 角度转成弧度
        /// the degree becomes arc
        /// </summary>
        /// <param name="intDegree"></param>角度
        /// <returns></returns>弧度
        public static double DegreeToRad(int intDegree)
        {
            // Dividing by 180f makes the division floating-point; with integer division 45 / 180
            // would give 0.
            return intDegree / 180f * Math.PI;
        }

        /// <summary>
        /// get round rectangle path
        /// </summary>
        /// <param name="rctSource">source rectangle that is used to drawn a round rectangle path</param>
        /// <param name="intRadius">radius of the corners</param>
        /// <returns>graphics path</returns>
        public static GraphicsPath getRoundRectPath(Rectangle rctSource, int intRadius)
        {
            GraphicsPath gpthSource = new GraphicsPath();
            // Distance from the corner to the arc midpoint along each axis: r - r·sin 45°. For r =
            // 7 this is about 2.05, so each corner curve runs through three points approximating a
            // quarter circle.
            float fltArcMargin = (float)(intRadius - intRadius * Math.Sin(DegreeToRad(45)));
            //if the width or height is smaller than the radius' two, create a ellipse path
            if (rctSource.Width <= 2 * intRadius || rctSource.Height <= 2 * intRadius)
            {
                gpthSource.AddEllipse(rctSource);
                return gpthSource;
            }

            // Each corner is a cardinal spline through three points rather than a true arc;
            // AddLine joins each segment to the end of the one before.
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X, rctSource.Y + intRadius),
															new PointF(rctSource.X + fltArcMargin, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.X + intRadius, rctSource.Y)}
																					 );
            // Right - 1 and Bottom - 1 keep the outline on the last pixel inside the rectangle
            // instead of one pixel past it.
            gpthSource.AddLine(rctSource.X + intRadius, rctSource.Y, rctSource.Right - 1 - intRadius, rctSource.Y);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Y),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.Right - 1, rctSource.Y + intRadius)}
																			   );
            gpthSource.AddLine(rctSource.Right - 1, rctSource.Y + intRadius,
                rctSource.Right - 1, rctSource.Bottom - 1 - intRadius);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1, rctSource.Bottom - 1 - intRadius),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Bottom - 1 - fltArcMargin), 
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1)}
																			   );
            gpthSource.AddLine(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1,
                rctSource.X + intRadius, rctSource.Bottom - 1);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X + intRadius, rctSource.Bottom - 1), 
															new PointF(rctSource.X + fltArcMargin, rctSource.Bottom - 1 - fltArcMargin),
															new PointF(rctSource.X, rctSource.Bottom - 1 - intRadius)} 
																			   );
            gpthSource.AddLine(rctSource.X, rctSource.Bottom - 1 - intRadius,
                rctSource.X, rctSource.Y + intRadius);

            gpthSource.CloseFigure();
            return gpthSource;
        }

        /// <summary>
        /// get rectangle path, different from getRoundRectPath: the line is self-match
        /// </summary>
        public static GraphicsPath getRectPath(Rectangle rctSource, int intRadius)
        {
            GraphicsPath gpthSource = new GraphicsPath();
            float fltArcMargin = (float)(intRadius - intRadius * Math.Sin(DegreeToRad(45)));
            //if the width or height is smaller than the radius' two, create a ellipse path
            if (rctSource.Width <= 2 * intRadius || rctSource.Height <= 2 * intRadius)
            {
                gpthSource.AddEllipse(rctSource);
                return gpthSource;
            }

            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X, rctSource.Y + intRadius),
															new PointF(rctSource.X + fltArcMargin, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.X + intRadius, rctSource.Y)}
																					 );
            gpthSource.AddLine(rctSource.X + intRadius, rctSource.Y, rctSource.Right - 1 - intRadius, rctSource.Y);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Y),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.Right - 1, rctSource.Y + intRadius)}
																			   );
            gpthSource.AddLine(rctSource.Right, rctSource.Y + intRadius, rctSource.Right,
                rctSource.Bottom - 1 - intRadius);

            // This segment starts at Right, Bottom - 1 and so leaves a jump from the previous
            // line's end at Bottom - 1 - radius; AddLine bridges it automatically.
            gpthSource.AddLine(rctSource.Right, rctSource.Bottom - 1, rctSource.X + intRadius,
                rctSource.Bottom - 1);
            gpthSource.AddLine(rctSource.X, rctSource.Bottom - 1, rctSource.X,
                rctSource.Y + intRadius);

            gpthSource.CloseFigure();
            return gpthSource;
        }

        /// <summary>
        /// get top round rectangle path
        /// </summary>
        public static GraphicsPath getTopRoundRectPath(Rectangle rctSource, int intRadius)
        {
            GraphicsPath gpthSource = new GraphicsPath();
            float fltArcMargin = (float)(intRadius - intRadius * Math.Sin(DegreeToRad(45)));
            //if the width or height is smaller than the radius' two, create a rectangle path
            if (rctSource.Width <= 2 * intRadius || rctSource.Height <= 2 * intRadius)
            {
                // Too small for the corners: a plain rectangle, unlike getRoundRectPath, which
                // falls back to an ellipse.
                gpthSource.AddRectangle(rctSource);
                return gpthSource;
            }
            // The path starts along the bottom edge and runs counter-clockwise up the right side.
            gpthSource.AddLine(rctSource.X, rctSource.Bottom, rctSource.Right, rctSource.Bottom);
            gpthSource.AddLine(rctSource.Right, rctSource.Bottom, rctSource.Right, rctSource.Y + 1 + intRadius);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right, rctSource.Y + 1 + intRadius),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Y + 1 + fltArcMargin) , 
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Y+1)}
                );
            gpthSource.AddLine(rctSource.Right - 1 - intRadius, rctSource.Y + 1, rctSource.X + intRadius, rctSource.Y + 1);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X + intRadius, rctSource.Y + 1),
															new PointF(rctSource.X + fltArcMargin, rctSource.Y + 1 + fltArcMargin) , 
															new PointF(rctSource.X, rctSource.Y + 1 + intRadius)}
                );
            gpthSource.AddLine(rctSource.X, rctSource.Y + 1 + intRadius,
                rctSource.X, rctSource.Bottom);


            gpthSource.CloseFigure();
            return gpthSource;
        }

        /// <summary>
        /// get bottom round rectangle path
        /// </summary>
        public static GraphicsPath getBottomRoundRectPath(Rectangle rctSource, int intRadius)
        {
            GraphicsPath gpthSource = new GraphicsPath();
            float fltArcMargin = (float)(intRadius - intRadius * Math.Sin(DegreeToRad(45)));
            //if the width or height is smaller than the radius' two, create a rectangle path
            if (rctSource.Width <= 2 * intRadius || rctSource.Height <= 2 * intRadius)
            {
                gpthSource.AddRectangle(rctSource);
                return gpthSource;
            }
            gpthSource.AddLine(rctSource.X, rctSource.Y, rctSource.Right, rctSource.Y);
            gpthSource.AddLine(rctSource.Right, rctSource.Y, rctSource.Right,
                rctSource.Bottom - 1 - intRadius);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1, rctSource.Bottom - 1 - intRadius),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Bottom - 1 - fltArcMargin), 
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1)}
                );
            gpthSource.AddLine(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1,
                rctSource.X + intRadius, rctSource.Bottom - 1);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X + intRadius, rctSource.Bottom - 1), 
															new PointF(rctSource.X + fltArcMargin, rctSource.Bottom - 1 - fltArcMargin),
															new PointF(rctSource.X, rctSource.Bottom - 1 - intRadius)} 
                );
            gpthSource.AddLine(rctSource.X, rctSource.Bottom - 1 - intRadius,
                rctSource.X, rctSource.Y);


            gpthSource.CloseFigure();
            return gpthSource;
        }

        /// <summary>
        /// get information round rectangle path
        /// </summary>
        /// <param name="rctSource">source rectangle, the width would be increased by 30</param>
        /// <param name="intRadius">radius of the corners</param>
        /// <param name="intImageMargin">equal to the diameter of a white dot of the infodot image, 25</param>
        /// <param name="intImageWidth">the width of a white dot of the infodot image, 30</param>
        public static GraphicsPath getInfoRoundRectPath(Rectangle rctSource, int intRadius, int intImageMargin, int intImageWidth)
        {
            GraphicsPath gpthSource = new GraphicsPath();
            float fltArcMargin = (float)(intRadius - intRadius * Math.Sin(DegreeToRad(45)));
            //if the width or height is smaller than the radius' two, create a ellipse path
            if (rctSource.Width <= 2 * intRadius || rctSource.Height <= 2 * intRadius)
            {
                gpthSource.AddEllipse(rctSource);
                return gpthSource;
            }

            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X + intImageWidth, rctSource.Y + intRadius),
															new PointF(rctSource.X + intImageWidth + fltArcMargin, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.X + intImageWidth + intRadius, rctSource.Y)}
                );
            gpthSource.AddLine(rctSource.X + intImageWidth + intRadius, rctSource.Y, rctSource.Right - 1 - intRadius, rctSource.Y);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Y),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.Right - 1, rctSource.Y + intRadius)}
                );
            gpthSource.AddLine(rctSource.Right - 1, rctSource.Y + intRadius,
                rctSource.Right - 1, rctSource.Bottom - 1 - intRadius);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1, rctSource.Bottom - 1 - intRadius),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Bottom - 1 - fltArcMargin), 
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1)}
                );
            gpthSource.AddLine(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1,
                rctSource.X + intRadius + intImageWidth, rctSource.Bottom - 1);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X + intRadius + intImageWidth, rctSource.Bottom - 1), 
															new PointF(rctSource.X + intImageWidth + fltArcMargin, rctSource.Bottom - 1 - fltArcMargin),
															new PointF(rctSource.X + intImageWidth, rctSource.Bottom - 1 - intRadius)}
                );
            // Goes straight down from the end of the preceding curve to form the notch, cutting
            // back to the vertical at the image width.
            gpthSource.AddLine(rctSource.X + intImageWidth, rctSource.Bottom - 1,
                rctSource.X + intImageWidth, rctSource.Bottom - 1 - intImageMargin);
            gpthSource.AddLine(rctSource.X + intImageWidth, rctSource.Bottom - 1 - intImageMargin,
                rctSource.X + intRadius, rctSource.Bottom - 1 - intImageMargin);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X + intRadius, rctSource.Bottom - 1 - intImageMargin), 
															new PointF(rctSource.X + fltArcMargin, rctSource.Bottom - 1 - fltArcMargin - intImageMargin),
															new PointF(rctSource.X, rctSource.Bottom - 1 - intRadius - intImageMargin)}
                );
            gpthSource.AddLine(rctSource.X, rctSource.Bottom - 1 - intRadius - intImageMargin,
                rctSource.X, rctSource.Y + intRadius + intImageMargin);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X, rctSource.Y + intRadius + intImageMargin), 
															new PointF(rctSource.X + fltArcMargin, rctSource.Y + fltArcMargin + intImageMargin),
															new PointF(rctSource.X + intRadius, rctSource.Y + intImageMargin)}
                );
            gpthSource.AddLine(rctSource.X + intRadius, rctSource.Y + intImageMargin, rctSource.X + intImageWidth, rctSource.Y + intImageMargin);
            // This last segment runs back up the image width's vertical to where the first curve
            // began, which closes the notch.
            gpthSource.AddLine(rctSource.X + intImageWidth, rctSource.Y + intImageMargin, rctSource.X + intImageWidth, rctSource.Y + intRadius);


            gpthSource.CloseFigure();
            return gpthSource;
        }

        /// <summary>
        /// get information square rectangle path
        /// </summary>
        /// <param name="rctSource">the source rectangle, the left position would be increased by intImageWidth &
        /// and the width would be increased by 30</param>
        /// <param name="intImageMargin">equal to the diameter of a white dot of the infodot image, 25</param>
        /// <param name="intImageWidth">the width of a white dot of the infodot image, 30</param>
        public static GraphicsPath getInfoSquareRectPath(Rectangle rctSource, int intImageMargin, int intImageWidth)
        {
            GraphicsPath gpthSource = new GraphicsPath();

            gpthSource.AddLine(rctSource.X + intImageWidth, rctSource.Y, rctSource.Right - 1, rctSource.Y);
            gpthSource.AddLine(rctSource.Right - 1, rctSource.Y, rctSource.Right - 1, rctSource.Bottom - 1);
            gpthSource.AddLine(rctSource.Right - 1, rctSource.Bottom - 1, rctSource.X + intImageWidth, rctSource.Bottom - 1);
            gpthSource.AddLine(rctSource.X + intImageWidth, rctSource.Bottom - 1, rctSource.X + intImageWidth,
                rctSource.Bottom - 1 - intImageMargin);
            gpthSource.AddLine(rctSource.X + intImageWidth, rctSource.Bottom - 1 - intImageMargin,
                rctSource.X, rctSource.Bottom - 1 - intImageMargin);
            gpthSource.AddLine(rctSource.X, rctSource.Bottom - 1 - intImageMargin, rctSource.X, rctSource.Y + intImageMargin);
            gpthSource.AddLine(rctSource.X, rctSource.Y + intImageMargin, rctSource.X + intImageWidth, rctSource.Y + intImageMargin);
            // Like the rounded version, this ends with the segment back up to the first point.
            gpthSource.AddLine(rctSource.X + intImageWidth, rctSource.Y + intImageMargin, rctSource.X + intImageWidth, rctSource.Y);

            gpthSource.CloseFigure();
            return gpthSource;
        }

        /// <summary>
        /// only for autoComplete text box
        /// </summary>
        public static GraphicsPath getIrregHexagonPath(Rectangle rctSource, int intRadius, int intFontSize)
        {
            GraphicsPath gpthSource;
            float fltArcMargin = (float)(intRadius - intRadius * Math.Sin(DegreeToRad(45)));


            gpthSource = new GraphicsPath();
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X, rctSource.Y + intRadius),
															new PointF(rctSource.X + fltArcMargin, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.X + intRadius, rctSource.Y)}
                );
            gpthSource.AddLine(rctSource.X + intRadius, rctSource.Y, rctSource.Right - 1 - intRadius - 30, rctSource.Y);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1 - intRadius - 30, rctSource.Y),
															new PointF(rctSource.Right - 1 - fltArcMargin - 30, rctSource.Y + fltArcMargin) , 
															new PointF(rctSource.Right - 1 - 30, rctSource.Y + fltArcMargin)}
                );
            // The step's lower edge lies intRadius + intFontSize below the top; AddLine connects
            // it to the previous curve's end.
            gpthSource.AddLine(rctSource.Right - 1 - 24, rctSource.Y + intRadius + intFontSize,
                rctSource.Right - 1 - fltArcMargin - 12, rctSource.Y + intRadius + intFontSize);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1 - fltArcMargin - 12, rctSource.Y + intRadius + intFontSize),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Y + intRadius + intFontSize + fltArcMargin), 
															new PointF(rctSource.Right - 1, rctSource.Y + intRadius + intFontSize + fltArcMargin + 12)}
                );
            gpthSource.AddLine(rctSource.Right - 1, rctSource.Y + intRadius + intFontSize + fltArcMargin + 12,
                rctSource.Right - 1, rctSource.Bottom - 1 - intRadius);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.Right - 1, rctSource.Bottom - 1 - intRadius),
															new PointF(rctSource.Right - 1 - fltArcMargin, rctSource.Bottom - 1 - fltArcMargin), 
															new PointF(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1)}
                );
            gpthSource.AddLine(rctSource.Right - 1 - intRadius, rctSource.Bottom - 1,
                rctSource.X + intRadius, rctSource.Bottom - 1);
            gpthSource.AddCurve(new PointF[]{
															new PointF(rctSource.X + intRadius, rctSource.Bottom - 1), 
															new PointF(rctSource.X + fltArcMargin, rctSource.Bottom - 1 - fltArcMargin),
															new PointF(rctSource.X, rctSource.Bottom - 1 - intRadius)} 
                );
            gpthSource.AddLine(rctSource.X, rctSource.Bottom - 1 - intRadius,
                rctSource.X, rctSource.Y + intRadius);

            gpthSource.CloseFigure();
            return gpthSource;
        }

        /// <summary>
        /// Clips the control to the path, then releases the region it replaces and the path it was
        /// built from, unless that path is the one still in use.
        /// </summary>
        public static void replaceRegion(Control ctrlTarget, GraphicsPath gpthNew, GraphicsPath gpthOld)
        {
            Region rgnOld = ctrlTarget.Region;
            ctrlTarget.Region = new Region(gpthNew);
            if (gpthOld != null && gpthOld != gpthNew)
                gpthOld.Dispose();
            if (rgnOld != null)
                rgnOld.Dispose();
        }

        /// <summary>
        /// get text's size
        /// </summary>
        /// <param name="grphObject">graphics object</param>
        /// <param name="strText">string text</param>
        /// <param name="fntObject">font of text</param>
        /// <param name="szObject">bound size of every line's height and width</param>
        public static Size getTextSize(Graphics grphObject, string strText, Font fntObject, Size szObject)
        {
            Size sizTextSize;
            RectangleF recBoundSize;
            CharacterRange[] arrCharRanges;
            StringFormat strfmtText;
            Region[] arrReg;
            Rectangle recGetBound;
            if (strText.Length == 0)
                sizTextSize = new Size(0, 0);
            else
            {
                recBoundSize = new RectangleF(0, 0, szObject.Width, szObject.Height);

                arrCharRanges = new CharacterRange[1];
                // A single range covers the whole string, so the one returned region holds the
                // full text's extent.
                arrCharRanges[0] = new CharacterRange(0, strText.Length);

                //use string format to initialize look of text object
                strfmtText = new StringFormat();
                // FitBlackBox lets glyphs overhang the layout box, so their ink is counted too.
                strfmtText.FormatFlags = StringFormatFlags.FitBlackBox;
                //use character range to measure the Bounding Size
                strfmtText.SetMeasurableCharacterRanges(arrCharRanges);

                arrReg = grphObject.MeasureCharacterRanges(strText, fntObject, recBoundSize, strfmtText);
                // Rounded to whole pixels, so the result may be half a pixel off either way.
                recGetBound = System.Drawing.Rectangle.Round(arrReg[0].GetBounds(grphObject));
                arrReg[0].Dispose();
                strfmtText.Dispose();

                sizTextSize = new Size(recGetBound.Width, recGetBound.Height);
            }
            return sizTextSize;
        }

        /// <summary>
        /// draw rectangular for the menu items	
        /// </summary>
        /// <param name="rctSource">source rectangle</param>
        /// <param name="grphCtrl">graphics object where the rectangular would be drawn</param>
        /// <param name="clrOne">one color for the border</param>
        /// <param name="clrTwo">another color for the border</param>
        /// <param name="clrFill">fill color for the interior, pass in Color.Empty for no interior</param>
        /// <param name="fltWidth">border width</param>
        public static void drawMenuRect(Rectangle rctSource, Graphics grphCtrl,
            Color clrOne, Color clrTwo, Color clrFill, float fltWidth)
        {
            if (clrFill != System.Drawing.Color.Empty)
            {
                Brush brhCanvas = new SolidBrush(clrFill);

                grphCtrl.FillRectangle(brhCanvas, rctSource);
                brhCanvas.Dispose();
            }
            //reduced the height by 1 to prevent from being cut off
            rctSource.Height -= 1;
            rctSource.Width -= 1;

            // clrOne draws the top and left edges and clrTwo the right and bottom, which gives a
            // raised or sunken look depending on which is lighter.
            Pen penOne = new Pen(clrOne, fltWidth);

            //draw top and left border
            grphCtrl.DrawLines(penOne, new Point[]{	new Point(rctSource.X, rctSource.Y + rctSource.Height),
                                                  new Point(rctSource.X, rctSource.Y),
                                                  new Point(rctSource.X + rctSource.Width, rctSource.Y)
                                              });
            penOne.Dispose();

            Pen penTwo = new Pen(clrTwo, fltWidth);

            //draw right and bottom border
            grphCtrl.DrawLines(penTwo, new Point[]{	new Point(rctSource.X + rctSource.Width, rctSource.Y),
                                                  new Point(rctSource.X + rctSource.Width, rctSource.Y + rctSource.Height),
                                                  new Point(rctSource.X, rctSource.Y + rctSource.Height)
                                              });
            penTwo.Dispose();
        }

        /// <summary>
        /// draw rectangular with shadow for the menu items	
        /// </summary>
        /// <param name="rctSource">source rectangle</param>
        /// <param name="grphCtrl">graphics object where the rectangular would be drawn</param>
        /// <param name="clrBorder">border color</param>
        /// <param name="clrShadow">shadow color</param>
        /// <param name="clrFill">fill color for the interior, pass in Color.Empty for no interior</param>
        /// <param name="fltWidth">border width</param>
        /// <param name="fltShadowWidth">shadow width</param>
        public static void drawMenuRect2(Rectangle rctSource, Graphics grphCtrl,
            Color clrBorder, Color clrShadow, Color clrFill, float fltWidth, float fltShadowWidth)
        {
            // Room for the shadow comes out of the width only when a shadow is drawn; the cast to
            // int drops any fraction.
            if (clrShadow != System.Drawing.Color.Empty)
                rctSource.Width -= (int)fltShadowWidth;

            if (clrFill != System.Drawing.Color.Empty)
            {
                Brush brhCanvas = new SolidBrush(clrFill);

                grphCtrl.FillRectangle(brhCanvas, rctSource);
                brhCanvas.Dispose();
            }

            Pen penBorder = new Pen(clrBorder, fltWidth);

            //draw top and left border
            grphCtrl.DrawLines(penBorder, new Point[]{	new Point(rctSource.X, rctSource.Y + rctSource.Height),
                                                     new Point(rctSource.X, rctSource.Y),
                                                     new Point(rctSource.X + rctSource.Width, rctSource.Y),
                                                     new Point(rctSource.X + rctSource.Width, rctSource.Y + rctSource.Height)
                                                 });
            penBorder.Dispose();

            if (clrShadow != System.Drawing.Color.Empty)
            {
                Pen penShadow = new Pen(clrShadow, fltShadowWidth);

                // The pen is centred on its line, so an offset of half the shadow width places the
                // strip just right of the border; it begins 5 pixels below the top.
                grphCtrl.DrawLine(penShadow, rctSource.X + rctSource.Width + fltShadowWidth / 2, rctSource.Y + 5,
                    rctSource.X + rctSource.Width + fltShadowWidth / 2, rctSource.Y + rctSource.Height);
                penShadow.Dispose();
            }
        }
    }

    #endregion

    #endregion

    #endregion
}

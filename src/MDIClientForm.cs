/*
 * Draws a borderless form as two filled paths, a caption header strip at the top and a body below
 * it, both inset from the edges by ClientOffset. GetHeaderPath and GetBodyPath build the paths and
 * OnPaintBackground fills them, rounding corners by adjustedCurve when the shape is
 * RoundRectangle. As an MDI child the form listens to its parent's Resize and, if a GetDimensions
 * handler is subscribed, asks it for a rectangle and fits itself to it. The caption is either text
 * or an image, and its setters invalidate so the header repaints.
 */
namespace CyreZo {
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	public class MDIClientForm : Form {
		#region Events

		private MDIClientGetDimensionsHandler getDimensionsHandler;

		/// <summary>
		/// Subscribers supply the target rectangle through an out parameter; with several
		/// subscribers the value from the last one invoked is used. add and remove are synchronized
		/// on the instance.
		/// </summary>
		public event MDIClientGetDimensionsHandler GetDimensions {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				this.getDimensionsHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				this.getDimensionsHandler -= value;
			}
		}

		#endregion

		#region Public Properties

		private MDIClientFormShape formShape;

		public MDIClientFormShape MdiClientFormShape {
			get {
				return formShape;
			}
			set {
				formShape = value;
				Invalidate();
			}
		}

		private MDIClientCaptionProperty captionProperty;

		public MDIClientCaptionProperty MdiCaptionProperty {
			get {
				return captionProperty;
			}
			set {
				captionProperty = value;
				Invalidate();
			}
		}

		private System.Drawing.Color captionBackgroundColor;

		public Color CaptionBackgroundColor {
			get {
				return captionBackgroundColor;
			}
			set {
				captionBackgroundColor = value;
				Invalidate();
			}
		}

		private string captionText;

		public string CaptionText {
			get {
				return captionText;
			}
			set {
				captionText = value;
				Invalidate();
			}
		}

		private System.Drawing.Color captionTextColor;

		public Color CaptionTextColor {
			get {
				return captionTextColor;
			}
			set {
				captionTextColor = value;
				Invalidate();
			}
		}

		private System.Drawing.Image captionImage;

		public System.Drawing.Image CaptionImage {
			get {
				return captionImage;
			}
			set {
				captionImage = value;
				Invalidate();
			}
		}

		private float BorderWidth;

		private System.Drawing.Drawing2D.GraphicsPath MdiGraphicsPath;

		private System.Drawing.Rectangle rectMdiClient;

		/// <summary>
		/// Corner radius for header and body: 0 unless the shape is RoundRectangle, otherwise
		/// RoundRadius clamped to half the client width and half its height, so radius 10 on a
		/// 15-pixel-wide client becomes 7.
		/// </summary>
		int adjustedCurve {
			get {
				int curve = 0;
				if(this.formShape==MDIClientFormShape.RoundRectangle) {
					if(this.RoundRadius > base.ClientRectangle.Width/2)
						curve = MDIClientForm.DoubleToInt(base.ClientRectangle.Width / 2);
					else
						curve = RoundRadius;

					if(curve > base.ClientRectangle.Height/2)
						curve = MDIClientForm.DoubleToInt(base.ClientRectangle.Height / 2);
				}
				return curve;
			}
		}

		int roundRadius;

		public int RoundRadius {	// Exclusively for round rectangle
			// Used to set the radius for roundness.
			// 20 is for big roundness
			// 10 for casual roundness
			// 5 for small roundness
			get {
				return roundRadius;
			}
			set {
				roundRadius = value;
			}
		}

		/// <summary>
		/// Gap in pixels between the form edges and the header and body; it also adds to the header
		/// height, 30 + (offset - 5), so 7 gives 32.
		/// </summary>
		int clientOffset;

		public int ClientOffset {
			get {
				return this.clientOffset;
			}
			set {
				// RoundRadius, ClientOffset and ClientRegionColor store without calling
				// Invalidate, so a change appears at the next repaint.
				this.clientOffset = value;
			}
		}

		System.Drawing.Color clientRegionColor;

		public Color ClientRegionColor {
			get {
				return clientRegionColor;
			}
			set {
				clientRegionColor = value;
			}
		}

		/// <summary>
		/// The caption font is the form's own Font.
		/// </summary>
		public System.Drawing.Font ClientCaptionFont {
			get {
				return this.Font;
			}
			set {
				this.Font = value;
			}
		}

		#endregion

		#region Methods

		#region Constructor

		public MDIClientForm() : base() {
			// BorderWidth 2 sizes the header outline pen; with no border style the paths take
			// their radius from adjustedCurve and no border inset.
			this.BorderWidth = 2;
			FormBorderStyle = FormBorderStyle.None;
			Height = Width = 100;
			AutoScale = false;

			this.formShape = MDIClientFormShape.Normal;

			this.captionBackgroundColor = System.Drawing.Color.White;

			this.captionProperty = MDIClientCaptionProperty.CaptionisText;
			this.captionText = "Test";

			this.captionTextColor = System.Drawing.Color.WhiteSmoke;

			base.SetStyle(ControlStyles.DoubleBuffer, true);
			// Double buffering is on, AllPaintingInWmPaint is off so the background is painted in
			// its own erase step, and the form is not selectable.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, false);
			base.SetStyle(ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.UserPaint, true);

			RoundRadius = 10;
			ClientOffset = 7;
			ClientRegionColor = System.Drawing.Color.Yellow;
		
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			// Only an MDI child subscribes to the parent's Resize, and it sizes itself once at
			// load if a GetDimensions handler is already attached.
			if(this.MdiParent != null) {
				this.MdiParent.Resize += new System.EventHandler(this.MdiParent_Resize);
				if(this.getDimensionsHandler!=null)
					this.SetFormDimensionsForMDIClient();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			base.OnFormClosed(e);
			// The parent outlives a closed child, so the subscription made in OnLoad ends here.
			if(this.MdiParent != null)
				this.MdiParent.Resize -= new System.EventHandler(this.MdiParent_Resize);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent) {
			base.OnPaintBackground(pevent);
			
			pevent.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// A Normal shape gets only the default background, and nothing is drawn when the
			// caption background colour is Color.Empty.
			if(formShape==MDIClientFormShape.Normal)
				return;

			if(CaptionBackgroundColor==System.Drawing.Color.Empty)
				return;

			GraphicsPath headerPath = GetHeaderPath();

			// LinearGradientBrush rejects a zero-width or zero-height rectangle, so an empty
			// dimension is widened to 1. Both gradient ends use one colour, giving a solid fill.
			Rectangle rectFill = base.ClientRectangle;
			if(base.ClientRectangle.Width == 0)
				rectFill.Width += 1;
			if(base.ClientRectangle.Height == 0)
				rectFill.Height+=1;

			LinearGradientBrush gbh = new LinearGradientBrush(rectFill, CaptionBackgroundColor, CaptionBackgroundColor, LinearGradientMode.Vertical);

			pevent.Graphics.FillPath(gbh, headerPath);
			gbh.Dispose();

			Pen penBorder = new Pen(CaptionBackgroundColor, BorderWidth);
			pevent.Graphics.DrawPath(penBorder, headerPath);
			penBorder.Dispose();

			// The caption sits inside the header: the text in its colour and font, or the image.
			RectangleF rctfCaption = headerPath.GetBounds();
			// Text is vertically centred in the header bounds. An image is drawn at its own size,
			// BorderWidth in from the left and centred vertically, and nothing is drawn when
			// CaptionImage is null.
			if(captionProperty==MDIClientCaptionProperty.CaptionisText) {
				SolidBrush brCaption = new SolidBrush(CaptionTextColor);
				StringFormat sfCaption = new StringFormat();
				sfCaption.LineAlignment = StringAlignment.Center;
				pevent.Graphics.DrawString(CaptionText, ClientCaptionFont, brCaption, rctfCaption, sfCaption);
				brCaption.Dispose();
			} else if(CaptionImage != null)
				pevent.Graphics.DrawImage(CaptionImage, rctfCaption.X + BorderWidth, rctfCaption.Y + (rctfCaption.Height - CaptionImage.Height) / 2, CaptionImage.Width, CaptionImage.Height);

			headerPath.Dispose();

			// The body is filled after the header, in ClientRegionColor.
			using (LinearGradientBrush gbb = new LinearGradientBrush(rectFill, ClientRegionColor, ClientRegionColor, LinearGradientMode.Vertical))
			using (GraphicsPath bodyPath = GetBodyPath())
				pevent.Graphics.FillPath(gbb, bodyPath);
		}

		protected System.Drawing.Drawing2D.GraphicsPath GetHeaderPath() {
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
			// The header spans the width less ClientOffset on each side and is 30 + (ClientOffset
			// - 5) tall, 32 for the default offset of 7.
			Rectangle rect = new Rectangle(ClientOffset, ClientOffset, base.ClientRectangle.Width - 2*ClientOffset, 30 + (ClientOffset - 5));

			if(base.FormBorderStyle == System.Windows.Forms.FormBorderStyle.Fixed3D) {
				gp.AddRectangle(rect);
			} else {
				// Create our form path
				try {
					int radius = 0;
					int border = 0;

					// FixedSingle insets the path by half the border width rounded down (2 gives
					// 1), and None uses the radius alone; any other style keeps both at 0 and gets
					// a plain rectangle.
					if(base.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedSingle) {
						if(this.BorderWidth > 1)
							border = MDIClientForm.DoubleToInt(this.BorderWidth / 2);
						radius = this.adjustedCurve;
					} else if(base.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
						radius = this.adjustedCurve;

					if(radius==0)
						gp.AddRectangle(Rectangle.Inflate(rect, -border, -border));
					else {
						// Only the top corners use the radius (diameter 2*radius); the bottom ones
						// use diameter 1, so the header's lower corners are square. Each arc is
						// shifted by ClientOffset because w and h come from the rectangle's size,
						// not its position.
						int w = rect.Width - 1 - border;
						int h = rect.Height - 1 - border;

						int d = 1;
						
						//top right
						d = radius*2;
						gp.AddArc(w - d + this.ClientOffset, border + this.ClientOffset, d, d, 270, 90);

						//bottom right
						d = 1;
						gp.AddArc(w - d + this.ClientOffset, h - d + this.ClientOffset, d, d, 0, 90);

						//bottom left
						d = 1;
						gp.AddArc(border + this.ClientOffset, h - d + this.ClientOffset, d, d, 90, 90);

						//top left
						d = radius*2;
						gp.AddArc(border + this.ClientOffset, border + this.ClientOffset, d, d, 180, 90);
						gp.CloseFigure();
					}
				} catch(Exception) {
					// If building the path throws, the whole client rectangle is used instead.
					gp.AddRectangle(base.ClientRectangle);
				}
			}
			return gp;
		}

		protected System.Drawing.Drawing2D.GraphicsPath GetBodyPath() {
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

			// The body starts 30 + ClientOffset down and leaves ClientOffset at the sides and
			// bottom: a 100×100 client with offset 7 gives an 86×56 body at (7, 37).
			Rectangle rect = new Rectangle(ClientOffset, 30 + ClientOffset, base.ClientRectangle.Width - 2*ClientOffset, base.ClientRectangle.Height - (30 + 2*ClientOffset));

			if(base.FormBorderStyle == System.Windows.Forms.FormBorderStyle.Fixed3D) {
				gp.AddRectangle(rect);
			} else {
				// Create our form path
				try {
					int radius = 0;
					int border = 0;

					if(base.FormBorderStyle == System.Windows.Forms.FormBorderStyle.FixedSingle) {
						if(this.BorderWidth > 1)
							border = MDIClientForm.DoubleToInt(this.BorderWidth / 2);
						radius = this.adjustedCurve;
					} else if(base.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
						radius = this.adjustedCurve;

					if(radius==0)
						gp.AddRectangle(Rectangle.Inflate(rect, -border, -border));
					else {
						// The path from FuncLib.getBottomRoundRectPath replaces gp, so this branch
						// takes rect without the border inset.
						gp = FuncLib.getBottomRoundRectPath(rect, radius);
						gp.CloseFigure();
					}
				} catch(Exception) {
					gp.AddRectangle(base.ClientRectangle);
				}
			}
			return gp;
		}

		#endregion

		#region MDI handler METHODS

		private void setDimensions(Rectangle rctClientDims) {
			// A rectangle with no area is ignored. Otherwise the form moves 1 pixel up and left
			// and shrinks by 7 each way: (0, 0, 800, 600) gives Left -1, Top -1 and 793×593.
			if(rctClientDims.Height > 0 && rctClientDims.Width > 0) {
				Top = rctClientDims.Y - 1;
				Left = rctClientDims.X - 1;
				Width = rctClientDims.Width - 7;
				Height = rctClientDims.Height - 7;
				
				AutoScroll = false;
			}	
		}

		private void MdiParent_Resize(object sender, System.EventArgs e) {
			if(this.getDimensionsHandler!=null)
				this.SetFormDimensionsForMDIClient();
		}

		private void SetFormDimensionsForMDIClient() {
			Rectangle rectMdiClient;
			// The handler fills the rectangle through its out parameter; both callers check that a
			// handler is attached first.
			getDimensionsHandler(out rectMdiClient);
			setDimensions(rectMdiClient);
		}

		private static int DoubleToInt(double value) {
			// Floors by going through decimal, so 2.5 gives 2 and -2.5 gives -3.
			return decimal.ToInt32(decimal.Floor(decimal.Parse(value.ToString())));
		}
	
		#endregion

	}

	#endregion

}

/*
 * Draws a user control made of an outline path, a green caption line and an inner filled panel
 * that shows either a row of rising bars or a caption image. The bar count is bounded by the
 * control width: setMaxValue recomputes the maximum whenever the width or the bar width changes,
 * and clamps CurrentBars and LeaveBars to it. Each appearance setter stores its value and calls
 * Invalidate, and the drawing happens in paintControlRegion, called from OnPaint. An optional
 * footer is a child Label placed under the panel while painting. beginTimer starts a timer whose
 * ticks rotate the footer text one character at a time.
 */
namespace CyreZo {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	public class IrregHexa : System.Windows.Forms.UserControl {
		#region Private attributes

		/// <summary>
		/// Inset in pixels of the inner panel from the left edge and from below the caption; twice
		/// this is taken off the panel height.
		/// </summary>
		private const int INT_RECT_MARGIN = 3;
		private const int INT_RADIUS = 5;
		/// <summary>
		/// Serves as the footer strip height, the label's starting height and the width trimmed
		/// from the panel's right side, and less 2 it is an argument to the outline path.
		/// </summary>
		private const int INT_FOOTER_HEIGHT = 7;
		private int m_intMaxValue;
		private int m_intCurValue;
		private int m_intBarWidth;
		private Color m_clrBorder;
		private Color m_clrBar;
		private Color m_clrFill;
		private Color m_clrFillBar;
		private string m_strCaption;
		private Image m_imgCaption;
		private System.Timers.Timer m_tmrFooter;
		/// <summary>
		/// Footer text with ampersands doubled; the timer rotates this string in place, so after
		/// scrolling it no longer equals the value given to FooterCaption.
		/// </summary>
		private string m_strFooter;
		private double m_dblInterval;
		/// <summary>
		/// Bars left undrawn out of CurrentBars; paintControlRegion splits them between the front
		/// and the back of the row.
		/// </summary>
		private int m_intLeaveBars;
		private Label m_lblFooter;

		#endregion

		#region Public Properties

		public int MaximumBars {
			get {
				return m_intMaxValue;
			}
		}

		public int LeaveBars {
			get {
				return m_intLeaveBars;
			}
			set {
				// LeaveBars must stay below CurrentBars, and a value that would hide every bar
				// resets it to 0: with 5 current bars, 5 becomes 0 and 3 stays 3.
				if (value >= m_intCurValue) m_intLeaveBars = 0;
				else m_intLeaveBars = value;

				Invalidate();
			}
		}

		public int CurrentBars {
			get {
				return m_intCurValue;
			}
			set {
				// Only the upper bound is checked, against the maximum that setMaxValue derives
				// from the width.
				if (value > m_intMaxValue) throw new Exception("Invalid value. Must be less than or equal to maximum bars.");
				m_intCurValue = value;
				Invalidate();
			}
		}

		public int BarWidth {
			get {
				return m_intBarWidth;
			}
			set {
				m_intBarWidth = value;
				// The bar width decides how many bars fit, so the maximum and the clamped counts
				// are recomputed before repainting.
				setMaxValue();
				Invalidate();
			}
		}

		public Color BorderColor {
			get {
				return m_clrBorder;
			}
			set {
				m_clrBorder = value;
				Invalidate();
			}
		}

		public Color BarColor {
			get {
				return m_clrBar;
			}
			set {
				m_clrBar = value;
				Invalidate();
			}
		}

		public Color FillColor {
			get {
				return m_clrFill;
			}
			set {
				m_clrFill = value;
				Invalidate();
			}
		}

		public Color BarFillColor {
			get {
				return m_clrFillBar;
			}
			set {
				m_clrFillBar = value;
				Invalidate();
			}
		}

		public string Caption {
			get {
				return m_strCaption;
			}
			set {
				m_strCaption = value;
				Invalidate();
			}
		}

		public Image CaptionImage {
			get {
				return m_imgCaption;
			}
			set {
				m_imgCaption = value;
				Invalidate();
			}
		}

		public string FooterCaption {
			get {
				return m_strFooter;
			}
			set {
				// A Label treats a single ampersand as a mnemonic marker, so each one is doubled
				// to show literally. An empty value hides the label here; paintControlRegion shows
				// it again when it positions the label.
				m_strFooter = value.Replace("&", "&&");
				m_lblFooter.Text = m_strFooter;
				if (m_strFooter == string.Empty) m_lblFooter.Visible = false;
				Invalidate();
			}
		}

		public double Interval {
			get {
				return this.m_dblInterval;
			}
			set {
				this.m_dblInterval = value;
			}
		}

		public bool IsFooterScrolling {
			get {
				// True while the footer timer runs, between beginTimer and endTimer.
				return this.m_tmrFooter.Enabled;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Each bar takes its own width plus an equal gap, so the count is the width over two bar
		/// widths, less one: width 100 and bar width 3 give 100/6 = 16, minus 1 = 15. Current and
		/// left-out bars are then pulled back inside the new limit.
		/// </summary>
		private void setMaxValue() {
			m_intMaxValue = (Width / (m_intBarWidth * 2)) - 1;
			if (m_intCurValue > m_intMaxValue) m_intCurValue = m_intMaxValue;
			if (m_intLeaveBars > m_intCurValue) m_intLeaveBars = 0;
		}

		private void paintControlRegion(PaintEventArgs e) {
			Graphics g;
			GraphicsPath gpthHexagon;
			Rectangle rctTmp;
			Pen penBorder, penBarWidth;
			Brush brushFill, brushFillBar;
			int i, intBaseline, intExtraWidth, intBar;
			int intCaptionHeight;
			int intV, intH;
			SizeF sizCaption;
			int intLeaveFront, intLeaveBack;

			// Only intCurBars bars are drawn. An even leave count is split equally and an odd one
			// gives the extra bar to the back, so 5 leaves 2 in front and 3 behind. Only the front
			// count shifts the drawing; the back ones are simply the bars not reached.
			int intCurBars = m_intCurValue;
			if (m_intLeaveBars > 0) {
				intCurBars -= m_intLeaveBars;
				if ((m_intLeaveBars % 2) == 0) intLeaveFront = intLeaveBack = m_intLeaveBars / 2;
				else {
					intLeaveFront = intLeaveBack = m_intLeaveBars / 2;
					intLeaveBack++;
				}
			} else intLeaveFront = intLeaveBack = 0;

			g = e.Graphics;
			rctTmp = new Rectangle(0, 0, Width, Height);
			penBorder = new Pen(m_clrBorder, 1);
			penBarWidth = new Pen(m_clrBar, m_intBarWidth);
			brushFill = new SolidBrush(m_clrFill);
			gpthHexagon = FuncLib.getIrregHexagonPath(rctTmp, INT_RADIUS, INT_FOOTER_HEIGHT - 2);
			g.DrawPath(penBorder, gpthHexagon);

			// The caption height measured here sets where the panel starts and how tall it is.
			sizCaption = g.MeasureString(m_strCaption, Font);
			intCaptionHeight = (int)sizCaption.Height;
			g.DrawString(
				m_strCaption, Font, Brushes.Green,
				new RectangleF(rctTmp.X + 2, rctTmp.Y + 1, rctTmp.Width, intCaptionHeight)
			);

			// Shrinks the whole-control rectangle to the inner panel: height 60 with a 13-pixel
			// caption and no footer loses 6 + 12 = 18, leaving 42, and a footer takes 7 more.
			rctTmp.X += (INT_RECT_MARGIN);
			rctTmp.Y += (INT_RECT_MARGIN) + (intCaptionHeight - 2);
			if (m_strFooter.Length > 0) rctTmp.Height -= (INT_RECT_MARGIN * 2) + (intCaptionHeight - 1) + (INT_FOOTER_HEIGHT);
			else rctTmp.Height -= (INT_RECT_MARGIN * 2) + (intCaptionHeight - 1);
			rctTmp.Width -= INT_FOOTER_HEIGHT;
			g.FillRectangle(brushFill, rctTmp);
			g.DrawRectangle(penBorder, rctTmp);
			brushFill.Dispose();

			// Outside design mode and with a non-empty footer, the label is moved under the panel
			// at the panel's width, and its height is the footer text measured wrapped to that
			// width.
			if (m_strFooter.Length > 0 && (!DesignMode && m_tmrFooter != null && m_lblFooter.Location != new Point(rctTmp.Left, rctTmp.Top + rctTmp.Height + 2))) {
				// Set the Label properties.
				m_lblFooter.Top = rctTmp.Top + rctTmp.Height - 1;
				m_lblFooter.Left = rctTmp.Left;
				m_lblFooter.Width = rctTmp.Width;
				m_lblFooter.Height = (int)g.MeasureString(m_strFooter, m_lblFooter.Font, rctTmp.Width, StringFormat.GenericDefault).Height;
				if (!m_lblFooter.Visible) m_lblFooter.Visible = true;
			}

			brushFillBar = new SolidBrush(m_clrFillBar);
			if (m_imgCaption == null) {
				// Bar slots are two bar widths apart, the first one bar width in from the panel's
				// left edge.
				intBar = 1;
				intH = (rctTmp.X + m_intBarWidth); //this is the amount to move sideways (horizontal)
				// Step height per bar; bar intBar is intBar*intV tall from intBaseline, so the bars
				// rise left to right.
				// A control too narrow for one bar has no bars to step, so it divides by 1.
				intV = rctTmp.Height / Math.Max(m_intMaxValue, 1); //the amount to vertically move (vertical)
				intBaseline = rctTmp.Y + rctTmp.Height - 2;

				// The bar-width pen is disposed and replaced by a one-pixel black pen that
				// outlines each bar.
				penBarWidth.Dispose();
				penBarWidth = new Pen(Color.Black, 1);
				// Skipped front bars move the first drawn bar right by that many slots.
				if (intLeaveFront > 0) {
					intBar++;
					intH += (intLeaveFront * m_intBarWidth * 2);
				}

				// intBar starts at 1, or 2 once front bars are skipped; either way intCurBars bars
				// are drawn, CurrentBars less LeaveBars.
				for (i = intBar + intCurBars; intBar < i; intBar++, intH += m_intBarWidth * 2) {
					// The height argument reduces to intBar*intV, so each bar stands on
					// intBaseline; with intV 2, bar 3 is 6 pixels tall.
					g.FillRectangle(brushFillBar, intH, intBaseline - (intBar * intV), m_intBarWidth, intBaseline - (intBaseline - (intBar * intV)));
					g.DrawRectangle(penBarWidth, intH, intBaseline - (intBar * intV), m_intBarWidth, intBaseline - (intBaseline - (intBar * intV)));
				}
			} else {
				i = 10;
				// intExtraWidth is the width beyond a square; taking it off and shifting by half of
				// it centres a square-ish image, with i=10 trimming 5 pixels at top and bottom.
				intExtraWidth = rctTmp.Width - rctTmp.Height;
				rctTmp.Height = rctTmp.Height - i;
				rctTmp.Width = rctTmp.Width - intExtraWidth;
				rctTmp.Offset(intExtraWidth / 2, i / 2);
				g.DrawImage(m_imgCaption, rctTmp, 0, 0, m_imgCaption.Width, m_imgCaption.Height, GraphicsUnit.Pixel);
			}
			brushFillBar.Dispose();
			penBorder.Dispose();
			penBarWidth.Dispose();
		}

		#endregion

		#region Timer Methods

		/// <summary>
		/// Raised on the UI thread, the control being the timer's synchronizing object. Each tick
		/// shows the text, then rotates one character from the front to the back, so "abc" is
		/// followed by "bca".
		/// </summary>
		private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
			// The label receives the text as it stood before this tick's rotation.
			m_lblFooter.Text = m_strFooter;
			// An empty footer has nothing to rotate.
			if (m_strFooter.Length == 0) return;

			string strTmp = m_strFooter.Substring(1);
			string strChar = m_strFooter.Substring(0, 1);
			m_strFooter = strTmp + strChar;
		}

		public void beginTimer() {
			m_tmrFooter.Enabled = true;
		}

		public void endTimer() {
			m_tmrFooter.Enabled = false;
		}

		#endregion
		
		private System.ComponentModel.Container components = null;

		#region Methods

		#region Constructor

		public IrregHexa() {
			InitializeComponent();

			// The bar width is set before setMaxValue, which divides by it.
			m_intBarWidth = 3;
			setMaxValue();
			m_intCurValue = 0;

			this.m_dblInterval = 200;

			this.m_strFooter = "";

			this.m_tmrFooter = new System.Timers.Timer(this.m_dblInterval);
			m_tmrFooter.SynchronizingObject = this;
			m_tmrFooter.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);

			m_lblFooter = new Label();
			m_lblFooter.Text = m_strFooter;
			// Alpha 0 makes the label background transparent over the panel.
			m_lblFooter.BackColor = Color.FromArgb(0, Color.White);
			m_lblFooter.Font = new Font(this.Font.FontFamily, 6.75F);
			m_lblFooter.Height = INT_FOOTER_HEIGHT;
			m_lblFooter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Controls.Add(m_lblFooter);

			// UserPaint routes drawing through OnPaint, and ResizeRedraw repaints the whole
			// control on resize because the layout depends on Width and Height.
			SetStyle(ControlStyles.SupportsTransparentBackColor |
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw, true);
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) components.Dispose();

				// Children are removed before the label is disposed, and the timer is stopped and
				// then disposed.
				Controls.Clear();
				m_lblFooter.Dispose();
				this.m_tmrFooter.Enabled = false;
				this.m_tmrFooter.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Initialize Component

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.Name = "IrregHexa";

		}

		#endregion

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			paintControlRegion(e);
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Keeps the bar maximum in step with the new width; ResizeRedraw supplies the repaint.
			this.setMaxValue();
		}

		#endregion
	}
}

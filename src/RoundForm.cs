/*
 * Provides a Windows Forms base window that draws its own title bar image, caption, outline,
 * border band and bottom image, and uses three image-backed labels as minimize, collapse and close
 * buttons. Resizing or loading rebuilds the outline paths, title bar rectangle and button
 * positions through setFormRegion, and painting reads that shared state. Mouse presses on the
 * edges or the title bar are passed to the window as non-client presses, and a corner grip resizes
 * the form through a reversible frame that is applied on release. The collapse button toggles the
 * height between the saved height and MinimizedHeight, and the new Normal, SemiMinimized or
 * Minimized state is reported through WindowStateChanged. A separate XML-serializable class stores
 * a font's name, size and style flags and rebuilds the Font from them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for RoundForm.
	/// </summary>
	public class RoundForm : Form
	{
		/// <summary>
		/// FLT_CTRLBUTTON_WIDTH is both the fallback width of a button that has no image and the
		/// amount trimmed from the title bar's drag area. FLT_CTRLBUTTON_HEIGHT and
		/// FLT_BARTEXT_TOPMARGIN are zero, so they shift nothing where they are added.
		/// </summary>
		const float FLT_PENWIDTH = 2.0f;
		const float FLT_CTRLBUTTON_HEIGHT = 0.0f;
		const float FLT_CTRLBUTTON_WIDTH = 18.0f;
		const float FLT_CTRLBUTTON_MARGIN = 3.0f;
		const float FLT_BAR_HEIGHT = 0.0f;
		const int INT_ROUND_RADIUS = 7;
		const float FLT_BARTEXT_TOPMARGIN = 0.0f;

		// Resize constants
		const int INT_MINRESIZEWIDTH = 200;
		const int INT_MINRESIZEHEIGHT = 100;
		/// <summary>
		/// Width of the edge band that starts a resize. Both bounds are compared strictly, so with
		/// 3 only the pixels 1 and 2 from an edge count.
		/// </summary>
		public const int INT_RESIZE_SENSITIVITY = 3;		
		
		/// <summary>
		/// Labels act as the minimize, collapse and close buttons; each paints the current image
		/// for its state and is positioned by setControlButtons.
		/// </summary>
		private System.Windows.Forms.Label lblMin;
		private System.Windows.Forms.Label lblMax;
		private System.Windows.Forms.Label lblClose;

		/// <summary>
		/// Corner grip for resizing; it is visible only while ImageResize holds an image.
		/// </summary>
		private System.Windows.Forms.PictureBox pctbxResize;

		// Round Form
		GraphicsPath	m_gpthForm;
		Color			m_clrBorder;
		int				m_intMinHeight;
		/// <summary>
		/// Height saved when the form collapses and put back when it expands again.
		/// </summary>
		int				m_intOrigHeight;
		bool			m_blnDrag;
		/// <summary>
		/// True while the form is collapsed to MinimizedHeight; the outline height, the button
		/// order and the collapse button's image set all depend on it.
		/// </summary>
		bool			m_blnMin;
		Point			m_ptOrigin;
		Image			m_imgBar;
		Image			m_imgMinOff;
		Image			m_imgMinOn;
		Image			m_imgMaxOff1;
		Image			m_imgMaxOn1;
		Image			m_imgMaxOff2;
		Image			m_imgMaxOn2;
		Image			m_imgCloseOff;
		Image			m_imgCloseOn;
		/// <summary>
		/// Images currently shown on the three buttons; the hover handlers switch them between the
		/// On and Off images, and the Off setters reset them.
		/// </summary>
		Image			m_imgMin;
		Image			m_imgMax;
		Image			m_imgClose;
		/// <summary>
		/// Title bar rectangle, rebuilt by setFormRegion; the drag area in OnMouseDown is cut from
		/// it.
		/// </summary>
		RectangleF		m_rctfBar;

		// Resize
		bool			m_blnResize;
		/// <summary>
		/// Grip resize state: the frame rectangle as last drawn at the form's position, the size
		/// from the previous mouse move, and the size the form takes on release.
		/// </summary>
		Rectangle		m_rctResize = new Rectangle();
		int				m_intLastWidth;
		int				m_intLastHeight;
		int				m_intWidth;
		int				m_intHeight;

		// Mouse
		MouseButtons	m_enButton;
		Font			m_fntCaption;
		private System.ComponentModel.Container components = null;

		// Resize Border
		bool			m_blnAllowResize = false;
		/// <summary>
		/// Also turns on the band fill in paintFormRegion when BorderFillColor is set.
		/// </summary>
		bool			m_blnShowResizeBorder = false;

		// Border Fill
		GraphicsPath	m_gpthInner;
		Color			m_clrFillBorder;
		Image			m_imgBottom;

		// State
		RoundFormState  m_enState;
		/// <summary>
		/// Read only when a modal form loads, to hide its close button as well.
		/// </summary>
		bool			m_blnDlgWithoutClose = false;
		public bool DialogWithoutClose
		{
			get { return m_blnDlgWithoutClose; }
			set { m_blnDlgWithoutClose = value; }
		}

		/// <summary>
		/// Read-only. The button handlers and setFormState set it only when a WindowStateChanged
		/// handler is attached; OnSizeChanged sets it from the collapse flag while the window is
		/// normal or maximized.
		/// </summary>
		public RoundFormState StateOfForm
		{
			get { return m_enState; }
		}

		[Browsable(false)]
		public Image BottomImage
		{
			set { m_imgBottom = value;  }
			get { return m_imgBottom; }
		}

		public Color BorderFillColor
		{
			set { m_clrFillBorder = value; }
			get { return m_clrFillBorder; }
		}

		/// <summary>
		/// Turning the band on without AllowResize throws and leaves the value unchanged. Either
		/// way the left, right and bottom dock padding is zeroed and the outlines are rebuilt.
		/// </summary>
		public bool ShowResizeBorder
		{
			set 
			{
				if (value)
				{
					if (m_blnAllowResize)
					{
						m_blnShowResizeBorder = value;
						DockPadding.Bottom = DockPadding.Right = DockPadding.Left = 0;
						setFormRegion();
					}
					else
						throw new ApplicationException("Invalid value. Allow resize must be true.");
				}
				else
				{
					if (!value)
					{
						m_blnShowResizeBorder = false;
						DockPadding.Bottom = DockPadding.Right = DockPadding.Left = 0;
						setFormRegion();
					}
				}
			}
			get { return m_blnShowResizeBorder; }
		}

		public bool AllowResize
		{
			set { m_blnAllowResize = value; }
			get { return m_blnAllowResize; }
		}

		public Image ImageTitleBar
		{
			set { m_imgBar = value; }
			get { return m_imgBar; }
		}

		public Font CaptionFont
		{
			get { return m_fntCaption; }
			set { m_fntCaption = value; }
		}

		/// <summary>
		/// Setting an Off image also makes it the image shown now, so a new image appears without a
		/// hover. The On images are shown only while the mouse is over the button.
		/// </summary>
		public Image ImageMinimizeButtonOff
		{
			get { return m_imgMinOff; }
			set 
			{ 
				m_imgMinOff = value;
				m_imgMin = m_imgMinOff;
			}
		}

		public Image ImageMinimizeButtonOn
		{
			get { return m_imgMinOn; }
			set { m_imgMinOn = value; }
		}

		public Image ImageMaximizeButtonOff
		{
			get { return m_imgMaxOff1; }
			set 
			{
				m_imgMaxOff1 = value;
				m_imgMax = m_imgMaxOff1;
			}
		}

		public Image ImageMaximizeButtonOn
		{
			get { return m_imgMaxOn1; }
			set { m_imgMaxOn1 = value; }
		}

		/// <summary>
		/// Images for the collapse button while the form is collapsed; the two properties above
		/// serve while it is expanded.
		/// </summary>
		public Image ImageMaximizeButtonOffMinimized
		{
			get { return m_imgMaxOff2; }
			set { m_imgMaxOff2 = value; }
		}

		public Image ImageMaximizeButtonOnMinimized
		{
			get { return m_imgMaxOn2; }
			set { m_imgMaxOn2 = value; }
		}

		public Image ImageCloseButtonOff
		{
			get { return m_imgCloseOff; }
			set 
			{ 
				m_imgCloseOff = value; 
				m_imgClose = m_imgCloseOff;
			}
		}

		public Image ImageCloseButtonOn
		{
			get { return m_imgCloseOn; }
			set { m_imgCloseOn = value; }
		}

		/// <summary>
		/// Height set by the collapse button; also the height of the outline while collapsed.
		/// </summary>
		public int MinimizedHeight
		{
			set { m_intMinHeight = value; }
			get { return m_intMinHeight; }
		}

		public Color BorderColor
		{
			get { return m_clrBorder; }
			set { m_clrBorder = value; }
		}

		/// <summary>
		/// Setting null hides the grip; any image shows it, stretched to the grip's 20 by 20 size.
		/// </summary>
		public Image ImageResize
		{
			get { return pctbxResize.Image; }
			set 
			{ 
				pctbxResize.Image = value;
				if (pctbxResize.Image == null)
					pctbxResize.Visible = false;
				else
					pctbxResize.Visible = true;
			}
		}

		/// <summary>
		/// Mouse button held on any of the three buttons, from its press until its release, and
		/// None otherwise.
		/// </summary>
		public MouseButtons LastMouseButton
		{
			get { return m_enButton; }
		}


		/// <summary>
		/// Raised with the new state by the button handlers and setFormState.
		/// </summary>
		public event RoundFormStateChangedHandler WindowStateChanged;

		public RoundForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the outer and inner outlines from the form size, using MinimizedHeight as the
		/// height while collapsed, then refreshes the title bar rectangle and the button layout.
		/// Outside an MDI container, a 300 by 200 form gives an outer rectangle of 2,2,298,198 and
		/// an inner one of 5,2,292,198. It is called on resize, on load and when the border band is
		/// switched.
		/// </summary>
		private void setFormRegion()
		{
			Graphics gph = this.CreateGraphics();
			Rectangle	rctForm;
			Rectangle	rctInner;

			if (!m_blnMin)
			{
				rctForm = new Rectangle(this.Bounds.Left, this.Bounds.Top, this.Width, this.Height);
				rctInner = new Rectangle(this.Bounds.Left + 3, this.Bounds.Top + 3, this.Width - 6, this.Height - 6);

				if (this.IsMdiContainer)
				{
				}
				else
				{
					rctForm = new Rectangle(this.ClientRectangle.Left+2, this.ClientRectangle.Top+2, 
						this.Width-2, this.Height-2);
					rctInner = new Rectangle(this.ClientRectangle.Left+2+3, this.ClientRectangle.Top+2, 
						this.Width-2-6, this.Height-2);
				}
			}
			else
			{
				rctForm = new Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top, 
					this.Width, m_intMinHeight);
				rctInner = new Rectangle(this.ClientRectangle.Left+3, this.ClientRectangle.Top+3, 
					this.Width-6, m_intMinHeight-6);
			}

			// Both paths are rebuilt on every resize so that they follow the current size and
			// collapsed state; the previous ones are released.
			if (m_gpthForm != null)
				m_gpthForm.Dispose();
			if (m_gpthInner != null)
				m_gpthInner.Dispose();
			m_gpthForm = FuncLib.getRectPath(rctForm, 0);
			m_gpthInner = FuncLib.getRectPath(rctInner, 0);
			// The title bar runs across the top of the form, as high as its image; with no image
			// it is empty, and nothing starts a drag.
			if (m_imgBar != null)
				m_rctfBar = new RectangleF(0, 0, this.Width, m_imgBar.Height);
			else
				m_rctfBar = RectangleF.Empty;

			setControlButtons();
			gph.Dispose();
		}

		/// <summary>
		/// Places the close, minimize and collapse labels, each taking its image's width or, with
		/// no image, the width of the button placed before it. Expanded, they run right to left as
		/// close, minimize, collapse, with the right edge 6 px in, or 8 px in an MDI container.
		/// Collapsed, they run left to right from x = 3. Also moves the grip.
		/// </summary>
		private void setControlButtons()
		{
			float	fltWidth;
			float	fltLeft;
			float	fltPriorWidth = FLT_CTRLBUTTON_WIDTH;

			// The grip sits 20 px in from the right and 30 px up from the bottom, inside the form.
			pctbxResize.Location = new Point(this.Width-20, this.Height-30);

			if (m_imgMin != null)
				fltWidth = m_imgMin.Width;
			else
				fltWidth = fltPriorWidth;

			// With 18 px images, collapsed gives close at 3, minimize at 24 and collapse at 45.
			// Expanded at width 300 without MDI, it gives collapse at 234, minimize at 255 and
			// close at 276.
			if (m_blnMin)
			{
				fltLeft = 3 + fltPriorWidth + FLT_CTRLBUTTON_MARGIN;
			}
			else
			{
				if (this.IsMdiContainer)
					fltLeft = this.Width - fltWidth - 5 - 3 - fltPriorWidth - FLT_CTRLBUTTON_MARGIN;
				else
					fltLeft = this.Width - fltWidth - 3 -3 - fltPriorWidth - FLT_CTRLBUTTON_MARGIN;
			}
			lblMin.Left = (int)fltLeft;
			lblMin.Width = (int)fltWidth;
			
			fltPriorWidth = fltWidth;

			if (m_imgMax != null)
				fltWidth = m_imgMax.Width;
			else
				fltWidth = fltPriorWidth;

			// Collapsed, the buttons run left to right from the close button, the mirror of the
			// normal layout.
			if (m_blnMin)
			{
				fltLeft = 3 + fltPriorWidth*2 + FLT_CTRLBUTTON_MARGIN*2;
			}
			else
			{
				if (this.IsMdiContainer)
					fltLeft = this.Width - fltWidth -5 -3 - fltPriorWidth*2 - FLT_CTRLBUTTON_MARGIN*2;
				else
					fltLeft = this.Width - fltWidth -3 -3 - fltPriorWidth*2 - FLT_CTRLBUTTON_MARGIN*2;
			}
			lblMax.Left = (int)fltLeft;
			lblMax.Width = (int)fltWidth;

			fltPriorWidth = fltWidth;

			if (m_imgClose != null)
				fltWidth = m_imgClose.Width;
			else
				fltWidth = fltPriorWidth;

			if (m_blnMin)
			{
				fltLeft = 3;
			}
			else
			{
				// For a form 300 wide with an 18 px close image and no MDI, this gives 276.
				if (this.IsMdiContainer)
					fltLeft = this.Width - fltWidth -5 -3;
				else
					fltLeft = this.Width - fltWidth -3 -3;
			}
			lblClose.Left = (int)fltLeft;
			lblClose.Width = (int)fltWidth;
		}

		/// <summary>
		/// Paints, in this order, the title bar image, the caption, the border band, the outline
		/// and the bottom image. It reads m_gpthForm and m_gpthInner, so setFormRegion must have
		/// run first.
		/// </summary>
		private void paintFormRegion(PaintEventArgs e)
		{
			Pen		penBorder;
			Brush	brFill;
			Graphics g = e.Graphics;
			Region	rgn = null;	// the region to be drawn
			Brush	br = null;	// the brush to be used to draw the region

			// What is not set (no image, no caption font, Color.Empty) draws nothing.
			if (m_imgBar != null)
				g.DrawImage(m_imgBar, m_rctfBar);
			// The caption is centered on the form's horizontal middle, in ForeColor, at the top of
			// the title bar.
			if (m_fntCaption != null)
			{
				StringFormat sfCaption = new StringFormat();
				sfCaption.Alignment = StringAlignment.Center;
				brFill = new SolidBrush(this.ForeColor);
				g.DrawString(this.Text, m_fntCaption, brFill, this.Width / 2f, m_rctfBar.Y + FLT_BARTEXT_TOPMARGIN, sfCaption);
				brFill.Dispose();
			}
			// The band between the outline and the inner outline is filled before the outline is
			// drawn, so the border stays whole.
			if (m_blnShowResizeBorder && m_clrFillBorder != Color.Empty)
			{
				rgn = new Region(m_gpthForm);
				rgn.Exclude(m_gpthInner);
				br = new SolidBrush(m_clrFillBorder);
				g.FillRegion(br, rgn);
				br.Dispose();
				rgn.Dispose();
			}
			if (m_clrBorder != Color.Empty)
			{
				penBorder = new Pen(m_clrBorder, FLT_PENWIDTH);
				g.DrawPath(penBorder, m_gpthForm);
				penBorder.Dispose();
			}

			// The bottom image sits at the left edge with its bottom on the form's bottom, drawn
			// 25 px taller than its source, so it is stretched: a 40 px image on a 300 px form
			// fills rows 235 to 299.
			if (m_imgBottom != null)
			{
				Rectangle rctBottom = new Rectangle(0, this.Bounds.Height - (m_imgBottom.Height + 25), 
					m_imgBottom.Width, (m_imgBottom.Height + 25));
				g.DrawImage(m_imgBottom, rctBottom, 0, 0, m_imgBottom.Width, m_imgBottom.Height, GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		///  Externally set window state by (enMinimize, enSemiminimize and enMaximize) programmatically.
		/// </summary>
		/// <param name="enState"></param>
		public void setFormState(RoundFormState enState)
		{
			// Minimized goes through the minimize button. Normal or SemiMinimized asked from a
			// minimized window restores it, toggling the collapse when the height it had is not the
			// one asked for; between Normal and SemiMinimized the collapse button's toggle is used.
			if (enState == RoundFormState.Minimized && m_enState != RoundFormState.Minimized)
				lblMin_Click(lblMin, EventArgs.Empty);
			else if (enState != RoundFormState.Minimized && m_enState == RoundFormState.Minimized)
			{
				// The window is restored first. Then either the collapse toggle brings the height
				// into line with the asked state, or the state already matches and is only
				// reported.
				this.WindowState = FormWindowState.Normal;
				if ((enState == RoundFormState.SemiMinimized) != m_blnMin)
					lblMax_Click(lblMax, EventArgs.Empty);
				else if (WindowStateChanged != null)
				{
					m_enState = enState;
					WindowStateChanged( m_enState);
				}
			}
			else if (enState == RoundFormState.Normal && m_enState != RoundFormState.Normal)
				lblMax_Click(lblMax, EventArgs.Empty);
			else if (enState == RoundFormState.SemiMinimized && m_enState != RoundFormState.SemiMinimized)
				lblMax_Click(lblMax, EventArgs.Empty);
		}

		/// <summary>
		/// Also releases the two outline paths kept by setFormRegion.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				if (m_gpthForm != null)
					m_gpthForm.Dispose();
				if (m_gpthInner != null)
					m_gpthInner.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMin = new System.Windows.Forms.Label();
			this.lblMax = new System.Windows.Forms.Label();
			this.lblClose = new System.Windows.Forms.Label();
			this.pctbxResize = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lblMin
			// 
			this.lblMin.BackColor = System.Drawing.Color.Transparent;
			this.lblMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblMin.Location = new System.Drawing.Point(16, 24);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new System.Drawing.Size(40, 32);
			this.lblMin.TabIndex = 0;
			this.lblMin.Click += new System.EventHandler(this.lblMin_Click);
			this.lblMin.Paint += new System.Windows.Forms.PaintEventHandler(this.lblMin_OnPaint);
			this.lblMin.MouseLeave += new System.EventHandler(this.lblMin_OnMouseLeave);
			this.lblMin.MouseEnter += new System.EventHandler(this.lblMin_OnMouseEnter);
			this.lblMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCtrl_OnMouseDown);
			this.lblMin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblCtrl_OnMouseUp);
			// 
			// lblMax
			// 
			this.lblMax.BackColor = System.Drawing.Color.Transparent;
			this.lblMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblMax.Location = new System.Drawing.Point(64, 24);
			this.lblMax.Name = "lblMax";
			this.lblMax.Size = new System.Drawing.Size(40, 32);
			this.lblMax.TabIndex = 1;
			this.lblMax.Click += new System.EventHandler(this.lblMax_Click);
			this.lblMax.Paint += new System.Windows.Forms.PaintEventHandler(this.lblMax_OnPaint);
			this.lblMax.MouseLeave += new System.EventHandler(this.lblMax_OnMouseLeave);
			this.lblMax.MouseEnter += new System.EventHandler(this.lblMax_OnMouseEnter);
			this.lblMax.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCtrl_OnMouseDown);
			this.lblMax.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblCtrl_OnMouseUp);
			// 
			// lblClose
			// 
			this.lblClose.BackColor = System.Drawing.Color.Transparent;
			this.lblClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblClose.Location = new System.Drawing.Point(112, 24);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new System.Drawing.Size(40, 32);
			this.lblClose.TabIndex = 2;
			this.lblClose.Click += new System.EventHandler(this.lblClose_OnClick);
			this.lblClose.Paint += new System.Windows.Forms.PaintEventHandler(this.lblClose_OnPaint);
			this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_OnMouseLeave);
			this.lblClose.MouseEnter += new System.EventHandler(this.lblClose_OnMouseEnter);
			this.lblClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCtrl_OnMouseDown);
			this.lblClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblCtrl_OnMouseUp);
			// 
			// pctbxResize
			// 
			this.pctbxResize.Name = "pctbxResize";
			this.pctbxResize.Size = new System.Drawing.Size(20, 20);
			this.pctbxResize.Location = new System.Drawing.Point(272, 253);
			this.pctbxResize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pctbxResize.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pctbxResize.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.pctbxResize.Visible = false;
			this.pctbxResize.MouseDown += new MouseEventHandler(pctbxResize_MouseDown);
			this.pctbxResize.MouseUp += new MouseEventHandler(pctbxResize_MouseUp);
			this.pctbxResize.MouseMove += new MouseEventHandler(pctbxResize_MouseMove);
			// 
			// RoundForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Controls.Add(this.pctbxResize);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.lblMax);
			this.Controls.Add(this.lblMin);
			this.Name = "RoundForm";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Keeps StateOfForm in step with the collapse flag whenever the size changes while the
		/// window is not minimized; a minimized window leaves the state as the buttons set it.
		/// lblMax_Click flips m_blnMin before changing Height, so the flag read here is already the
		/// new one.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			if (this.WindowState == FormWindowState.Maximized || this.WindowState == FormWindowState.Normal)
			{
				if (m_blnMin)
					m_enState = RoundFormState.SemiMinimized;
				else
					m_enState = RoundFormState.Normal;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Loading may scale the form and then its children, and the images may have been set
			// since the last resize, so the outlines, the title bar, the buttons and the grip are
			// placed again.
			setFormRegion();
			// As a dialog, the form hides minimize and collapse, and hides close too when
			// DialogWithoutClose is set.
			if (Modal)
			{
				lblMin.Visible = false;
				lblMax.Visible = false;
				if (m_blnDlgWithoutClose)
					lblClose.Visible = false;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			paintFormRegion(e);

		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			setFormRegion();
			// The bottom image, the border and the bar follow the size, so all of the form is
			// painted again.
			Invalidate();
		}

		/// <summary>
		/// Records the press point. With AllowResize, it checks the edge bands, corners first, and
		/// passes a press on an edge to the window as a non-client press with that edge's hit-test
		/// code, releasing capture first. Otherwise, a press in the title bar's drag area is passed
		/// on with the caption code. Without AllowResize, only the title bar test runs.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			m_ptOrigin.X = e.X;
			m_ptOrigin.Y = e.Y;

			if (m_blnAllowResize)
			{
				int nHTValue = 0;
				// On a 300 px form the left band is x = 1 or 2 and the right band is x = 298 or
				// 299; the same holds for y against the height.
				if ( e.X > 0 && e.X < INT_RESIZE_SENSITIVITY)
				{
					if ( e.Y > 0 && e.Y < INT_RESIZE_SENSITIVITY )				// upper left
						nHTValue = Win32_API.INT_HITTEST_TOP_LEFT;
					else if (e.Y > (this.Height - (INT_RESIZE_SENSITIVITY)) && e.Y < this.Height)				// lower left
						nHTValue = Win32_API.INT_HITTEST_BOTTOM_LEFT;
					else																// left
						nHTValue = Win32_API.INT_HITTEST_LEFT;
				}

				else if ( e.X > (this.Width - INT_RESIZE_SENSITIVITY) && e.X < this.Width)
				{
					if ( e.Y > 0 && e.Y < INT_RESIZE_SENSITIVITY)				// upper right
						nHTValue = Win32_API.INT_HITTEST_TOP_RIGHT;
					else if (e.Y > (this.Height - (INT_RESIZE_SENSITIVITY)) && e.Y < this.Height)				// lower right
						nHTValue = Win32_API.INT_HITTEST_BOTTOM_RIGHT;
					else																// right
						nHTValue = Win32_API.INT_HITTEST_RIGHT;
				}

				else if ( e.Y > 0 && e.Y < INT_RESIZE_SENSITIVITY)					// top
					nHTValue = Win32_API.INT_HITTEST_TOP;
				else if (e.Y > (this.Height - (INT_RESIZE_SENSITIVITY)) && e.Y < this.Height)					// bottom
					nHTValue = Win32_API.INT_HITTEST_BOTTOM;

				// A zero code means the press is not on an edge, so the title bar test runs
				// instead.
				if (nHTValue > 0)
				{
					Win32_API.ReleaseCapture();
					Win32_API.SendMessage(this.Handle, Win32_API.WM_NCLBUTTONDOWN, nHTValue, IntPtr.Zero);
				}
				else
				{
					// The drag area trims 18 px from the left and 36 px from the right of the
					// title bar: on a 300 px wide bar it spans x = 18 to 264.
					RectangleF	rctf = m_rctfBar;
					rctf.X += FLT_CTRLBUTTON_WIDTH;
					rctf.Width -= (FLT_CTRLBUTTON_WIDTH*3);
					rctf.Y += FLT_CTRLBUTTON_HEIGHT;
					rctf.Height -= FLT_CTRLBUTTON_HEIGHT;

					if (rctf.Contains(m_ptOrigin))
					{
						m_blnDrag = true;
						Win32_API.ReleaseCapture();
						nHTValue = Win32_API.INT_HITTEST_CAPTION;
						Win32_API.SendMessage(this.Handle, Win32_API.WM_NCLBUTTONDOWN, nHTValue, IntPtr.Zero);
					}
				}
			}
			else
			{
				RectangleF	rctf = m_rctfBar;
				rctf.X += FLT_CTRLBUTTON_WIDTH;
				rctf.Width -= (FLT_CTRLBUTTON_WIDTH*3);
				rctf.Y += FLT_CTRLBUTTON_HEIGHT;
				rctf.Height -= FLT_CTRLBUTTON_HEIGHT;

				if (rctf.Contains(m_ptOrigin))
				{
					m_blnDrag = true;
					Win32_API.ReleaseCapture();
					int nHTValue = Win32_API.INT_HITTEST_CAPTION;
					Win32_API.SendMessage(this.Handle, Win32_API.WM_NCLBUTTONDOWN, nHTValue, IntPtr.Zero);
				}
			}
		}

		/// <summary>
		/// Clears the drag flag set in OnMouseDown.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_blnDrag)
				m_blnDrag = false;

			base.OnMouseUp (e);
		}

		/// <summary>
		/// Shows the cursor for the band OnMouseDown would use: diagonal at corners, horizontal on
		/// the side edges and vertical on the top and bottom. Elsewhere, or without AllowResize, it
		/// returns to the default cursor, assigning it only when it differs.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (m_blnAllowResize)
			{
				if ( e.X > 0 && e.X < INT_RESIZE_SENSITIVITY)
				{
					if ( e.Y > 0 && e.Y < INT_RESIZE_SENSITIVITY )
						this.Cursor = Cursors.SizeNWSE;
					else if (e.Y > (this.Height - (INT_RESIZE_SENSITIVITY)) && e.Y < this.Height)
						this.Cursor = Cursors.SizeNESW;
					else
						this.Cursor = Cursors.SizeWE;
				}
				else if ( e.X > (this.Width - INT_RESIZE_SENSITIVITY) && e.X < this.Width)
				{
					if ( e.Y > 0 && e.Y < INT_RESIZE_SENSITIVITY)
						this.Cursor = Cursors.SizeNESW;
					else if (e.Y > (this.Height - INT_RESIZE_SENSITIVITY) && e.Y < this.Height)
						this.Cursor = Cursors.SizeNWSE;
					else
						this.Cursor = Cursors.SizeWE;
				}

				else if ( e.Y > 0 && e.Y < INT_RESIZE_SENSITIVITY)
					this.Cursor = Cursors.SizeNS;
				else if (e.Y > (this.Height - INT_RESIZE_SENSITIVITY) && e.Y < this.Height)
					this.Cursor = Cursors.SizeNS;
				else
				{
					if (this.Cursor != Cursors.Default)
						this.Cursor = Cursors.Default;
				}
			}
			else
			{
				if (this.Cursor != Cursors.Default)
					this.Cursor = Cursors.Default;
			}

			base.OnMouseMove (e);
		}

		/// <summary>
		/// Shared by all three labels; feeds LastMouseButton.
		/// </summary>
		private void lblCtrl_OnMouseDown(object sender, MouseEventArgs e)
		{
			m_enButton = e.Button;
		}

		private void lblCtrl_OnMouseUp(object sender, MouseEventArgs e)
		{
			m_enButton = MouseButtons.None;
		}

		private void lblMin_OnPaint(object sender, PaintEventArgs e)
		{
			// Draws the current image stretched to the label's client area; in the designer
			// nothing is drawn.
			if (!this.DesignMode && m_imgMin != null)
				e.Graphics.DrawImage(m_imgMin, lblMin.ClientRectangle, 0, 0, m_imgMin.Width, m_imgMin.Height, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Refresh repaints the label at once, so the hover image shows without waiting for the
		/// next paint.
		/// </summary>
		private void lblMin_OnMouseEnter(object sender, EventArgs e)
		{
			m_imgMin = m_imgMinOn;
			lblMin.Refresh();
		}

		private void lblMin_OnMouseLeave(object sender, EventArgs e)
		{
			m_imgMin = m_imgMinOff;
			lblMin.Refresh();
		}

		/// <summary>
		/// Minimizes the window. The state is recorded and reported only when a handler is
		/// attached, and OnSizeChanged never sets Minimized.
		/// </summary>
		private void lblMin_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
			if (WindowStateChanged != null)
			{
				m_enState = RoundFormState.Minimized;
                WindowStateChanged( m_enState);
			}
		}

		private void lblMax_OnPaint(object sender, PaintEventArgs e)
		{
			if (!this.DesignMode && m_imgMax != null)
				e.Graphics.DrawImage(m_imgMax, lblMax.ClientRectangle, 0, 0, m_imgMax.Width, m_imgMax.Height, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Hovering picks the On image of the set for the current collapse flag; leaving picks the
		/// Off image of that set.
		/// </summary>
		private void lblMax_OnMouseEnter(object sender, EventArgs e)
		{
			if (!m_blnMin)
				m_imgMax = m_imgMaxOn1;
			else
				m_imgMax = m_imgMaxOn2;
			lblMax.Refresh();
		}

		private void lblMax_OnMouseLeave(object sender, EventArgs e)
		{
			if (!m_blnMin)
				m_imgMax = m_imgMaxOff1;
			else
				m_imgMax = m_imgMaxOff2;
			lblMax.Refresh();
		}

		/// <summary>
		/// Toggles collapse: collapsing saves the height and sets MinimizedHeight, and expanding
		/// restores the saved height, for example 400 down to 30 and back to 400. m_blnMin is
		/// flipped before Height, so the resize that follows builds the outline and button layout
		/// for the new state. The button then shows the On image of the new set, and the whole form
		/// is repainted.
		/// </summary>
		private void lblMax_Click(object sender, EventArgs e)
		{
			if (!m_blnMin)
			{
				m_blnMin = true;
				m_intOrigHeight = this.Height;
				this.Height = m_intMinHeight;
				m_imgMax = m_imgMaxOn2;
				if (WindowStateChanged != null)
				{
					m_enState = RoundFormState.SemiMinimized;
					WindowStateChanged( m_enState);
				}
			}
			else
			{
				m_blnMin = false;
				this.Height = m_intOrigHeight;
				m_imgMax = m_imgMaxOn1;
				if (WindowStateChanged != null)
				{
					m_enState = RoundFormState.Normal;
					WindowStateChanged( m_enState);
				}
			}
			this.Refresh();
		}

		private void lblClose_OnPaint(object sender, PaintEventArgs e)
		{
			if (!this.DesignMode && m_imgClose != null)
				e.Graphics.DrawImage(m_imgClose, lblClose.ClientRectangle, 0, 0, m_imgClose.Width, m_imgClose.Height, GraphicsUnit.Pixel);
		}

		private void lblClose_OnMouseEnter(object sender, EventArgs e)
		{
			m_imgClose = m_imgCloseOn;
			lblClose.Refresh();
		}

		private void lblClose_OnMouseLeave(object sender, EventArgs e)
		{
			m_imgClose = m_imgCloseOff;
			lblClose.Refresh();
		}

		private void lblClose_OnClick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Draws the starting frame at the form's position, using the size from the last grip drag,
		/// which is zero before any drag.
		/// </summary>
		private void pctbxResize_MouseDown(object sender, MouseEventArgs e)
		{
			m_rctResize.X = this.Left;
			m_rctResize.Y = this.Top;
			m_rctResize.Width = m_intWidth;
			m_rctResize.Height = m_intHeight;

			ControlPaint.DrawReversibleFrame(m_rctResize, System.Drawing.Color.Empty, System.Windows.Forms.FrameStyle.Thick);
		}

		/// <summary>
		/// If a drag moved the grip, erases the last frame by drawing it again, then applies the
		/// size it showed.
		/// </summary>
		private void pctbxResize_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_blnResize)
			{
				m_rctResize.X = this.Left;
				m_rctResize.Y = this.Top;
				m_rctResize.Width = m_intWidth;
				m_rctResize.Height = m_intHeight;

				ControlPaint.DrawReversibleFrame(m_rctResize, System.Drawing.Color.Empty, System.Windows.Forms.FrameStyle.Thick);
				this.Width = m_intWidth;
				this.Height = m_intHeight;
				m_blnResize = false;
			}
		}

		/// <summary>
		/// While the left button is held, takes the size from the cursor's position relative to the
		/// form's top-left, clamped to at least 200 by 100. Each move erases the previous frame by
		/// drawing it again, then draws the new one, so only one frame is on screen.
		/// </summary>
		private void pctbxResize_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Example: a form at (100, 100) with the cursor at (450, 180) gives 350 by 80,
				// clamped to 350 by 100.
				int intX = Control.MousePosition.X - this.Location.X;
				int intY = Control.MousePosition.Y - this.Location.Y;
				if ( intX < INT_MINRESIZEWIDTH ) 
					intX = INT_MINRESIZEWIDTH;
				if ( intY < INT_MINRESIZEHEIGHT ) 
					intY = INT_MINRESIZEHEIGHT;

				m_intWidth = intX;
				m_intHeight = intY;

				if (m_intLastWidth == 0) 
					m_intLastWidth = m_intWidth;
				if (m_intLastHeight == 0) 
					m_intLastHeight = m_intHeight;

				// On the first move, the frame from MouseDown is still in m_rctResize, so the draw
				// below erases it; later moves rebuild the previous frame from the last size.
				if (m_blnResize)
				{
					m_rctResize.Location = new Point(this.Left, this.Top );
					m_rctResize.Size = new Size( m_intLastWidth, m_intLastHeight );
				} else 
					m_blnResize = true;
				
				ControlPaint.DrawReversibleFrame(m_rctResize, System.Drawing.Color.Empty, System.Windows.Forms.FrameStyle.Thick);
				m_intLastWidth = m_intWidth;
				m_intLastHeight = m_intHeight;
				m_rctResize.Location = new Point(this.Left, this.Top);
				m_rctResize.Size = new Size( m_intWidth, m_intHeight);
				ControlPaint.DrawReversibleFrame(m_rctResize, System.Drawing.Color.Empty, System.Windows.Forms.FrameStyle.Thick);
			}
		}
	}


	/// <summary>
	/// Melsatia Font Type saved as GUI Configuration.
	/// </summary>
	[Serializable()]
	public class PersistSafariFont
	{
		/// <summary>
		/// Stores a font as the XML attributes Id, Name, Bold, Italic, Underline and Size; toFont
		/// turns it back into a Font.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Id")]
		public string m_strId;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name")]
		public string m_strName;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Bold", DataType="boolean")]
		public bool m_blnBold;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Italic", DataType="boolean")]
		public bool m_blnItalic;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Underline", DataType="boolean")]
		public bool m_blnUnderline;
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Size", DataType="float")]
		public float m_fltSize;

		/// <summary>
		/// XmlSerializer needs a parameterless constructor. This one starts from the default
		/// control font's name and size, with no style and an empty id.
		/// </summary>
		public PersistSafariFont()
		{
			m_strId = "";
			m_strName = System.Windows.Forms.Control.DefaultFont.Name;
			m_fltSize = System.Windows.Forms.Control.DefaultFont.Size;
			m_blnBold = false;
            m_blnItalic = false;
			m_blnUnderline = false;
			
		}

		/// <summary>
		/// Starts with no bold, italic or underline.
		/// </summary>
		public PersistSafariFont(string strId, string strFontName, float fltSize)
		{
			m_strId = strId;
			m_strName = strFontName;
			m_fltSize = fltSize;
			m_blnBold = false;
			m_blnItalic = false;
			m_blnUnderline = false;
		}

		/// <summary>
		/// Combines the set flags into one style; for example, bold and underline give Bold |
		/// Underline. Each call creates a new Font.
		/// </summary>
		public Font toFont()
		{
			FontStyle enFStyle = FontStyle.Regular;

			if (m_blnBold)
			{
				enFStyle |= FontStyle.Bold;
			}
			if (m_blnItalic)
			{
				enFStyle |= FontStyle.Italic;
			}
			if (m_blnUnderline)
			{
				enFStyle |= FontStyle.Underline;
			}
			return new Font(m_strName, m_fltSize, enFStyle);
		}
	}
}

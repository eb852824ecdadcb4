/*
 * Paints a combo box by hand in two places: WndProc draws over the closed box after each native
 * paint, and OnMeasureItem with OnDrawItem size and draw the list rows. Each item is cast to
 * FlexListItem, whose ItemImage and ToString give the image and the text. Colors, margins, image
 * width and selection mode are shared by both paths, so the closed box and the rows keep the same
 * image column. Mouse enter and leave flip m_blnMouseOver, which reverses the button gradient on
 * the next paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Defines a customizable combo-box like standard combo-box, but with
	/// various properties to play with
	/// </summary>
	public class FlexComboBox : System.Windows.Forms.ComboBox
	{
        #region Private Vars
        /// <summary>
        /// Win32 WM_PAINT message number, checked in WndProc.
        /// </summary>
        public const int INT_WM_PAINT			= 0x000F;
        /// <summary>
        /// Width of the drop-down button and the gap around it; both also size the fill and text
        /// areas beside the button.
        /// </summary>
        public const int INT_DROPDOWNRECT_WIDTH = 15;
        public const int INT_DROPDOWN_HMARGIN	= 2;

        private	 System.Drawing.Color			m_clrDefBG;
        private	 System.Drawing.Color			m_clrSelBG;
        private	 System.Drawing.Color			m_clrSelFG;
        private	 int							m_intImgWidth;
        private	 int							m_intVMargin;
        private	 int							m_intHMargin;
        private FlexListBoxSelMode				m_enSelMode;
        private System.Drawing.Color			m_clrBorder;
        private System.Drawing.Color			m_clrBGDropDown;
        private System.Drawing.Color			m_clrBGDropDown2;
        private System.Drawing.Color			m_clrTriDropDown;
        private System.Drawing.Image			m_imgCaption;
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; read only when a second drop-down color
        /// is set.
        /// </summary>
        private bool							m_blnMouseOver;
        /// <summary>
        /// Gets/Sets the caption image for the combo-box
        /// </summary>
        public System.Drawing.Image CaptionImage
        {
            get{return m_imgCaption;}
            set{m_imgCaption= value;}
        }
        /// <summary>
        /// Gets/Sets the default background color for item display
        /// </summary>
        public Color DefaultBGColor
        {
            // This and the item settings down to HorizontalItemMargin store the value without
            // invalidating, so the change shows when the box or rows are next drawn.
            get {return m_clrDefBG;}
            set {m_clrDefBG = value;}
        }
        /// <summary>
        /// Gets/Sets the default background color for selection
        /// </summary>
        public Color DefaultSelColor
        {
            get{return m_clrSelBG;}
            set{m_clrSelBG = value;}
        }
        /// <summary>
        /// Gets/Sets the foreground color for selection
        /// </summary>
        public Color ForeSelColor
        {
            get{return m_clrSelFG;}
            set{m_clrSelFG = value;}
        }
        /// <summary>
        /// Gets/Sets the vertical margin for items
        /// </summary>
        public int VerticalItemMargin
        {
            get {return m_intVMargin;}
            set {m_intVMargin = value;}
        }
        /// <summary>
        /// Gets/Sets the way items are selected: SelectText = from text start to end
        /// SelectRow = from the left border to right border
        /// </summary>
        public FlexListBoxSelMode ItemSelectionMode
        {
            get {return m_enSelMode;}
            set {m_enSelMode = value;}
        }
        /// <summary>
        /// Gets/Sets the width for the image
        /// </summary>
        public int ImageWidth
        {
            get {return m_intImgWidth;}
            set {m_intImgWidth = value;}
        }
        /// <summary>
        /// Gets/Sets the horizontal margin for items
        /// </summary>
        public int HorizontalItemMargin
        {
            get {return m_intHMargin;}
            set {m_intHMargin = value;}
        }
        /// <summary>
        /// Gets/Sets the border color
        /// </summary>
        public Color BorderColor
        {
            get {return m_clrBorder;}
            set {m_clrBorder = value; Invalidate();}
        }
        /// <summary>
        /// Gets/Sets the background color for the combo-drop (first part)
        /// </summary>
        public Color BackGroundColorDropDown
        {
            get {return m_clrBGDropDown;}
            set {m_clrBGDropDown = value; Invalidate();}
        }
        /// <summary>
        /// Gets/Sets the 2nd background color for the combo-drop
        /// </summary>
        [Browsable(false)]
        public Color BackGroundColorDropDownTwo
        {
            // Color.Empty, the constructor's default, gives a solid button fill; any other color
            // gives a gradient between the two. The setter does not invalidate, and
            // Browsable(false) hides the property from the designer's property grid.
            get {return m_clrBGDropDown2;}
            set {m_clrBGDropDown2= value;}
        }
        /// <summary>
        /// Gets/Sets the triangle color for the drop down
        /// </summary>
        public Color IndicatorColor
        {
            get {return m_clrTriDropDown;}
            set {m_clrTriDropDown= value; Invalidate();}
        }
		#endregion

		#region UI Region
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Class constructor
		/// </summary>
		public FlexComboBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// UserPaint takes painting over, and OwnerDrawVariable makes the list call
			// OnMeasureItem for each item and OnDrawItem for each row.
			SetStyle(ControlStyles.UserPaint, true);
			DrawMode = DrawMode.OwnerDrawVariable;
            
            m_clrDefBG = Color.White;
            m_clrSelBG = Color.Cyan;
            m_clrSelFG = Color.Black;
            m_intVMargin = 0;
            m_intHMargin = 0;
            m_enSelMode = FlexListBoxSelMode.SelectText;
            m_intImgWidth = 0;
            m_clrBorder = Color.Black;
            m_clrBGDropDown = SystemColors.Control;
            m_clrBGDropDown2 = Color.Empty;
            m_clrTriDropDown = Color.Black;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					if(components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
			catch(Exception excThrown)
			{
				throw excThrown;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// FlexComboBox
			//
			this.Name = "FlexComboBox";
		}
		#endregion
        #endregion
        #region Paint
        protected override void WndProc(ref Message m) 
        {
			// The native paint runs first; the code below then fills the whole client area through
			// a new Graphics and draws everything again on top.
			base.WndProc(ref m);
            if(m.Msg == INT_WM_PAINT)
            {
                Graphics g = CreateGraphics(); 
                Brush br = new SolidBrush(BackColor);
                g.FillRectangle(br, ClientRectangle);
                br.Dispose();

                Brush bText;
                Rectangle rcDropDown = ClientRectangle;
                // One pixel off width and height keeps the right and bottom edges of the outline
                // inside the client area, since DrawRectangle covers one pixel more than the size
                // it is given.
                rcDropDown.Height -= 1;
                rcDropDown.Width -= 1;
                Pen pnDropDown;
                if(Enabled)
                    pnDropDown = new Pen(m_clrBorder, 1);
                else
                    pnDropDown = new Pen(Color.LightGray, 1);
                g.DrawRectangle(pnDropDown, rcDropDown);
                // The Simple style has no button and gets only the outline; the pen is disposed in
                // both branches.
                if(DropDownStyle != System.Windows.Forms.ComboBoxStyle.Simple)
                {
                    // A 120 by 21 client area gives rcDropDown 119 by 20, so the button box sits
                    // at X 102, Y 2, 16 wide and 16 high.
                    Rectangle rcCombo = new Rectangle(rcDropDown.Width - INT_DROPDOWNRECT_WIDTH - INT_DROPDOWN_HMARGIN, 
                        INT_DROPDOWN_HMARGIN,
                        INT_DROPDOWNRECT_WIDTH + 1,
                        rcDropDown.Height - INT_DROPDOWN_HMARGIN * 2);
                    // With a second color set, the gradient runs from the first color to the
                    // second, and the other way round while the mouse is over the control.
                    if(m_clrBGDropDown2 == Color.Empty)
                        br = new SolidBrush(m_clrBGDropDown);
                    else if(!m_blnMouseOver)
                        br = new System.Drawing.Drawing2D.LinearGradientBrush(rcCombo, m_clrBGDropDown, m_clrBGDropDown2, 180, true);
                    else
                        br = new System.Drawing.Drawing2D.LinearGradientBrush(rcCombo, m_clrBGDropDown2, m_clrBGDropDown, 180, true);
                    // One rounded path serves the fill and the outline.
                    System.Drawing.Drawing2D.GraphicsPath pthCombo = FuncLib.getRoundRectPath(rcCombo, 2);
                    g.FillPath(br, pthCombo);
                    g.DrawPath(pnDropDown, pthCombo);
                    pthCombo.Dispose();
                    br.Dispose();
                    pnDropDown.Dispose();
                    // The V is placed from the font height, not the control height: a font height
                    // of 13 gives 13 / 3 * 2 = 8 and 13 / 3 * 3 = 12 in integer math, so in the
                    // example above the points are (105, 8), (109, 12), (113, 8). Tension 0 makes
                    // DrawCurve join them with straight lines.
                    Point[] arrTriangle = {new Point(rcCombo.X + 3, (int)Font.GetHeight(g) / 3 * 2),
                                             new Point(rcCombo.X + 7, (int)Font.GetHeight(g) / 3 * 3),
                                             new Point(rcCombo.X + 11, (int)Font.GetHeight(g) / 3 * 2)};
                    Color clrTriangle = m_clrTriDropDown;
                    if(!Enabled)
                        clrTriangle = Color.DarkGray;
                    Pen pnTriangle = new Pen(clrTriangle, 2);
                    g.DrawCurve(pnTriangle, arrTriangle, 0);
                    pnTriangle.Dispose();

                    // The cast throws InvalidCastException if the selected item is not a
                    // FlexListItem; the image takes the first ImageWidth pixels and its height is
                    // cut by the vertical margin.
                    if(m_intImgWidth > 0 && SelectedItem != null)
                    {
                        FlexListItem itSel = (FlexListItem)SelectedItem;
                        if(itSel.ItemImage != null)
                            g.DrawImage(itSel.ItemImage,
                                new Rectangle(ClientRectangle.X, ClientRectangle.Y, m_intImgWidth, ClientRectangle.Height - m_intVMargin),
                                new Rectangle(0, 0, itSel.ItemImage.Width, itSel.ItemImage.Height),
                                GraphicsUnit.Pixel);
                    }
                    StringFormat strFormat = new StringFormat(StringFormatFlags.FitBlackBox);
                    strFormat.Trimming = StringTrimming.EllipsisCharacter;
                    rcDropDown = ClientRectangle;
                    // The fill and the text start after the image column, as in the drop-down rows.
                    rcDropDown.X += m_intImgWidth;
                    rcDropDown.Width -= m_intImgWidth;
                    if(SelectedItem != null)
                    {
                        if(Enabled)
                            bText = new SolidBrush(m_clrSelBG);
                        else
                            bText = new SolidBrush(Color.FromArgb(0xec, 0xe9, 0xd8));

                        // The fill stops before the button: with a width of 120 and no image it is
                        // 120 - 15 - 6 = 99 pixels wide from X 2, and the button starts at 102.
                        g.FillRectangle(bText, 
                            rcDropDown.X + 2, rcDropDown.Y + 2, 
                            rcDropDown.Width - INT_DROPDOWNRECT_WIDTH - INT_DROPDOWN_HMARGIN * 3, 
                            rcDropDown.Height - INT_DROPDOWN_HMARGIN * 2);
                        bText.Dispose();

                        if(Enabled)
                            bText = new SolidBrush(m_clrSelFG);
                        else
                            bText = new SolidBrush(Color.DarkGray);

                        // The text box has the fill's width and height but sits one pixel lower.
                        RectangleF rcString = new RectangleF(rcDropDown.X + INT_DROPDOWN_HMARGIN, rcDropDown.Y +INT_DROPDOWN_HMARGIN + 1, rcDropDown.Width - INT_DROPDOWNRECT_WIDTH - INT_DROPDOWN_HMARGIN*3, rcDropDown.Height - INT_DROPDOWN_HMARGIN * 2);
                        g.DrawString(Text, Font, bText, rcString, strFormat);
                        bText.Dispose();
                    }
                    else
                    {
                        // With no selected item nothing is filled, and the text starts at the
                        // client origin plus the margin, ignoring the image column and the Enabled
                        // state.
                        bText = new SolidBrush(m_clrSelFG);
                        g.DrawString(Text, Font, bText, ClientRectangle.X + INT_DROPDOWN_HMARGIN, ClientRectangle.Y + INT_DROPDOWN_HMARGIN + 1, strFormat);
                        bText.Dispose();
                    }
                    strFormat.Dispose();
                }
                else
                    pnDropDown.Dispose();
                g.Dispose();
            }
        }
        #endregion

        #region Events

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem (e);
            // In SelectRow mode the system background is drawn first. Otherwise the whole row
            // starts out in the default background, and the branches below paint over it.
            if(m_enSelMode == FlexListBoxSelMode.SelectRow)
                e.DrawBackground();
            else
            {
                Brush brBG = new SolidBrush(m_clrDefBG);
                e.Graphics.FillRectangle(brBG, e.Bounds);
                brBG.Dispose();
            }
            // Index -1 is a draw with no item, which gets only the background.
            if(e.Index > -1)
            {
                FlexListItem itDraw = (FlexListItem)Items[e.Index];
                // Bounds (0, 0, 120, 17) with VerticalItemMargin 4, ImageWidth 16 and
                // HorizontalItemMargin 2 give a text box at X 16, Y 2, 102 wide and 13 high.
                Rectangle rcTextBounds = e.Bounds;
                rcTextBounds.Height -= m_intVMargin;
                rcTextBounds.Y += m_intVMargin / 2;
                rcTextBounds.Width -= m_intImgWidth + m_intHMargin;
                rcTextBounds.X += m_intImgWidth;
                if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // ComboBoxEdit marks the row drawn in the edit area rather than in the list;
                    // here it is filled the same way as a list row.
                    if((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
                    {
                        Brush brText = new SolidBrush(m_clrSelBG);
                        if(m_enSelMode == FlexListBoxSelMode.SelectText)
                            e.Graphics.FillRectangle(brText, rcTextBounds);
                        else
                            e.Graphics.FillRectangle(brText, e.Bounds);
                        brText.Dispose();
                    }
                    else
                    {
                        Brush brText = new SolidBrush(m_clrSelBG);
                        if(m_enSelMode == FlexListBoxSelMode.SelectText)
                            e.Graphics.FillRectangle(brText, rcTextBounds);
                        else
                            e.Graphics.FillRectangle(brText, e.Bounds);
                        brText.Dispose();
                    }
                }
                else
                {
                    // An unselected row is filled again across its full bounds, over the
                    // background drawn above.
                    Brush brText = new SolidBrush(m_clrDefBG);
                    e.Graphics.FillRectangle(brText, e.Bounds);
                    brText.Dispose();
                }
                // The image fills the first ImageWidth pixels at full row height, without the
                // vertical margin that the text box keeps.
                if(m_intImgWidth > 0 && itDraw.ItemImage != null)
                    e.Graphics.DrawImage(itDraw.ItemImage,
                        new Rectangle(e.Bounds.X, e.Bounds.Y, m_intImgWidth, e.Bounds.Height),
                        new Rectangle(0, 0, itDraw.ItemImage.Width, itDraw.ItemImage.Height),
                        GraphicsUnit.Pixel);
                // Selected rows use the selection text color, others the control's ForeColor.
                if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    Brush brText = new SolidBrush(m_clrSelFG);
                    using (StringFormat strFormat = new StringFormat(StringFormatFlags.FitBlackBox))
                        e.Graphics.DrawString(itDraw.ToString(), e.Font, brText, rcTextBounds, strFormat);
                    brText.Dispose();
                }
                else
                {
                    Brush brText = new SolidBrush(ForeColor);
                    using (StringFormat strFormat = new StringFormat(StringFormatFlags.FitBlackBox))
                        e.Graphics.DrawString(itDraw.ToString(), e.Font, brText, rcTextBounds, strFormat);
                    brText.Dispose();
                }
            }
        }
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // A font height of 13.6 with VerticalItemMargin 4 gives 13 + 4 + 2 = 19 pixels. With
            // no items the height set by the caller stays as it is.
            if(Items.Count > 0)
                e.ItemHeight = (int)Font.GetHeight(e.Graphics) + m_intVMargin + 2;
            base.OnMeasureItem (e);
        }
        /// <summary>
        /// The flag matters only when a second drop-down color is set, where it swaps the gradient
        /// ends.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_blnMouseOver = true;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_blnMouseOver = false;
            Invalidate();
        }
        #endregion
    }
}

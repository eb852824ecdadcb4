using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CyreZo
{
	/// <summary>
	/// A panel which collapses and expands like the Windows Explorer Bar.
	/// </summary>
	public class CollapsiblePanel : UserControl
	{
		//---CONSTANTS---
		private const int INT_CAPTION_HEIGHT = 20;
		private const int INT_SUBCTRL_MARGIN = 1;
		private const float FLT_PENWIDTH = 2.0f;
		private const int INT_ROUND_RADIUS = 7;
		/// <summary>
		/// Holds the caption to be displayed on top of the panel.
		/// </summary>
		private string m_strCaption;
		/// <summary>
		/// Holds the background image of the caption.
		/// </summary>
		private Image m_imgCaption;
		/// <summary>
		/// Holds the int value of the height when a panel is in semiexpanded state.
		/// </summary>
		private int m_intSemiHeight;
		/// <summary>
		/// Holds the int value of the height when a panel is in expanded state.
		/// </summary>
		private int m_intFullHeight;
		/// <summary>
		/// Holds the FlexPanelShape enumeration value which describes the shape of the panel.
		/// </summary>
		private FlexPanelShape m_enShape;
		/// <summary>
		/// Holds the CollapsiblePanelState enumeration value which describes the current
		/// state of the panel.
		/// </summary>
		private CollapsiblePanelState m_enState;
		/// <summary>
		/// Holds the ArrayList of child controls in the panel
		/// </summary>
		private ArrayList m_arrlstCtrls;
		/// <summary>
		/// Holds the Image to display when the panel is in collapse state.
		/// </summary>
		private Image m_imgExpand;
		/// <summary>
		/// Holds the Image to display when the panel is in expanded state.
		/// </summary>
		private Image m_imgCollapse;
		/// <summary>
		/// Holds the Image to display when mouse leaves the expand/collapse button.
		/// The drop down Image.
		/// </summary>
		private Image m_imgDropDownOff;
		/// <summary>
		/// Holds the Image to display when mouse is over the expand/collapse button.
		/// </summary>
		private Image m_imgDropDownOn;
		/// <summary>
		/// Holds the current drop down Image.
		/// </summary>
		private Image m_imgDropDown;
		/// <summary>
		/// Holds the border color.
		/// </summary>
		private Color m_clrBorder;
		/// <summary>
		/// Holds the graphical path of the control.
		/// </summary>
		private GraphicsPath m_gpthCtrl;
		private FlexLabel m_FlexLabelDropDown;
		private FlexLabel m_FlexLabelCollapse;

		#region Properties
		/// <summary>
		/// Gets or sets the FlexPanelShape of the panel
		/// </summary>
		public FlexPanelShape PanelShape
		{
			get
			{
				return m_enShape;
			}
			set
			{
				m_enShape=value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets or sets the caption of the panel.
		/// </summary>
		public string Caption
		{
			get
			{
				return m_strCaption;
			}
			set
			{
				m_strCaption=value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets or sets the border color.
		/// </summary>
		public Color BorderColor
		{
			get
			{
				return m_clrBorder;
			}
			set
			{
				m_clrBorder=value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets the panel state.
		/// </summary>
		public CollapsiblePanelState PanelState
		{
			get
			{
				return m_enState;
			}
		}
		/// <summary>
		/// Gets or sets the semiexpanded height.
		/// </summary>
		public int SemiHeight
		{
			get
			{
				return m_intSemiHeight;
			}
			set
			{
				m_intSemiHeight=value;
			}
		}
		/// <summary>
		/// Gets or sets the expanded height.
		/// </summary>
		public int FullHeight
		{
			get
			{
				return m_intFullHeight;
			}
			set
			{
				m_intFullHeight=value;
			}
		}
		/// <summary>
		/// Gets or sets the caption background image.
		/// </summary>
		public Image CaptionImage
		{
			get
			{
				return m_imgCaption;
			}
			set
			{
				m_imgCaption=value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets or sets the drop down image.
		/// </summary>
		public Image DropDownOff
		{
			get
			{
				return m_imgDropDownOff;
			}
			set
			{
				m_imgDropDown=m_imgDropDownOff=value;
			}
		}
		/// <summary>
		/// Gets or sets the drop down image when mouse is over the control.
		/// </summary>
		public Image DropDownOn
		{
			get
			{
				return m_imgDropDownOn;
			}
			set
			{
				m_imgDropDownOn=value;
			}
		}
		/// <summary>
		/// Gets or sets the collapse button image.
		/// </summary>
		public Image Collapse
		{
			get
			{
				return m_imgCollapse;
			}
			set
			{
				m_imgCollapse=value;
				this.m_FlexLabelCollapse.Invalidate();
			}
		}
		/// <summary>
		/// Gets or sets the expand button image.
		/// </summary>
		public Image Expand
		{
			get
			{
				return m_imgExpand;
			}
			set
			{
				m_imgExpand=value;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// This event is triggered when the drop down button of a panel is clicked.
		/// This event is raised after the panel is collapsed, semiexpanded or expanded.
		/// </summary>
		public event EventHandler PanelStateChanged; 
		/// <summary>
		/// This event is triggered when the drop down button of a panel is clicked.
		/// This event is raised before the panel is collapsed, semiexpanded or expanded.
		/// </summary>
		public event EventHandler Clicked;
		#endregion
		/// <summary>
		/// Sets the size and location of the dropdown and collapse buttons.
		/// </summary>
		private void setControlButtons()
		{
			// Both buttons are a square one caption high, so with INT_CAPTION_HEIGHT 20 each is 20
			// wide and 19 tall, leaving room for the 1-pixel top margin inside the caption strip.
			m_FlexLabelCollapse.Width=m_FlexLabelDropDown.Width=INT_CAPTION_HEIGHT;
			m_FlexLabelDropDown.Height=m_FlexLabelCollapse.Height=INT_CAPTION_HEIGHT-1;
			
			m_FlexLabelDropDown.Top=this.ClientRectangle.Top+INT_SUBCTRL_MARGIN;
			// The drop down button sits at the right edge of the caption: on a 200-wide panel its
			// Left is 200-20-1 = 179.
			m_FlexLabelDropDown.Left=this.ClientRectangle.Width-INT_CAPTION_HEIGHT-INT_SUBCTRL_MARGIN;

			// The collapse button is pinned to the bottom strip, which the constructor reserves
			// with a bottom DockPadding of one caption height plus margin.
			m_FlexLabelCollapse.Top=this.ClientRectangle.Height-INT_CAPTION_HEIGHT;
			m_FlexLabelCollapse.Left=this.ClientRectangle.Width-INT_CAPTION_HEIGHT-INT_SUBCTRL_MARGIN;
			
			// At 40 pixels or less there is no room for both a caption strip and a bottom strip,
			// so the collapse button is hidden; a collapsed panel of 20 never shows it.
			if(this.Height<=40)
				m_FlexLabelCollapse.Visible =false;
			else
				m_FlexLabelCollapse.Visible =true;
		}
		/// <summary>
		/// Computes the graphical region of the control according to the specified FlexPanelShape
		/// and accordingly sets it as the current region of the control.
		/// </summary>
		private void setControlRegion()
		{
			// This Graphics object is drawn on directly rather than through a paint event, so
			// anything drawn here is lost on the next repaint and PaintControlRegion redraws the
			// border.
			Graphics g=this.CreateGraphics();
			
			Rectangle rectClient=this.ClientRectangle;
			GraphicsPath gpthOld=m_gpthCtrl;

			// Any shape value outside these four leaves m_gpthCtrl holding the previous path, so
			// the region keeps its last outline.
			if(m_enShape==FlexPanelShape.Rect)
			{
				m_gpthCtrl=new GraphicsPath();
				m_gpthCtrl.AddRectangle(rectClient);
			}
			else if(m_enShape==FlexPanelShape.TopRoundRect)
				m_gpthCtrl=FuncLib.getTopRoundRectPath(rectClient,INT_ROUND_RADIUS);
			else if(m_enShape==FlexPanelShape.RoundRect)
				m_gpthCtrl=FuncLib.getRoundRectPath(rectClient,INT_ROUND_RADIUS);
			else if(m_enShape==FlexPanelShape.BottomRoundRect)
				m_gpthCtrl=FuncLib.getBottomRoundRectPath(rectClient,INT_ROUND_RADIUS);

			// The region clips both painting and mouse hits to the shape, so corners outside a
			// rounded path neither draw nor take clicks.
			FuncLib.replaceRegion(this,m_gpthCtrl,gpthOld);

			Pen pen=new Pen(m_clrBorder,FLT_PENWIDTH);
			g.DrawPath(pen,m_gpthCtrl);
			pen.Dispose();
			g.Dispose();
			// Buttons are repositioned after every region change because their Top and Left depend
			// on the current client size.
			this.setControlButtons();
		}
		/// <summary>
		/// Paints the client area of the control.
		/// </summary>
		private void PaintControlRegion()
		{
			Graphics g=this.CreateGraphics();
			// The caption image is stretched over the full width and exactly INT_CAPTION_HEIGHT,
			// starting 1 pixel in from the left and top edges.
			Rectangle rect=new Rectangle(this.ClientRectangle.Left+1,this.ClientRectangle.Top+INT_SUBCTRL_MARGIN,this.Width-2,INT_CAPTION_HEIGHT);
			if(m_imgCaption!=null)
				g.DrawImage(m_imgCaption,rect,0,0,m_imgCaption.Width,m_imgCaption.Height,GraphicsUnit.Pixel);

			Brush brshText=new SolidBrush(this.ForeColor);
			// The caption text starts 9 pixels from the left and 3 from the top and leaves 20
			// pixels on the right so it does not run under the drop down button.
			g.DrawString(m_strCaption,this.Font,brshText,new RectangleF(this.ClientRectangle.X+1+8,this.ClientRectangle.Y+1+2,ClientRectangle.Width-20,ClientRectangle.Height-1));
			brshText.Dispose();
			
			Pen pen=new Pen(m_clrBorder,FLT_PENWIDTH);
			// The border is redrawn last so it lies over the caption image.
			g.DrawPath(pen,m_gpthCtrl);
			pen.Dispose();
			g.Dispose();
		}
		/// <summary>
		/// Collapses the panel to its caption only height.
		/// </summary>
		public void CollapsePanel()
		{
			// Setting Height triggers OnResize, which rebuilds the region and repositions the
			// buttons before the state field is updated.
			this.Height=INT_CAPTION_HEIGHT;
			m_enState=CollapsiblePanelState.Collapsed;
			if(PanelStateChanged!=null)
				PanelStateChanged(this,new EventArgs());
		}
		/// <summary>
		/// Expands the panel to its semiexpanded height.
		/// </summary>
		public void SemiExpandPanel()
		{
			this.Height=m_intSemiHeight;
			m_enState=CollapsiblePanelState.SemiExpanded;
			if(PanelStateChanged!=null)
				PanelStateChanged(this,new EventArgs());
		}
		/// <summary>
		/// Removes all the child controls in the panel.
		/// </summary>
		public void RemoveControls()
		{
			// Only Label children are tracked, which is what the cast below relies on; the list is
			// not cleared, so a second call removes and disposes the same controls again.
			for(int i=0;i<m_arrlstCtrls.Count;i++)
			{
				this.Controls.Remove((Control)m_arrlstCtrls[i]);
				((Label)m_arrlstCtrls[i]).Dispose();
			}
		}
		/// <summary>
		/// Performs dropdown button click.
		/// </summary>
		public void PerformClick()
		{
			// Runs the same path as a user click, including raising Clicked before the state
			// changes.
			m_FlexLabelDropDown_Click(m_FlexLabelDropDown,EventArgs.Empty);
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Constructor.
		/// </summary>
		public CollapsiblePanel()
		{
			InitializeComponent();
			this.ResizeRedraw=true;
			// Top and bottom dock padding keep docked children out of the caption strip and the
			// collapse button strip.
			this.DockPadding.Top=INT_CAPTION_HEIGHT+INT_SUBCTRL_MARGIN;
			this.DockPadding.Bottom=INT_CAPTION_HEIGHT+INT_SUBCTRL_MARGIN;
			this.DockPadding.Right=this.DockPadding.Left=INT_SUBCTRL_MARGIN;
			this.Height=INT_CAPTION_HEIGHT;
			// Semi and full heights both start at the caption height, so a new panel treats them
			// as equal and a click goes straight to Expanded.
			m_intSemiHeight = m_intFullHeight = INT_CAPTION_HEIGHT;
			m_enState=CollapsiblePanelState.Collapsed;
			m_enShape=FlexPanelShape.Rect;

			m_arrlstCtrls=new ArrayList();
			// The region must exist before the first paint, because PaintControlRegion draws
			// m_gpthCtrl without a null check.
			setControlRegion();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// Child labels are removed and disposed here because they are tracked in
				// m_arrlstCtrls.
				RemoveControls();

				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_FlexLabelDropDown = new FlexLabel();
			this.m_FlexLabelCollapse = new FlexLabel();
			this.SuspendLayout();
			// 
			// m_FlexLabelDropDown
			// 
			this.m_FlexLabelDropDown.BorderColor = System.Drawing.Color.Empty;
			this.m_FlexLabelDropDown.LabelShape = CyreZo.FlexLabelShape.TopRoundRect;
			this.m_FlexLabelDropDown.Location = new System.Drawing.Point(17, 17);
			this.m_FlexLabelDropDown.Name = "m_FlexLabelDropDown";
			this.m_FlexLabelDropDown.RadiusOfCurve = 5;
			this.m_FlexLabelDropDown.TabIndex = 0;
			this.m_FlexLabelDropDown.Click += new System.EventHandler(this.m_FlexLabelDropDown_Click);
			this.m_FlexLabelDropDown.Paint += new System.Windows.Forms.PaintEventHandler(this.m_FlexLabelDropDown_Paint);
			this.m_FlexLabelDropDown.MouseEnter += new System.EventHandler(this.m_FlexLabelDropDown_MouseEnter);
			this.m_FlexLabelDropDown.MouseLeave += new System.EventHandler(this.m_FlexLabelDropDown_MouseLeave);
			// 
			// m_FlexLabelCollapse
			// 
			this.m_FlexLabelCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_FlexLabelCollapse.BorderColor = System.Drawing.Color.Empty;
			this.m_FlexLabelCollapse.LabelShape = CyreZo.FlexLabelShape.Rectangle;
			this.m_FlexLabelCollapse.Location = new System.Drawing.Point(175, 16);
			this.m_FlexLabelCollapse.Name = "m_FlexLabelCollapse";
			this.m_FlexLabelCollapse.RadiusOfCurve = 5;
			this.m_FlexLabelCollapse.TabIndex = 1;
			this.m_FlexLabelCollapse.Click += new System.EventHandler(this.m_FlexLabelCollapse_Click);
			this.m_FlexLabelCollapse.Paint += new System.Windows.Forms.PaintEventHandler(this.m_FlexLabelCollapse_Paint);
			// 
			// CollapsiblePanel
			// 
			this.Controls.Add(this.m_FlexLabelDropDown);
			this.Controls.Add(this.m_FlexLabelCollapse);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Handles the ControlAdded event. Add the control's reference to an array list. 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded (e);
			// Only Label controls are tracked, since RemoveControls casts every entry to Label;
			// this includes the two FlexLabel buttons added in InitializeComponent only if
			// FlexLabel derives from Label.
			if(e.Control is Label)
				m_arrlstCtrls.Add(e.Control);
		}
		/// <summary>
		/// Handles the paint event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			this.PaintControlRegion();
		}
		/// <summary>
		/// Handles the resize event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			setControlRegion();
		}

		private void m_FlexLabelDropDown_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(m_imgDropDown!=null)
				e.Graphics.DrawImage(m_imgDropDown,m_FlexLabelDropDown.ClientRectangle,0,0,m_imgDropDown.Width,m_imgDropDown.Height,GraphicsUnit.Pixel);
		}

		private void m_FlexLabelDropDown_MouseEnter(object sender, System.EventArgs e)
		{
			m_imgDropDown=m_imgDropDownOn;
			m_FlexLabelDropDown.Invalidate();
		}

		private void m_FlexLabelDropDown_MouseLeave(object sender, System.EventArgs e)
		{
			m_imgDropDown=m_imgDropDownOff;
			m_FlexLabelDropDown.Invalidate();
		}

		private void m_FlexLabelDropDown_Click(object sender, System.EventArgs e)
		{
			// Clicked is raised before any height or state change, so handlers see the old
			// PanelState.
			if(Clicked!=null)
				Clicked(this,System.EventArgs.Empty);
			if(m_enState==CollapsiblePanelState.Collapsed)
			{
				// When semi and full heights are equal, the semi step is skipped and one click
				// opens the panel fully.
				if(m_intSemiHeight==m_intFullHeight)
				{
					this.Height=m_intFullHeight;
					m_enState=CollapsiblePanelState.Expanded;
					if(PanelStateChanged!=null)
						PanelStateChanged(this,new EventArgs());
				}
				else
				{
					this.Height=m_intSemiHeight;
					m_enState=CollapsiblePanelState.SemiExpanded;
					if(PanelStateChanged!=null)
						PanelStateChanged(this,new EventArgs());
				}
			}
			else
			{
				// From SemiExpanded or Expanded the drop down button always collapses to caption
				// height.
				this.Height=INT_CAPTION_HEIGHT;
				m_enState=CollapsiblePanelState.Collapsed;
				if(PanelStateChanged!=null)
					PanelStateChanged(this,new EventArgs());
			}
		}

		private void m_FlexLabelCollapse_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Semi-expanded and collapsed states show the expand image and the expanded state the
			// collapse image, each drawn only when set and scaled from its own size.
			if((m_enState==CollapsiblePanelState.SemiExpanded || m_enState==CollapsiblePanelState.Collapsed) && m_imgExpand!=null)
				e.Graphics.DrawImage(m_imgExpand,m_FlexLabelCollapse.ClientRectangle,0,0,m_imgExpand.Width,m_imgExpand.Height,GraphicsUnit.Pixel);
			else if(m_enState==CollapsiblePanelState.Expanded && m_imgCollapse!=null)
				e.Graphics.DrawImage(m_imgCollapse,m_FlexLabelCollapse.ClientRectangle,0,0,m_imgCollapse.Width,m_imgCollapse.Height,GraphicsUnit.Pixel);
		}

		private void m_FlexLabelCollapse_Click(object sender, System.EventArgs e)
		{
			// The collapse button steps upward one level from SemiExpanded to Expanded; from
			// Expanded it steps back to SemiExpanded, or to Collapsed when the two heights are
			// equal.
			if(m_enState==CollapsiblePanelState.SemiExpanded)
			{
				this.Height=m_intFullHeight;
				m_enState=CollapsiblePanelState.Expanded;
				if(PanelStateChanged!=null)
					PanelStateChanged(this,new EventArgs());
			}
			else if(m_intSemiHeight==m_intFullHeight)
			{
				this.Height=INT_CAPTION_HEIGHT;
				m_enState=CollapsiblePanelState.Collapsed;
				if(PanelStateChanged!=null)
					PanelStateChanged(this,new EventArgs());
			}
			else
			{
				this.Height=m_intSemiHeight;
				m_enState=CollapsiblePanelState.SemiExpanded;
				if(PanelStateChanged!=null)
					PanelStateChanged(this,new EventArgs());
			}
		}
	}
}

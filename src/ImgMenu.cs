/*
 * A menu-bar item control with three visual states kept in m_enState. Inactive draws only the
 * caption, PreActive calls FuncLib.drawMenuRect, and Active calls FuncLib.drawMenuRect2 with a
 * shadow width. Mouse enter and leave switch between PreActive and Inactive. A click sets Active
 * and opens AssociatedContextMenu at the parent's bottom edge. MakeActive and MakeInactive let
 * outside code set the state directly.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	/*	ImgMenu - customized menu, each menu is a user control
		which provides an interface for invoking the associated ContextMenu
	*/
	public class ImgMenu : System.Windows.Forms.UserControl
	{
		private const float FLT_BORDERWIDTH = 1f;
		private const float FLT_SHADOWWIDTH = 3f;

		private string m_strCaption;
		private ImgMenuState m_enState;
		private ContextMenu m_ctmenuAssoc;
		/// <summary>
		/// When true, the PreActive frame passes white as its first colour instead of the border
		/// colour.
		/// </summary>
		private bool m_bln3dPreActive;
		/// <summary>
		/// The colour setters do not invalidate, so new colours appear at the next repaint.
		/// </summary>
		private Color m_clrBorder;
		private Color m_clrFill;

		public string Caption
		{
			get {return m_strCaption;}
			set 
				{	m_strCaption = value;
					Invalidate();
				}
		}
		public ContextMenu AssociatedContextMenu
		{
			get {return m_ctmenuAssoc;}
			set  {m_ctmenuAssoc = value;}
		}
		public bool PreActive3DBorder
		{
			get {return m_bln3dPreActive;}
			set  {m_bln3dPreActive = value;}
		}
		public Color PreActiveBorderColor
		{
			get {return m_clrBorder;}
			set  {m_clrBorder = value;}
		}
		public Color PreActiveFillColor
		{
			get {return m_clrFill;}
			set  {m_clrFill = value;}
		}

		private void paintControlRegion( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			// The Inactive state draws no frame, only the caption.
			if (m_enState == ImgMenuState.PreActive)
			{	
				if (m_bln3dPreActive == false)
					FuncLib.drawMenuRect(ClientRectangle,g,m_clrBorder,m_clrBorder,m_clrFill,FLT_BORDERWIDTH);
				else
					FuncLib.drawMenuRect(ClientRectangle,g,Color.White,m_clrBorder,m_clrFill,FLT_BORDERWIDTH);
			}
			else if (m_enState == ImgMenuState.Active) // draw with shadow
				FuncLib.drawMenuRect2(ClientRectangle,g,m_clrBorder,m_clrBorder,m_clrFill,FLT_BORDERWIDTH,FLT_SHADOWWIDTH);
			// draw the text
			RectangleF txtRect;
			Brush txtBrush = null;
			
			// The size returned by getTextSize is turned into the top-left offset that centres the
			// text. A 100x24 control with a 40x14 caption gives x = 30 and y = 5, and the
			// rectangle reaches to the right and bottom edges.
			Size txtSize = FuncLib.getTextSize(g,m_strCaption,Font,Size);
			txtSize.Width = (Width - txtSize.Width)/2;
			txtSize.Height = (Height - txtSize.Height)/2;
			txtRect = new System.Drawing.RectangleF(txtSize.Width,txtSize.Height,Width - txtSize.Width,
				Height - txtSize.Height);
			// A disabled item draws its caption in the system grey text colour.
			if (Enabled == true)
				txtBrush = new System.Drawing.SolidBrush(ForeColor);
			else
				txtBrush = new System.Drawing.SolidBrush(SystemColors.GrayText);
			g.DrawString(m_strCaption,Font,txtBrush,txtRect,new StringFormat(StringFormatFlags.FitBlackBox));
			txtBrush.Dispose();
		}

		/// <summary>
		/// Clears the Active look set by a click; after the repaint only the caption is drawn.
		/// </summary>
		public void MakeInactive()
		{
			m_enState = ImgMenuState.Inactive;
			base.Invalidate();
		}

		public void MakeActive()
		{
			m_enState = ImgMenuState.Active;
			base.Invalidate();
		}

		private System.ComponentModel.Container components = null;

		public ImgMenu()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_strCaption = "";
			m_enState = ImgMenuState.Inactive;
			m_bln3dPreActive = false;
			m_clrBorder = Color.Black;
			m_clrFill = Color.Empty;
			ResizeRedraw = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components !=null )
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint(e);
			paintControlRegion(e);
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
			m_enState = ImgMenuState.PreActive;
			Invalidate();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving the control after a click also resets an Active item to Inactive.
			m_enState = ImgMenuState.Inactive;
			Invalidate();
		}

		/// <summary>
		/// Click subscribers are notified before the associated menu opens.
		/// </summary>
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e);
			m_enState = ImgMenuState.Active;
			Invalidate();
			// The menu is placed relative to ParentForm, at the parent's left plus this item's
			// left and at the parent's bottom edge. A parent at (0, 20) with height 24 and an item
			// at Left 80 gives (80, 44).
			if (m_ctmenuAssoc != null)
				m_ctmenuAssoc.Show(ParentForm,new Point(Parent.Left + Left,Parent.Top + Parent.Height));
		}
	} // end of class ImgMenu
}

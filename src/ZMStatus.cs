/*
 * Shows a connection state as a title string drawn at the left edge, followed by a label whose
 * image and tooltip follow the current state. Callers push each new state through OnStatusChange,
 * which swaps the label image and asks for a repaint. OnPaint then draws the title and moves the
 * label so it begins where the title ends. The per-state image setters also trigger a repaint.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ConnStatusControl.
	/// </summary>
	public class ZMStatus : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblConnect;

		private System.Drawing.Font _lblfont;
		private System.Drawing.Color _lblforecolor;
		private System.Drawing.Image _imagepath; 

		private System.Windows.Forms.PictureBox pbdisable;
		private string _lblcaption;
		private System.Drawing.Image backgrndImage;
		private string _toolTip;
		private string m_strTitle;
		/// <summary>
		/// Recomputed on every paint, and stays 0 when the title is null or empty, which puts the
		/// label at the left edge.
		/// </summary>
		private float m_fltTitleWidth;
		private float m_fltTitleHeight;

        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts as Disconnected, but only OnStatusChange switches the label image, so until its
		/// first call the label shows the image loaded in InitializeComponent.
		/// </summary>
		private ZMStatusType m_status;
        private System.Windows.Forms.ToolTip toolTip = null;
        private System.Drawing.Image m_imgConnect;
		private System.Drawing.Image m_imgDisconnect;
		private System.Drawing.Image m_imgReady;
		private System.Drawing.Image m_imgConnectErr;
		private System.Drawing.Image m_imgDisconnectErr;

		public ZMStatus()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_strTitle = "Status: ";

			m_status = ZMStatusType.Disconnected;
			
			m_imgConnect = m_imgDisconnect = m_imgReady
				= m_imgConnectErr = m_imgDisconnectErr = null;

			toolTip = new ToolTip();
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
				// The tooltip is created in the constructor and not added to components, so it has
				// to be disposed here on its own.
				toolTip.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZMStatus));
			this.lblConnect = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblConnect
			// 
			this.lblConnect.BackColor = System.Drawing.Color.Transparent;
			this.lblConnect.ForeColor = System.Drawing.Color.Black;
			this.lblConnect.Image = ((System.Drawing.Image)(resources.GetObject("lblConnect.Image")));
			this.lblConnect.Location = new System.Drawing.Point(64, 4);
			this.lblConnect.Name = "lblConnect";
			this.lblConnect.Size = new System.Drawing.Size(56, 40);
			this.lblConnect.TabIndex = 3;
			this.lblConnect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Controls.Add(this.lblConnect);
			this.Name = "ZMStatus";
			this.Size = new System.Drawing.Size(152, 48);
			this.ResumeLayout(false);
		}
		#endregion

		public Font LabelFont
		{
			get
			{
				return _lblfont; 
			}
			set
			{
				_lblfont = value; 
			}
		}

		public Color LabelForeColor
		{
			get
			{
				return _lblforecolor;
			}
			set
			{
				_lblforecolor = value; 
			}
		}
		public Image ImagePath
		{
			get
			{
				return _imagepath;

			}
			set
			{
				_imagepath = value; 
			}
		}
		public string LabelCaption
		{
			get
			{
				return _lblcaption;
			}
			set
			{
				_lblcaption = value; 
			}
		}
		public string Title
		{
			get
			{
				return m_strTitle;
			}
			set
			{
				m_strTitle = value; 
			}
		}

		public Image BackgorundImage
		{
			get
			{
				return backgrndImage;
			}
			set
			{
				// Stores the image and also hands it to the base BackgroundImage, which is what
				// the control draws.
				this.BackgroundImage = backgrndImage = value;
			}
		}

		/// <summary>
		/// set tool tip
		/// </summary>
		public string ControlToolTip
		{
			set
			{
				_toolTip = value;
				// Attaches the text to the inner label, while OnStatusChange puts its state text
				// on the control itself, so the two tooltips live on different controls.
				toolTip.SetToolTip(this.lblConnect,_toolTip);
			}
			get
			{
				return _toolTip;
			}
		}

		/// <summary>
		/// Read-only; the value changes only through OnStatusChange.
		/// </summary>
		public ZMStatusType Status
		{
			get
			{
				return m_status;
			}
		}

		#region Get/Set image file
		public Image ImgConnect
		{
			get
			{
				return m_imgConnect;
			}
			set
			{
				m_imgConnect = value;
				// Only repaints; the label shows this image once OnStatusChange next selects the
				// Connected state.
				Invalidate();
			}
		}

		public Image ImgDisconnect
		{
			get
			{
				return m_imgDisconnect;
			}
			set
			{
				m_imgDisconnect = value;
				Invalidate();
			}
		}

		public Image ImgReady
		{
			get
			{
				return m_imgReady;
			}
			set
			{
				m_imgReady = value;
				Invalidate();
			}
		}

		public Image ImgConnectErr
		{
			get
			{
				return m_imgConnectErr;
			}
			set
			{
				m_imgConnectErr = value;
				Invalidate();
			}
		}

		public Image ImgDisconnectErr
		{
			get
			{
				return m_imgDisconnectErr;
			}
			set
			{
				m_imgDisconnectErr = value;
				Invalidate();
			}
		}
		#endregion

		/// <summary>
		/// Records the state, clears the label's child controls, sets a tooltip naming the state on
		/// the whole control and shows the matching image. When that image is null, the label keeps
		/// whatever image it had. Any other enum value only updates the stored status.
		/// </summary>
		public void OnStatusChange(ZMStatusType zmstatus)
		{
			m_status = zmstatus;

			switch (m_status)
			{
				case ZMStatusType.Connected:
					this.lblConnect.Controls.Clear();
					toolTip.SetToolTip(this, "Connected");
					if (m_imgConnect != null)
						this.lblConnect.Image = m_imgConnect;
					break;

				case ZMStatusType.ConnectError:
					this.lblConnect.Controls.Clear();
					toolTip.SetToolTip(this, "Connect Error");
					if (m_imgConnectErr != null)
						this.lblConnect.Image = m_imgConnectErr;
					break;

				case ZMStatusType.Disconnected:
					this.lblConnect.Controls.Clear();
					toolTip.SetToolTip(this, "Disconnected");
					if (m_imgDisconnect != null)
						this.lblConnect.Image = m_imgDisconnect;
					break;

				case ZMStatusType.DisconnectError:
					this.lblConnect.Controls.Clear();
					toolTip.SetToolTip(this, "Disconnect Error");
					if (m_imgDisconnectErr != null)
						this.lblConnect.Image = m_imgDisconnectErr;
					break;

				case ZMStatusType.Ready:
					this.lblConnect.Controls.Clear();
					toolTip.SetToolTip(this, "Ready");
					if (m_imgReady != null)
						this.lblConnect.Image = m_imgReady;
					break;
				default:
					break;
			}

			// Repaint so OnPaint lays out the label again against the current title.
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			m_fltTitleWidth = 0;
			m_fltTitleHeight = 0;
			// A null or empty title skips drawing and leaves the width at 0.
			if (m_strTitle != null && m_strTitle != "")
			{
				//SizeF the string
				SizeF strfSize = g.MeasureString(m_strTitle, this.Font);
				m_fltTitleWidth = strfSize.Width;
				m_fltTitleHeight = strfSize.Height;

				//calc rect to display
				float x = this.ClientRectangle.X;
				// Centers the text vertically. The height is halved with integer division, so a
				// height of 49 and a text height of 14 give y = 24 - 7 = 17.
				float y = this.ClientRectangle.Height/2 - strfSize.Height /2;
				RectangleF titleRect =new RectangleF(x, y, m_fltTitleWidth, m_fltTitleHeight);

				//get string fmt
				StringFormat strFmt = new StringFormat();
				strFmt.Alignment = StringAlignment.Near;
				g.DrawString(m_strTitle, this.Font, Brushes.Black, 
					titleRect, strFmt);
				strFmt.Dispose();
			}

			this.lblConnect.Top = 0;
			// The label starts where the title ends, cut to whole pixels (a width of 47.6 gives
			// Left 47), and spans the full client height. These are set during paint, so the label
			// is placed again on every repaint.
			this.lblConnect.Left = (int)m_fltTitleWidth;
			this.lblConnect.Height = this.ClientRectangle.Height;
		}

		private void pnlConnected_Paint(object sender, PaintEventArgs e)
		{
		
		}
	}
}

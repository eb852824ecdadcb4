/*
 * Displays a single status label that fills the control and shows an image, text and a tooltip.
 * Most properties only store values. showOnline and showOffline then copy the stored font, fore
 * color and ImagePath image onto the label, clear its text and child controls and move it to the
 * origin. Both methods do the same steps, so the image shown is whatever ImagePath holds when
 * either is called.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ctrlStatus.
	/// </summary>
	public class ctrlStatus : System.Windows.Forms.UserControl
	{
		private System.Drawing.Font  _lblfont;
		private System.Drawing.Color _lblforecolor;
		private System.Drawing.Image _imagepath;
		private System.Windows.Forms.Label lblConnect;
		private string _lblcaption;
		private Image backgrndImage;
		private string _toolTip;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip cntrlToolTip = null;
		
		public ctrlStatus()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The tooltip is created outside the components container, so Dispose releases it
			// itself.
			cntrlToolTip = new System.Windows.Forms.ToolTip();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				cntrlToolTip.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctrlStatus));
			this.lblConnect = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblConnect
			// 
			this.lblConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblConnect.BackColor = System.Drawing.Color.Transparent;
			this.lblConnect.ForeColor = System.Drawing.Color.Black;
			this.lblConnect.Image = ((System.Drawing.Image)(resources.GetObject("lblConnect.Image")));
			this.lblConnect.Location = new System.Drawing.Point(0, 0);
			this.lblConnect.Name = "lblConnect";
			this.lblConnect.Size = new System.Drawing.Size(40, 40);
			this.lblConnect.TabIndex = 3;
			this.lblConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ctrlStatus
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblConnect);
			this.Name = "ctrlStatus";
			this.Size = new System.Drawing.Size(40, 40);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stored only; it reaches the label at the next showOnline or showOffline call.
		/// </summary>
		public Font LabelFont
		{
			get { return _lblfont; } 
			set { _lblfont=value; }
		}

		public Color LabelForeColor
		{
			get { return _lblforecolor; } 
			set { _lblforecolor=value; }
		}

		public Image ImagePath
		{
			get { return _imagepath; } 
			set { _imagepath=value; }
		}

		public string LabelCaption
		{
			get { return _lblcaption; } 
			set { _lblcaption=value; }
		}

		public Image BackgorundImage
		{
			get { return backgrndImage; } 
			set { backgrndImage=value; }
		}

		public string ControlToolTip
		{
			get { return _toolTip; }
			// Unlike the other properties, this takes effect at once by attaching the text to the
			// label through the tooltip.
			set
			{ 
				_toolTip=value;
				cntrlToolTip.SetToolTip(lblConnect,_toolTip);
			}
		}
		public void showOnline()
		{
			// Removes any controls placed inside the label before the stored look is applied.
			lblConnect.Controls.Clear();               
			lblConnect.Text="";
			lblConnect.Font=LabelFont;
			lblConnect.ForeColor=LabelForeColor;
			// A null ImagePath removes the label's image, including the one loaded from resources
			// at start-up.
			lblConnect.Image=ImagePath;
			lblConnect.Top=0;
			lblConnect.Left=0;
			
		}

		public void showOffline()
		{
			lblConnect.Controls.Clear();               
			lblConnect.Text="";
			lblConnect.Font=LabelFont;
			lblConnect.ForeColor=LabelForeColor;
			lblConnect.Image=ImagePath;
			lblConnect.Top=0;
			lblConnect.Left=0;
			
		}

		private void pnlConnected_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
	}
}

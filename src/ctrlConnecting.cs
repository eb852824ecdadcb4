/*
 * Shows a caption followed by a growing row of dots in a label, driven by a Windows Forms timer.
 * The public properties only store settings. EnableTimer copies them onto the label, resets its
 * text to the caption and starts the timer. Each 500 ms tick then adds a dot or wraps back to the
 * bare caption. DisposeTimer stops the ticks and leaves the plain caption showing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ctrlConnecting.
	/// </summary>
	public class ctrlConnecting : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer tmrScroll;
		private System.Windows.Forms.Label lblConnecting;
		/// <summary>
		/// Read on each tick as the dot count past which the text wraps back to the caption.
		/// </summary>
		private int _noofdots=0;
		private string _lblcaption="";
		private Image lblBackImage;
		private Font _lblfont=null;
		private Color _lblbackcolor=Color.Transparent;
		private Color _lblforecolor=SystemColors.ControlText;
		private ContentAlignment _lblalignment=ContentAlignment.MiddleLeft;

		public ctrlConnecting()
		{
			InitializeComponent();
			BackColor=System.Drawing.Color.White;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				tmrScroll.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctrlConnecting));
			this.lblConnecting = new System.Windows.Forms.Label();
			this.tmrScroll = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblConnecting
			// 
			this.lblConnecting.Image = ((System.Drawing.Image)(resources.GetObject("lblConnecting.Image")));
			this.lblConnecting.Location = new System.Drawing.Point(7, 7);
			this.lblConnecting.Name = "lblConnecting";
			this.lblConnecting.TabIndex = 0;
			// 
			// tmrScroll
			// 
			this.tmrScroll.Interval = 500;
			this.tmrScroll.Tick += new System.EventHandler(this.tmrScroll_Tick);
			// 
			// ctrlConnecting
			// 
			this.Controls.Add(this.lblConnecting);
			this.Name = "ctrlConnecting";
			this.Size = new System.Drawing.Size(104, 32);
			this.ResumeLayout(false);

		}
		#endregion

		public string lblCaption
		{
			get { return _lblcaption; } 
			set { _lblcaption=value; }
		}

		public Font lblFont
		{
			get { return _lblfont; } 
			set { _lblfont=value; }
		}
		
		public int NoOfDots
		{
			get { return _noofdots; } 
			set { _noofdots=value; }
		}

		public Color lblBackColor
		{
			get { return _lblbackcolor; } 
			set { _lblbackcolor=value; }
		}

		public Color lblForeColor
		{
			get { return _lblforecolor; } 
			set { _lblforecolor=value; }
		}

		public ContentAlignment lblAlignment
		{
			get { return _lblalignment; } 
			set { _lblalignment=value; }
		}

		public Image LabelBackImage
		{
			get { return lblBackImage; } 
			set { lblBackImage=value; }
		}

		private void tmrScroll_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// The length difference counts the dots shown. With NoOfDots 3 the text grows from
				// the caption to four dots; the difference 4 then exceeds 3 and the caption
				// returns, so at most NoOfDots+1 dots are ever shown.
				if(lblConnecting.Text.Length-lblCaption.Length>NoOfDots)
					lblConnecting.Text=lblCaption;
				else
					lblConnecting.Text=lblConnecting.Text+".";
			}
			catch(Exception)
			{
			}
		}
		
		public void EnableTimer()
		{
			try
			{
				lblConnecting.TextAlign=lblAlignment;
				if(lblFont!=null)
					lblConnecting.Font=lblFont;
				lblConnecting.BackColor=lblBackColor;
				lblConnecting.ForeColor=lblForeColor;
				lblConnecting.Text=lblCaption;

				if(LabelBackImage!=null)
				   lblConnecting.Image=LabelBackImage;

				lblConnecting.Left=0;
				lblConnecting.Top=0;
				// The control takes the back image's size only when there is one.
				if(lblBackImage!=null)
				{
					lblConnecting.Height=this.Height=lblBackImage.Height;
					lblConnecting.Width=this.Width=lblBackImage.Width;
				}

				// The timer starts only after the label holds the bare caption, so the first tick
				// builds on it.
				tmrScroll.Enabled=true;
			}
			catch(Exception)
			{
			}
		}

		public void DisposeTimer()
		{
			try
			{	tmrScroll.Enabled=false;
				lblConnecting.Text=lblCaption;
			}
			catch(Exception)
			{
			}
		}
	}
}

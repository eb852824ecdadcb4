/*
 * Shows a borderless, non-activating notification window, kept out of the taskbar, that slides up
 * from the bottom right of the primary screen's working area, holds, then slides back down.
 * ShowNotificationWindow and ShowStatusWindow store the texts and call showWindow. showWindow
 * sizes the window from NotificationImage and lays out the text rectangles. It then runs
 * viewTimer, which moves the window on the caller's thread, pumping messages with DoEvents until
 * the cycle ends. The constructor's flag chooses status painting (a rounded region) or message
 * painting. NotificationImage must be set before showing, since both showWindow and painting read
 * its size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for NotificationWindow.
	/// </summary>
	public class ZMNotificatioWindow : System.Windows.Forms.Form
	{
		#region Variables
		/// <summary>
		/// Hot and pressed flags for the close button, text and title areas.
		/// </summary>
		protected bool closePressed = false;
		protected bool textPressed = false;
		protected bool titlePressed = false;
		protected bool closeHot = false;
		protected bool textHot = false;
		protected bool titleHot = false;
		private ZMNotificatioWindow.BackgroundStyles BackgroundStyle;
		private System.Drawing.Drawing2D.Blend Blend;
		/// <summary>
		/// Optional images, fonts, colors and timings that style the window.
		/// </summary>
		protected System.Drawing.Bitmap BackgroundBitmap = null;
		private System.Drawing.StringFormat StringFormat;
		protected bool isLive = false;
		private System.Drawing.Font TitleFont;
		private System.Drawing.Font HoverFont;
		private System.Drawing.Font TitleHoverFont;
		private System.ComponentModel.Container components = null;
		private bool WaitOnMouseOver;
		private event System.EventHandler TextClicked;
		private event System.EventHandler TitleClicked;
		private System.Drawing.Color TitleColor;
		private System.Drawing.Color TextColor;
		private System.Drawing.Color GradientColor;
		private System.Drawing.Color PressedColor;
		/// <summary>
		/// Set to 2500 by both constructors.
		/// </summary>
		private int WaitTime;
		/// <summary>
		/// Target size of the fully open window; set from NotificationImage's size when shown.
		/// </summary>
		private int ActualHeight;
		private int ActualWidth;
		public ZMNotificatioWindow.ClockStates ClockState;
		/// <summary>
		/// Backing field for Instance.
		/// </summary>
		private static ZMNotificatioWindow instance; 
		/// <summary>
		/// Chooses status painting (PaintForStatus) over message painting; fixed at construction.
		/// </summary>
		private bool blnIsStatus;

		/// <summary>
		/// Text and button rectangles in window coordinates, set by showWindow before painting.
		/// </summary>
		protected System.Drawing.Rectangle rClose;
		protected System.Drawing.Rectangle rText;
		protected System.Drawing.Rectangle rTitle;
		protected System.Drawing.Rectangle rDisplay;
		/// <summary>
		/// Primary screen working area captured at show time; the slide animation measures against
		/// its bottom edge.
		/// </summary>
		protected System.Drawing.Rectangle rScreen;


		/// <summary>
		/// Area rectangles for the close button, text, title and display.
		/// </summary>
		protected System.Drawing.Rectangle rGlobClose;
		protected System.Drawing.Rectangle rGlobText;
		protected System.Drawing.Rectangle rGlobTitle;
		protected System.Drawing.Rectangle rGlobDisplay;

		/// <summary>
		/// Rows for the Internet and VPN captions in status mode.
		/// </summary>
		protected System.Drawing.Rectangle rCaptionTransport;
		protected System.Drawing.Rectangle rCaptionVPN;

		protected System.Windows.Forms.Timer viewClock;
		protected string titleCaption;
		protected string bodyText;

		/// <summary>
		/// True for ShowStatusWindow and false for ShowNotificationWindow; picks which texts
		/// PaintForStatus draws.
		/// </summary>
		protected bool isDisplayingStatus;
		protected string transportName;
		protected string transportDuration;
		protected string IntelVpnName;
		protected string IntelVpnDuration;

		protected const string INTERNET = "Internet:";
		protected const string INTELVPN = "VPN:";
		protected const string DURATION = "Duration:";

		protected const int WP_CLOSEBUTTON = 18;

		private System.Drawing.Image newimage;

		#region Embeded Struct
		/// <summary>
		/// Close button states: normal, hot and pushed.
		/// </summary>
		protected const int CBS_NORMAL = 1;
		protected const int CBS_HOT = 2;
		protected const int CBS_PUSHED = 3;

		private bool hasDrawn;
		/// <summary>
		/// Hold duration in steps taken from the show call; 0 is replaced by 7 when opening
		/// finishes.
		/// </summary>
		private int notificationDisplayTime;

		/// <summary>
		/// Matches the Win32 RECT layout: four 32-bit edges at byte offsets 0, 4, 8 and 12.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout (LayoutKind.Explicit)]
		protected struct RECT
		{
			[System.Runtime.InteropServices.FieldOffset (0)]
			public int Left;
			[System.Runtime.InteropServices.FieldOffset(4)]
			public int Top;
			[System.Runtime.InteropServices.FieldOffset(8)]
			public int Right;
			[System.Runtime.InteropServices.FieldOffset(12)]
			public int Bottom;

            /// <summary>
            /// Right and Bottom take Rectangle's exclusive edges, the same convention Win32 RECT
            /// uses.
            /// </summary>
            public RECT(Rectangle bounds) {
                Left = bounds.Left;
                Top = bounds.Top;
                Right = bounds.Right;
                Bottom = bounds.Bottom;
            }
        }
        #endregion

        #region Enums

        /// <summary>
        /// Opening slides up, Showing holds, Closing slides down, and None idles; viewTimer steps
        /// through them in that order.
        /// </summary>
        public enum ClockStates{Opening,Closing,Showing, None}
		public enum BackgroundStyles{BackwardDiagonalGradient, ForwardDiagonalGradient
										, HorizontalGradient, VerticalGradient, Solid}

		/// <summary>
		/// Flags and user32 entry points for placing a window topmost and showing it without
		/// activation.
		/// </summary>
		protected const int HWND_TOPMOST = -1;
		protected const int SWP_NOACTIVATE = 0x0010;
		protected const int SW_SHOWNOACTIVATE = 4;

		[DllImport("user32.dll")]
		protected static extern bool ShowWindow(IntPtr hWnd, int flags);

		[DllImport("user32.dll")]
		protected static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
		#endregion

		#region Flags
		private bool blnshown = false;
		#endregion

		#region Variables

		/// <summary>
		/// True while the slide cycle runs; viewTimer loops until it turns false.
		/// </summary>
		public bool IsNotificationShown
		{
			get {return blnshown;}
			set {blnshown = value;}
		}

		/// <summary>
		/// Image drawn as the window's face; its size becomes the window size at show time.
		/// </summary>
		public System.Drawing.Image NotificationImage
		{
			get
			{
				return newimage;
			}
			set 
			{
				newimage = value;
			}
		}
		#endregion
		public bool IsLive 
		{
			get{ return this.isLive;}
		}

        /// <summary>
        /// Created on first read with the parameterless constructor, so it is a message-mode
        /// window; later reads return that same window.
        /// </summary>
        public static ZMNotificatioWindow Instance
        {
            get
            {
                if (instance == null)
                    instance = new ZMNotificatioWindow();
                return instance;
            }
        }

		public bool HasDrawn 
		{
			set{this.hasDrawn = value;}
			get{return this.hasDrawn;}
		}


		/// <summary>
		/// Message-mode window; the 150 by 130 size is replaced by the image size once shown.
		/// </summary>
		public ZMNotificatioWindow()
		{
			InitializeComponent();
			this.SetStyle (ControlStyles.Selectable,true);	
			this.SetStyle (ControlStyles.UserPaint,true);	
			this.SetStyle (ControlStyles.AllPaintingInWmPaint,true);	

			this.blnshown = this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			this.BackgroundStyle = BackgroundStyles.BackwardDiagonalGradient;
			this.ClockState = ClockStates.None;
			this.BackColor = Color.SteelBlue;
			this.GradientColor = Color.WhiteSmoke;
			this.PressedColor = Color.Gray;
			this.TitleColor = SystemColors.ControlText;
			this.TextColor = SystemColors.ControlText;
			this.WaitOnMouseOver = true;
			this.ActualWidth = 150;
			this.ActualHeight = 130;
			this.WaitTime = 2500;
			this.hasDrawn = false;

		}

		/// <summary>
		/// A true flag makes this a status-mode window; unlike the other constructor, this one
		/// double-buffers rather than setting the selectable style.
		/// </summary>
		public ZMNotificatioWindow(bool blnStatus)
		{
			InitializeComponent();
			this.SetStyle (ControlStyles.UserPaint, true);
			this.SetStyle (ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle (ControlStyles.DoubleBuffer, true);

			this.blnIsStatus = blnStatus;
			this.blnshown = this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			this.BackgroundStyle = BackgroundStyles.BackwardDiagonalGradient;
			this.ClockState = ClockStates.None;
			this.BackColor = Color.SteelBlue;
			this.GradientColor = Color.WhiteSmoke;
			this.PressedColor = Color.Gray;
			this.TitleColor = SystemColors.ControlText;
			this.TextColor = SystemColors.ControlText;
			this.WaitOnMouseOver = true;
			this.ActualWidth = 150;
			this.ActualHeight = 130;
			this.WaitTime = 2500;
			this.hasDrawn = false;

		}
		#endregion

		#region Public Functions

		public void CloseNotificationWindow()
		{
			this.Close();
		}

		/// <summary>
		/// Message mode: shows the title and the body over NotificationImage. On a status-mode
		/// window only the body is shown. Returns once the window has slid back down.
		/// </summary>
		public void ShowNotificationWindow(string title, string text, int displayTime)
		{
			this.titleCaption = title;
			this.bodyText = text;
			this.isDisplayingStatus = false;
			showWindow(displayTime);
		}

		/// <summary>
		/// Status mode: shows the internet and VPN names, each with its duration, under their
		/// captions. Returns once the window has slid back down.
		/// </summary>
		public void ShowStatusWindow(string transportName, string transportDuration, string vpnName, string vpnDuration, int displayTime)
		{
			this.transportName = transportName;
			this.transportDuration = transportDuration;
			this.IntelVpnName = vpnName;
			this.IntelVpnDuration = vpnDuration;
			this.isDisplayingStatus = true;
			showWindow(displayTime);
		}

		/// <summary>
		/// Slides the window down and hides it.
		/// </summary>
		public void HideNotificationWindow()
		{
			closeScreen();
		}
		#endregion

		#region Overriden Functions

		/// <summary>
		/// Lets Show display the window without taking focus from the active window.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override void OnPaint ( PaintEventArgs e )
		{
			// The constructor's flag, not the show method used, decides which painter runs.
			if (blnIsStatus)
			{
				PaintForStatus(e);
			}
			else
			{
				Application.DoEvents ();
				// The image is stretched into a rectangle 6 pixels wider and taller than itself,
				// anchored at the top left.
				System.Drawing.Rectangle rFrom = new Rectangle(0,0,NotificationImage.Width + 6 , NotificationImage.Height + 6);
				e.Graphics.DrawImage (NotificationImage , rFrom, new Rectangle(0,0,NotificationImage.Width 
									  ,NotificationImage.Height) , GraphicsUnit.Pixel);
				this.HasDrawn =true;

				Font fntEach ;
				Color tiColorEach ;
				// A null title draws nothing; the body is drawn either way.
				if (this.titleCaption != null)
				{
					fntEach = this.TitleFont ;
					tiColorEach = this.TitleColor ;
					using (SolidBrush drawBrush = new SolidBrush (tiColorEach))
					{
						e.Graphics.DrawString(titleCaption, fntEach, drawBrush, this.rTitle, this.StringFormat);
					}
				}
				fntEach = this.Font ;
				tiColorEach = this.TextColor ;
				using (SolidBrush drawBrush2 = new SolidBrush (tiColorEach))
				{
					e.Graphics.DrawString(bodyText, fntEach, drawBrush2, this.rText, this.StringFormat);
				}
			}
		}

		private void PaintForStatus(PaintEventArgs e)
		{
			Application.DoEvents ();
			System.Drawing.Drawing2D.GraphicsPath pth;
			Rectangle rFrom = new Rectangle(0,0,NotificationImage.Width,NotificationImage.Height );
			// The path comes from the image bounds with 15 as its second argument.
			pth = FuncLib.getRoundRectPath (rFrom,15);
			// The region is rebuilt from the image bounds on every paint, so the window shape
			// follows the current image. It is set only when it differs from the current one,
			// since setting a region repaints the window.
			Region rgnImage = new Region (pth);
			pth.Dispose ();
			if (this.Region != null && this.Region.Equals (rgnImage, e.Graphics))
				rgnImage.Dispose ();
			else
				this.Region = rgnImage;
			e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
			// The source starts at pixel (2,2) of the image, so the picture appears shifted 2
			// pixels up and left in the window.
			e.Graphics.DrawImage (NotificationImage , rFrom,2,2,NotificationImage.Width 
				,NotificationImage.Height  , GraphicsUnit.Pixel);
			
			this.HasDrawn =true;

			Font fntEach ;
			Color tiColorEach ;
			if (isDisplayingStatus)
			{
				fntEach = this.TitleFont ;
				tiColorEach = this.TitleColor ;
				using (SolidBrush drawBrush = new SolidBrush (tiColorEach))
				{
					e.Graphics.DrawString(INTERNET, fntEach, drawBrush, this.rCaptionTransport, this.StringFormat);
				}
				
				fntEach = this.Font ;
				tiColorEach = this.TextColor ;
				using (SolidBrush drawBrush2 = new SolidBrush (tiColorEach))
				{
					// Name and duration are drawn on two lines in rTitle, which showWindow sized
					// to two body-font lines in status mode.
					e.Graphics.DrawString(transportName + System.Environment.NewLine + transportDuration, fntEach, drawBrush2, this.rTitle, this.StringFormat);
				}
				
				fntEach = this.TitleFont ;
				tiColorEach = this.TitleColor ;
				using (SolidBrush drawBrushVPNC = new SolidBrush (tiColorEach))
				{
					e.Graphics.DrawString(INTELVPN, fntEach, drawBrushVPNC, this.rCaptionVPN, this.StringFormat);
				}

				fntEach = this.Font ;
				tiColorEach = this.TextColor ;
				using (SolidBrush drawBrush4 = new SolidBrush (tiColorEach))
				{
					e.Graphics.DrawString(IntelVpnName + System.Environment.NewLine + IntelVpnDuration, fntEach, drawBrush4, this.rText, this.StringFormat);
				}
				
			}
			else
			{
				fntEach = this.Font ;
				tiColorEach = this.TextColor ;
				using (SolidBrush drawBrush3 = new SolidBrush (tiColorEach))
				{
					e.Graphics.DrawString(bodyText, fntEach, drawBrush3, this.rText, this.StringFormat);
				}
			}
		}

		/// <summary>
		/// Empty, so the background is not erased before OnPaint draws the image over the whole
		/// face.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e){}

		#endregion

		#region Others

		#region Drawing Methods

		protected virtual void drawBorder(Graphics fx)
		{
		}

		/// <summary>
		/// Draws the close button with the system caption-button style.
		/// </summary>
		protected virtual void drawCloseButton(Graphics fx) => drawLegacyCloseButton(fx);

		protected void drawThemeCloseButton(Graphics fx)
		{
		}

		protected void drawLegacyCloseButton(Graphics fx)
		{
			Application.DoEvents ();
			System.Windows.Forms.ButtonState kState = System.Windows.Forms.ButtonState.Normal ;
			// Drawn pushed while the close button is pressed, normal otherwise.
			if (this.closePressed)
				kState = System.Windows.Forms.ButtonState.Pushed ;
			ControlPaint.DrawCaptionButton(fx
				,this.rClose
				,System.Windows.Forms.CaptionButton.Close
				,kState);
		}

		#endregion
		#endregion

		#region Clock functions
		/// <summary>
		/// Runs the slide cycle in a loop on the calling thread, pumping messages each pass. The
		/// loop ends when IsNotificationShown turns false, either at the end of Closing or from the
		/// Closed handler. Any exception clears the flag, and stops and disposes viewClock if it
		/// exists.
		/// </summary>
		protected void viewTimer()
		{
			int i = 0;
			try
			{
				while (this.IsNotificationShown == true)
				{
					Application.DoEvents ();
					switch (ClockState)
					{
						case ClockStates.Opening:
							// Opening grows the window by the same amount it moves up, so the
							// bottom edge stays put. It stops at rScreen.Bottom minus ActualHeight
							// and snaps to the exact size.
							if (this.Top-2 <= this.rScreen.Bottom - this.ActualHeight )
							{
								this.Top = this.rScreen.Bottom- this.ActualHeight ;
								this.Height = this.ActualHeight ;
								this.ClockState = ClockStates.Showing ;
								// If no time was set, the hold is seven steps of 500 ms in status
								// mode (3.5 s) or 1000 ms in message mode (7 s).
								if (this.notificationDisplayTime == 0)
									this.notificationDisplayTime = 7;
								// The hold sleeps the calling thread between message pumps, so the
								// window does not animate during the hold.
								for (; i < this.notificationDisplayTime; i++)
								{
									Application.DoEvents ();
									if (this.blnIsStatus)
										Thread.Sleep (500);
									else
										Thread.Sleep (1000);
								}
							}
							else if (!this.blnIsStatus)
							{
								// Message mode moves 2 pixels per pass and status mode 4, so
								// status windows open and close twice as fast.
								this.Top -= 2;
								this.Height +=2   ;
							}
							else 
							{
								this.Top -= 4;
								this.Height += 4;
							}
							break;
						case ClockStates.Showing:
							Application.DoEvents ();
							// Showing lasts one pass and only starts the close.
							this.ClockState = ClockStates.Closing ;
							break;
						case ClockStates.Closing:
							Application.DoEvents ();
							if (!this.blnIsStatus)
							{
								this.Top += 2;
								this.Height -= 2;
							}
							else
							{
								this.Top += 4;
								this.Height -= 4;							
							}
							// Closing ends once the top reaches the working area's bottom, where
							// the window started.
							if (this.Top >= this.rScreen.Bottom)
							{
								this.ClockState = ClockStates.None ;
								lock(this)
								{
									this.IsNotificationShown = false;
								}
							}
							break;
						default :
							break ;
					}
				}
			}
			catch(System.Exception)
			{
				this.IsNotificationShown = false ;
				if (this.viewClock != null)
				{
					this.viewClock.Stop ();
					this.viewClock.Dispose ();
				}
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "ZMNotificatioWindow";
			this.Closed += new System.EventHandler(this.ZMNotificatioWindow_Closed);

		}
		#endregion

		/// <summary>
		/// Marks the notification as no longer shown when the window closes.
		/// </summary>

		private void ZMNotificatioWindow_Closed(object sender, System.EventArgs e)
		{
			lock (this)
			{
				// Clearing the flag also ends the viewTimer loop on its next pass.
				this.IsNotificationShown = false;
			}
		}

		/// <summary>
		/// Slides up in 2-pixel steps, growing by the same amount, measured against rScreen.Height,
		/// then snaps to the exact open position and size.
		/// </summary>
		void showScreen()
		{
			for (;this.Top-2 > this.rScreen.Height - this.ActualHeight ;this.Height += 2)
			{
				this.Top -= 2;
			}
			if (this.Top-2 <= this.rScreen.Height - this.ActualHeight )
			{
				this.Top = this.rScreen.Height- this.ActualHeight ;
				this.Height = this.ActualHeight ;
			}
		}

		/// <summary>
		/// Lays the texts out inside NotificationImage, puts the window with no height at the
		/// bottom right of the primary screen's working area, shows it without taking the focus
		/// and runs the slide-up, hold and slide-down cycle. A displayTime of 0 keeps the default.
		/// </summary>
		void showWindow(int displayTime)
		{
			// Lays out every row 8 pixels in from the image edges, with the first row as tall as
			// the bold title font.
			this.notificationDisplayTime = displayTime;
			this.ActualWidth = NotificationImage.Width;
			this.ActualHeight = NotificationImage.Height;
			this.TitleFont = new Font(this.Font, FontStyle.Bold);
			this.StringFormat = new StringFormat();
			this.rScreen = Screen.PrimaryScreen.WorkingArea;

			Rectangle rRow = new Rectangle(8, 8, this.ActualWidth - 16, this.TitleFont.Height);
			if (this.isDisplayingStatus)
			{
				this.rCaptionTransport = rRow;
				// Status rows: Internet caption, two body lines for name and duration, VPN caption
				// 4 pixels lower, then two more body lines.
				this.rTitle = new Rectangle(8, rRow.Bottom, rRow.Width, this.Font.Height * 2);
				this.rCaptionVPN = new Rectangle(8, this.rTitle.Bottom + 4, rRow.Width, rRow.Height);
				this.rText = new Rectangle(8, this.rCaptionVPN.Bottom, rRow.Width, this.Font.Height * 2);
			}
			else
			{
				this.rTitle = rRow;
				// In message mode the body runs from 4 pixels under the title to 8 pixels above
				// the image bottom.
				this.rText = new Rectangle(8, rRow.Bottom + 4, rRow.Width, this.ActualHeight - rRow.Bottom - 12);
			}

			// Starts right-aligned at the working area's bottom with zero height, so the opening
			// slide grows it into view.
			this.SetBounds(this.rScreen.Right - this.ActualWidth, this.rScreen.Bottom, this.ActualWidth, 0);
			this.Show();
			this.IsNotificationShown = true;
			this.ClockState = ClockStates.Opening;
			// Blocks until the slide cycle ends, so both public show methods return only after the
			// window has closed again.
			viewTimer();
		}

		/// <summary>
		/// Slides down 2 pixels per step while shrinking until the top reaches the bottom of the
		/// screen, then hides the window.
		/// </summary>
		void closeScreen()
		{
			// Each step moves the top down 2 pixels and shrinks the height by 2, so the bottom
			// edge stays put.
			for (;this.Top < this.rScreen.Bottom ;this.Height -= 2)
			{
				this.Top += 2;
			}
			this.Hide();
		}

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion
	}
}

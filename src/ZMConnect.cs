/*
 * An image button with four states: connect, disconnect, and disabled versions of each.
 * ConnectState picks the image OnPaint stretches over the client area and the cursor shown. A
 * click, or the Enter key through OnClick, raises the regular Click event and then starts each
 * ConnectClickHandler subscriber asynchronously.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;


namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMConnect.
	/// </summary>
	public class ZMConnect : System.Windows.Forms.UserControl
	{
		#region Attributes
		/// <summary>
		/// Images for the four states; a null image leaves that state blank when painted.
		/// </summary>
		private System.Drawing.Image m_imgConnect;
		private System.Drawing.Image m_imgDisconnect;
		private System.Drawing.Image m_imgDisableConnect;
		private System.Drawing.Image m_imgDisableDisconnect;
		private ZMConnectState m_state;
		#endregion
		#region Delegates
		/// <summary>
		/// Signature of ConnectClickHandler subscribers; takes no arguments and returns nothing.
		/// </summary>
		public delegate void ZMConnectClickDelegate();
		#endregion

		#region Events
		[Category("Action"),]
		public event ZMConnectClickDelegate ConnectClickHandler;
		
		/// <summary>
		/// Calls each subscriber separately with BeginInvoke, so the handlers run asynchronously
		/// and this returns without waiting. Any exception thrown while starting them is caught and
		/// dropped.
		/// </summary>
		protected void OnConnectClick()
		{
			try 
			{
				if (ConnectClickHandler != null) 
				{		
					Delegate[] Delegates = ConnectClickHandler.GetInvocationList();
					foreach (ZMConnectClickDelegate ExternalDelegate in Delegates) 
					{
						ExternalDelegate.BeginInvoke(null, null);
					}
				}
			} 
			catch (Exception) {}
		}
		#endregion

		#region Variable

		private System.ComponentModel.Container components = null;

		#endregion
		#region Init
		
		public ZMConnect()
		{
			InitializeComponent();

			// Transparent back color needs this style set before assigning it.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;

		}

	
		#endregion

		#region Accessors

		public System.Drawing.Image ImageConnect
		{
			get {return m_imgConnect ;}
			set {m_imgConnect  = value; Invalidate ();}
		}

		public System.Drawing.Image ImageDisconnect
		{
			get {return m_imgDisconnect ;}
			set {m_imgDisconnect  = value; Invalidate ();}
		}


		public System.Drawing.Image ImageDisableConnect
		{
			get {return m_imgDisableConnect ;}
			set {m_imgDisableConnect  = value; Invalidate ();}
		}

		public System.Drawing.Image ImageDisableDisconnect
		{
			get {return m_imgDisableDisconnect ;}
			set {m_imgDisableDisconnect  = value; Invalidate ();}
		}

		/// <summary>
		/// Setting the state updates the cursor and repaints through onStateChange.
		/// </summary>
		public ZMConnectState ConnectState
		{
			get {return m_state ;}
			set {
				m_state  = value; 
				onStateChange();
				}
		}

		#endregion

		#region Additional function

		#region State Change
		/// <summary>
		/// The two enabled states show the hand cursor and the two disabled states the default
		/// cursor. Each case pumps pending messages first, then requests a repaint; an unknown
		/// state changes nothing.
		/// </summary>
		void onStateChange()
		{
			try 
			{
				switch (m_state )
				{
					case ZMConnectState.ConnectMe:
						Application.DoEvents ();
						this.Cursor = Cursors.Hand;
						Invalidate ();
						break;
					case ZMConnectState.DisconnectMe:
						Application.DoEvents ();
						this.Cursor = Cursors.Hand;
						Invalidate ();
						break;
					case ZMConnectState.ConnectMeDisable:
						Application.DoEvents ();
						this.Cursor = Cursors.Default;
						Invalidate ();
						break;
					case ZMConnectState.DisconnectMeDisable:
						Application.DoEvents ();
						this.Cursor = Cursors.Default;
						Invalidate ();
						break;
					default: 
					{
						break;
					}
			
				}
			}		
			catch (Exception)
			{
			}
		}
		#endregion
		#endregion

		#region Overrided function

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZMConnect));
			this.SuspendLayout();
			// 
			// ZMConnect
			// 
			this.Name = "ZMConnect";
			this.Size = new System.Drawing.Size(144, 24);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enter goes through OnClick, so it raises both Click and ConnectClickHandler.
		/// </summary>
		protected override void OnKeyDown (KeyEventArgs e)
		{
			base.OnKeyDown (e);
			if (e.KeyCode == Keys.Enter)
				OnClick (EventArgs.Empty );			
		}

		/// <summary>
		/// A click also raises ConnectClickHandler.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			OnConnectClick ();
		}

		/// <summary>
		/// A right click calls the base OnClick directly, so Click fires but ConnectClickHandler
		/// does not.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if (e.Button == MouseButtons.Right)
				base.OnClick (EventArgs.Empty );			
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The image for the current state is stretched to the whole client rectangle from its
			// full pixel size.
			Rectangle imgRectangle = this.ClientRectangle;

			// Draw the Backcolor.
			SolidBrush bckBrush = new SolidBrush(System.Drawing.Color.Transparent );
			e.Graphics.FillRectangle(bckBrush , imgRectangle );

			ImageAttributes Attributes = new ImageAttributes();

			if (m_state == ZMConnectState.ConnectMe)
			{
				if (m_imgConnect != null)
					e.Graphics.DrawImage (m_imgConnect ,imgRectangle,
						0,0,m_imgConnect.Width ,m_imgConnect.Height , GraphicsUnit.Pixel );
			}

			else if (m_state == ZMConnectState.DisconnectMe)
			{
				if (m_imgDisconnect != null)
					e.Graphics.DrawImage (m_imgDisconnect,imgRectangle,
						0,0,m_imgDisconnect.Width ,m_imgDisconnect.Height , GraphicsUnit.Pixel );
			}

			else if (m_state ==  ZMConnectState.ConnectMeDisable)
			{
				if (m_imgDisableConnect != null)
					e.Graphics.DrawImage (m_imgDisableConnect,imgRectangle,
						0,0,m_imgDisableConnect.Width ,m_imgDisableConnect.Height , GraphicsUnit.Pixel );
			}

			else if (m_state ==  ZMConnectState.DisconnectMeDisable)
			{
				if (m_imgDisableDisconnect != null)
					e.Graphics.DrawImage (m_imgDisableDisconnect,imgRectangle,
						0,0,m_imgDisableDisconnect.Width ,m_imgDisableDisconnect.Height , GraphicsUnit.Pixel );
			}

			base.OnPaint (e);
		}
		#endregion

	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyreZo
{
	public class FlexAnimator : System.Windows.Forms.UserControl
	{
        private System.Threading.Timer			m_tmrUpdate;
        private int								m_intInterval;
        private int								m_intCurIndex;
        private System.Windows.Forms.ImageList	m_imglstSource;
		private System.Windows.Forms.Label lblFooter;
        private bool							m_blnAnimating;		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Class constructor
		/// </summary>
		public FlexAnimator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            // The timer is created stopped, with a due time and period of -1, so nothing fires
            // until BeginAnimation arms it.
            m_tmrUpdate = new System.Threading.Timer(new System.Threading.TimerCallback(this.OnUpdateImage), null, -1, -1);
            m_intInterval = 2000;
            m_intCurIndex = 0;
            m_blnAnimating = false;
        }

        /// <summary>
        /// Indicates whether or not the control is animating
        /// </summary>
        public bool IsAnimating 
        { get { return m_blnAnimating; } }

        /// <summary>
        /// Defines the interval (delta T) between two images
        /// </summary>
        public int Interval
        {
            get
            {return m_intInterval;}
            set
            {m_intInterval = value;}
        }
        /// <summary>
        /// Defines the source where the images are managed
        /// </summary>
        public System.Windows.Forms.ImageList ImageSource 
        {
            get
            {return m_imglstSource;}
            set
            {m_imglstSource=value; m_intCurIndex=0;}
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
				m_tmrUpdate.Dispose();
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
			this.lblFooter = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblFooter
			// 
			this.lblFooter.BackColor = System.Drawing.Color.Transparent;
			this.lblFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblFooter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblFooter.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFooter.Location = new System.Drawing.Point(0, 127);
			this.lblFooter.Name = "lblFooter";
			this.lblFooter.Size = new System.Drawing.Size(150, 23);
			this.lblFooter.TabIndex = 0;
			this.lblFooter.Visible = false;
			// 
			// FlexAnimator
			// 
			this.Controls.Add(this.lblFooter);
			this.Name = "FlexAnimator";
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// Starts the animation
        /// </summary>
        public void BeginAnimation()
        {
            // The first tick comes one full interval after the start. A later change to Interval
            // has no effect until BeginAnimation is called again.
            m_tmrUpdate.Change(m_intInterval, m_intInterval);
            m_blnAnimating = true;
        }
        /// <summary>
        /// Stops the animation
        /// </summary>
        public void EndAnimation()
        {
            m_tmrUpdate.Change(-1, -1);
            m_blnAnimating = false;
        }
        /// <summary>
        /// Invalidates the client area of the control in order to repaint it
        /// </summary>
        private void OnUpdateImage(object state)
        {
            // This runs on a thread-pool thread, not the UI thread, so the repaint is queued on the
            // UI thread; the frame change itself happens in OnPaint.
            if(IsHandleCreated)
                BeginInvoke(new MethodInvoker(Invalidate));
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);
            // Nothing is drawn while stopped or when the list is empty, so EndAnimation leaves the
            // control blank on its next repaint rather than frozen on a frame.
            if(m_imglstSource != null && m_imglstSource.Images.Count > 0 && m_blnAnimating)
            {
                // The index only moves inside this branch, so it is still a valid index as long as
                // the list keeps its size. Replacing ImageSource starts again at the first frame.
                Image img = m_imglstSource.Images[m_intCurIndex];
                e.Graphics.DrawImage(img, ClientRectangle, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                // Every repaint moves to the next frame, not only timer ticks. A resize or an
                // overlapping window also advances the sequence. With 3 images the index runs 0,
                // 1, 2, 0.
                if(m_intCurIndex < m_imglstSource.Images.Count - 1)
                    m_intCurIndex++;
                else
                    m_intCurIndex = 0;
            }
        }
    }
}

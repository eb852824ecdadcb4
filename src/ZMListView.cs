using System.Drawing;
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMListView.
	/// </summary>
	public class ZMListView : System.Windows.Forms.ListView
	{

		public ZMListView()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			// The native list draws its own items, so painting is left to it.
			SetStyle(ControlStyles.UserPaint, false);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable,true);			
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}

		/// <summary>
		/// Replaces the base painting without calling it. A fully transparent brush changes no
		/// pixels, so this fill draws nothing visible.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			using (SolidBrush transparentColor = new SolidBrush(Color.Transparent))
			using (Region rgnFill = new Region (new Rectangle (this.Location.X ,this.Location.Y ,this.Width,this.Height)))
				e.Graphics.FillRegion(transparentColor, rgnFill);
		}
	}

}

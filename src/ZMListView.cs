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
			SetStyle(ControlStyles.UserPaint, true);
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
			SolidBrush transparentColor = new SolidBrush(Color.Transparent);
			e.Graphics.FillRegion(transparentColor, new Region (new Rectangle (this.Location.X ,this.Location.Y ,this.Width,this.Height)));
		}
	}

}

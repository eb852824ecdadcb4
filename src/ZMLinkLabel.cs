/*
 * A link label whose constructor turns on double-buffered user painting and marks it selectable.
 */
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMLinkLabel.
	/// </summary>
	public class ZMLinkLabel : System.Windows.Forms.LinkLabel
	{
		public ZMLinkLabel()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable,true);
		}

	}
}

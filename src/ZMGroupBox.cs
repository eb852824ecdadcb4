/*
 * A group box whose constructor enables double-buffered user painting and makes the control
 * selectable.
 */
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMGroupBox.
	/// </summary>
	public class ZMGroupBox : System.Windows.Forms.GroupBox
	{
		#region Init
		public ZMGroupBox()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable, true);
		}
		#endregion
	}
}

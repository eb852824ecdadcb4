/*
 * A check box whose constructor turns on double-buffered user painting and marks it selectable.
 */
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMCheckBox.
	/// </summary>
	public class ZMCheckBox : System.Windows.Forms.CheckBox
	{
		public ZMCheckBox()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable,true);	
		}
	}

}

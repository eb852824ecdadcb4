/*
 * A RadioButton set up in its constructor to draw itself through a double buffer within WM_PAINT
 * and to redraw fully on each resize.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for RbEx.
	/// </summary>
	public class ZMRadioButton : RadioButton
	{
        public ZMRadioButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
        }
    }
}

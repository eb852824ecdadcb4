/*
 * A Panel that paints itself through a double buffer inside WM_PAINT only, and redraws in full
 * whenever it is resized.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CyreZo
{
    /// <summary>
    /// Summary description for PnlEx.
    /// </summary>
    public class ZMPanel : Panel
    {
        public ZMPanel()
		{
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
        }
	}
}

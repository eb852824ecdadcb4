using System.Windows.Forms;


namespace CyreZo {
	/// <summary>
	/// A class that represents a datagrid with an updated paint and repaint.
	/// </summary>
	public class ZMDataGrid : System.Windows.Forms.DataGrid {
        public ZMDataGrid() {
            // Double-buffered user painting draws the grid off-screen so repaints flicker less.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, true);
        }
    }
}

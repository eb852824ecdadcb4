using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;


namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMAdvanceDataGrid.
	/// </summary>
	public class ZMAdvanceDataGrid : UltraGrid
	{
		/// <summary>
		/// Adds nothing to UltraGrid and gives forms a library-specific grid type.
		/// </summary>
		public ZMAdvanceDataGrid()
		{

		}
	}
}

// Stand-in for the commercial UltraGrid, which no package registry serves: it is the framework's
// DataGridView under the vendor's type name, so that ZMAdvanceDataGrid builds and holds rows.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : DataGridView
	{
	}
}

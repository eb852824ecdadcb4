/*
 * Derives from the Windows Forms TreeView, adding only an empty constructor.
 */
using System.Windows.Forms;

namespace CyreZo
{
	public class ZMTreeView : System.Windows.Forms.TreeView
	{
		public ZMTreeView()
		{
			
		}
	}
}

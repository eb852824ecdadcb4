using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMContextMenu.
	/// </summary>
	public class ZMContextMenu : System.Windows.Forms.ContextMenu
	{
		/// <summary>
		/// Adds nothing to ContextMenu and keeps a library-specific menu type.
		/// </summary>
		public ZMContextMenu()
		{
		}
	}
}

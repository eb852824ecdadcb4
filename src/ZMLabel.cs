using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// Summary description for ZMLabel.
	/// </summary>
	public class ZMLabel : System.Windows.Forms.Label
	{
		/// <summary>
		/// Adds nothing to Label and keeps a library-specific label type.
		/// </summary>
		public ZMLabel()
		{

		}
	}
}

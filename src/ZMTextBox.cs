/*
 * A TextBox subclass whose constructor leaves every base setting unchanged.
 */
using System.Windows.Forms;

namespace CyreZo 
{
    public class ZMTextBox : TextBox
    {
        public ZMTextBox()
        {
        }
    }
}

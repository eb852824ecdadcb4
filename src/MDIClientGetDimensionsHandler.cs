/*
 * Declares a delegate whose handler returns a rectangle through an out parameter.
 */
using System.Drawing;

namespace CyreZo
{
	public delegate void MDIClientGetDimensionsHandler(out Rectangle rctDimensions);
}

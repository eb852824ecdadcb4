using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CyreZo;

namespace CyreZo
{
	#region Enums

	/// <summary>
	/// The available Panel Shapes
	/// </summary>
	public enum FlexLabelShape
	{
		/// <summary>
		/// Same members as FlexPanelShape, but the top and bottom variants come in the opposite
		/// order, so their numbers differ.
		/// </summary>
		Rectangle,
		RoundRect,
		TopRoundRect,
		BottomRoundRect
	}

	#endregion

} // end CyreZo

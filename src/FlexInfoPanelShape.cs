using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CyreZo;


namespace CyreZo
{
	#region Enums

	/// <summary>
	/// The available Panel Shapes
	/// </summary>
	public enum FlexInfoPanelShape : int
	{
		/// <summary>
		/// The first four values match FlexPanelShape; the two Info shapes come after them.
		/// </summary>
		Rect,
		RoundRect,
		BottomRoundRect,
		TopRoundRect,
		InfoRoundRect,
		InfoSquareRect
	}
	#endregion

} // end CyreZo

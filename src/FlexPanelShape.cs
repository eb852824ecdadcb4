using System.Drawing.Imaging;

namespace CyreZo
{
	#region Enums

	/// <summary>
	/// The available Panel Shapes
	/// </summary>
	public enum FlexPanelShape : int
	{
		/// <summary>
		/// BottomRoundRect and TopRoundRect presumably round only one edge; the order sets the
		/// numbers 0 to 3.
		/// </summary>
		Rect,
		RoundRect,
		BottomRoundRect,
		TopRoundRect
	}
	#endregion
} // end CyreZo

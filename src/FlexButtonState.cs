using System.Windows.Forms;

namespace CyreZo
{
	/// <summary>
	/// The available Button States
	/// </summary>
	public enum FlexButtonState
	{
		/// <summary>
		/// Inactive is 0, which is the default value of a field of this type.
		/// </summary>
		Inactive,
		Active,
		Pressed
	}
} // end CyreZo

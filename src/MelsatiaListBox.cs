using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CyreZo;


namespace CyreZo
{
	#region Some Delegates

	/// <summary>
	/// The most important delegate for the FlexListBox class, GUI bonding library
	/// </summary>
	/// <param name="objItem">FlexBox object type: Passed to the delegate to fetch the text corresponding to the item</param>
	/// <returns>the string corresponding to the item passed in, for display</returns>
	public delegate string showItemDelegate (FlexListItem objItem);

	#endregion 

	#region Enums
	/// <summary>
	/// The selection mode for the items in the group
	/// </summary>
	public enum FlexListBoxSelMode
	{
		/// <summary>
		/// Condition when the entire row is selected i.e the backgroud with the text
		/// </summary>
		SelectRow,

		/// <summary>
		/// Condition when the only the text is selected
		/// </summary>
		SelectText
	}

	#endregion

} // end CyreZo

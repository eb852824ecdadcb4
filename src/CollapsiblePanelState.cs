namespace CyreZo
{
	/// <summary>
	/// Summary description for CollapsiblePanelState.
	/// </summary>
	public enum CollapsiblePanelState
	{
		/// <summary>
		/// Ordered from smallest to largest extent, 0 to 2.
		/// </summary>
		Collapsed,
		SemiExpanded,
		Expanded	
	}
}

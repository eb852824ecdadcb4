namespace CyreZo
{
	/// <summary>
	/// Summary description for MDIClientFormShape.
	/// </summary>
	public enum MDIClientFormShape : int
	{
		/// <summary>
		/// Values run 0, 1, 2 in this order.
		/// </summary>
		Rectangle,
		RoundRectangle,
		Normal
	};
}

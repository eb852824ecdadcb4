namespace CyreZo
{
	/// <summary>
	/// The various states the image button control can go into
	/// </summary>
	public enum ImgMenuState : byte 
	{ 
		/// <summary>
		/// Backed by a byte; the values are 0 to 2 in this order.
		/// </summary>
		Inactive,
		PreActive, 
		Active,
	}
}

namespace CyreZo
{
	/// <summary>
	/// The MDI Client caption property enum
	/// </summary>
	public enum MDIClientCaptionProperty : int
	{
		/// <summary>
		/// The value picks whether the caption is shown as text or as an image.
		/// </summary>
		CaptionisText,
		CaptionisImage
	};
}

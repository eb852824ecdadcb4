namespace CyreZo
{
	/// <summary>
	/// DotAnimateStyle
	/// </summary>
	public enum DotAnimateStyle
	{
		/// <summary>
		/// The values are explicit and 1 is skipped; code that stores or compares the numbers
		/// depends on them.
		/// </summary>
		OnOff = 0,
		RepeatOff = 2
	}
}

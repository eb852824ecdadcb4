namespace CyreZo
{
	///<summary>
	/// The visible State of the Form
	///</summary>
	public enum RoundFormState : int
	{
		/// <summary>
		/// Normal is 0, the default value.
		/// </summary>
		Normal,
		SemiMinimized,
		Minimized,
		SystemTray
	}
}

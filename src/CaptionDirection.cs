namespace CyreZo
{
	/// <summary>
	/// The direction of the Caption
	/// </summary>
	public enum CaptionDirection
	{
		/// <summary>
		/// Down is 0 and Top is 1.
		/// </summary>
		Down,
		Top
	}

	#region flexInfoArcPanelGradientMode
	
	/// <summary>
	/// The Gradient Mode of the Title Background 
	/// </summary>
	public enum flexInfoArcPanelGradientMode 
	{
		/// <summary>
		/// None comes last, so a default value of 0 means Horizontal and not None.
		/// </summary>
		Horizontal,
		Vertical,
		ForwardDiagonal,
		BackwardDiagonal,
		None
	};
	#endregion 
}

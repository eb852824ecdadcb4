namespace CyreZo
{
	/// <summary>
	/// The connect key states
	/// </summary>
	public enum ZMConnectState
	{
		//General ConnectMe Key
		ConnectMe,
		/// <summary>
		/// Each enabled state is followed by its disabled form, except in the VPN group, where both
		/// enabled states come first.
		/// </summary>
		ConnectMeDisable,
		DisconnectMe,
		DisconnectMeDisable,

		//In case of the ConnectBack/Disconnect Back Button Key shape 
		ConnectBackToVPN,
		DisconnectBackToVPN,	
		ConnectBackToVPNDisable,
		DisconnectBackToVPNDisable
	}
}

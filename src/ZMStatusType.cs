/*
 * Lists five status values, numbered from zero in declaration order.
 */
namespace CyreZo
{
	/// <summary>
	/// ZMStatusType
	/// </summary>
	public enum ZMStatusType
	{
		Connected,
		Ready,
		Disconnected,
		ConnectError,
		DisconnectError
	}
}

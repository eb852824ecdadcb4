/*
 * Declares a delegate type that receives a RoundFormState value.
 */
namespace CyreZo
{	
	public delegate void RoundFormStateChangedHandler(RoundFormState enState);
}

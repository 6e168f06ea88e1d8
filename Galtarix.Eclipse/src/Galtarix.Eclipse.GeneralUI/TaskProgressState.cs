/*
 * Task progress states; Initial equals None (0), so InProgress is 1 and Done is 4.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public enum TaskProgressState
	{
		None,
		Initial = None,
		InProgress,
		Pause,
		Remain,
		Done
	}
}

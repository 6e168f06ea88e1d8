/*
 * Task identifiers for progress reporting: None is 0 and ReservingScanner is 1.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public enum TaskProgressID
	{
		None,
		ReservingScanner
	}
}

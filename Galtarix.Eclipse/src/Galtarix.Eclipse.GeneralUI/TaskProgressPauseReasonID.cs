/*
 * Reasons task progress pauses: none, or one of two dialogs being displayed.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public enum TaskProgressPauseReasonID
	{
		None,
		SelectScannerDialogDisplay,
		AutoResolveDialogDisplay
	}
}

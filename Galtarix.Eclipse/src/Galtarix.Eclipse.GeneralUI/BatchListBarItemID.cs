/*
 * Internal identifiers for the batch list's bar buttons and one check item, numbered from 0 in
 * declaration order.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	internal enum BatchListBarItemID
	{
		BarButtonItemIDBegin,
		BarButtonItemIDRename,
		BarButtonItemIDDelete,
		BarButtonItemIDStartExport,
		BarButtonItemIDStopExport,
		BarButtonItemIDRefresh,
		BarButtonItemIDShowAll,
		BarButtonItemIDShowAllUsers,
		BarButtonItemIDRelease,
		BarButtonItemIDCancel,
		BarButtonItemIDCancelAll,
		BarButtonItemIDClose,
		BarButtonItemIDSuspend,
		BarButtonItemIDEnd,
		/// <summary>
		/// The check item follows BarButtonItemIDEnd, taking the value 14.
		/// </summary>
		BarCheckItemIDEnableCreateWhenTabbingToFirstNonJobNameField
	}
}

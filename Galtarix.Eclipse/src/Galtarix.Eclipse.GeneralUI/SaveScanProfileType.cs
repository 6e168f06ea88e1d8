/*
 * Ways a scan profile is saved or named, numbered 0 to 4.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public enum SaveScanProfileType
	{
		New,
		SaveNew,
		Save,
		SaveAs,
		Rename
	}
}

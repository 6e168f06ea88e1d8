/*
 * Identifiers for the scan profile combo box, its button, and the QAT.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public enum ScanProfileAndQATID
	{
		ScanProfileComboBox,
		ScanProfileButton,
		QAT
	}
}

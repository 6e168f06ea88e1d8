/*
 * Members take the values 0, 1, 2 and so on in declared order, so inserting one shifts the values
 * of every member after it.
 */
namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Topics of the help file.
    /// </summary>
    public enum HelpID
    {
        Help,
        Index,
        QuickStart,
        HelpId_ImageViewerDefaultPage,
        AboutDialog,
        Activation,
        ActivationLicenseCode,
        ActivationProductInfo,
        HelpID_TheFunctionalAdministrator_FunctionalActivationDialog,
        ID_LicenseDialog,
        Registration,
        SelectScannerDialog,
        Zonal_OCR_Setup,
        CommonJob_Dialog,
        eHelpID_AppOptionsDialog,
    }
}

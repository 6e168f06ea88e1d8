namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// Which settings the scan-settings ribbon edits.
    /// </summary>
    public enum ScanSettingsMode
    {
        /// <summary>The settings of scanning.</summary>
        Scanning = 0,
        /// <summary>The settings of the image corrections.</summary>
        Corrections = 1,
    }
}

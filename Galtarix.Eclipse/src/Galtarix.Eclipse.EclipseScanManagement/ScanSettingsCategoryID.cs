namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// Groups of scan settings that change together and are undone together.
    /// </summary>
    public enum ScanSettingsCategoryID
    {
        /// <summary>Deleting blank pages: on or off, its method and whether to ask.</summary>
        CategoryDeleteBlankPage = 0,
    }
}

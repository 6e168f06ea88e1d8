namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Tabs of the ribbon. Each member has its own value, as AppRole keys its items by name.
    /// </summary>
    public enum EclipseRibbonTabID
    {
        None,
        Home,
        ScanSettings,
        Document,
        Rescan,
        VrsCorrections,
        JobSetup,
        BarCode,
        IndexSetup,
        rtIndex,
        rtKeyFromImage,
        rtViewer,
        ID_OCR,
        Help,
    }
}

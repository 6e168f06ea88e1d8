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
        EclipseRibbonTab_Pages,
        ID_OCR,
        Help,
        EclipseRibbonTab_Home,
        Scan,
        ID_SCANSETTING,
        tabRescan,
        VRSCorrections,
        VRS_CORRECTIONS,
        ID_VRSCORRECTION,
        ID_EDIT,
    }
}

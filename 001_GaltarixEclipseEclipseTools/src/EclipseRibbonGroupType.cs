namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Kinds of ribbon groups. Each member has its own value, as AppRole keys its items by name.
    /// </summary>
    public enum EclipseRibbonGroupType
    {
        None,
        ScanBatch_ScanSettings,
        Scan,
        V4Standard,
        ScanSettings,
        ScanSettings_Standard,
        Scan_ImprovingScan,
        VRSScan,
        VrsStandard,
        VrsOptions,
        ScanSettings_VRS,
        ScanColor_ImprovingScan,
        VRSScanColor,
        VrsColor,
        ColorDetection,
        ScanSettings_VRSColor,
        Review_Corrections,
        VRSCorrection,
        VrsColorStd,
        StandardCorrections,
        Corrections_VRS,
        ReviewColor_Corrections,
        VRSCorrColor,
        VrsCorrectionsColor,
        ColorCorrections,
        Corrections_VRSColor,
    }
}

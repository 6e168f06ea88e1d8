namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Kinds of ribbon groups. Each member has its own value, as AppRole keys its items by name.
    /// </summary>
    public enum EclipseRibbonGroupType
    {
        None,
        Scan,
        VRSScan,
        VRSScanColor,
        VRSCorrection,
        VRSCorrColor,
    }
}

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Items of the ribbon. Each member has its own value, as AppRole keys its items by name; the
    /// Begin and End members mark ranges and are no items.
    /// </summary>
    public enum EclipseRibbonItemID
    {
        None,
        Begin,
        barButtonItemBegin,
        barButtonItemRescanSettingsImprinterOnOff,
        barButtonItemRescanSettingsFastFeeding,
        barButtonItemRescanSettingsSlowFeeding,
        barButtonItemRescanSettingsMultifeedDetect,
        barButtonItemScanSettingsColorModeInvert,
        barButtonItemPageEditingCropSubmit,
        barButtonItemPageEditingCropCancel,
        barButtonItemNext,
        barButtonItemClose,
        barButtonItemSuspend,
        barButtonItemAutoExport,
        barButtonItemPublishJob,
        barButtonItemPublishJobAsTemplate,
        barButtonItemPublishScanProfile,
        barButtonItemPublishScanProfiles,
        barButtonItemEnd,
        barEditItemBegin,
        barEditItemEnd,
        barStaticItemBegin,
        barStaticItemEnd,
        barSubItemBegin,
        barSubItemScanSettingsMaintenance,
        barSubItemEnd,
        End,
    }
}

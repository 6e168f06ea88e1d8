namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Whether the image corrections show on the viewed page.
    /// </summary>
    public enum EclipseVrsViewMode
    {
        /// <summary>The page shows as scanned.</summary>
        NONE,
        /// <summary>The page shows with the corrections, while the scan settings or corrections tab is selected.</summary>
        VRS_VIEW,
    }
}

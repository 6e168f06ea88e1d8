namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Commands sent to a viewer (EclipseImageViewersManager.OnCommand).
    /// </summary>
    public enum EclipseViewerCommand
    {
        /// <summary>
        /// Show the processed image alone.
        /// </summary>
        SingleImageView,

        /// <summary>
        /// Show the original and the processed image side by side.
        /// </summary>
        TwoImagesView,

        /// <summary>
        /// Show the original and the processed image on tabs.
        /// </summary>
        TabbedView,

        /// <summary>
        /// Mirror the current page from left to right.
        /// </summary>
        FlipPageHorizontal,
    }
}

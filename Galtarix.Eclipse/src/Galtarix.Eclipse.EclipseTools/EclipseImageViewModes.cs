namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// How the single image viewer lays out the current page: its processed image alone, its
    /// original and processed images side by side, or the two on tabs.
    /// </summary>
    public enum EclipseImageViewModes
    {
        /// <summary>
        /// The original and the processed image side by side.
        /// </summary>
        TwoImagesView = 0,

        /// <summary>
        /// The processed image alone.
        /// </summary>
        SingleImageView = 1,

        /// <summary>
        /// The original and the processed image on two tabs.
        /// </summary>
        TabbedView = 2,

        /// <summary>
        /// The page at its actual size.
        /// </summary>
        ActualSize = 3,
    }
}

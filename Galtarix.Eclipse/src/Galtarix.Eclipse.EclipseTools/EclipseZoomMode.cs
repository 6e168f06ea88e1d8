namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// How a viewer scales the page: at a scale that was set (None), at its actual size, or to fit
    /// the window whole, by its height or by its width.
    /// </summary>
    public enum EclipseZoomMode
    {
        /// <summary>
        /// The scale that was set.
        /// </summary>
        None,

        /// <summary>
        /// One image pixel to one screen pixel.
        /// </summary>
        ActualZoom,

        /// <summary>
        /// The whole page fits the window.
        /// </summary>
        BestFit,

        /// <summary>
        /// The page's height fits the window.
        /// </summary>
        FitHeight,

        /// <summary>
        /// The page's width fits the window.
        /// </summary>
        FitWidth,
    }
}

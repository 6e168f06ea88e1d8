namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// A viewer whose page can be zoomed: by a zoom mode, or at a scale in percent between a least
    /// and a greatest one.
    /// </summary>
    public interface IEclipseZoomManager
    {
        /// <summary>
        /// Raised when the zoom mode changed, so that its buttons follow.
        /// </summary>
        event EventHandler<EventArgs> RequestUpdateZoomModeUI;

        /// <summary>
        /// Raised when the scale changed, so that its track bar and text follow.
        /// </summary>
        event EventHandler<EventArgs> RequestUpdateZoomScaleUI;

        /// <summary>
        /// The zoom mode.
        /// </summary>
        EclipseZoomMode Zoom_GetZoomMode();

        /// <summary>
        /// Sets the zoom mode; the scale follows from the page and the window.
        /// </summary>
        void Zoom_SetZoomMode(EclipseZoomMode zoomMode);

        /// <summary>
        /// The scale, in percent.
        /// </summary>
        int Zoom_GetZoomScale();

        /// <summary>
        /// Sets the scale, in percent; the zoom mode becomes None.
        /// </summary>
        void Zoom_SetZoomScale(int nZoomScale);

        /// <summary>
        /// The scale as shown to the user.
        /// </summary>
        string Zoom_GetZoomScaleText();

        /// <summary>
        /// The least scale.
        /// </summary>
        int Zoom_GetMinZoomScale();

        /// <summary>
        /// The greatest scale.
        /// </summary>
        int Zoom_GetMaxZoomScale();

        /// <summary>
        /// Zooms in by one step.
        /// </summary>
        /// <param name="bKeepCenter">True to keep the middle of the view where it is.</param>
        void Zoom_ZoomIn(bool bKeepCenter);

        /// <summary>
        /// Zooms out by one step.
        /// </summary>
        /// <param name="bKeepCenter">True to keep the middle of the view where it is.</param>
        void Zoom_ZoomOut(bool bKeepCenter);
    }
}

namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// Arguments of EclipseViewersManager.ImageViewerChanged.
    /// </summary>
    public class EclipseImageViewerChangedEventArgs : EventArgs
    {
        private readonly EclipseImageViewerID m_imageViewerID;
        private readonly bool m_bEnableThumbnailMode;

        /// <summary>
        /// Arguments telling the current viewer and whether the thumbnail viewer's views may be
        /// chosen.
        /// </summary>
        public EclipseImageViewerChangedEventArgs(EclipseImageViewerID imageViewerID, bool bEnableThumbnailMode)
        {
            m_imageViewerID = imageViewerID;
            m_bEnableThumbnailMode = bEnableThumbnailMode;
        }

        /// <summary>
        /// The current viewer.
        /// </summary>
        public EclipseImageViewerID ImageViewerID
        {
            get { return m_imageViewerID; }
        }

        /// <summary>
        /// False while a tab of the image settings shows the page, where the thumbnail viewer's
        /// views are not offered.
        /// </summary>
        public bool EnableThumbnailMode
        {
            get { return m_bEnableThumbnailMode; }
        }
    }
}

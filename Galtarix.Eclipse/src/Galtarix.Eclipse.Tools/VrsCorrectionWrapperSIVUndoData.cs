namespace Galtarix.Eclipse.Tools
{
    using System.Drawing;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;

    /// <summary>
    /// What an image correction changed while the single image viewer showed the page: the ribbon
    /// tab, the viewer, its zoom and scroll position and the batch's state to go back to.
    /// </summary>
    public class VrsCorrectionWrapperSIVUndoData : VrsCorrectionWrapperBTVUndoData
    {
        private readonly EclipseZoomMode m_sivZoomMode;
        private readonly int m_nSivZoomScale;
        private readonly Point m_sivViewPoint;

        /// <summary>
        /// Undo data of the given description.
        /// </summary>
        public VrsCorrectionWrapperSIVUndoData(string strDescription, EclipseRibbonTabID selectedRibbonTabID, EclipseImageViewerID viewerMode,
            EclipseZoomMode sivZoomMode, int nSivZoomScale, Point sivViewPoint, JobsManager.BatchState batchState)
            : base(strDescription, selectedRibbonTabID, viewerMode, batchState)
        {
            m_sivZoomMode = sivZoomMode;
            m_nSivZoomScale = nSivZoomScale;
            m_sivViewPoint = sivViewPoint;
        }

        /// <summary>
        /// The viewer's zoom mode.
        /// </summary>
        public EclipseZoomMode SivZoomMode
        {
            get { return m_sivZoomMode; }
        }

        /// <summary>
        /// The viewer's scale, in percent.
        /// </summary>
        public int SivZoomScale
        {
            get { return m_nSivZoomScale; }
        }

        /// <summary>
        /// How far the viewer's page was scrolled.
        /// </summary>
        public Point SivViewPoint
        {
            get { return m_sivViewPoint; }
        }
    }
}

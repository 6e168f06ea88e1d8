namespace Galtarix.Eclipse.Tools
{
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;

    /// <summary>
    /// What an image correction changed while the thumbnail viewer showed the batch: the ribbon
    /// tab, the viewer and the batch's state to go back to.
    /// </summary>
    public class VrsCorrectionWrapperBTVUndoData : CompleteUndoableAction
    {
        private readonly EclipseRibbonTabID m_selectedRibbonTabID;
        private readonly EclipseImageViewerID m_viewerMode;
        private readonly JobsManager.BatchState m_batchState;

        /// <summary>
        /// Undo data of the given description.
        /// </summary>
        public VrsCorrectionWrapperBTVUndoData(string strDescription, EclipseRibbonTabID selectedRibbonTabID, EclipseImageViewerID viewerMode, JobsManager.BatchState batchState)
            : base(strDescription)
        {
            m_selectedRibbonTabID = selectedRibbonTabID;
            m_viewerMode = viewerMode;
            m_batchState = batchState;
        }

        /// <summary>
        /// The ribbon tab that was shown.
        /// </summary>
        public EclipseRibbonTabID SelectedRibbonTabID
        {
            get { return m_selectedRibbonTabID; }
        }

        /// <summary>
        /// The viewer that was current.
        /// </summary>
        public EclipseImageViewerID ViewerMode
        {
            get { return m_viewerMode; }
        }

        /// <summary>
        /// The batch's state.
        /// </summary>
        public JobsManager.BatchState BatchState
        {
            get { return m_batchState; }
        }
    }
}

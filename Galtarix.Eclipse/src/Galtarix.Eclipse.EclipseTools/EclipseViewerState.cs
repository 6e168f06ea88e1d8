namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// What the main window shows in a working mode: its viewer and the indexing panel.
    /// </summary>
    public class EclipseViewerState
    {
        private readonly EclipsePanelState m_indexingPanelState = new EclipsePanelState();

        /// <summary>
        /// State showing the given viewer.
        /// </summary>
        public EclipseViewerState(EclipseImageViewerID imageViewerID)
        {
            ImageViewerID = imageViewerID;
        }

        /// <summary>
        /// The viewer shown in the mode; the viewer last chosen in it.
        /// </summary>
        public EclipseImageViewerID ImageViewerID { get; set; }

        /// <summary>
        /// How the key-from-image panel shows in the mode.
        /// </summary>
        public EclipsePanelState IndexingPanelState
        {
            get { return m_indexingPanelState; }
        }
    }
}

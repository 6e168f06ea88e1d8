namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Collections.Generic;
    using Galtarix.Eclipse.JobsManagement;

    /// <summary>
    /// Keeps the working mode, the current viewer and the ribbon tab the viewers go with, and
    /// tells each change. Each working mode that has a viewer state shows the viewer last chosen
    /// in it.
    /// </summary>
    public class EclipseViewersManager
    {
        #region Members

        private static EclipseViewersManager m_instance = null;

        private readonly Dictionary<EclipseWorkingMode, Dictionary<EclipseWorkingModeStateID, EclipseViewerState>> m_workingModesList =
            new Dictionary<EclipseWorkingMode, Dictionary<EclipseWorkingModeStateID, EclipseViewerState>>();
        private EclipseWorkingMode m_workingMode = EclipseWorkingMode.Viewing;
        private EclipseImageViewerID m_currentImageViewerID = EclipseImageViewerID.TabbedViewer;
        private EclipseImageViewerID m_imageViewerIDBeforeVRS = EclipseImageViewerID.TabbedViewer;
        private EclipseRibbonTabID m_currentRibbonTabID = EclipseRibbonTabID.None;
        private bool m_bEnableThumbnailMode = true;
        private JobsManager m_jobsManager;

        #endregion

        protected EclipseViewersManager()
        {
            EclipseViewerState viewingState = new EclipseViewerState(EclipseImageViewerID.TabbedViewer);
            EclipseViewerState indexingState = new EclipseViewerState(EclipseImageViewerID.IndexingViewer);
            indexingState.IndexingPanelState.Visible = true;
            indexingState.IndexingPanelState.Focused = true;
            indexingState.IndexingPanelState.Width = 300;
            m_workingModesList[EclipseWorkingMode.Viewing] = new Dictionary<EclipseWorkingModeStateID, EclipseViewerState> { { EclipseWorkingModeStateID.ViewingState1, viewingState } };
            m_workingModesList[EclipseWorkingMode.Indexing] = new Dictionary<EclipseWorkingModeStateID, EclipseViewerState> { { EclipseWorkingModeStateID.IndexingState1, indexingState } };
        }

        /// <summary>
        /// Returns the EclipseViewersManager instance.
        /// </summary>
        public static EclipseViewersManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new EclipseViewersManager();
            }
            return m_instance;
        }

        #region Events

        /// <summary>
        /// Raised when the working mode changed.
        /// </summary>
        public event EventHandler<EclipseWorkingModeChangedEventArgs> WorkingModeChanged;

        /// <summary>
        /// Raised when another viewer is current.
        /// </summary>
        public event EventHandler<EclipseImageViewerChangedEventArgs> ImageViewerChanged;

        /// <summary>
        /// Raised when the viewers ask the ribbon for another tab.
        /// </summary>
        public event EventHandler<EclipseRibbonTabChangedEventArgs> RibbonTabChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The working mode; setting it is SetCurrentWorkingMode.
        /// </summary>
        public EclipseWorkingMode WorkingMode
        {
            get { return m_workingMode; }
            set { SetCurrentWorkingMode(value); }
        }

        /// <summary>
        /// The current viewer.
        /// </summary>
        public EclipseImageViewerID CurrentImageViewerID
        {
            get { return m_currentImageViewerID; }
        }

        /// <summary>
        /// The viewer states of the working modes that have them, by mode and state.
        /// </summary>
        public Dictionary<EclipseWorkingMode, Dictionary<EclipseWorkingModeStateID, EclipseViewerState>> WorkingModesList
        {
            get { return m_workingModesList; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Follows the open job: the viewing mode is current, told anew when a job opens.
        /// </summary>
        public void Initialize(JobsManager jobsManager)
        {
            m_jobsManager = jobsManager;
            m_jobsManager.CurrentJobChanged += new EventHandler(JobsManager_CurrentJobChanged);
        }

        /// <summary>
        /// Stops following the open job.
        /// </summary>
        public void Exit()
        {
            m_jobsManager.CurrentJobChanged -= new EventHandler(JobsManager_CurrentJobChanged);
        }

        /// <summary>
        /// Makes the working mode current and shows the viewer of its state.
        /// </summary>
        public void SetCurrentWorkingMode(EclipseWorkingMode workingMode)
        {
            SetCurrentWorkingMode(workingMode, false);
        }

        /// <summary>
        /// Makes the working mode current and shows the viewer of its state.
        /// </summary>
        /// <param name="workingMode">The working mode.</param>
        /// <param name="bForce">True to tell the mode and the viewer even when they do not
        /// change.</param>
        public void SetCurrentWorkingMode(EclipseWorkingMode workingMode, bool bForce)
        {
            EclipseWorkingMode oldWorkingMode = m_workingMode;
            EclipseViewerState oldState = GetViewerState(oldWorkingMode);
            if (oldState != null)
            {
                oldState.ImageViewerID = m_currentImageViewerID;
            }
            m_workingMode = workingMode;
            if (oldWorkingMode != workingMode || bForce)
            {
                WorkingModeChanged?.Invoke(this, new EclipseWorkingModeChangedEventArgs(workingMode, oldWorkingMode));
            }
            EclipseViewerState state = GetViewerState(workingMode);
            SetCurrentImageViewer(state == null ? m_currentImageViewerID : state.ImageViewerID, true, bForce);
        }

        /// <summary>
        /// Makes the viewer current.
        /// </summary>
        public void SetCurrentImageViewer(EclipseImageViewerID imageViewerID)
        {
            SetCurrentImageViewer(imageViewerID, true, false);
        }

        /// <summary>
        /// Asks the ribbon for the tab; nothing happens while it is the tab already. Leaving the
        /// scan settings or corrections tab brings back the viewer shown before it.
        /// </summary>
        public void SetCurrentRibbonTab(EclipseRibbonTabID ribbonTabID)
        {
            if (ribbonTabID == m_currentRibbonTabID)
            {
                return;
            }
            m_currentRibbonTabID = ribbonTabID;
            if (!m_bEnableThumbnailMode)
            {
                SetCurrentImageViewer(m_imageViewerIDBeforeVRS, true, false);
            }
            RibbonTabChanged?.Invoke(this, new EclipseRibbonTabChangedEventArgs(ribbonTabID));
        }

        /// <summary>
        /// The tab of the scan profile's image settings is shown: the current page shows in the
        /// single image viewer, which previews the settings.
        /// </summary>
        /// <param name="bSwitchViewer">False when the tab was chosen by opening a batch; the
        /// viewer then stays.</param>
        public void SwitchToVRSScanSetting(bool bSwitchViewer)
        {
            SwitchToVRS(EclipseRibbonTabID.ScanSettings, bSwitchViewer);
        }

        /// <summary>
        /// The tab of the image corrections is shown: the current page shows in the single image
        /// viewer with the corrections applied.
        /// </summary>
        /// <param name="bSwitchViewer">False when the tab was chosen by opening a batch; the
        /// viewer then stays.</param>
        public void SwitchToVRSCorrection(bool bSwitchViewer)
        {
            SwitchToVRS(EclipseRibbonTabID.VrsCorrections, bSwitchViewer);
        }

        private void SwitchToVRS(EclipseRibbonTabID ribbonTabID, bool bSwitchViewer)
        {
            m_currentRibbonTabID = ribbonTabID;
            if (bSwitchViewer)
            {
                if (m_bEnableThumbnailMode)
                {
                    m_imageViewerIDBeforeVRS = m_currentImageViewerID;
                }
                SetCurrentImageViewer(EclipseImageViewerID.IndexingViewer, false, false);
            }
        }

        private void SetCurrentImageViewer(EclipseImageViewerID imageViewerID, bool bEnableThumbnailMode, bool bForce)
        {
            if (imageViewerID == m_currentImageViewerID && bEnableThumbnailMode == m_bEnableThumbnailMode && !bForce)
            {
                return;
            }
            m_currentImageViewerID = imageViewerID;
            m_bEnableThumbnailMode = bEnableThumbnailMode;
            ImageViewerChanged?.Invoke(this, new EclipseImageViewerChangedEventArgs(imageViewerID, bEnableThumbnailMode));
        }

        private void JobsManager_CurrentJobChanged(object sender, EventArgs e)
        {
            SetCurrentWorkingMode(EclipseWorkingMode.Viewing, m_jobsManager.CurrentJob != null);
        }

        private EclipseViewerState GetViewerState(EclipseWorkingMode workingMode)
        {
            Dictionary<EclipseWorkingModeStateID, EclipseViewerState> states;
            if (!m_workingModesList.TryGetValue(workingMode, out states))
            {
                return null;
            }
            foreach (EclipseViewerState state in states.Values)
            {
                return state;
            }
            return null;
        }

        #endregion
    }
}

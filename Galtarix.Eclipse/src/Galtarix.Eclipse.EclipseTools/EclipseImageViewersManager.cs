namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the managers of the main window's viewers: the viewer's control, its showing and
    /// enabling, its commands and view mode, and the double-click on a page.
    /// </summary>
    public abstract class EclipseImageViewersManager
    {
        #region Members

        private readonly EclipseImageViewerID m_imageViewerID;
        private readonly Control m_imageViewerUI;
        private EclipseImageViewModes m_viewMode = EclipseImageViewModes.TwoImagesView;

        #endregion

        /// <summary>
        /// Manager of the viewer of the given ID, shown by the given control.
        /// </summary>
        protected EclipseImageViewersManager(EclipseImageViewerID imageViewerID, Control imageViewerUI)
        {
            m_imageViewerID = imageViewerID;
            m_imageViewerUI = imageViewerUI;
            m_imageViewerUI.Visible = false;
        }

        #region Events

        /// <summary>
        /// Handler of a view mode.
        /// </summary>
        public delegate void ViewModeChangedEvent(EclipseImageViewModes eViewMode);

        /// <summary>
        /// Raised when the viewer's view mode changed.
        /// </summary>
        public event ViewModeChangedEvent ViewModeChanged;

        /// <summary>
        /// Raised when the user asks the viewer for a view mode.
        /// </summary>
        public event ViewModeChangedEvent RequestChangeViewMode;

        /// <summary>
        /// Raised when a page was double-clicked.
        /// </summary>
        public event EventHandler<PageDblClickEventArgs> PageDblClickEvent;

        #endregion

        #region Properties

        /// <summary>
        /// The viewer's ID.
        /// </summary>
        public EclipseImageViewerID ImageViewerID
        {
            get { return m_imageViewerID; }
        }

        /// <summary>
        /// The viewer's control.
        /// </summary>
        public Control ImageViewerUI
        {
            get { return m_imageViewerUI; }
        }

        /// <summary>
        /// The viewer's view mode.
        /// </summary>
        public EclipseImageViewModes ViewMode
        {
            get { return m_viewMode; }
        }

        #endregion

        #region Showing

        /// <summary>
        /// Shows the viewer with what it is to show now.
        /// </summary>
        public virtual void ShowView()
        {
            m_imageViewerUI.Visible = true;
            RefreshView();
        }

        /// <summary>
        /// Hides the viewer.
        /// </summary>
        public virtual void HideView()
        {
            m_imageViewerUI.Visible = false;
        }

        /// <summary>
        /// Lets the user work in the viewer.
        /// </summary>
        public void EnableView()
        {
            m_imageViewerUI.Enabled = true;
        }

        /// <summary>
        /// Keeps the user from working in the viewer, as while a scan runs.
        /// </summary>
        public void DisableView()
        {
            m_imageViewerUI.Enabled = false;
        }

        /// <summary>
        /// Turns the viewer's packed layout on or off; a viewer without one leaves it.
        /// </summary>
        public virtual void ShowPackedLayout(bool bPackedLayout)
        {
        }

        /// <summary>
        /// Carries out a command; a viewer without it leaves it.
        /// </summary>
        public virtual void OnCommand(EclipseViewerCommand eViewerCommand)
        {
        }

        /// <summary>
        /// Shows again what the viewer is to show now.
        /// </summary>
        protected abstract void RefreshView();

        #endregion

        #region Raising events

        /// <summary>
        /// Sets the view mode and tells it.
        /// </summary>
        protected void SetViewMode(EclipseImageViewModes eViewMode)
        {
            m_viewMode = eViewMode;
            ViewModeChanged?.Invoke(eViewMode);
        }

        /// <summary>
        /// Asks for the given view mode.
        /// </summary>
        protected void OnRequestChangeViewMode(EclipseImageViewModes eViewMode)
        {
            RequestChangeViewMode?.Invoke(eViewMode);
        }

        /// <summary>
        /// Tells that a page was double-clicked.
        /// </summary>
        protected void OnPageDblClick(int nDocumentNumber, int nPageNumber)
        {
            PageDblClickEvent?.Invoke(this, new PageDblClickEventArgs(nDocumentNumber, nPageNumber));
        }

        #endregion
    }
}

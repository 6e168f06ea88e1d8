/*
 * Keeps the main window's status bar and view ribbon in step with scanning, job, viewer and zoom
 * state, and turns ribbon clicks into viewer changes. One shared instance comes from GetInstance,
 * and Initialize must run first: it stores the collaborating managers, builds StatusBarUI and
 * subscribes to task, scan, job, viewer and ribbon events. SetImageViewerManagerList then attaches
 * the viewer managers, and Exit detaches handlers on shutdown. The event handlers first marshal
 * themselves onto the main form's UI thread; scan-status handlers post their text as TaskEvents,
 * which come back through TaskEvents_TaskProgress. View mode is tracked with its previous value so
 * a repeated click on the active mode can return to the earlier one, and an update-only flag stops
 * zoom values written from a zoom manager from echoing back as zoom commands.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseTools.Events;
using static Galtarix.Eclipse.EclipseTools.Events.TaskEvents;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Remote;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Coordinator between the ribbon status bar and the scan, job and viewer managers. Callers get
	/// it through GetInstance and must call Initialize before any handler or helper runs, because
	/// StatusBarUI, the managers and ViewerManagerList are null until then.
	/// </summary>
	public class StatusBarManager
	{
		/// <summary>
		/// Returns null while no EclipseScanManager has been stored. Initialize_EventHandler and
		/// Exit dereference it directly, so both need a scan manager that exposes a settings
		/// manager.
		/// </summary>
		public EScanSettingsManager EScanSettingsManager
		{
			get
			{
				if (EclipseScanManager != null)
				{
					return EclipseScanManager.EScanSettingsManager;
				}
				return null;
			}
		}

		protected LogManager LogManager
		{
			get { return m_logManager; }
		}

		protected EclipseToolsManager EclipseToolsManager
		{
			get { return m_eclipseToolsManager; }
		}

		public EclipseScanManager EclipseScanManager
		{
			get { return m_eclipseScanManager; }
		}

		protected EclipseViewersManager ViewersManager
		{
			get { return m_viewersManager; }
		}

		protected JobsManager JobsManager
		{
			get { return m_jobsManager; }
		}

		#region Member Variables

		LogManager                  m_logManager = null;
		EclipseToolsManager         m_eclipseToolsManager;
		EclipseScanManager          m_eclipseScanManager;
		EclipseViewersManager       m_viewersManager;
		JobsManager                 m_jobsManager;
		static StatusBarManager     m_statusBarManager = null;
		/// <summary>
		/// Null until Initialize creates an empty list. SetImageViewerManagerList then replaces it
		/// with the caller's own list object, so later changes to that list are seen here.
		/// </summary>
		List<EclipseImageViewersManager>  m_listViewerManager;
		/// <summary>
		/// Sheet count from the latest disk-batch performance report; UpdateUI_OnScanCompleted
		/// formats it into the completion message.
		/// </summary>
		int                         m_nScannedSheetCount;
		static bool m_bForcedToSetViewerMode = false;

		/// <summary>
		/// Operation text captured on ScanResolved and written back on ScanPaused. Null means
		/// nothing is waiting to be restored, and it also decides whether the balloon is hidden.
		/// </summary>
		string sSavedMessage;

		/// <summary>
		/// Kept for older callers; it returns the same shared instance as GetInstance.
		/// </summary>
		[Obsolete("CreateInstance() is now obsoleted.")]
		public static StatusBarManager CreateInstance()
		{
		    return GetInstance();
		}

		/// <summary>
		/// Guards creation in GetInstance so that two threads asking at the same moment still get a
		/// single instance.
		/// </summary>
		static private object sm_oLock = new object();

		public static bool ForcedToSetViewerMode
		{
			get
			{
				return m_bForcedToSetViewerMode;
			}
			set
			{
				m_bForcedToSetViewerMode = value;
			}
		}

		/// <summary>
		/// Creates the shared instance on first use under sm_oLock. Later calls return the same
		/// object and do not re-run Initialize, so Initialize is called only once by whoever sets
		/// the application up.
		/// </summary>
		public static StatusBarManager GetInstance()
		{
			lock( sm_oLock )
			{
				if( m_statusBarManager == null )
				{
					m_statusBarManager = new StatusBarManager();
				}
				return m_statusBarManager;
			}
		}

		/// <summary>
		/// Clears the click-suppression flag and leaves StatusBarUI empty; the status bar itself is
		/// built only by the private Initialize.
		/// </summary>
		public StatusBarManager()
		{
			m_statusBarManager = null;
			m_bIgnoreButtonClickEventFlag = false;
			m_statusBarUI = null;
		}

		/// <summary>
		/// While true, RibbonForm_RibbonItemClick returns at once. The check-state updaters raise
		/// it around their SetCheck calls so that checks made by code are not handled as user
		/// clicks.
		/// </summary>
		public bool FlagIgnoreButtonClickEvent
		{
			get { return m_bIgnoreButtonClickEventFlag; }
			set { m_bIgnoreButtonClickEventFlag = value; }
		}

		private StatusBarUI m_statusBarUI = null;
		private StatusBarUI StatusBarUI
		{
			get { return m_statusBarUI; }
			set { m_statusBarUI = value; }
		}

		/// <summary>
		/// Ribbon held by EclipseToolsManager. The zoom button fallback, the timer-driven progress
		/// and the connection-status handler use it directly instead of StatusBarUI.RibbonForm.
		/// </summary>
		private IRibbonForm RibbonForm 
		{
			get { return EclipseToolsManager.RibbonForm; }
		}
		#endregion

		#region properties
		public List<EclipseImageViewersManager> ViewerManagerList
		{
			get { return m_listViewerManager; }
			set { m_listViewerManager = value; }
		}

		/// <summary>
		/// Current and previous view modes. The previous mode is what a repeated click on the
		/// active mode button switches back to.
		/// </summary>
		private EclipseImageViewModes m_viewMode;
		private EclipseImageViewModes m_lastViewMode;
		/// <summary>
		/// True between ScanResolved and ScanPaused. While it is set, performance updates still
		/// count sheets but post no scanning message, so the saved text or the waiting-for-files
		/// text stays visible.
		/// </summary>
		private bool m_bAutoResolvedOccurred               = false;
		private bool m_bIgnoreButtonClickEventFlag         = false;
		/// <summary>
		/// Task tracked by the progress display and the reason it is paused. Stop and End reset
		/// both to None, and the scan-status handler reads them to choose between start, resume and
		/// stop.
		/// </summary>
		private TaskProgressID m_taskProgressID            = TaskProgressID.None;
		private TaskProgressPauseReasonID m_taskProgressPauseReasonID = TaskProgressPauseReasonID.None;
		/// <summary>
		/// Created by LoadSaveProgress_Start and disposed by Pause or End; it is null until the
		/// first start.
		/// </summary>
		private System.Threading.Timer timer = null;

		/// <summary>
		/// The previous mode is recorded only on a real change, so setting the same mode twice
		/// keeps the older value. The event is raised on every set, equal or not, so the buttons
		/// are refreshed each time. Example: TwoImages, then Tabbed, then Tabbed leaves the last
		/// mode at TwoImages.
		/// </summary>
		public EclipseImageViewModes ViewMode
		{
			get { return m_viewMode; }
			set
			{
				if (m_viewMode != value)
				{
					m_lastViewMode = m_viewMode;
					m_viewMode = value;
				}
				if (ViewModeChanged != null)
				{
					ViewModeChanged(this, new ViewModeChangedEventArgs(m_viewMode));
				}
			}
		}

		/// <summary>
		/// ScannedSheetCount
		/// </summary>
		private int ScannedSheetCount
		{
			get { return m_nScannedSheetCount; }
			set { m_nScannedSheetCount = value; }
		}

		/// <summary>
		/// CurrentViewerManager
		/// </summary>
		private EclipseImageViewersManager m_viewerManagerCurrent;
		/// <summary>
		/// Resolved lazily. While nothing is cached and a viewer is current, the matching manager
		/// is looked up and cached. It stays cached until ViewersManager_ImageViewerChanged assigns
		/// another, and it stays null when the current viewer ID is None or no manager matches.
		/// </summary>
		public EclipseImageViewersManager CurrentViewerManager
		{
			get
			{
				if (null == m_viewerManagerCurrent)
				{
					// Get the manager from the current viewer.
					if (EclipseImageViewerID.None != ViewersManager.CurrentImageViewerID)
					{
					    CurrentViewerManager = GetImageViewersManager(ViewersManager.CurrentImageViewerID);
					}
				}
				return m_viewerManagerCurrent;
			}
			set
			{
				m_viewerManagerCurrent = value;
			}
		}

		/// <summary>
		/// CurrentZoomManager
		/// </summary>
		private IEclipseZoomManager CurrentZoomManager
		{
			// Null when there is no current viewer manager or when it does not implement
			// IEclipseZoomManager. Zoom paths check this before use, and each read can trigger the
			// lazy lookup in CurrentViewerManager.
			get
			{
                if( ( null != CurrentViewerManager ) && ( CurrentViewerManager is IEclipseZoomManager ) )
				{
                     return (IEclipseZoomManager)CurrentViewerManager;
				}
				return null;
			}
		}

		public TaskProgressID TaskProgressID
		{
			get { return m_taskProgressID; }
			set { m_taskProgressID = value; }
		}

		public TaskProgressPauseReasonID TaskProgressPauseReasonID
		{
			get { return m_taskProgressPauseReasonID; }
			set { m_taskProgressPauseReasonID = value; }
		}

		#endregion

		#region initialization

		/// <summary>
		/// Builds the status bar against the ribbon form. Viewer buttons start disabled, and the
		/// counters and progress start hidden with progress at zero. Events are then subscribed,
		/// and with no job open the ribbon moves to the Home tab. It relies on the managers stored
		/// by the public overload.
		/// </summary>
		private void Initialize( IRibbonForm mainForm )
		{
			ViewerManagerList = new List<EclipseImageViewersManager>();

			StatusBarUI = new StatusBarUI();
			StatusBarUI.Initialize( mainForm, this );

			StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer, false );
			StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer, false );
			StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView, false );
			StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_FullScreenAcquire, false );

			StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_DocumentCount, false );
			StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_PageCount, false );
			StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_VectorFilesCount, false );
			StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_Progress, false );
			StatusBarUI.SetValue( EclipseRibbonItemID.EclipseRibbonItem_Status_Progress, 0 );

			// Subscription comes after StatusBarUI is built, because it attaches to
			// StatusBarUI.RibbonForm and to the zoom trackbar that StatusBarUI provides.
			Initialize_EventHandler();

			if( JobsManager.CurrentJob == null )
			{
				ViewersManager.SetCurrentRibbonTab( EclipseRibbonTabID.Home );
			}
		}

		/// <summary>
		/// The managers must be stored before the private Initialize runs, because that overload
		/// and Initialize_EventHandler read them through the properties.
		/// </summary>
		public void Initialize( LogManager logManager, EclipseToolsManager eclipseToolsManager, EclipseViewersManager viewersManager,
			EclipseScanManager eclipseScanManager, JobsManager jobsManager )
		{
			m_logManager = logManager;
			m_eclipseToolsManager = eclipseToolsManager;
			m_eclipseScanManager = eclipseScanManager;
			m_viewersManager = viewersManager;
			m_jobsManager = jobsManager;

			Initialize( EclipseToolsManager.RibbonForm );
		}

		/// <summary>
		/// Detaches the view-mode, ribbon-click, scan, job, viewer, task and per-viewer handlers,
		/// then shuts StatusBarUI down. Removing with a fresh delegate works because delegates with
		/// the same target and method compare equal. The viewer loop walks the current
		/// ViewerManagerList, so it must still be the list given to SetImageViewerManagerList.
		/// </summary>
		public void Exit()
		{
			ViewModeChanged -= new EventHandler<ViewModeChangedEventArgs>( StatusBarManager_ViewModeChanged );
			StatusBarUI.RibbonForm.RibbonItemClick -= new EventHandler<ItemClickEventArgs>( RibbonForm_RibbonItemClick );

			EclipseScanManager.ScanStatusChanged -= new EventHandler<ScanStatusChangedEventArgs>( EclipseScanManager_ScanStatusChanged );
			EScanSettingsManager.CurrentScanSettingsChanged -= new EventHandler( EScanSettingsManager_CurrentScanSettingsChanged );
			EclipseScanManager.PerformanceUpdated -= new EventHandler<PerformanceUpdatedEventArgs>( EclipseScanManager_PerformanceUpdated );

			JobsManager jobsManager = JobsManager.GetInstance();
			jobsManager.CurrentJobChanged -= new EventHandler( jobsManager_CurrentJobChanged );
			jobsManager.CurrentBatchChanged -= new EventHandler( jobsManager_CurrentBatchChanged );
			jobsManager.CurrentIndexFieldChanged -= new EventHandler( jobsManager_CurrentIndexFieldChanged );
			jobsManager.BatchDocumentCountChanged -= new EventHandler<BatchDocumentCountChangedEventArgs>( jobsManager_BatchDocumentCountChanged );
			jobsManager.BatchPageCountChanged -= new EventHandler<BatchPageCountChangedEventArgs>( jobsManager_BatchPageCountChanged );

			EclipseViewersManager viewersManager = EclipseViewersManager.GetInstance();
			viewersManager.WorkingModeChanged -= new EventHandler<EclipseWorkingModeChangedEventArgs>( ViewersManager_WorkingModeChanged );
			viewersManager.ImageViewerChanged -= new EventHandler<EclipseImageViewerChangedEventArgs>( ViewersManager_ImageViewerChanged );

			TaskEvents.EventTaskDone -= new TaskDoneHandler( TaskEvents_TaskDone );
			TaskEvents.EventTaskProgress -= new TaskProgressHandler( TaskEvents_TaskProgress );
			TaskEvents.EventTaskStatusText -= new TaskStatusTextHandler( TaskEvents_TaskStatusText );

			foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
			{
				viewerManager.PageDblClickEvent -= new EventHandler<PageDblClickEventArgs>( ViewerManager_PageDblClickEvent );
				viewerManager.ViewModeChanged -= new EclipseImageViewersManager.ViewModeChangedEvent( ViewerManager_ViewModeChanged );
				viewerManager.RequestChangeViewMode -= new EclipseImageViewersManager.ViewModeChangedEvent( viewerManager_RequestChangeViewMode );
			}

			StatusBarUI.Exit();
		}

		/// <summary>
		/// Called once from the private Initialize. Calling it again would attach every handler a
		/// second time, and each event would then be handled twice.
		/// </summary>
		public void Initialize_EventHandler()
		{
			TaskEvents.EventTaskDone += new TaskDoneHandler( TaskEvents_TaskDone );
			TaskEvents.EventTaskProgress += new TaskProgressHandler( TaskEvents_TaskProgress );
			TaskEvents.EventTaskStatusText += new TaskStatusTextHandler( TaskEvents_TaskStatusText );

			EclipseScanManager.ScanStatusChanged += new EventHandler<ScanStatusChangedEventArgs>( EclipseScanManager_ScanStatusChanged );
			EScanSettingsManager.CurrentScanSettingsChanged += new EventHandler( EScanSettingsManager_CurrentScanSettingsChanged );
			EclipseScanManager.PerformanceUpdated += new EventHandler<PerformanceUpdatedEventArgs>( EclipseScanManager_PerformanceUpdated );

			JobsManager jobsManager = JobsManager.GetInstance();
			jobsManager.CurrentJobChanged += new EventHandler( jobsManager_CurrentJobChanged );
			jobsManager.CurrentBatchChanged += new EventHandler( jobsManager_CurrentBatchChanged );
			jobsManager.CurrentIndexFieldChanged += new EventHandler( jobsManager_CurrentIndexFieldChanged );
			jobsManager.BatchDocumentCountChanged += new EventHandler<BatchDocumentCountChangedEventArgs>( jobsManager_BatchDocumentCountChanged );
			jobsManager.BatchPageCountChanged += new EventHandler<BatchPageCountChangedEventArgs>( jobsManager_BatchPageCountChanged );

			ViewersManager.WorkingModeChanged += new EventHandler<EclipseWorkingModeChangedEventArgs>( ViewersManager_WorkingModeChanged );
			ViewersManager.ImageViewerChanged += new EventHandler<EclipseImageViewerChangedEventArgs>( ViewersManager_ImageViewerChanged );

			ViewModeChanged += new EventHandler<ViewModeChangedEventArgs>( StatusBarManager_ViewModeChanged );
			StatusBarUI.RibbonForm.RibbonItemClick += new EventHandler<ItemClickEventArgs>( RibbonForm_RibbonItemClick );

			// Both the repository trackbar and its bar edit item are watched. The first copies the
			// slider value into the bar item, and the second forwards the bar item's value to the
			// zoom manager.
			StatusBarUI.GetTrackBar( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar ).EditValueChanged += new EventHandler( Zoom_TrackBarZoomScale_EditValueChanged );
			( (BarEditItem)StatusBarUI.GetRibbonItem( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar ) ).EditValueChanged += new EventHandler( Zoom_BarEditItemZoomScale_EditValueChanged );

			// The storage connection's status is echoed to the operation text only in client mode.
			if( Storage.AppMode == AppMode.Client )
			{
				Storage.Connection.StatusChanged += new EventHandler<StatusChangedEventArgs>( Connection_StatusChanged );
			}
		}

		/// <summary>
		/// Replaces the list and attaches the page double-click, view-mode and view-mode-request
		/// handlers to each manager. Managers that implement IEclipseZoomManager also get
		/// zoom-refresh handlers, and each viewer UI is docked to fill. Handlers on managers from
		/// an earlier list are not removed here.
		/// </summary>
		public void SetImageViewerManagerList( List<EclipseImageViewersManager> viewerManagerList )
		{
			ViewerManagerList = viewerManagerList;

			foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
			{
				viewerManager.PageDblClickEvent += new EventHandler<PageDblClickEventArgs>( ViewerManager_PageDblClickEvent );
				viewerManager.ViewModeChanged += new EclipseImageViewersManager.ViewModeChangedEvent( ViewerManager_ViewModeChanged );
				viewerManager.RequestChangeViewMode += new EclipseImageViewersManager.ViewModeChangedEvent( viewerManager_RequestChangeViewMode );
				viewerManager.ImageViewerUI.Dock = DockStyle.Fill;

				if( viewerManager is IEclipseZoomManager )
				{
					IEclipseZoomManager zoomManager = (IEclipseZoomManager)viewerManager;
					zoomManager.RequestUpdateZoomModeUI += new EventHandler<EventArgs>( Zoom_ZoomManager_RequestUpdateZoomModeUI );
					zoomManager.RequestUpdateZoomScaleUI += new EventHandler<EventArgs>( Zoom_ZoomManager_RequestUpdateZoomScaleUI );
				}
			}
		}

		#endregion

		#region task progress

		/// <summary>
		/// Records which task owns the progress display before starting it. The scan-status handler
		/// later compares this ID with ReservingScanner to choose its next step.
		/// </summary>
		public void TaskProgress_Start( TaskProgressID taskProgressID )
		{
			TaskProgressID = taskProgressID;
			StatusBarUI.TaskProgress_Start();
		}

		/// <summary>
		/// Keeps the task ID and records why the task is paused. ScannerReserved acts only while
		/// the reason is SelectScannerDialogDisplay.
		/// </summary>
		public void TaskProgress_Pause( TaskProgressPauseReasonID taskProgressPauseReasonID )
		{
			TaskProgressPauseReasonID = taskProgressPauseReasonID;
			StatusBarUI.TaskProgress_Pause();
		}

		public void TaskProgress_Resume()
		{
			StatusBarUI.TaskProgress_Resume();
		}

		/// <summary>
		/// Stop and End both clear the ID and the reason; they differ only in which StatusBarUI
		/// call ends the display.
		/// </summary>
		public void TaskProgress_Stop()
		{
			TaskProgressID = TaskProgressID.None;
			TaskProgressPauseReasonID = TaskProgressPauseReasonID.None;
			StatusBarUI.Progress_Stop();
		}

		public void TaskProgress_End()
		{
			TaskProgressID = TaskProgressID.None;
			TaskProgressPauseReasonID = TaskProgressPauseReasonID.None;
			StatusBarUI.Progress_End();
		}

		/// <summary>
		/// Invoke runs this method again on the UI thread and blocks the raising thread until it
		/// finishes. The first call then returns, so the update happens only once. A null argument
		/// is ignored.
		/// </summary>
		private void TaskEvents_TaskStatusText( object sender, TaskStatusTextEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new TaskStatusTextHandler( TaskEvents_TaskStatusText ), new object[] { sender, e } );
				return;
			}

			if( null != e )
			{
				StatusBarUI.UpdateUI_SetOperationText( e.StatusText );
			}
		}

		/// <summary>
		/// Any finished task clears the operation text, whatever its task type.
		/// </summary>
		private void TaskEvents_TaskDone( object sender, TaskDoneEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<TaskDoneEventArgs>( TaskEvents_TaskDone ), new object[] { sender, e } );
				return;
			}

			StatusBarUI.UpdateUI_SetOperationText( string.Empty );
		}

		/// <summary>
		/// Replaces the operation text with the event's text. The scan-status handler uses this
		/// path, firing events with specific text, empty text or no text set.
		/// </summary>
		private void TaskEvents_TaskProgress( object sender, TaskProgressEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new TaskProgressHandler( TaskEvents_TaskProgress ), new object[] { sender, e } );
				return;
			}

			StatusBarUI.UpdateUI_SetOperationText( e.Text );
		}

		#endregion

		#region events

		public event EventHandler<ViewModeChangedEventArgs> ViewModeChanged = null;

		/// <summary>
		/// Delegate shape used to re-invoke the single-argument view-mode handlers on the UI
		/// thread.
		/// </summary>
		private delegate void ViewModeChangedCallback( EclipseImageViewModes eViewMode );

		/// <summary>
		/// RibbonForm_RibbonItemClick
		/// </summary>
		private void RibbonForm_RibbonItemClick( object sender, ItemClickEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<ItemClickEventArgs>( RibbonForm_RibbonItemClick ), new object[] { sender, e } );
				return;
			}

			// Clicks caused by code changing check states are dropped here, before the tag is
			// inspected.
			if( FlagIgnoreButtonClickEvent )
			{
				return;
			}


			// Check if a ribbon tag is valid.
			if( ( null == e.Item.Tag ) || ( !( e.Item.Tag is EclipseRibbonItemID ) ) )
			{
				return;
			}

			EclipseRibbonItemID eRibbonItemID = (EclipseRibbonItemID)e.Item.Tag;

			// Ribbon : Ribbon token reference
			switch( eRibbonItemID )
			{
				// The OriginalViewer button selects TabbedViewer and the ProcessedViewer button
				// selects OriginalViewer. UpdateUI_ViewerButtonCheckState uses the same pairing
				// when it checks buttons. Nothing happens when the target viewer is already
				// current.
				case EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer:
					if( EclipseImageViewerID.TabbedViewer != ViewersManager.CurrentImageViewerID )
					{
						ViewersManager.SetCurrentImageViewer( EclipseImageViewerID.TabbedViewer );
					}
					break;
				case EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer:
					if( EclipseImageViewerID.OriginalViewer != ViewersManager.CurrentImageViewerID )
					{
						ViewersManager.SetCurrentImageViewer( EclipseImageViewerID.OriginalViewer );
					}
					break;
				case EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView:
					if( EclipseImageViewerID.IndexingViewer != ViewersManager.CurrentImageViewerID )
					{
						ViewersManager.SetCurrentImageViewer( EclipseImageViewerID.IndexingViewer );
					}
					break;
				// Zoom buttons act only in the IndexingViewer, and only with a zoom manager whose
				// mode differs from the one clicked. In every other case the clicked button is set
				// back to checked through the tools manager's ribbon instead. Example: clicking
				// BestFit while already in BestFit only re-checks BestFit.
				case EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom:
					if( ( null != CurrentZoomManager ) && ( EclipseZoomMode.ActualZoom != CurrentZoomManager.Zoom_GetZoomMode() )
						&& ( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID ) )
					{
						CurrentZoomManager.Zoom_SetZoomMode( EclipseZoomMode.ActualZoom );
					}
					else
					{
						RibbonForm.SetCheck( eRibbonItemID, true );
					}
					break;
				case EclipseRibbonItemID.EclipseRibbonItem_Zoom_BestFit:
					if( ( null != CurrentZoomManager ) && ( EclipseZoomMode.BestFit != CurrentZoomManager.Zoom_GetZoomMode() )
						&& ( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID ) )
					{
						CurrentZoomManager.Zoom_SetZoomMode( EclipseZoomMode.BestFit );
					}
					else
					{
						RibbonForm.SetCheck( eRibbonItemID, true );
					}
					break;
				case EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight:
					if( ( null != CurrentZoomManager ) && ( EclipseZoomMode.FitHeight != CurrentZoomManager.Zoom_GetZoomMode() )
						&& ( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID ) )
					{
						CurrentZoomManager.Zoom_SetZoomMode( EclipseZoomMode.FitHeight );
					}
					else
					{
						RibbonForm.SetCheck( eRibbonItemID, true );
					}
					break;
				case EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth:
					if( ( null != CurrentZoomManager ) && ( EclipseZoomMode.FitWidth != CurrentZoomManager.Zoom_GetZoomMode() )
						&& ( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID ) )
					{
						CurrentZoomManager.Zoom_SetZoomMode( EclipseZoomMode.FitWidth );
					}
					else
					{
						RibbonForm.SetCheck( eRibbonItemID, true );
					}
					break;
				// In the IndexingViewer, clicking the mode that is already active switches back to
				// the previous mode when that was TabbedView or SingleImageView; otherwise the
				// same command is sent again. Example: ViewMode is TwoImages and the last mode was
				// TabbedView, so the click sends TabbedView, which OnCommand may still turn into
				// TwoImagesView.
				case EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages:
					if( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID )
					{
						EclipseViewerCommand eViewerCommand = EclipseViewerCommand.TwoImagesView;

						if( EclipseImageViewModes.TwoImagesView == ViewMode )
						{
							if( EclipseImageViewModes.TabbedView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.TabbedView;
							}
							else if( EclipseImageViewModes.SingleImageView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.SingleImageView;
							}
						}

						OnCommand( eViewerCommand );
					}
					break;
				// Same toggle rule with SingleImageView as the requested mode: a repeated click
				// returns to TwoImagesView or TabbedView, whichever was last.
				case EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage:
					if( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID )
					{
						EclipseViewerCommand eViewerCommand = EclipseViewerCommand.SingleImageView;

						if( EclipseImageViewModes.SingleImageView == ViewMode )
						{

							if( EclipseImageViewModes.TwoImagesView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.TwoImagesView;
							}
							else if( EclipseImageViewModes.TabbedView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.TabbedView;
							}
						}

						OnCommand( eViewerCommand );
					}
					break;
				// Same toggle rule for the tab view button, returning to TwoImagesView or
				// SingleImageView.
				case EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TabView:
					if( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID )
					{
						EclipseViewerCommand eViewerCommand = EclipseViewerCommand.TabbedView;

						if( EclipseImageViewModes.TabbedView == ViewMode )
						{
							if( EclipseImageViewModes.TwoImagesView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.TwoImagesView;
							}
							else if( EclipseImageViewModes.SingleImageView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.SingleImageView;
							}
						}

						OnCommand( eViewerCommand );
					}
					break;
				// These items take no action in this handler.
				case EclipseRibbonItemID.EclipseRibbonItem_ViewMode_Thumbnails:
				case EclipseRibbonItemID.EclipseRibbonItem_View_FullScreenAcquire:
				case EclipseRibbonItemID.EclipseRibbonItem_Zoom_Custom:
					break;
			}
		}

		/// <summary>
		/// ViewerManager_ViewModeChanged
		/// EclipseImageViewersManager 에서 Viewmode가 Change가 되면 이 Event를 받아서 처리한다.
		/// </summary>
		/// <param name="eViewMode"></param>
		public void ViewerManager_ViewModeChanged( EclipseImageViewModes eViewMode )
		{
			// Copies a mode change made inside a viewer manager into ViewMode, which records the
			// previous mode and raises ViewModeChanged to refresh the buttons. No command is sent
			// back to the viewer.
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke( new ViewModeChangedCallback( ViewerManager_ViewModeChanged ), new object[] { eViewMode } );
				return;
			}

			ViewMode = eViewMode;
		}

		/// <summary>
		/// viewerManager_RequestChangeViewMode
		/// EclipseImageViewersManager 에서 ButtonClicked 된  ViewMode가 RequestChangeViewMode가 되면 이 Event를 받아서 처리한다.
		/// </summary>
		/// <param name="eViewMode"></param>
		public void viewerManager_RequestChangeViewMode( EclipseImageViewModes eViewMode )
		{
			// Viewer buttons ask for a mode here instead of switching themselves, so the same
			// toggle rule and the OnCommand path apply as for ribbon clicks.
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke( new ViewModeChangedCallback( viewerManager_RequestChangeViewMode ), new object[] { eViewMode } );
				return;
			}

			// Check the current image viewer is indexing viewr?? or not.
			if( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID )
			{
				// Only TwoImagesView and TabbedView requests are acted on. SingleImageView and any
				// other mode fall to default and are ignored, as are requests made outside the
				// IndexingViewer.
				EclipseViewerCommand eViewerCommand = EclipseViewerCommand.TwoImagesView;
				switch( eViewMode )
				{
					case EclipseImageViewModes.TwoImagesView:
						eViewerCommand = EclipseViewerCommand.TwoImagesView;
						if( EclipseImageViewModes.TwoImagesView == ViewMode )
						{
							if( EclipseImageViewModes.TabbedView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.TabbedView;
							}
							else if( EclipseImageViewModes.SingleImageView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.SingleImageView;
							}
						}

						OnCommand( eViewerCommand );

						break;
					case EclipseImageViewModes.TabbedView:
						eViewerCommand = EclipseViewerCommand.TabbedView;
						if( EclipseImageViewModes.TabbedView == ViewMode )
						{
							if( EclipseImageViewModes.TwoImagesView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.TwoImagesView;
							}
							else if( EclipseImageViewModes.SingleImageView == m_lastViewMode )
							{
								eViewerCommand = EclipseViewerCommand.SingleImageView;
							}
						}

						OnCommand( eViewerCommand );
						break;
					default:
						break;
				}
			} // end if( EclipseImageViewerID.IndexingViewer == ViewersManager.CurrentImageViewerID )
		}

        public void ViewerManager_PageDblClickEvent( object sender, PageDblClickEventArgs e )
        {
            if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
            {
                StatusBarUI.RibbonForm.GetMainForm().Invoke(
                    new EventHandler<PageDblClickEventArgs>( ViewerManager_PageDblClickEvent ), new object[] { sender, e } );
                return;
            }

            // The current page changes only when no document or page is current or the clicked
            // numbers differ, so double-clicking the page already selected makes no call.
            if( JobsManager.CurrentDocument == null || JobsManager.CurrentPage == null ||
                ( JobsManager.CurrentDocument.Number != e.m_nDocumentNumber ) ||
                ( JobsManager.CurrentPage.Number != e.m_nPageNumber ) )
            {
                JobsManager.SetCurrentPage( new PageID( e.m_nDocumentNumber, e.m_nPageNumber ) );
            }
        }

		/// <summary>
		/// Runs on every ViewMode set, so the mode and zoom buttons follow each mode change.
		/// </summary>
		private void StatusBarManager_ViewModeChanged( object sender, ViewModeChangedEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<ViewModeChangedEventArgs>( StatusBarManager_ViewModeChanged ), new object[] { sender, e } );
				return;
			}

			UpdateUI_ViewModeButtons();
		}

		/// <summary>
		/// Uses BeginInvoke rather than Invoke, so the connection's thread posts the status text
		/// and continues without waiting for the UI thread.
		/// </summary>
		private void Connection_StatusChanged( object sender, StatusChangedEventArgs e )
		{
			if( RibbonForm.GetMainForm().InvokeRequired )
			{
				RibbonForm.GetMainForm().BeginInvoke(
					new EventHandler<StatusChangedEventArgs>( Connection_StatusChanged ), new object[] { sender, e } );
				return;
			}

			StatusBarUI.UpdateUI_SetOperationText( e.StatusMessage );
		}

		private void EScanSettingsManager_CurrentScanSettingsChanged( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( EScanSettingsManager_CurrentScanSettingsChanged ), new object[] { sender, e } );
				return;
			}

			// Settings can change while the application is still starting; the scanner name is
			// shown only after initialisation has finished.
			if( EclipseToolsManager.ApplicationInitStatus != InitStatus.Initialized )
			{
				return;
			}

			UpdateUI_ActiveScannerName();
		}
		#endregion

		#region jobsManager events
		/// <summary>
		/// Refreshes everything that depends on the job: it clears the operation text, shows or
		/// hides viewers, and updates counters, zoom and scanner name. Viewer and mode buttons are
		/// reset here only when no job is current.
		/// </summary>
		void jobsManager_CurrentJobChanged( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( jobsManager_CurrentJobChanged ), new object[] { sender, e } );
				return;
			}

			StatusBarUI.UpdateUI_SetOperationText( string.Empty );

			UpdateUI_Viewer();
			if( JobsManager.CurrentJob == null )
			{
				UpdateUI_ViewerButtons( ViewersManager.CurrentImageViewerID, ViewMode );

				UpdateUI_ViewModeButtons();
			}

			UpdateUI_Counters();

			Zoom_UpdateUI();

			UpdateUI_ActiveScannerName();
		}

		/// <summary>
		/// The second argument tells StatusBarUI whether a job is open.
		/// </summary>
		void UpdateUI_ActiveScannerName()
		{
			StatusBarUI.UpdateUI_ActiveScannerName( EclipseScanManager.CurrentScannerName,
					JobsManager.CurrentJob != null );
		}

		/// <summary>
		/// A new batch ends any running progress and resets its percentage and task ID, leaving the
		/// pause reason as it was. Counters are then reloaded from the batch.
		/// </summary>
		void jobsManager_CurrentBatchChanged( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( jobsManager_CurrentBatchChanged ), new object[] { sender, e } );
				return;
			}

			StatusBarUI.UpdateUI_SetOperationText( Resources.LoadedBatch );
			StatusBarUI.Progress_End();

			StatusBarUI.TaskProgressPercent = 0;
			TaskProgressID = TaskProgressID.None;
 
			UpdateUI_Counters();
		}

		/// <summary>
		/// In indexing mode, moving to another index field brings the IndexingViewer forward when a
		/// different viewer is showing.
		/// </summary>
		void jobsManager_CurrentIndexFieldChanged( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( jobsManager_CurrentIndexFieldChanged ), new object[] { sender, e } );
				return;
			}

			if( ( EclipseWorkingMode.IndexingMode == ViewersManager.WorkingMode )
				&& ( EclipseImageViewerID.IndexingViewer != ViewersManager.CurrentImageViewerID ) )
			{
				ViewersManager.SetCurrentImageViewer( EclipseImageViewerID.IndexingViewer );
			}
		}

		/// <summary>
		/// Posts the scan-started text through TaskEvents, which comes back to
		/// TaskEvents_TaskProgress. It then focuses the current viewer and disables every viewer in
		/// the list until UpdateUI_OnScanCompleted enables them again.
		/// </summary>
		void UpdateUI_OnScanStarted()
		{
			TaskProgressEventArgs args = new TaskProgressEventArgs();
			args.Text = Resources.StatusBar_OnScanStarted;
			TaskEvents.FireTaskProgressEvent( this, args );

			UpdateUI_SetFocusToCurrentViewer();

			foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
			{
				viewerManager.DisableView();
			}
		}

		void jobsManager_BatchDocumentCountChanged( object sender, BatchDocumentCountChangedEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<BatchDocumentCountChangedEventArgs>( jobsManager_BatchDocumentCountChanged ), new object[] { sender, e } );
				return;
			}

			StatusBarUI.UpdateUI_SetDocumentCount( e.DocumentCount );
		}

		void jobsManager_BatchPageCountChanged( object sender, BatchPageCountChangedEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<BatchPageCountChangedEventArgs>( jobsManager_BatchPageCountChanged ), new object[] { sender, e } );
				return;
			}

			StatusBarUI.UpdateUI_SetBatchPageCount( e.PageCount );
		}

		/// <summary>
		/// Runs for each performance report during a scan. Nothing is counted unless the current
		/// batch and its Performance object both exist.
		/// </summary>
		void EclipseScanManager_PerformanceUpdated( object sender, PerformanceUpdatedEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<PerformanceUpdatedEventArgs>( EclipseScanManager_PerformanceUpdated ), new object[] { sender, e } );
				return;
			}

			if( null == e.ScanPerformance )
			{
				return;
			}
			

			DiskBatch diskBatch = JobsManager.CurrentBatch;
			if( null != diskBatch )
			{
				// Only update the performance if it is a disk batch.
				if( ( null != diskBatch.Performance ) && ( null != e.ScanPerformance ) )
				{
					// The sheet count is stored even while the resolved state suppresses the
					// message, so the completion text still gets the latest number.
					ScannedSheetCount = e.ScanPerformance.SheetCount;

					// Should no update if the resolved case occurs
					if( !m_bAutoResolvedOccurred )
					{
						TaskProgressEventArgs args = new TaskProgressEventArgs();
						// Example: a SheetCount of 1 picks the singular resource, and 7 picks the
						// plural one formatted with 7.
						args.Text = string.Format( ( ( 1 == e.ScanPerformance.SheetCount ) ? Resources.StatusBar_Scanning_Singular: Resources.StatusBar_Scanning_Plural ), e.ScanPerformance.SheetCount );
						TaskEvents.FireTaskProgressEvent( this, args );
					}
				}
				
			}

		}
		#endregion

		#region eclipse's scan mgr events
		/// <summary>
		/// Turns scanner status into progress tracking and status text. Reserving a scanner is
		/// tracked as a task: Initializing starts or resumes it, SelectingScanner pauses it for the
		/// selection dialog, and ScannerReserved resumes or stops it, while cancellation or a
		/// failed open stops it. Text changes go out as TaskEvents and come back through the task
		/// handlers.
		/// </summary>
		void EclipseScanManager_ScanStatusChanged( object sender, ScanStatusChangedEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<ScanStatusChangedEventArgs>( EclipseScanManager_ScanStatusChanged ), new object[] { sender, e } );
				return;
			}

			switch( e.Mode )
			{
				// Saves the current operation text so ScanPaused can restore it. Only the
				// FolderScan scanner, when set to wait for files, shows the waiting text and
				// balloon; other scanners only save the text and suppress scanning counts.
				case EclipseScanStatus.EclipseScanStatus_ScanResolved:
					m_bAutoResolvedOccurred = true;
					sSavedMessage = StatusBarUI.GetText( EclipseRibbonItemID.EclipseRibbonItem_Status_Operation );
					if ( EclipseScanManager.CurrentScannerName == "FolderScan" && EclipseScanManager.ScanManager.FolderScan.WaitForFiles )
					{
						StatusBarUI.UpdateUI_SetOperationText( Resources.StatusBar_WaitingForFiles );
						StatusBarUI.RibbonForm.ShowBalloonEx( Resources.StatusBar_WaitingForFiles, ToolTipLocation.TopRight, PlaceID.PC_0 );
					}					
					break;

				// Ends the resolved state. The text is restored and the balloon hidden only if
				// ScanResolved saved something, and the saved text is then cleared so a second
				// pause does nothing.
				case EclipseScanStatus.EclipseScanStatus_ScanPaused:
					m_bAutoResolvedOccurred = false;
					if ( sSavedMessage != null )
					{
						StatusBarUI.UpdateUI_SetOperationText( sSavedMessage );
						StatusBarUI.RibbonForm.HideBalloonEx();
						sSavedMessage = null;	
					}
					break;
						
					case EclipseScanStatus.EclipseScanStatus_SelectingScanner:
					TaskProgress_Pause( TaskProgressPauseReasonID.SelectScannerDialogDisplay );

					// Declared in this section, but switch sections share one scope, so later
					// sections assign and reuse args; taskDoneEventArgs below works the same way.
					TaskProgressEventArgs args = new TaskProgressEventArgs();
					args.Text = Resources.StatusBar_SelectingScanner;
					TaskEvents.FireTaskProgressEvent( this, args );

					break;

				// Stops reservation progress only when that is the task being tracked, then
				// signals an operation as done, which clears the operation text.
				case EclipseScanStatus.EclipseScanStatus_SelectScannerCancel:
					if( TaskProgressID == TaskProgressID.ReservingScanner )
					{
						TaskProgress_Stop();
					}

					TaskDoneEventArgs taskDoneEventArgs;
					taskDoneEventArgs = new TaskDoneEventArgs( TaskDoneEventArgs.eTaskType.Operation );
					TaskEvents.FireTaskDoneEvent( this, taskDoneEventArgs );
					break;

				// Handled like a completed scan: task done, then the completion message and
				// re-enabled viewers.
				case EclipseScanStatus.EclipseScanStatus_ScanFolderInaccurate:
					taskDoneEventArgs = new TaskDoneEventArgs( TaskDoneEventArgs.eTaskType.Operation );
					TaskEvents.FireTaskDoneEvent( this, taskDoneEventArgs );
					UpdateUI_OnScanCompleted();
					break;

				// Example: the first Initializing with no task starts ReservingScanner, and after
				// SelectingScanner has paused it the next Initializing resumes it. Any other
				// tracked task is left alone, and the finding-scanner text is posted in every
				// case.
				case EclipseScanStatus.EclipseScanStatus_Initializing:
					if( TaskProgressID.None == TaskProgressID )
					{
						TaskProgress_Start( TaskProgressID.ReservingScanner );
					}
					else if( TaskProgressID == TaskProgressID.ReservingScanner )
					{
						TaskProgress_Resume();
					}

					args = new TaskProgressEventArgs();
					args.Text = Resources.StatusBar_FindingScanner;
					TaskEvents.FireTaskProgressEvent( this, args );

					break;

				// Posts a progress event whose Text is left unset; the progress handler writes
				// whatever that property holds to the operation text.
				case EclipseScanStatus.EclipseScanStatus_Ready:
					args = new TaskProgressEventArgs();
					TaskEvents.FireTaskProgressEvent( this, args );

					break;

				// Acts only when the reservation was paused for the selection dialog. A reserved
				// name that differs from the one in the event resumes the progress, and a matching
				// one stops it.
				case EclipseScanStatus.EclipseScanStatus_ScannerReserved:
					if( ( TaskProgressID == TaskProgressID.ReservingScanner ) && ( TaskProgressPauseReasonID.SelectScannerDialogDisplay == TaskProgressPauseReasonID ) )
					{
						if( EclipseScanManager.ReservedScannerName != e.ScannerName )
						{
							TaskProgress_Resume();
						}
						else
						{
							TaskProgress_Stop();
						}
					}

					args = new TaskProgressEventArgs();
					TaskEvents.FireTaskProgressEvent( this, args );
	
					break;

				// A failed open ends reservation tracking and blanks the operation text.
				case EclipseScanStatus.EclipseScanStatus_ScannerFailOpen:
					if( TaskProgressID == TaskProgressID.ReservingScanner )
					{
						TaskProgress_Stop();
					}
					args = new TaskProgressEventArgs();
					args.Text = string.Empty;
					TaskEvents.FireTaskProgressEvent( this, args );
					break;

				// Cancelling stops reservation tracking when it is active and signals the
				// operation as done.
				case EclipseScanStatus.EclipseScanStatus_ScanCancel:
					if( TaskProgressID == TaskProgressID.ReservingScanner )
					{
						TaskProgress_Stop();
					}

					taskDoneEventArgs = new TaskDoneEventArgs( TaskDoneEventArgs.eTaskType.Operation );
					TaskEvents.FireTaskDoneEvent( this, taskDoneEventArgs );
					break;

				case EclipseScanStatus.EclipseScanStatus_ScanStarted:
					UpdateUI_OnScanStarted();
					break;

				// Task done first clears the text, then the completion message overwrites it, so
				// the message is what remains shown.
				case EclipseScanStatus.EclipseScanStatus_ScanCompleted:
					taskDoneEventArgs = new TaskDoneEventArgs( TaskDoneEventArgs.eTaskType.Operation );
					TaskEvents.FireTaskDoneEvent( this, taskDoneEventArgs );
					UpdateUI_OnScanCompleted();
					break;

				// The scanner name from the event fills the reserving-scanner message.
				case EclipseScanStatus.EclipseScanStatus_InitializingScanner:
					args = new TaskProgressEventArgs();
					args.Text = string.Format( Resources.StatusBar_ReservingScanner, e.ScannerName );
					TaskEvents.FireTaskProgressEvent( this, args );

					break;

				// Blanks the operation text; the sheet-count message comes from
				// EclipseScanManager_PerformanceUpdated.
				case EclipseScanStatus.EclipseScanStatus_Scanning:
					args = new TaskProgressEventArgs();
					args.Text = string.Empty;
					TaskEvents.FireTaskProgressEvent( this, args );

					break;

				// These states change nothing on the status bar.
				case EclipseScanStatus.EclipseScanStatus_ScanSelecting:
				case EclipseScanStatus.EclipseScanStatus_ScanFinding:
				case EclipseScanStatus.EclipseScanStatus_ScanDone:
				default:
					break;
			}
		}
		#endregion

		#region combox events
		/// <summary>
		/// Ignored when no working mode is set, no job is open, start-up has not finished, or no
		/// arguments arrive. The current working mode is read from the shared viewers manager,
		/// while the new mode comes from the event.
		/// </summary>
		void ViewersManager_WorkingModeChanged( object sender, EclipseWorkingModeChangedEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<EclipseWorkingModeChangedEventArgs>( ViewersManager_WorkingModeChanged ), new object[] { sender, e } );
				return;
			}

			EclipseViewersManager viewersManager = EclipseViewersManager.GetInstance();
			if( ( EclipseWorkingMode.None == viewersManager.WorkingMode )
				|| ( null == JobsManager.CurrentJob ) )
			{
				return;
			}

			if( EclipseToolsManager.ApplicationInitStatus != InitStatus.Initialized )
			{
				return;
			}

			if( null == e )
			{
				return;
			}


			// TabbedView is kept only in indexing mode. Leaving that mode switches to
			// TwoImagesView through OnCommand, which also forwards the command to the current
			// viewer manager.
			if( ( EclipseImageViewModes.TabbedView == ViewMode )
				&& ( EclipseWorkingMode.IndexingMode != e.WorkingMode ) )
			{
				OnCommand( EclipseViewerCommand.TwoImagesView );
			}
		}

		/// <summary>
		/// Caches the manager of the new viewer, then refreshes viewers, viewer buttons, mode
		/// buttons and zoom controls in that order, so the zoom controls read from the new manager.
		/// </summary>
		void ViewersManager_ImageViewerChanged( object sender, EclipseImageViewerChangedEventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler<EclipseImageViewerChangedEventArgs>( ViewersManager_ImageViewerChanged ), new object[] { sender, e } );
				return;
			}

			if( EclipseToolsManager.ApplicationInitStatus != InitStatus.Initialized )
			{
				return;
			}


			if( null == e )
			{
				return;
			}
            EclipseImageViewerID imageViewerID = e.ImageViewerID;
            // TabbedViewer is looked up as OriginalViewer; GetImageViewersManager treats the two
            // IDs as the same either way.
            if( EclipseImageViewerID.TabbedViewer == imageViewerID )
            {
                imageViewerID = EclipseImageViewerID.OriginalViewer;
            }

			// Gey the ViewerManager of current viewer.
			CurrentViewerManager = GetImageViewersManager( imageViewerID ); 

			UpdateUI_Viewer();
			// EnableThumbnailMode from the event gates the OriginalViewer and ProcessedViewer
			// buttons; the job-change path passes true instead.
			UpdateUI_ViewerButtons( ViewersManager.CurrentImageViewerID, e.EnableThumbnailMode, ViewMode );
			UpdateUI_ViewModeButtons();
			Zoom_UpdateUI();

		}
		#endregion

		#region private helper

		/// <summary>
		/// Example: a ScannedSheetCount of 1 uses the singular message, while 0 or 12 use the
		/// plural one. Views disabled at scan start are enabled again, and focus returns to the
		/// current viewer.
		/// </summary>
		void UpdateUI_OnScanCompleted()
		{
			StatusBarUI.UpdateUI_SetOperationText(
				string.Format( ( ( 1 == ScannedSheetCount ) ? Resources.StatusBar_ScanCompleted_Singular: Resources.StatusBar_ScanCompleted_Plural ), ScannedSheetCount ) );

			foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
			{
				viewerManager.EnableView();
			}

			UpdateUI_SetFocusToCurrentViewer();
		}

		/// <summary>
		/// With a job or batch open, TabbedViewer and OriginalViewer share one manager: every other
		/// manager is hidden, and that manager is shown in packed layout only for TabbedViewer. For
		/// any other current viewer, only its own manager is shown, docked to fill, and the rest
		/// are hidden. With neither a job nor a batch, every viewer is hidden.
		/// </summary>
		void UpdateUI_Viewer()
		{
			if( JobsManager.CurrentJob != null || JobsManager.CurrentBatch != null )
			{
                if( ( ViewersManager.CurrentImageViewerID == EclipseImageViewerID.TabbedViewer ) ||
                    ( ViewersManager.CurrentImageViewerID == EclipseImageViewerID.OriginalViewer ) )
				{
					foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
					{
                        if( ( viewerManager.ImageViewerID != EclipseImageViewerID.TabbedViewer ) &&
                            ( viewerManager.ImageViewerID != EclipseImageViewerID.OriginalViewer ) )
						{
							viewerManager.HideView();
						}
					}

                    bool bPackedLayout = ViewersManager.CurrentImageViewerID == EclipseImageViewerID.TabbedViewer;

                    GetImageViewersManager(EclipseImageViewerID.OriginalViewer).ShowPackedLayout(bPackedLayout);
                    GetImageViewersManager(EclipseImageViewerID.OriginalViewer).ShowView();
				}
				else
				{
					foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
					{
						if( viewerManager.ImageViewerID == ViewersManager.CurrentImageViewerID )
						{
							viewerManager.ImageViewerUI.Dock = DockStyle.Fill;
							viewerManager.ShowView();
						}
						else
						{
							viewerManager.HideView();
						}
					}

				}
			}
			else
			{
				foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
				{
					viewerManager.HideView();
				}
			}
		}

		delegate void SetFocusToCurrentViewerCallback();

		/// <summary>
		/// Returns quietly when no manager matches the current viewer. Off the UI thread, it
		/// re-invokes itself through the viewer control's own Invoke. Focus is tried only when the
		/// control can take it, and the result is not used.
		/// </summary>
		internal void UpdateUI_SetFocusToCurrentViewer()
		{
			EclipseImageViewersManager viewerManager = GetImageViewersManager( ViewersManager.CurrentImageViewerID );
			if( viewerManager == null )
			{
				return;
			}

			if( viewerManager.ImageViewerUI.InvokeRequired )
			{
				SetFocusToCurrentViewerCallback d = new SetFocusToCurrentViewerCallback( UpdateUI_SetFocusToCurrentViewer );
				viewerManager.ImageViewerUI.Invoke( d );
				return;
			}

			if( viewerManager.ImageViewerUI.CanFocus )
			{
				bool bResult = viewerManager.ImageViewerUI.Focus();
			}
		}

		/// <summary>
		/// Overload for callers that have no thumbnail flag; it treats the modes as allowed.
		/// </summary>
		private void UpdateUI_ViewerButtons( EclipseImageViewerID imageViewerID, EclipseImageViewModes imageViewModes )
		{
			UpdateUI_ViewerButtons( imageViewerID, true, imageViewModes );
		}

		/// <summary>
		/// The OriginalViewer and ProcessedViewer buttons are enabled when a job is open and the
		/// caller allows them, or whenever app settings hide the Document ribbon page. IndexingView
		/// needs a job, and FullScreenAcquire is always disabled here. Check states are then set
		/// for the viewer and the mode.
		/// </summary>
		private void UpdateUI_ViewerButtons( EclipseImageViewerID imageViewerID, bool enableTVModes, EclipseImageViewModes imageViewModes )
		{
			bool hasJob = JobsManager.CurrentJob != null;
			bool isEnableTVModes = enableTVModes;

			StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer, ( hasJob && isEnableTVModes ) || !AppSettingsManager.GetInstance().GetRibbonPageVisible( EclipseRibbonTabID.Document ) );
			StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer, ( hasJob && isEnableTVModes ) || !AppSettingsManager.GetInstance().GetRibbonPageVisible( EclipseRibbonTabID.Document ) );
			StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView, hasJob );
		    StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_View_FullScreenAcquire, false );
		    UpdateUI_ViewerButtonCheckState( imageViewerID );
		    UpdateUI_ViewButtonCheckState( imageViewModes );
		}

		/// <summary>
		/// Starts with the mode and zoom buttons hidden and shows them only for the IndexingViewer
		/// with a job open. OriginalViewer and TabbedViewer disable the tab view and zoom scale
		/// items, IndexingViewer enables them, and any other viewer leaves them unchanged.
		/// </summary>
		private void UpdateUI_ViewModeButtons()
		{
			bool hasJob = ( JobsManager.CurrentJob != null );
		    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages, false );
		    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage, false );
		    StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_Thumbnails, false );
		    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom, false );
		    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_BestFit, false );
		    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight, false );
		    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth, false );

			switch( ViewersManager.CurrentImageViewerID )
			{
				case EclipseImageViewerID.OriginalViewer:
				case EclipseImageViewerID.TabbedViewer:
					StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_Thumbnails, hasJob );

					StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_Thumbnails, false );

				    StatusBarUI.RibbonForm.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TabView, false );
				    StatusBarUI.RibbonForm.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_Zoom_Scale, false );
					break;
				case EclipseImageViewerID.IndexingViewer:
					StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_Thumbnails, hasJob );

					StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_Thumbnails, false );
				    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages, hasJob );
				    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage, hasJob );
				    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom, hasJob );
				    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_BestFit, hasJob );
				    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight, hasJob );
				    StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth, hasJob );

				    StatusBarUI.RibbonForm.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TabView, true );
				    StatusBarUI.RibbonForm.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_Zoom_Scale, true );

					break;
			}

			UpdateUI_ViewButtonCheckState( ViewMode );
		}

		/// <summary>
		/// Clears all four viewer buttons, then checks the one paired with the viewer: TabbedViewer
		/// checks OriginalViewer, and OriginalViewer checks ProcessedViewer. Any other ID leaves
		/// all four unchecked. The flag is cleared in finally, so a failure cannot leave clicks
		/// ignored.
		/// </summary>
		protected void UpdateUI_ViewerButtonCheckState( EclipseImageViewerID viewerMode )
		{
			try
			{
				FlagIgnoreButtonClickEvent = true;
				StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer, false );
				StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer, false );
				StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView, false );
				StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_View_FullScreenAcquire, false );

				switch( viewerMode )
				{
					case EclipseImageViewerID.TabbedViewer:
						StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer, true );
						break;
					case EclipseImageViewerID.OriginalViewer:
						StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer, true );
						break;
					case EclipseImageViewerID.IndexingViewer:
						StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView, true );
						break;
					default:
						break;
				}
			}
			finally
			{
				FlagIgnoreButtonClickEvent = false;
			}
		}

		/// <summary>
		/// Same pattern for the three mode buttons; a mode outside those three leaves all of them
		/// unchecked.
		/// </summary>
		protected void UpdateUI_ViewButtonCheckState( EclipseImageViewModes viewMode )
		{
			try
			{
				FlagIgnoreButtonClickEvent = true;

				StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages, false );
				StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage, false );
				StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TabView, false );

				switch( viewMode )
				{
					case EclipseImageViewModes.TwoImagesView:
						StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages, true );
						break;
					case EclipseImageViewModes.SingleImageView:
						StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage, true );
						break;
					case EclipseImageViewModes.TabbedView:
						StatusBarUI.SetCheck( EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TabView, true );
						break;
					default:
						break;
				}
			}
			finally
			{
				FlagIgnoreButtonClickEvent = false;
			}
		}

		/// <summary>
		/// With a batch, the document and page counts are pushed from it. The vector file count
		/// stays hidden in both cases, and without a batch all three counters are hidden.
		/// </summary>
		private void UpdateUI_Counters()
		{
			if( JobsManager.CurrentBatch != null )
			{
				StatusBarUI.UpdateUI_SetDocumentCount( JobsManager.CurrentBatch.DocumentCount );
				StatusBarUI.UpdateUI_SetBatchPageCount( JobsManager.CurrentBatch.PageCount );
				StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_VectorFilesCount, false );
			}
			else
			{
				StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_DocumentCount, false );
				StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_PageCount, false );
				StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_VectorFilesCount, false );
			}

		}
		#endregion

		#region public helper

		/// <summary>
		/// GetImageViewersManager get the EclipseImageViewersManager assigned the EclipseImageViewerID
		/// </summary>
		/// <param name="viewerID"></param>
		/// <returns></returns>
		public EclipseImageViewersManager GetImageViewersManager( EclipseImageViewerID viewerID )
		{
			// Linear search that returns the first match. OriginalViewer and TabbedViewer match
			// each other, so whichever of the two comes first in the list answers for both.
			// Returns null when nothing matches, and needs ViewerManagerList set by Initialize,
			// since a null list would throw here.
			foreach( EclipseImageViewersManager viewerManager in ViewerManagerList )
			{
				if( viewerManager.ImageViewerID == viewerID ||
					( viewerManager.ImageViewerID == EclipseImageViewerID.OriginalViewer && viewerID == EclipseImageViewerID.TabbedViewer ||
					viewerManager.ImageViewerID == EclipseImageViewerID.TabbedViewer && viewerID == EclipseImageViewerID.OriginalViewer ) )
				{
					return viewerManager;
				}
			}
			return null;
		}

		/// <summary>
		/// TabbedView becomes TwoImagesView when the ScriptManager ribbon group is hidden. ViewMode
		/// is set before the command reaches the viewer manager, so ViewModeChanged fires first.
		/// Commands other than the three modes leave ViewMode unchanged but are still forwarded.
		/// </summary>
		private void OnCommand(EclipseViewerCommand eViewerCommand)
		{
			if( EclipseViewerCommand.TabbedView == eViewerCommand )
			{
				// Check the tabbed view mode visibility.
				bool bTabbedViewModeVisibility = AppSettingsManager.GetInstance().GetRibbonPageGroupVisible( EclipseRibbonTabGroupID.EclipseRibbonTabGroup_ScriptManager );
				if( !bTabbedViewModeVisibility )
				{
					eViewerCommand = EclipseViewerCommand.TwoImagesView;
				}
			}
			// Change viewer
			switch( eViewerCommand )
			{
				case EclipseViewerCommand.TwoImagesView:
					ViewMode = EclipseImageViewModes.TwoImagesView;
					break;
				case EclipseViewerCommand.SingleImageView:
					ViewMode = EclipseImageViewModes.SingleImageView;
					break;
				case EclipseViewerCommand.TabbedView:
					ViewMode = EclipseImageViewModes.TabbedView;
					break;
			}

			// OnCommand CurrentViewerManager
            if( null != CurrentViewerManager )
			{
			    CurrentViewerManager.OnCommand( eViewerCommand );
			}
		}

		private delegate void OnTimerTickCallback( object obj );

		/// <summary>
		/// Runs on a thread-pool thread for each timer period; BeginInvoke posts the update to the
		/// UI thread without blocking the timer. The same ProgressData object is passed on every
		/// tick, so the value keeps growing by 3. Example: three ticks add 9.
		/// </summary>
		private void OnTimerTick( object obj )
		{
			if (RibbonForm.GetMainForm().InvokeRequired)
			{
				RibbonForm.GetMainForm().BeginInvoke(new OnTimerTickCallback(OnTimerTick), new object[] { obj });
				return;
			}

			ProgressData data = obj as ProgressData;

            data.Progress += 3;
			RibbonForm.SetValue( EclipseRibbonItemID.EclipseRibbonItem_Status_Progress, data.Progress );
		}

		///<summary>
		///LoadSaveProgress_Start
		///</summary>
		internal void LoadSaveProgress_Start( int interval )
		{
			// Shows the bar at 3 and repaints at once so it appears before the first tick. A due
			// time of 0 runs the first tick immediately, then one every interval milliseconds.
			RibbonForm.SetValue(EclipseRibbonItemID.EclipseRibbonItem_Status_Progress, 3);
			StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_Progress, true );
			RibbonForm.GetMainForm().Refresh();

			ProgressData data = new ProgressData();
			TimerCallback callback = new TimerCallback( OnTimerTick );
			timer = new System.Threading.Timer( callback, data, 0, interval );
		}

		///<summary>
		///LoadSaveProgress_Pause
		///</summary>
		internal void LoadSaveProgress_Pause()
		{
			// Disposing stops further ticks but leaves the bar visible at its last value.
			timer?.Dispose();
		}

		///<summary>
		///LoadSaveProgress_End
		///</summary>
		internal void LoadSaveProgress_End()
		{
			// Stops the ticks and hides the bar; the null check lets this run even without a prior
			// start.
			timer?.Dispose();

			StatusBarUI.SetVisible( EclipseRibbonItemID.EclipseRibbonItem_Status_Progress, false );
		}

        /// <summary>
        /// Writes the zoom value straight into the trackbar's bar item, the item whose change
        /// handler forwards values to the zoom manager while IsUpdateUIOnly is false.
        /// </summary>
        public void Test_SetZoomScale( int nZoomScale )
        {
            BarEditItem barEditItem = (BarEditItem)StatusBarUI.GetRibbonItem( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar );
		    barEditItem.EditValue = nZoomScale;
		}

		#region Zoom
		/// <summary>
		/// Raised while code writes zoom values from the zoom manager into the trackbar. The
		/// EditValueChanged handlers then return early instead of sending the same value back as a
		/// zoom command.
		/// </summary>
		private bool m_bUpdateUIOnly = false;

		/// <summary>
		/// IsUpdateUIOnly
		/// </summary>
		private bool IsUpdateUIOnly
		{
			get
			{
				return m_bUpdateUIOnly;
			}
			set
			{
				m_bUpdateUIOnly = value;
			}
		}

		/// <summary>
		/// Zoom_UpdateUI
		/// </summary>
		public void Zoom_UpdateUI()
		{
			// Mode first, then range, then scale, so the scale value is written after the
			// trackbar's minimum and maximum match the current manager.
			Zoom_UpdateUI_ZoomMode();
			Zoom_UpdateZoomScaleRangeUI();
			Zoom_UpdateZoomScaleUIFromZoomManager();
		}

		/// <summary>
		/// Zoom_UpdateUI_ZoomMode
		/// </summary>
		public void Zoom_UpdateUI_ZoomMode()
		{
			// With no zoom manager the mode stays None, which leaves every zoom button unchecked.
			EclipseZoomMode eZoomMode = EclipseZoomMode.None;

			if( ( null != CurrentZoomManager ) && ( CurrentZoomManager is IEclipseZoomManager ) )
			{
				eZoomMode = CurrentZoomManager.Zoom_GetZoomMode();
			}

			Zoom_UpdateUI_ZoomMode( eZoomMode );
		}

		/// <summary>
		/// Zoom_UpdateUI_ZoomMode
		/// </summary>
		/// <param name="zoomMode"></param>
		private void Zoom_UpdateUI_ZoomMode( EclipseZoomMode zoomMode )
		{
			// None or any unlisted mode leaves Custom selected. Custom is not in the array, so all
			// four buttons end unchecked. Example: FitHeight checks only FitHeight.
			EclipseRibbonItemID[] eRibbonItemButton = { EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom,
				EclipseRibbonItemID.EclipseRibbonItem_Zoom_BestFit, EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight,
				EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth };

			EclipseRibbonItemID eScaleRibbonButton = EclipseRibbonItemID.EclipseRibbonItem_Zoom_Custom;
			switch( zoomMode )
			{
				case EclipseZoomMode.ActualZoom:
					eScaleRibbonButton = EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom;
					break;
				case EclipseZoomMode.FitWidth:
					eScaleRibbonButton = EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth;
					break;
				case EclipseZoomMode.BestFit:
					eScaleRibbonButton = EclipseRibbonItemID.EclipseRibbonItem_Zoom_BestFit;
					break;
				case EclipseZoomMode.FitHeight:
					eScaleRibbonButton = EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight;
					break;
				default:
					break;
			}

			foreach( EclipseRibbonItemID eRibbonItemID in eRibbonItemButton )
			{
				bool bCheckButtonChecked = ( eScaleRibbonButton == eRibbonItemID );
				StatusBarUI.SetCheck( eRibbonItemID, bCheckButtonChecked );
			}
		}

		/// <summary>
		/// Zoom_UpdateZoomScaleRangeUI
		/// </summary>
		internal void Zoom_UpdateZoomScaleRangeUI()
		{
			// Without a zoom manager, the trackbar is disabled and reset to a range of 1 to 100 at
			// 50, with steps of 1 and 10. With one, only the minimum and maximum come from the
			// manager. The finally block clears IsUpdateUIOnly even if a call throws.
			IsUpdateUIOnly = true;
			try
			{
				if( null != CurrentZoomManager )
				{
					StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar, true );

					RepositoryItemTrackBar trackBar = StatusBarUI.GetTrackBar( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar );

					int nMinimum = CurrentZoomManager.Zoom_GetMinZoomScale();
					int nMaximum = CurrentZoomManager.Zoom_GetMaxZoomScale();
					trackBar.Minimum = nMinimum;
					trackBar.Maximum = nMaximum;
				}
				else
				{
					StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar, false );

					RepositoryItemTrackBar trackBar = StatusBarUI.GetTrackBar( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar );
					trackBar.Minimum = 1;
					trackBar.Maximum = 100;
					BarEditItem ribbonItem = (BarEditItem)StatusBarUI.GetRibbonItem( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar );
					ribbonItem.EditValue = 50;
					trackBar.SmallChange = 1;
					trackBar.LargeChange = 10;
				}
			}
			finally
			{
				IsUpdateUIOnly = false;
			}
		}

		/// <summary>
		/// Zoom_UpdateZoomScaleUIFromZoomManager
		/// </summary>
		internal void Zoom_UpdateZoomScaleUIFromZoomManager()
		{
			// Writes the manager's scale into the trackbar and its text into the scale edit, and
			// keeps the value as the old scale. Nothing happens without a zoom manager.
			if( null == CurrentZoomManager )
			{
				return;
			}

			IsUpdateUIOnly = true;
			try
			{
				StatusBarUI.SetEnable( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar, true );

				TrackBarZoomScale = CurrentZoomManager.Zoom_GetZoomScale();
                OldTrackBarZoomScale = TrackBarZoomScale;

				string sZoomScale = CurrentZoomManager.Zoom_GetZoomScaleText();
				StatusBarUI.SetText( EclipseRibbonItemID.EclipseRibbonItem_Zoom_ScaleEdit, sZoomScale );
			}
			finally
			{
				IsUpdateUIOnly = false;
			}
		}

		/// <summary>
		/// TrackBarZoomScale
		/// </summary>
		private int TrackBarZoomScale
		{
			// Unboxing to int throws if EditValue is null or holds another type, so the bar item
			// must always hold a boxed int.
			get
			{
				BarEditItem ribbonItem = (BarEditItem)StatusBarUI.GetRibbonItem( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar );
				return (int)ribbonItem.EditValue;
			}
			set
			{
				BarEditItem ribbonItem = (BarEditItem)StatusBarUI.GetRibbonItem( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar );
				ribbonItem.EditValue = value;
			}
		}

		/// <summary>
		/// A value of -1 means not yet read; the first get fills it from the trackbar.
		/// </summary>
		private int m_nOldTrackBarZoomScale = -1;

		/// <summary>
		/// OldTrackBarZoomScale
		/// </summary>
		private int OldTrackBarZoomScale
		{
			get
			{
				if( m_nOldTrackBarZoomScale < 0 )
				{
					m_nOldTrackBarZoomScale = TrackBarZoomScale;
				}
				return m_nOldTrackBarZoomScale;
			}
			set
			{
				m_nOldTrackBarZoomScale = value;
			}
		}

		/// <summary>
		/// SmallChange
		/// </summary>
		private int SmallChange
		{
			// Step size of the zoom trackbar. It is reset to 1 whenever the range is reset without
			// a zoom manager.
			get
			{
				RepositoryItemTrackBar trackBar = StatusBarUI.GetTrackBar( EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar );
				return trackBar.SmallChange;
			}
		}


		/// <summary>
		/// Zoom_TrackBarZoomScale_EditValueChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Zoom_TrackBarZoomScale_EditValueChanged( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( Zoom_TrackBarZoomScale_EditValueChanged ), new object[] { sender, e } );
				return;
			}

			if( IsUpdateUIOnly )
			{
				return;
			}

			// The sender is expected to be the trackbar editor control, and the cast throws
			// otherwise. Its value is copied into the bar item, whose own handler is the one that
			// forwards values to the zoom manager.
			TrackBarZoomScale = ( (TrackBarControl)sender ).Value;
		}

		/// <summary>
		/// Zoom_BarEditItemZoomScale_EditValueChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Zoom_BarEditItemZoomScale_EditValueChanged( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( Zoom_BarEditItemZoomScale_EditValueChanged ), new object[] { sender, e } );
				return;
			}

			if( IsUpdateUIOnly )
			{
				return;
			}

			// Sends the bar item's value to the current zoom manager, and does nothing when there
			// is none.
			Zoom_SetZoomScale(TrackBarZoomScale);
		}

		/// <summary>
		/// Zoom_SetZoomScale
		/// </summary>
		/// <param name="nZoomScale"></param>
		private void Zoom_SetZoomScale( int nZoomScale )
		{
			if( null != CurrentZoomManager )
			{
				CurrentZoomManager.Zoom_SetZoomScale( nZoomScale );
			}
		}


		/// <summary>
		/// Zoom_ZoomManager_RequestUpdateZoomModeUI 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Zoom_ZoomManager_RequestUpdateZoomModeUI( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( Zoom_ZoomManager_RequestUpdateZoomModeUI ), new object[] { sender, e } );
				return;
			}

            // The sender must implement IEclipseZoomManager, or the cast throws. Only a manager
            // whose viewer UI is visible updates the buttons, so hidden viewers cannot overwrite
            // the shown viewer's zoom state. The mode comes from the sender, while the scale is
            // read from CurrentZoomManager.
            IEclipseZoomManager eclipseZoomManager = (IEclipseZoomManager)sender;

			if( sender is EclipseImageViewersManager )
			{
				EclipseImageViewersManager viewerManager = (EclipseImageViewersManager)sender;
				if( viewerManager.ImageViewerUI.Visible )
				{
                    Zoom_UpdateUI_ZoomMode( eclipseZoomManager.Zoom_GetZoomMode() );
					Zoom_UpdateZoomScaleUIFromZoomManager();
				}
			}
		}

		/// <summary>
		/// Zoom_ZoomManager_RequestUpdateZoomScaleUI
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Zoom_ZoomManager_RequestUpdateZoomScaleUI( object sender, EventArgs e )
		{
			if( StatusBarUI.RibbonForm.GetMainForm().InvokeRequired )
			{
				StatusBarUI.RibbonForm.GetMainForm().Invoke(
					new EventHandler( Zoom_ZoomManager_RequestUpdateZoomScaleUI ), new object[] { sender, e } );
				return;
			}

			// Unlike the mode request, there is no visibility check: the scale is always reread
			// from CurrentZoomManager, whichever manager asked.
			Zoom_UpdateZoomScaleUIFromZoomManager();
		}

		#endregion	// Zoom
		#endregion	// public helper
	}
}

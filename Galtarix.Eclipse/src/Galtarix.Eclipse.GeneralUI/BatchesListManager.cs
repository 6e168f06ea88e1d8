using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.VRS.UI.Common.Tools;

using AppMode = Galtarix.Eclipse.EclipseStorage.AppMode;
using ReleaseEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseEventArgs;
using ReleaseProgressEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseProgressEventArgs;
using ReleaseStopEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseStopEventArgs;
using ReleaseCancellingEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseCancellingEventArgs;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Keeps the docked batch list in step with the jobs manager, the release manager and the scan
	/// manager, and turns list clicks, keys and popup menu commands into batch operations. Handlers
	/// raised on other threads re-post themselves to the UI thread before touching the tree. Each
	/// node is also indexed by batch and job name in _batchNodeLookupTable. Row cells are indexed
	/// as 0 state, 1 job, 2 batch name, 3 owner image index, 4 workstation, 5 documents, 6 pages, 7
	/// status text, in the order AddANode appends them.
	/// </summary>
	public class BatchesListManager
	{
		#region Private fields

		/// <summary>
		/// Error code on an EclipseCommonException that sends OpenBatch into the repair, delete or
		/// cancel dialog instead of the plain error message.
		/// </summary>
		private const int InvalidBinaryDataErrorCode = 41;
		/// <summary>
		/// Owner image index that marks a batch as locked. GetOwner passes it for locked batches
		/// outside standalone mode, and IsLocked compares against it.
		/// </summary>
		private const int LockedOwnerImageIndex = 5;

		/// <summary>
		/// Node of the batch being loaded. Set on BatchLoading and cleared on BatchClosing. Filter
		/// suspends the batch when this node becomes hidden or grayed, and the list handlers scroll
		/// it back into view.
		/// </summary>
		private TreeListNode _openedNode;

		private bool m_bIsOpening = false;
		private bool m_CanRename = true;

		/// <summary>
		/// Selection captured on mouse down so that mouse up can tell whether a Ctrl or Shift click
		/// removed the only selected node.
		/// </summary>
		private TreeListMultiSelection m_oOldSelection;
		/// <summary>
		/// Set when the user clicks the focused row of an open batch, so that the next mouse down
		/// is consumed and the click does not reopen the batch.
		/// </summary>
		private bool m_bReselected = false;
		private bool m_bBatchOpenned = false;
		private bool m_bRightClickOnSelected = false;
		/// <summary>
		/// While true, FocusedNodeChanged does not open a batch. Code that moves focus
		/// programmatically saves this flag, sets it and then restores the saved value rather than
		/// clearing it, so nested callers keep their own setting.
		/// </summary>
		private bool m_IsIgnoreOpeningBatch = false;
		/// <summary>
		/// Set by OnBatchCreated. The next list reload then refreshes the auto-hidden panel, and
		/// ReselectBatch clears the flag and arms m_bReselected.
		/// </summary>
		private bool IsBatchCreated = false;

		/// <summary>
		/// Set by keyboard navigation, so that the next focus change restarts the delayed open
		/// timer instead of opening the batch at once.
		/// </summary>
		private bool m_IsKeyUpDownPressed = false;
		private bool m_IsRightClick = false;
		private bool m_IsExecuted = false;
		private string m_oldBatch = string.Empty;
		private string m_CursorBatchName = string.Empty;

		private DockPanel explorerBar;

		/// <summary>
		/// Pages released so far for the batch being released. BatchQueued resets it to zero and
		/// DocumentReleased overwrites it.
		/// </summary>
		private int m_pagesReleased = 0;

		/// <summary>
		/// Store a value of backup for the "ShowAllUsers" flag from the app setting manager.
		/// </summary>
		/// <remarks>
		/// Since the app setting manager will reset this flag to TRUE in Operator role, we must
		/// keep the current of this flag as a backup value. Then use this backup value when closing/exiting the app or switching role.
		/// </remarks>
		private bool _backupOfAllUsers = false;

		/// <summary>
		/// Store a value of backup for the batch filter state from the app setting manager.
		/// </summary>
		/// <remarks>
		/// In Operator, when the UI is initialized, the batch filter must be reset to All State.
		/// But in other, user will choose the favour state, we must keep that state in order to apply it when switching user role.
		/// </remarks>
		private BatchState _backupOfBatchFilterState = BatchState.All;

		/// <summary>
		/// Set when the saved filter state is not offered to the current role. UpdateAppSetting
		/// then writes the backed-up state back, so the forced role default is not persisted.
		/// </summary>
		private bool _lostCurrentState = false;

		/// <summary>
		/// Keyed by GetBatchNodeKey. Every add, rename and removal of a node must update this table
		/// as well, because all lookups by name go through it and never scan the tree.
		/// </summary>
		private Dictionary<string, TreeListNode> _batchNodeLookupTable = new Dictionary<string, TreeListNode>();

		private object m_LookupTableLock = new object();

		private JobsManagement.DiskBatch m_CurentBatch = null;
		private BatchesListUI m_BatchesListUI = null;
		private JobsManagement.JobsManager m_JobsManager = null;
		private AppSettingsManager m_AppSettingsManager = null;
		private LogManager m_LogManager = null;
		private EclipseViewersManager m_ViewersManager = null;
	    private EclipseToolsManager m_EclipseToolsManager = null;
	    private ReleaseManager m_ReleaseManager = null;
		private ShortcutKeysManager m_ShortcutKeysManager = null;
		private EclipseScanManager m_EclipseScanManager = null;
		private ThemesManager m_ThemesManager = null;
		/// <summary>
		/// Guards the tree and the flags above. Every handler runs on the UI thread after
		/// marshaling, so the lock mainly serializes re-entrant calls. Nested takes by the same
		/// thread are allowed because C# locks are reentrant.
		/// </summary>
		private object m_Batches_ListLock = new object();

		/// <summary>
		/// Captured once per process. Used in OnBatchCreated to decide whether a new batch was made
		/// here by this user.
		/// </summary>
		private static readonly string currentUserName = Utilities.GetFullUserName();
		private static readonly string currentWorkstation = Utilities.GetStationID();

		#endregion

		#region Public constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public BatchesListManager()
			: base()
		{
		}

		#endregion

		#region Public method

        #region Public Fields/Properties

		/// <summary>
		/// Process-wide instance returned by GetInstance. It is created lazily, with no locking.
		/// </summary>
		private static BatchesListManager m_BatchesListManager = null;

		public event EventHandler BatchesListFiltered;
		private void OnBatchesListFiltered() {
			if (BatchesListFiltered != null) {
				BatchesListFiltered(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets the batches list view
		/// </summary>
		public TreeList Batches_List
		{
			get
			{
				lock (m_Batches_ListLock)
				{
					// Cells are read from the tree owned by the UI control. Initialize must run
					// before this property is used.
					return this.m_BatchesListUI.d_Batches_List;
				}
			}
		}

		/// <summary>
		/// Gets whether there is a next batch to open
		/// </summary>
		public bool HasNextBatch
		{
			get
			{
				return FindNextBatch() != null;
			}
		}
		
		/// <summary>
		/// Retrieves the batch that is currently selected
		/// </summary>
		public BatchHeader FocusedBatch
		{
			get
			{
				lock (m_Batches_ListLock)
				{
					// The Tag holds a clone of the header, so the rename below changes only the
					// list's copy.
					BatchHeader oBatch = (Batches_List.FocusedNode == null || Batches_List.FocusedNode.Tag == null) ? null : Batches_List.FocusedNode.Tag as BatchHeader;
					if (oBatch != null)
					{
						// A batch name edited in place in the batch name cell is copied into the returned
						// header, so callers see the name as shown in the list.
						if (Batches_List.FocusedNode.Focused)
						{
							string batchName = Batches_List.FocusedNode[(int)ColumnID.BatchName] as string;
							if (batchName != oBatch.BatchName)
							{
								oBatch.BatchName = batchName;
							}
						}
					}
					return oBatch;
				}
			}
		}

		/// <summary>
		/// Does BatchesListU-I contain the mouse input focus
		/// </summary>
		public bool ContainsFocus
		{
			get
			{
				return m_BatchesListUI.ContainsFocus;
			}
		}

        #endregion

        #region Public Methods
		/// <summary>
		/// Create and Get instance of BatchesListManager class.
		/// </summary>
		/// <returns></returns>
		[Obsolete("CreateInstance() is now obsoleted.")]
		public static BatchesListManager CreateInstance()
		{
			// Same lazy creation as GetInstance, and it shares the same field.
			if (m_BatchesListManager == null)
			{
				m_BatchesListManager = new BatchesListManager();
			}
			return m_BatchesListManager;
		}

		/// <summary>
		/// Get instance of BatchesListManager class
		/// </summary>
		/// <returns></returns>
		public static BatchesListManager GetInstance()
		{
			if (m_BatchesListManager == null)
			{
				m_BatchesListManager = new BatchesListManager();
			}

			return m_BatchesListManager;
		}

		/// <summary>
		/// Initialize BatchesListManager.
		/// </summary>
		/// <param name="batchesListUI"></param>
		/// <param name="appSettingsManager"></param>
		/// <param name="jobsManager"></param>
		/// <param name="eclipseToolsManager"></param>
		/// <param name="eclipseScanManager"></param>
		/// <param name="logManager"></param>
		/// <param name="releaseManager"></param>
		/// <param name="shortcutKeysManager"></param>
		/// <param name="viewersManager"></param>
		/// <param name="themesManager"></param>
		public void Initialize(BatchesListUI batchesListUI, AppSettingsManager appSettingsManager, JobsManager jobsManager, EclipseToolsManager eclipseToolsManager, EclipseScanManager eclipseScanManager, LogManager logManager, ReleaseManager releaseManager, ShortcutKeysManager shortcutKeysManager, EclipseViewersManager viewersManager, ThemesManager themesManager)
		{
			// All managers must be stored before any event is hooked, because the handlers
			// dereference them.
			m_BatchesListUI = batchesListUI;
			m_AppSettingsManager = appSettingsManager;
			m_JobsManager = jobsManager;
			m_EclipseToolsManager = eclipseToolsManager;
			m_EclipseScanManager = eclipseScanManager;
			m_LogManager = logManager;
			m_ReleaseManager = releaseManager;
			m_ShortcutKeysManager = shortcutKeysManager;
			m_ViewersManager = viewersManager;
			m_ThemesManager = themesManager;

			// Initialize the Popup Menu
			InitializePopupMenu();

			// Hooking the event handler method for keyboard actions
			this.m_BatchesListUI.KeyboardActionRequested += new EventHandler<KeyboardActionEventArgs>(BatchesListUI_KeyboardActionRequested);

			// Timer for the delayed opening of a batch
			this.m_BatchesListUI.timerOpenBatchRequest.Interval = AppSettingsManager.OpenBatchRequestTimer;
			// The delayed open lets the user hold an arrow key without every row being opened.
			// Each focus change from the keyboard restarts this timer, and only its tick opens the
			// batch.
			this.m_BatchesListUI.timerOpenBatchRequest.Tick += new EventHandler(timerOpenBatchRequest_Tick);
			this.m_BatchesListUI.Enter += new EventHandler(BatchesListUI_Enter);
			this.m_BatchesListUI.popupListBatchMenu.CloseUp += new EventHandler(popupListBatchMenu_CloseUp);
			this.m_BatchesListUI.StateFilterChanged += new EventHandler<StateFilterEventArgs>(BatchesListUI_StateFilterChanged);

			// Can be null. SetCollapsed and SetVisible check for it, but UpdateAppSetting and
			// UpdateUI_Panels use it directly.
			explorerBar = this.m_EclipseToolsManager.RibbonForm.GetDockPanel(EclipseDockPanelID.ExplorerBar);

			// Hooking the event handler method to FocusedNodeChanged event
			Batches_List.FocusedNodeChanged += new FocusedNodeChangedEventHandler(Batches_List_FocusedNodeChanged);

			// Hooking the event handler method to MouseClick at right click
			Batches_List.MouseClick += new MouseEventHandler(Batches_List_MouseClick);

			// Hooking the event handler method to MouseUp event
			Batches_List.MouseUp += new MouseEventHandler(Batches_List_MouseUp);

			// Hooking the event handler method to MouseDown event
			Batches_List.MouseDown += new MouseEventHandler(Batches_List_MouseDown);

			Batches_List.StartSorting += new EventHandler(Batches_List_StartSorting);

			m_JobsManager.JobsListChanged += new EventHandler<JobsListChangedEventArgs>(OnJobsListChanged);
			m_JobsManager.BatchesListChanged += new EventHandler<BatchesListChangedEventArgs>(OnBatchesListChanged);
			m_JobsManager.BatchesRefreshed += new EventHandler<BatchesRefreshedEventArgs>(OnBatchesRefreshed);
			m_JobsManager.CurrentBatchChanged += new EventHandler(OnCurrentBatchChanged);
			m_JobsManager.BatchCreated += new EventHandler<BatchCreatedEventArgs>(OnBatchCreated);
			m_JobsManager.BatchDeleted += new EventHandler<BatchDeletedEventArgs>(OnBatchDeleted);
			m_JobsManager.BatchRenamed += new EventHandler<BatchRenamedEventArgs>(OnBatchRenamed);
			m_JobsManager.BatchDocumentCountChanged += new EventHandler<BatchDocumentCountChangedEventArgs>(OnBatchDocumentCountChanged);
			m_JobsManager.BatchPageCountChanged += new EventHandler<BatchPageCountChangedEventArgs>(OnBatchPageCountChanged);
			m_JobsManager.CurrentJobChanged += new EventHandler(OnCurrentJobChanged);
			m_JobsManager.BatchStatusChanged += new EventHandler<BatchStatusChangedEventArgs>(OnBatchStatusChanged);
			m_JobsManager.BatchLoading += new EventHandler<BatchLoadingEventArgs>(JobsManager_BatchLoading);
			m_JobsManager.BatchClosing += new EventHandler<BatchClosingEventArgs>(JobsManager_BatchClosing);
			m_JobsManager.BatchClosed += new EventHandler<BatchClosedEventArgs>(JobsManager_BatchClosed);

			m_ReleaseManager.BatchQueued += new EventHandler<ReleaseEventArgs>(ReleaseManager_BatchQueued);
			m_ReleaseManager.DocumentReleased += new EventHandler<ReleaseProgressEventArgs>(ReleaseManager_DocumentReleased);
			m_ReleaseManager.ReleaseBatchStarted += new EventHandler<ReleaseEventArgs>(ReleaseManager_ReleaseBatchStarted);
			m_ReleaseManager.ReleaseBatchStopped += new EventHandler<ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped);
			m_ReleaseManager.ReleaseBatchCancelling += new EventHandler<ReleaseCancellingEventArgs>(ReleaseManager_ReleaseBatchCancelling);
			m_ReleaseManager.ProgressChanged += new EventHandler<Base.ProgressChangedEventArgs>(ReleaseManager_ProgressChanged);

			m_AppSettingsManager.ApplicationSettingsChanged += new EventHandler(AppSettingsManager_ApplicationSettingsChanged);
			m_EclipseScanManager.ScanStatusChanged += new EventHandler<ScanStatusChangedEventArgs>(ScanStatusChangedEventHandler);
			m_ThemesManager.ThemeChanged += new EventHandler<EventArgs>(OnThemeChanged);
			m_ViewersManager.WorkingModeChanged += new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged);

			// The flags are backed up before UpdateUI_MenuAndBatchList runs, because that method
			// forces AllUsers to true for the Validator, Exporter and Administrator roles and can
			// replace the filter state.
			this._backupOfAllUsers = m_AppSettingsManager.AllUsers; // The initial values happens here.
			this._backupOfBatchFilterState = m_AppSettingsManager.BatchFilterState;

			// Menu visibility and the available states must be set before the layout is restored
			// and before any Filter call reads AvailableStates.
			UpdateUI_MenuAndBatchList();

			InitializeBatchesListUI();

			InitializeTooltipForControls();

			AssignShortcuts();

			batchesListUI.toolTipController1 = m_EclipseToolsManager.RibbonForm.GetBalloonController();

			// Subscribed through GetInstance rather than the injected scan manager. Exit
			// unsubscribes it the same way.
			EclipseScanManager.GetInstance().LicenseUpdatedEvent += new EventHandler<ChangedEventArgs>(BatchesListManager_LicenseUpdatedEvent);
		}

		#endregion

		#endregion

	    #region Private methods

		/// <summary>
		/// Gets the visible columns of a column collection.
		/// </summary>
		private List<TreeListColumn> GetVisibleColumns(TreeListColumnCollection treeListColumnCollection)
		{
			List<TreeListColumn> visibleColumns = new List<TreeListColumn>();
			foreach (TreeListColumn column in treeListColumnCollection)
			{
				if (column.Visible)
				{
					visibleColumns.Add(column);
				}
			}
			return visibleColumns;
		}

	    private void InitializeTooltipForControls()
		{
            EclipseToolsManager.SetSupertip(m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAll), SupertipType.NoImageNoFooter, Resources.BatchesList_ShowAll_Tooltip);
            EclipseToolsManager.SetSupertip(m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDRefresh), SupertipType.NoImageNoFooter, Resources.BatchesList_Refresh_Tooltip);
            EclipseToolsManager.SetSupertip(m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAllUsers), SupertipType.NoImageNoFooter, Resources.BatchesList_AllUsers_Tooltip); // 3/7
            EclipseToolsManager.SetSupertip(m_BatchesListUI.barEditItemStateFilter, SupertipType.NoImageNoFooter, Resources.BatchesList_StateFilter_Tooltip); // 3/7
		}

		/// <summary>
		/// Initiates the UI of Batches List.
		/// </summary>
		private void InitializeBatchesListUI()
		{
			try
			{
				this.m_BatchesListUI.d_Batches_List.BeginUpdate();
				// Unbound and bound lists need different locking calls. The finally block must
				// mirror this choice.
				if (this.m_BatchesListUI.d_Batches_List.IsUnboundMode)
					this.m_BatchesListUI.d_Batches_List.BeginUnboundLoad();
				else
					this.m_BatchesListUI.d_Batches_List.LockReloadNodes();
				// Layouts are applied by position, so this assumes the saved layout count does not
				// exceed the column count. Columns hidden from the customization form keep their
				// designer layout.
				for (int i = 0; i < this.m_AppSettingsManager.BatchesListState.ColumnLayouts.Count; i++)
				{

					TreeListColumn column = this.m_BatchesListUI.d_Batches_List.Columns[i];
					if (column.OptionsColumn.ShowInCustomizationForm)
					{
						column.VisibleIndex = this.m_AppSettingsManager.BatchesListState.ColumnLayouts[i].VisibleIndex;
						if (!column.OptionsColumn.FixedWidth)
						{
							column.Width = this.m_AppSettingsManager.BatchesListState.ColumnLayouts[i].Width;
						}
						column.SortOrder = this.m_AppSettingsManager.BatchesListState.ColumnLayouts[i].SortOrder;
					}
				}
				if (this.m_AppSettingsManager.BatchesListState.Focused)
				{
					this.m_BatchesListUI.d_Batches_List.Focus();
				}

				((SplitContainerControl)this.m_BatchesListUI.Parent.Parent).SplitterPosition = this.m_AppSettingsManager.BatchesListState.SplitterPosition;
				try
				{
					// Failures when setting the width are swallowed, so a bad saved width still
					// leaves the rest of the layout applied.
					this.explorerBar.Width = this.m_AppSettingsManager.BatchesListState.Width;
				}
				catch { }

				SetCollapsed(this.m_AppSettingsManager.BatchesListState.Collapsed);
			}
			finally
			{
				if (this.m_BatchesListUI.d_Batches_List.IsUnboundMode)
					this.m_BatchesListUI.d_Batches_List.EndUnboundLoad();
				else 
					this.m_BatchesListUI.d_Batches_List.UnlockReloadNodes();
				this.m_BatchesListUI.d_Batches_List.EndUpdate();
			}
		}

		/// <summary>
		/// Initialize the popup menu items
		/// </summary>
		private void InitializePopupMenu()
		{
			// The BarItem.Tag
			for (BatchListBarItemID barItemId = BatchListBarItemID.BarButtonItemIDRename; barItemId < BatchListBarItemID.BarCheckItemIDEnableCreateWhenTabbingToFirstNonJobNameField; barItemId++)
			{
				BarButtonItem buttonItem = this.m_BatchesListUI.GetBarItem(barItemId) as BarButtonItem;
				if (buttonItem != null)
				{
					buttonItem.Tag = barItemId;
					buttonItem.ItemClick += new ItemClickEventHandler(BatchListCommandItem_ClickEvent);
				}
			}
		}

		/// <summary>
		/// Handle exit processing.
		/// </summary>
		public void Exit()
		{
			// Unhooking the event handler method to BarEditItemItemStateFilter event
			this.m_BatchesListUI.StateFilterChanged -= new EventHandler<StateFilterEventArgs>(this.BatchesListUI_StateFilterChanged);
			// Delegates are removed by value equality, so a new delegate built from the same
			// method matches the one added in Initialize.
			m_JobsManager.BatchStatusChanged -= new EventHandler<BatchStatusChangedEventArgs>(OnBatchStatusChanged);
			m_JobsManager.BatchLoading -= new EventHandler<BatchLoadingEventArgs>(JobsManager_BatchLoading);
			m_JobsManager.BatchClosing -= new EventHandler<BatchClosingEventArgs>(JobsManager_BatchClosing);
			m_JobsManager.BatchClosed -= new EventHandler<BatchClosedEventArgs>(JobsManager_BatchClosed);
			EclipseScanManager.GetInstance().LicenseUpdatedEvent -= new EventHandler<ChangedEventArgs>(BatchesListManager_LicenseUpdatedEvent);

			this.m_EclipseScanManager.ScanStatusChanged -= new EventHandler<ScanStatusChangedEventArgs>(this.ScanStatusChangedEventHandler);

			m_JobsManager.BatchesListChanged -= new EventHandler<BatchesListChangedEventArgs>(OnBatchesListChanged);
			m_JobsManager.BatchesRefreshed -= new EventHandler<BatchesRefreshedEventArgs>(OnBatchesRefreshed);
			m_JobsManager.CurrentBatchChanged -= new EventHandler(OnCurrentBatchChanged);
			m_JobsManager.BatchCreated -= new EventHandler<BatchCreatedEventArgs>(OnBatchCreated);
			m_JobsManager.BatchDeleted -= new EventHandler<BatchDeletedEventArgs>(OnBatchDeleted);
			m_JobsManager.BatchRenamed -= new EventHandler<BatchRenamedEventArgs>(OnBatchRenamed);
			m_JobsManager.BatchDocumentCountChanged -= new EventHandler<BatchDocumentCountChangedEventArgs>(OnBatchDocumentCountChanged);
			m_JobsManager.BatchPageCountChanged -= new EventHandler<BatchPageCountChangedEventArgs>(OnBatchPageCountChanged);
			m_JobsManager.CurrentJobChanged -= new EventHandler(OnCurrentJobChanged);
			m_JobsManager.JobsListChanged -= new EventHandler<JobsListChangedEventArgs>(OnJobsListChanged);

			m_ReleaseManager.BatchQueued -= new EventHandler<ReleaseEventArgs>(ReleaseManager_BatchQueued);
			m_ReleaseManager.DocumentReleased -= new EventHandler<ReleaseProgressEventArgs>(ReleaseManager_DocumentReleased);
			m_ReleaseManager.ReleaseBatchStarted -= new EventHandler<ReleaseEventArgs>(ReleaseManager_ReleaseBatchStarted);
			m_ReleaseManager.ReleaseBatchStopped -= new EventHandler<ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped);
			m_ReleaseManager.ProgressChanged -= new EventHandler<Base.ProgressChangedEventArgs>(ReleaseManager_ProgressChanged);
			m_ReleaseManager.ReleaseBatchCancelling -= new EventHandler<ReleaseCancellingEventArgs>(ReleaseManager_ReleaseBatchCancelling);
			m_ViewersManager.WorkingModeChanged -= new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged);
		}

		/// <summary>
		/// Update the app setting.
		/// </summary>
		public void UpdateAppSetting()
		{
			// Save the ColumnLayouts settings
			for (int i = 0; i < this.m_AppSettingsManager.BatchesListState.ColumnLayouts.Count; i++)
			{
				// Written back by position, which mirrors InitializeBatchesListUI.
				TreeListColumn column = this.m_BatchesListUI.d_Batches_List.Columns[i];
				this.m_AppSettingsManager.BatchesListState.ColumnLayouts[i] = new BatchesListColumnLayout(column.VisibleIndex, column.Width, column.SortOrder);
			}

			this.m_AppSettingsManager.BatchesListState.Focused = this.m_BatchesListUI.d_Batches_List.Focused;

			this.m_AppSettingsManager.BatchesListState.SplitterPosition = ((SplitContainerControl)this.m_BatchesListUI.Parent.Parent).SplitterPosition;

			this.m_AppSettingsManager.BatchesListState.Collapsed = this.explorerBar.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
			this.m_AppSettingsManager.BatchesListState.Width = this.explorerBar.Width;

			BarButtonItem showAllItem = this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAll) as BarButtonItem;
			this.m_AppSettingsManager.AllJobs = showAllItem.Down;

			BarButtonItem showAllUserItem = this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAllUsers) as BarButtonItem;
			// For these roles the AllUsers toggle was forced on, so the value the user had before
			// is saved instead of the toggle state.
			if (this.m_AppSettingsManager.RoleType == RoleType.Validator ||
				this.m_AppSettingsManager.RoleType == RoleType.Exporter ||
				this.m_AppSettingsManager.RoleType == RoleType.Administrator) // 3/7
			{
				this.m_AppSettingsManager.AllUsers = this._backupOfAllUsers;
			}
			else
			{
				this.m_AppSettingsManager.AllUsers = showAllUserItem.Down;
			}

			// Restores the filter that was replaced with a role default, so the user's own choice
			// survives a role switch.
			if (this._lostCurrentState == true)
			{
				this.m_AppSettingsManager.BatchFilterState = this._backupOfBatchFilterState;
			}
		}

		/// <summary>
		/// Assigns the shortcut.
		/// </summary>
		private void AssignShortcuts()
		{
			ShortcutKeyActionManager shortcutActionManager = new ShortcutKeyActionManager();

			// Create key - ALT + N
			shortcutActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.General, EclipseKeysAction.Create).Keys, EclipseShortcutKeysMappingAction.AltN);
			// Rename batch - ALT + F2
			shortcutActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.General, EclipseKeysAction.Rename).Keys, EclipseShortcutKeysMappingAction.F2);

			shortcutActionManager.Assign(Keys.Home, EclipseShortcutKeysMappingAction.Home);
			shortcutActionManager.Assign(Keys.End, EclipseShortcutKeysMappingAction.End);
			shortcutActionManager.Assign(Keys.Up, EclipseShortcutKeysMappingAction.Up);
			shortcutActionManager.Assign(Keys.Down, EclipseShortcutKeysMappingAction.Down);
			shortcutActionManager.Assign(Keys.F5, EclipseShortcutKeysMappingAction.F5);
			shortcutActionManager.Assign(Keys.Alt | Keys.J, EclipseShortcutKeysMappingAction.AltJ);
			shortcutActionManager.Assign(Keys.Alt | Keys.U, EclipseShortcutKeysMappingAction.AltU);

			// The Administrator role gets no Alt+F export shortcut.
			if (this.m_AppSettingsManager.RoleType != RoleType.Administrator) // Admin don't have Export Flag
			{
				shortcutActionManager.Assign(Keys.Alt | Keys.F, EclipseShortcutKeysMappingAction.AltF); // Export
			}

			shortcutActionManager.Assign(Keys.Alt | Keys.C, EclipseShortcutKeysMappingAction.AltC);

			shortcutActionManager.Assign(Keys.Escape, EclipseShortcutKeysMappingAction.Escape);

			shortcutActionManager.Assign(Keys.Apps, EclipseShortcutKeysMappingAction.AppKey);

			m_BatchesListUI.SetShorcutsList(shortcutActionManager.m_shortcuts);
		}

        /// <summary>
        /// Move focus to batch list
        /// </summary>
        public void Focus()
        {
            this.m_BatchesListUI.Focus();
        }

		/// <summary>
		/// Update the UI for ReleaseBatchStarted event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ReleaseManager_ReleaseBatchStarted(object sender, ReleaseEventArgs e)
		{
			// Release events come from the release manager's thread. BeginInvoke re-posts without
			// blocking that thread.
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<ReleaseEventArgs>(ReleaseManager_ReleaseBatchStarted), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();

					// May be null when the batch is filtered out of the list or not loaded yet.
					// Every update is then skipped.
					TreeListNode node = GetBatchNode(e.Batch.Name, e.OfJob.Name);

					if (node != null)
					{
						SetNodeColumnValue(node, (int)ColumnID.State, (int)e.Batch.State);
						SetNodeColumnValue(node, (int)ColumnID.Status, e.Batch.Header.Status.Message);
						SetNodeColumnValue(node, (int)ColumnID.Owner, this.GetOwner(e.Batch.Header));
					}
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}
		void ReleaseManager_ReleaseBatchCancelling(object sender, ReleaseCancellingEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<ReleaseCancellingEventArgs>(ReleaseManager_ReleaseBatchCancelling), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();
					string message = e.BatchHeader.Status.Message;
					TreeListNode node = GetBatchNode(e.BatchHeader.BatchName, e.BatchHeader.JobName);

					// Unlike the other handlers there is no null check on the node here.
					// SetNodeColumnValue ignores a null node.
					SetNodeColumnValue(node, (int)ColumnID.Status, message);
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		void ReleaseManager_ReleaseBatchStopped(object sender, ReleaseStopEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();
					// A deleted batch has no row left to update.
					if (!e.BatchDeleted)
					{
						BatchHeader batchHeader = e.Batch.Header;

						TreeListNode node = GetBatchNode(e.Batch.Name, e.OfJob.Name);

						if (batchHeader != null && node != null)
						{
							SetNodeColumnValue(node, (int)ColumnID.State, (int)batchHeader.State);
							SetNodeColumnValue(node, (int)ColumnID.Status, batchHeader.Status.Message);
							SetNodeColumnValue(node, (int)ColumnID.Owner, this.GetOwner(e.Batch.Header));
						}
					}
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}

				// If the user is an Exporter and there are no more releasing jobs on this workstation,
				// then enable the Publish button.
				if (Storage.AppMode == AppMode.FullClientServer && this.m_AppSettingsManager.RoleType == RoleType.Exporter)
				{
					Form mainForm = this.m_EclipseToolsManager.MainForm.GetMainForm();
					if (mainForm != null && mainForm is IRibbonForm)
					{
						IRibbonForm ribbonForm = mainForm as IRibbonForm;
						if (!ribbonForm.IsEnable(EclipseRibbonItemID.BarButtonItemIDPublishWS) &&
							!m_JobsManager.IsExportingOrQueued() &&
							!m_ReleaseManager.IsRunning)
						{
							ribbonForm.SetEnable(EclipseRibbonItemID.BarButtonItemIDPublishWS, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Update the UI for DocumentReleased event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ReleaseManager_DocumentReleased(object sender, ReleaseProgressEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<ReleaseProgressEventArgs>(ReleaseManager_DocumentReleased), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();

					double percent = 0;
					// A total of zero leaves percent at 0, which avoids a division by zero.
					// Example: 30 of 120 pages gives 0.25, shown as 25.
					m_pagesReleased = e.ReleasedPageCount;
					if (e.TotalPageCount != 0)
						percent = 1d * m_pagesReleased / e.TotalPageCount;
					TreeListNode node = GetBatchNode(e.Batch.Name, e.OfJob.Name);
					if (node != null)
					{
						SetNodeColumnValue(node, (int)ColumnID.State, (int)e.Batch.Header.State);
						// The value is truncated by the int cast, so 99.9 percent shows as 99.
						SetNodeColumnValue(node, (int)ColumnID.Status, String.Format(Resources.BatchesListManager_BatchStatus_Releasing, (int)(100 * percent)));
						SetNodeColumnValue(node, (int)ColumnID.Owner, this.GetOwner(e.Batch.Header));
					}
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		/// <summary>
		/// Update the UI for ProgressChanged event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ReleaseManager_ProgressChanged(object sender, Base.ProgressChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<Base.ProgressChangedEventArgs>(ReleaseManager_ProgressChanged), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();
					// Assumes the release manager always raises the derived args type. Any other
					// type makes arg null here.
					ReleaseManagerProgressChangedEventArgs arg = e as ReleaseManagerProgressChangedEventArgs;
					TreeListNode node = GetBatchNode(arg.BatchName, arg.JobName);
					if (node != null)
					{
						SetNodeColumnValue(node, (int)ColumnID.Status, String.Format(Resources.BatchesListManager_BatchStatus_Releasing, (int)(arg.Percent)));
					}
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		void ReleaseManager_BatchQueued(object sender, ReleaseEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<ReleaseEventArgs>(ReleaseManager_BatchQueued), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();

					DiskBatch batch = e.Batch;
					// Batch is dereferenced in this lookup before the null test below.
					TreeListNode node = GetBatchNode(e.Batch.Name, batch.Header.JobName);
					if (batch != null && node != null)
					{
						SetNodeColumnValue(node, (int)ColumnID.State, (int)batch.State);
						SetNodeColumnValue(node, (int)ColumnID.Status, batch.Header.Status.Message);
						SetNodeColumnValue(node, (int)ColumnID.Owner, this.GetOwner(batch.Header));
					}
					// Starts the page counter of the next release from zero.
					this.m_pagesReleased = 0;
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		/// <summary>
		/// Update the Status column of current batch.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnJobsListChanged(object sender, JobsListChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<JobsListChangedEventArgs>(OnJobsListChanged), sender, e);
				return;
			}
			lock (m_Batches_ListLock)
			{
				// Every node that matches a batch in the event is collected here. Any top-level
				// node not in this list is removed below, so the event must carry the full set of
				// jobs and batches.
				List<TreeListNode> changedNodes = new List<TreeListNode>();
				try
				{
					Batches_List.BeginUnboundLoad();
					Batches_List.SuspendLayout();
					Batches_List.BeginUpdate();
					foreach (KeyValuePair<JobHeader, List<BatchHeader>> kvp in e.Jobs)
					{
						foreach (BatchHeader batch in kvp.Value)
						{
							TreeListNode nodeByHeader = GetBatchNode(batch.BatchName, batch.JobName);
							if (nodeByHeader != null)
							{
								// Clones are stored so that later changes to the manager's headers
								// do not alter the list rows.
								UpdateNodeInfo(nodeByHeader, batch.Clone(), true);
								changedNodes.Add(nodeByHeader);
							}
							else
							{
								nodeByHeader = AddABatch(batch.Clone());
								if (nodeByHeader != null)
								{
									changedNodes.Add(nodeByHeader);
								}
							}
						}
					}

					// Remove the waisted batches, which are existing in List but not exist in the event
					List<TreeListNode> deleteNodes;
					// Materialized with ToList before the loop, because removing nodes while
					// enumerating Nodes would invalidate the enumeration.
					deleteNodes = Batches_List.Nodes.Cast<TreeListNode>().Where(node => !changedNodes.Contains(node)).ToList();

					foreach (TreeListNode node in deleteNodes)
					{
						// The order here is important. Remove the batch from list before remove node.
						BatchHeader info = (BatchHeader)node.Tag;
						// Removing the lookup entry first stops a handler fired by the node
						// removal from finding the dead node by name.
						RemoveNodeFromLookupTable(info.BatchName, info.JobName);
						Batches_List.Nodes.Remove(node);
					}

					Filter(); // Filter immediately after adding new batches.
					Batches_List.EndUpdate();
					Batches_List.ResumeLayout();
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}

				// Keeps the opened batch scrolled into view. With no opened batch, focus is
				// cleared unless the popup menu is showing, so an open menu keeps its target row.
				if (_openedNode != null)
				{
					this.Batches_List.MakeNodeVisible(_openedNode);
				}
				else if (!this.m_BatchesListUI.popupListBatchMenu.Opened)
				{
					this.ClearFocus();
				}
			}
		}

		/// <summary>
		/// Reload the Batches_List after user changed the language on the fly.
		/// </summary>
		public void OnBatchesListChanged(object sender, BatchesListChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				// A synchronous Invoke, so the caller blocks until the list has been rebuilt.
				this.m_BatchesListUI.Invoke(new EventHandler<BatchesListChangedEventArgs>(OnBatchesListChanged), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				if (this.m_BatchesListUI == null)
				{
					return;
				}

				string batchName = string.Empty;
				string jobName = string.Empty;

				if (this.m_JobsManager.CurrentJob != null && this.m_JobsManager.CurrentJob.CurrentBatchName != string.Empty)
				{
					batchName = this.m_JobsManager.CurrentJob.CurrentBatchName;
					jobName = this.m_JobsManager.CurrentJob.Name;
				}
				// Rebuilding the list moves focus. The flag stops those focus changes from opening
				// batches.
				bool lastIgnored = this.m_IsIgnoreOpeningBatch;

				this.m_IsIgnoreOpeningBatch = true; // 2/6/2008: Turn on the Flag for freezing the unnecessary opening when changing the language on the fly.

				List<TreeListNode> changedNodes = new List<TreeListNode>();
				List<TreeListNode> deleteNodes = new List<TreeListNode>();
				List<TreeListNode> jobNodes = new List<TreeListNode>();
				if (e.Batches != null)
				{
					try
					{
						Batches_List.BeginUnboundLoad();
						Batches_List.SuspendLayout();
						Batches_List.BeginUpdate();
						foreach (var kvp in e.Batches)
						{
							foreach (BatchHeader batch in kvp.Value)
							{
								TreeListNode nodeByHeader = GetBatchNode(batch.BatchName, batch.JobName);
								if (nodeByHeader != null)
								{
									UpdateNodeInfo(nodeByHeader, batch.Clone(), true);
									changedNodes.Add(nodeByHeader);
								}
								else
								{
									nodeByHeader = AddABatch(batch.Clone());
									if (nodeByHeader != null)
									{
										changedNodes.Add(nodeByHeader);
									}
								}
							}
						}
						// Remove the waisted batches, which are existing in List but not exist in the event
						jobNodes = Batches_List.Nodes.Cast<TreeListNode>().Select(node => new { node, header = (BatchHeader)node.Tag })
							.Where(o => e.Batches.ContainsKey(o.header.JobName))
							.Select(r => r.node).ToList();
						deleteNodes.AddRange(jobNodes.Where(node => !changedNodes.Contains(node)));

						foreach (TreeListNode node in deleteNodes)
						{
							// The order here is important. Remove the batch from list before remove node.
							BatchHeader info = (BatchHeader)node.Tag;
							RemoveNodeByBatchName(info.BatchName, info.JobName);
						}
						Filter(); // Filter immediately after adding new batches.
						Batches_List.EndUpdate();
						Batches_List.ResumeLayout();
					}
					finally
					{
						Batches_List.EndUnboundLoad();
					}
				}


				if (this._openedNode != null)
				{
					this.Batches_List.MakeNodeVisible(this._openedNode);
				}

				// Keeps the batch name column focused, so typing searches and edits by name.
				this.Batches_List.FocusedColumn = this.Batches_List.Columns[(int)ColumnID.BatchName];
				// Re-select the current batch
				if (!string.IsNullOrEmpty(batchName))
				{
					// After a creation the hidden panel is refreshed, and ReselectBatch arms
					// m_bReselected.
					if (IsBatchCreated)
					{
						UpdateUI_Panels();
					}
					ReselectBatch(batchName, jobName);
				}
				else if (Batches_List.FocusedNode != null)
				{
					// 2-13-2007 Fix the bug that the first batch was always selected but not visible to focus.
					lock (Batches_List.Selection)
					{
						Batches_List.Selection.Clear();
						Batches_List.Selection.Add(Batches_List.FocusedNode);
					}
				}
				this.m_IsIgnoreOpeningBatch = lastIgnored;
			}
		}

		/// <summary>
		/// Updates the Batches_List after a refresh was done on the current Job.
		/// </summary>
		private void OnBatchesRefreshed(object sender, BatchesRefreshedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<BatchesRefreshedEventArgs>(OnBatchesRefreshed), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				string batchName = string.Empty;
				string jobName = string.Empty;

				if (this.m_JobsManager.CurrentJob != null && this.m_JobsManager.CurrentJob.CurrentBatchName != string.Empty)
				{
					batchName = this.m_JobsManager.CurrentJob.CurrentBatchName;
					jobName = this.m_JobsManager.CurrentJob.Name;
				}

				bool lastIgnored = this.m_IsIgnoreOpeningBatch;

				this.m_IsIgnoreOpeningBatch = true; // 2/6/2008: Turn on the Flag for freezing the unnecessary opening when changing the language on the fly.

				try
				{
					Batches_List.BeginUnboundLoad();
					Batches_List.SuspendLayout();
					Batches_List.BeginUpdate();

					// Deletions are applied before additions, so a batch that was deleted and
					// re-created under the same name gets a fresh node.
					foreach (KeyValuePair<string, List<string>> kvp in e.DeletedBatches)
					{
						foreach (string deletedBatchName in kvp.Value)
						{
							RemoveNodeByBatchName(deletedBatchName, kvp.Key);
						}
					}

					foreach (DiskBatch batch in e.NewBatches)
					{
						TreeListNode nodeByHeader = GetBatchNode(batch.Header.BatchName, batch.Header.JobName);
						// If we couldn't find the batch add it
						if (nodeByHeader == null)
						{
							AddABatch(batch.Header.Clone());
						}
						else
						{
							UpdateNodeInfo(nodeByHeader, batch.Header.Clone(), true);
						}
					}
					Batches_List.EndUpdate();
					Batches_List.ResumeLayout();
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}

				this.Batches_List.FocusedColumn = this.Batches_List.Columns[(int)ColumnID.BatchName];

				// Don't reselect the batches selection when it refreshed
				if (!string.IsNullOrEmpty(batchName))
				{
					if (IsBatchCreated)
					{
						UpdateUI_Panels();
					}
				}
				else if (this.Batches_List.FocusedNode != null)
				{
					// 2-13-2007 Fix the bug that the first batch was always selected but not visible to focus.
					lock (Batches_List.Selection)
					{
						Batches_List.Selection.Clear();
						Batches_List.Selection.Add(Batches_List.FocusedNode);
					}
				}
				this.m_IsIgnoreOpeningBatch = lastIgnored;
			}
		}

		/// <summary>
		/// Handle what happens when a batch has been renamed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBatchRenamed(object sender, BatchRenamedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<BatchRenamedEventArgs>(OnBatchRenamed), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				bool lastIgnored = this.m_IsIgnoreOpeningBatch;

				this.m_IsIgnoreOpeningBatch = true; // 2/6/2008: Turn on the Flag for freezing the unnecessary opening when changing the language on the fly.

				try
				{
					Batches_List.BeginUnboundLoad();
					Batches_List.SuspendLayout();
					Batches_List.BeginUpdate();

					// Remove
					TreeListNode nodeByHeader = GetBatchNode(e.OldBatch.BatchName, e.OldBatch.JobName);
					if (nodeByHeader != null)
					{
						RemoveNodeByBatchName(e.OldBatch.BatchName, e.OldBatch.JobName);
					}

					// Add new data
					nodeByHeader = GetBatchNode(e.NewBatch.BatchName, e.NewBatch.JobName);
					if (nodeByHeader == null)
					{
						AddABatch(e.NewBatch.Clone());
					}

					Batches_List.EndUpdate();
					Batches_List.ResumeLayout();
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}

				this.Batches_List.FocusedColumn = this.Batches_List.Columns[(int)ColumnID.BatchName];
				if (!string.IsNullOrEmpty(e.NewBatch.BatchName))
				{
					if (IsBatchCreated)
					{
						UpdateUI_Panels();
					}
				}
				else if (this.Batches_List.FocusedNode != null)
				{
					// 2-13-2007 Fix the bug that the first batch was always selected but not visible to focus.
					lock (Batches_List.Selection)
					{
						Batches_List.Selection.Clear();
						Batches_List.Selection.Add(Batches_List.FocusedNode);
					}
				}
				this.m_IsIgnoreOpeningBatch = lastIgnored;
			}
		}

		/// <summary>
		/// Handle what happens when the current batch changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public virtual void OnCurrentBatchChanged(object sender, EventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler(OnCurrentBatchChanged), sender, e);
				return;
			}
			lock (m_Batches_ListLock)
			{
				bool lastIgnored = this.m_IsIgnoreOpeningBatch;
				// Selecting the current batch only mirrors the manager's state, so it must not
				// reopen the batch.
				this.m_IsIgnoreOpeningBatch = true;
				if (this.m_JobsManager.CurrentJob != null && this.m_JobsManager.CurrentJob.CurrentBatchName != string.Empty)
				{
					SelectBatch(this.m_JobsManager.CurrentJob.CurrentBatchName, this.m_JobsManager.CurrentJob.Name);
				}
				else if (this.m_JobsManager.CurrentBatch == null)
				{
					lock (Batches_List.Selection)
					{
						Batches_List.Selection.Clear();
					}
				}
				this.m_IsIgnoreOpeningBatch = lastIgnored;
			}
		}

		/// <summary>
		/// Handle what happens when a new batch is created.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnBatchCreated(object sender, BatchCreatedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<BatchCreatedEventArgs>(OnBatchCreated), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				// First, check if this batch has already been added because when batches are
				// associated with a job, they are automatically added whenever a new job is loaded
				// or a batch is loaded 
				TreeListNode nodeByHeader = GetBatchNode(e.Batch.Header.BatchName, e.Batch.Header.JobName);

				// The batch may already have been added by a list reload, and adding it twice
				// would give a second node whose key is already in the table.
				if (nodeByHeader != null)
				{
					return;
				}

				try
				{
					Batches_List.BeginUnboundLoad();
					AddABatch(e.Batch.Header.Clone());

					string owner = e.Batch.Header.Owner ?? "";
					string station = e.Batch.Header.Workstation ?? "";
					// Focus moves to the new batch only in standalone mode or when this user
					// created it on this workstation.
					if (EclipseStorage.Storage.AppMode == AppMode.Standalone || (currentUserName.Equals(owner) && currentWorkstation.Equals(station)))
					{
						this.Batches_List.Focus();
						this.Batches_List.FocusedColumn = this.Batches_List.Columns[(int)ColumnID.BatchName];
					}
					IsBatchCreated = true;
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		/// <summary>
		/// Handle what happens when a new batch is deleted.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBatchDeleted(object sender, BatchDeletedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<BatchDeletedEventArgs>(OnBatchDeleted), sender, e);
				return;
			}
			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();
					RemoveNodeByBatchName(e.BatchName, e.JobName);
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
			// Raised outside the lock, so subscribers can call back into this class.
			OnBatchesListFiltered(); // 1/29/2008: Update the UI indexing after the batch is deleted
		}

		/// <summary>
		/// Update the Document column of current batch.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBatchDocumentCountChanged(object sender, BatchDocumentCountChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<BatchDocumentCountChangedEventArgs>(OnBatchDocumentCountChanged), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();

					// Assumes a batch is open. With CurrentBatch null this throws. The update
					// always targets the current batch and not a batch named in the event args.
					string batchName = JobsManager.GetInstance().CurrentBatch.Header.BatchName;
					string jobName = JobsManager.GetInstance().CurrentBatch.Header.JobName;
					if (!string.IsNullOrEmpty(batchName))
					{
						TreeListNode node = GetBatchNode(batchName, jobName);

						if (node != null)
						{
							SetNodeColumnValue(node, (int)ColumnID.DocumentsCount, e.DocumentCount);
						}
					}
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		/// <summary>
		/// Update the Page column of current batch.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBatchPageCountChanged(object sender, BatchPageCountChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<BatchPageCountChangedEventArgs>(OnBatchPageCountChanged), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();

					string batchName = JobsManager.GetInstance().CurrentBatch.Header.BatchName;
					string jobName = JobsManager.GetInstance().CurrentBatch.Header.JobName;
					if (!string.IsNullOrEmpty(batchName))
					{
						TreeListNode node = GetBatchNode(batchName, jobName);

						if (node != null)
						{
							SetNodeColumnValue(node, (int)ColumnID.ImagesCount, e.PageCount);
						}
					}
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		/// <summary>
		/// Handle what happens when the current job changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCurrentJobChanged(object sender, EventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler(OnCurrentJobChanged), sender, e);
				return;
			}
		}

		/// <summary>
		/// Handle what happens when the status of Batch is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBatchStatusChanged(object sender, BatchStatusChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<BatchStatusChangedEventArgs>(OnBatchStatusChanged), sender, e);
				return;
			}
			try
			{
				bool filtered = false;
				lock (m_Batches_ListLock)
				{
					TreeListNode node = GetBatchNode(e.Batch.Header.BatchName, e.Batch.Header.JobName);
					if (node != null)
					{
						// Snapshot of visible, grayed and locked taken before the update, so
						// BatchesListFiltered is raised only when one of them actually changes.
						NodeFilterState lastState = new NodeFilterState()
						{
							Visible = node.Visible,
							Grayed = m_BatchesListUI.GrayNodes.Contains(node),
							Locked = IsLocked(node)
						};

						// The true argument may remove the node from the gray list. FilterForNode
						// below then decides again whether it is grayed.
						UpdateNodeInfo(node, e.Batch.Header.Clone(), true);

						// Hide the batch that its state is not compatible with the filter
						// For example: If the state of batch is Exporting and the current filter mode is Imported, this batch will be hide
						// Update the state of this batch in the Batches_List
						NodeFilterState state = FilterForNode(node);
						node.Visible = state.Visible;
						filtered = !lastState.Equals(state);

						if (m_JobsManager.CurrentJob != null &&
							m_JobsManager.CurrentBatch != null &&
							m_JobsManager.CurrentJob.Name.Equals(e.Batch.Header.JobName) &&
							m_JobsManager.CurrentBatch.Name.Equals(e.Batch.Header.BatchName))
						{
							// The batch open on screen has moved out of the filter or become
							// inaccessible, so it is suspended rather than left open behind a
							// hidden row.
							if (!node.Visible || m_BatchesListUI.GrayNodes.Contains(node))
							{
								SuspendBatch();
							}
						}
					}

				}
				if (filtered)
				{
					OnBatchesListFiltered();
				}
			}
			catch (Exception ex)
			{
				m_LogManager.Log(this, ex, LogLevel2.Error);
				// Logged and rethrown. On a BeginInvoke path the exception surfaces on the UI
				// thread.
				throw;
			}
		}

		/// <summary>
		/// Update the UI for BatchClosing event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void JobsManager_BatchClosing(object sender, BatchClosingEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<BatchClosingEventArgs>(JobsManager_BatchClosing), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				_openedNode = null;
			}
		}


		/// <summary>
		/// Update the UI for BatchLoading event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void JobsManager_BatchLoading(object sender, BatchLoadingEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<BatchLoadingEventArgs>(JobsManager_BatchLoading), sender, e);
				return;
			}
			lock (m_Batches_ListLock)
			{
				// Recorded before the load completes, so list reloads during the load can keep
				// this node visible.
				_openedNode = GetBatchNode(e.BatchName, e.JobName);
			}
		}

		/// <summary>
		/// Update the UI for BatchClosed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void JobsManager_BatchClosed(object sender, BatchClosedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<BatchClosedEventArgs>(JobsManager_BatchClosed), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();
					TreeListNode node = GetBatchNode(e.Batch.BatchName, e.Batch.JobName);
					if (node != null)
					{
						// Closing changes the owner and lock icon.
						SetNodeColumnValue(node, (int)ColumnID.Owner, this.GetOwner(e.Batch));
						this.ClearFocus();
					}
				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		/// <summary>
		/// Handle what happens when the user start moving the mouse button up.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Batches_List_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new MouseEventHandler(Batches_List_MouseUp), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				// With Ctrl or Shift, a click that deselected the only selected node also drops
				// focus, so no row looks active.
				if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift)
				{
					// m_oOldSelection holds the same selection collection object, not a snapshot,
					// so both counts reflect the same state.
					if (Batches_List.Selection.Count == 0 && m_oOldSelection.Count == 1)
					{
						ClearFocus();
					}
				}
			}
		}

		/// <summary>
		/// Handle what happens when the user start moving the mouse button down.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Batches_List_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new MouseEventHandler(Batches_List_MouseDown), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				// Rename-in-place rights are applied before each click, because the role can
				// change while the list is shown.
				this.m_BatchesListUI.DisableRenameBatch(!this.m_AppSettingsManager.Role.BatchesRename);
				m_bBatchOpenned = false;
				m_oOldSelection = Batches_List.Selection;
				TreeListHitInfo hitInfo = Batches_List.CalcHitInfo(e.Location);
				if (hitInfo.Node != null)
				{
					m_bRightClickOnSelected = hitInfo.Node.Selected;
				}

				// This consumes one mouse down after a reselect, then clears the flag.
				if (m_bReselected) // Reselect the current batch
				{
					m_bReselected = false;
					return;
				}
				else
				{
					m_bReselected = false;
					// By C# precedence this reads as (left button and cell) or row indicator, so a
					// row indicator hit counts for any button.
					if (e.Button == MouseButtons.Left && hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.RowIndicator)
					{
						// A plain click on the row of the batch that is already open arms
						// m_bReselected, so that click does not reopen it.
						if (hitInfo.Node == Batches_List.FocusedNode && Control.ModifierKeys != Keys.Control && Control.ModifierKeys != Keys.Shift && m_JobsManager.CurrentBatch != null)
						{
							m_bReselected = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Handle what happens when another item is selected in Batch UI.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Batches_List_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<FocusedNodeChangedEventArgs>(Batches_List_FocusedNodeChanged), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				// If the user uses keyboard to navigate in batches list but pressing "SHIFT" or "CTRL", do nothing.
				if (m_IsIgnoreOpeningBatch) return;
				//Opens the batches when the event occurs only due to key press
				//and not the mouse; for the mouse click event it is handled in mouse_up event
				if (m_IsKeyUpDownPressed)
				{
					// The stop and start restart the countdown, so only the last row reached by
					// arrow keys is opened.
					m_IsKeyUpDownPressed = false;
					this.m_BatchesListUI.timerOpenBatchRequest.Stop(); // Reset while the user is pressing Up/Down key continously.
					this.m_BatchesListUI.timerOpenBatchRequest.Start();
					return;
				}

				// Don't reselect batch if user is right-clicking.
				if (!m_IsRightClick)
				{
					// Ctrl and Shift clicks only extend the selection. They never open a batch.
					if (Control.ModifierKeys != Keys.Control && Control.ModifierKeys != Keys.Shift)
					{
						// Guards against re-entry while a batch is opening and against opening
						// twice for one click.
						if (!m_bIsOpening && !m_bBatchOpenned && m_JobsManager.CurrentJob != null)
						{
							m_bBatchOpenned = OpenBatch(true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Handle what happens when user click on the batch.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Batches_List_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new MouseEventHandler(Batches_List_MouseClick), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				if (e.Button == MouseButtons.Right)
				{
					m_IsRightClick = true; // user clicked on the right button
					// The menu has not executed a command yet. The close-up handler reads this.
					m_IsExecuted = false;

					Batches_List.Focus();
					TreeListHitInfo hitInfo = Batches_List.CalcHitInfo(e.Location);
					// When right-clicking the while list, or a lock batch, or another user batch, we do nothing.
					if (hitInfo.Node != null)
					{
						// No menu is shown for grayed rows or for rows without a header.
						if (this.m_BatchesListUI.GrayNodes.Contains(hitInfo.Node))
						{
							return;
						}
						else if (hitInfo.Node.Tag == null)
						{
							return;
						}
						else
						{
							BatchHeader batchHeader = hitInfo.Node.Tag as BatchHeader;
							if (batchHeader != null)
							{
								m_CursorBatchName = batchHeader.BatchName;
								string jobName = batchHeader.JobName;
								bool isReleasing = false;
								isReleasing = IsBatchReleasing(jobName, m_CursorBatchName);
								// A releasing batch is not focused, so focusing it cannot start an
								// open of a batch that is being released.
								if (!isReleasing)
								{
									Batches_List.SetFocusedNode(hitInfo.Node);

								}

								// If this batch is locked and it belongs to some another user, we cold not manipulate it.
								bool isForbidden = batchHeader.Locked && batchHeader.Owner != Galtarix.VRS.UI.Common.Tools.Utilities.GetFullUserName();

								if (!isReleasing)
								{
									this.m_BatchesListUI.barButtonItemMenuDelete.Enabled = !isForbidden;
									this.m_BatchesListUI.barButtonItemMenuRename.Enabled = !isForbidden;
									this.m_BatchesListUI.barButtonItemMenuStartExport.Enabled = !isForbidden;
								}
								else
								{
									this.m_BatchesListUI.barButtonItemMenuDelete.Enabled = false;
									this.m_BatchesListUI.barButtonItemMenuRename.Enabled = false;
									this.m_BatchesListUI.barButtonItemMenuStartExport.Enabled = false;
								}
								if (m_ReleaseManager.IsRunning)
								{
									if (isReleasing)
									{
										this.m_BatchesListUI.barButtonItemMenuReleaseCancel.Enabled = true;
									}
									else
									{
										this.m_BatchesListUI.barButtonItemMenuReleaseCancel.Enabled = false;
									}
									this.m_BatchesListUI.barButtonItemMenuReleaseCancelAll.Enabled = true;
								}
								else
								{
									this.m_BatchesListUI.barButtonItemMenuReleaseCancel.Enabled = false;
									this.m_BatchesListUI.barButtonItemMenuReleaseCancelAll.Enabled = false;
								}
								// Right-clicking outside the current selection replaces it, so
								// commands act on the clicked row. Right-clicking inside it keeps
								// the multi-selection.
								if (!Batches_List.Selection.Contains(hitInfo.Node))
								{
									lock (Batches_List.Selection)
									{
										Batches_List.Selection.Clear();
										this.SetFocusedToNode(hitInfo.Node, m_BatchesListUI.GrayNodes);
									}
								}
								this.m_BatchesListUI.popupListBatchMenu.ShowPopup(Batches_List.PointToScreen(e.Location));
								return;
							}
						}
					}
				}
				else
				{
					TreeListHitInfo hitInfo = Batches_List.CalcHitInfo(e.Location);
					if ((Control.ModifierKeys != Keys.Control) && (Control.ModifierKeys != Keys.Shift))
					{
						// A click on empty space resets the selection to the open batch.
						if (hitInfo.Node == null)
						{
							Batches_List.Selection.Clear();
							TreeListNode node = null;
							if (this.m_JobsManager.CurrentJob != null)
								node = GetBatchNode(this.m_JobsManager.CurrentJob.CurrentBatchName, this.m_JobsManager.CurrentJob.Name);
							if (node != null)
								SetFocusedToNode(node, m_BatchesListUI.GrayNodes);
							return;
						}
						else if (Batches_List.Selection.Count >= 1 && Batches_List.FocusedNode != null)
						{
							if (hitInfo.Node != null)
							{
								Batches_List.Selection.Clear();
								Batches_List.Selection.Add(Batches_List.FocusedNode);
								// Opens the clicked batch unless an open is in progress, this
								// click was a reselect, or the batch was already opened during
								// this click.
								if (!m_bIsOpening && !m_bReselected && !m_bBatchOpenned)
								{
									m_bBatchOpenned = OpenBatch(true);
									return;
								}
							}
						}
					}
					else if (Control.ModifierKeys == Keys.Shift)
					{
						// A Shift click adds the open batch to the selection and focuses it.
						TreeListNode node = null;
						if (this.m_JobsManager.CurrentJob != null)
							node = GetBatchNode(this.m_JobsManager.CurrentJob.CurrentBatchName, this.m_JobsManager.CurrentJob.Name);
						if (node != null)
							if (Batches_List.Selection.Count > 0 && !Batches_List.Selection.Contains(node))
							{
								Batches_List.Selection.Add(node);
								Batches_List.SetFocusedNode(node);
							}
					}
					else
					{
						// A Ctrl click that drops the focused row moves focus to the first row
						// still selected.
						if (Batches_List.Selection.Count > 0 && !Batches_List.Selection.Contains(Batches_List.FocusedNode))
							Batches_List.SetFocusedNode(Batches_List.Selection[0]);
					}
				}
			}
		}

		private void Batches_List_StartSorting(object sender, EventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler(Batches_List_StartSorting), sender, e);
				return;
			}

			lock (m_Batches_ListLock)
			{
				// Finds the last column with a sort order. The result is not stored.
				int columnIndex = 0;
				SortOrder sortOrder = SortOrder.None;
				for (int i = 0; i < this.Batches_List.Columns.Count; i++)
				{
					if (this.Batches_List.Columns[i].SortOrder != SortOrder.None)
					{
						columnIndex = i;
						sortOrder = this.Batches_List.Columns[i].SortOrder;
					}
				}
			}
		}

		/// <summary>
		/// Handle what happens when a KeyboardActionRequested event occurs in Batch Browser.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BatchesListUI_KeyboardActionRequested(object sender, KeyboardActionEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<KeyboardActionEventArgs>(BatchesListUI_KeyboardActionRequested), sender, e);
				return;
			}

			EclipseShortcutKeysMappingAction action = e.Action;

			switch (action)
			{
				case EclipseShortcutKeysMappingAction.AltN:
					{
						// The Create key (Alt+N) maps to AltN: in this list it makes a new batch of
						// the open job, gated on the New right.
						if (m_AppSettingsManager.Role.AppMenuNew) //to enable and disable shortcut keys.
						{
							m_JobsManager.NewBatch(true);
						}
						break;
					}
				case EclipseShortcutKeysMappingAction.F2:
					{
						if (m_AppSettingsManager.Role.BatchesRename)
						{
							ShowRenameBatchDialog();
						}
						break;
					}
				case EclipseShortcutKeysMappingAction.Down:
					{
						if (Batches_List.FocusedNode != null)
						{
							FocusOnNode(Batches_List.FocusedNode, true);
						}
						else
						{
							lock (m_Batches_ListLock)
							{
								// With no focused row, Down moves to the first row and arms the
								// delayed open.
								Batches_List.MoveFirst();
								m_IsKeyUpDownPressed = true;
							}
						}
						break;
					}
				case EclipseShortcutKeysMappingAction.Up:
					{
						FocusOnNode(Batches_List.FocusedNode, false);
						break;
					}
				case EclipseShortcutKeysMappingAction.Home:
					{
						lock (m_Batches_ListLock)
						{
							Batches_List.MoveFirst();
							m_IsKeyUpDownPressed = true;
						}
						break;
					}
				case EclipseShortcutKeysMappingAction.End:
					{
						lock (m_Batches_ListLock)
						{
							Batches_List.MoveLast();
							m_IsKeyUpDownPressed = true;
						}
						break;
					}
				case EclipseShortcutKeysMappingAction.F5:
					{
						RefreshBatchList();
						break;
					}
				case EclipseShortcutKeysMappingAction.Escape:
					{
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Goes to next or previous (depending on nextNode value) node, or clears focus if next/previous node is not available.
		/// </summary>
		/// <param name="node">Starting node</param>
		/// <param name="nextNode">If 'true' goes to the next one, otherwise to the previous one</param>
		private void FocusOnNode(TreeListNode node, bool nextNode)
		{
			lock (m_Batches_ListLock)
			{
				bool lastIgnored = this.m_IsIgnoreOpeningBatch;
				// Set so that the selection clear does not trigger an open. It is restored before
				// focusing, so the focus change reaches the handler, which sees
				// m_IsKeyUpDownPressed and uses the timer.
				this.m_IsIgnoreOpeningBatch = true;
				TreeListNode focusedNode = nextNode ? GetNextFocusableNode(node) : GetPreviousFocusableNode(node);

				if (focusedNode != null)
				{
					Batches_List.Selection.Clear();
					this.m_IsIgnoreOpeningBatch = lastIgnored;
					SetFocusedToNode(focusedNode, m_BatchesListUI.GrayNodes);
				}
				else
				{
					this.m_IsIgnoreOpeningBatch = lastIgnored;
				}

				m_IsKeyUpDownPressed = true;
			}
		}

		/// <summary>
		/// Goes to node next to focused node, skipping grayed nodes.
		/// </summary>
		/// <param name="focusedNode">Focused node</param>
		/// <returns>
		/// Next node to focused one or 'null' if there is no next node available.
		/// </returns>
		private TreeListNode GetNextFocusableNode(TreeListNode focusedNode)
		{
			// Recursion skips grayed or hidden rows. Its depth grows with the number of
			// consecutive unavailable rows. Returns null at the end of the list, so focus stays
			// put.
			if (focusedNode == null || focusedNode.NextVisibleNode == null) return null;

			if (IsNodeAvailable(focusedNode.NextVisibleNode, m_BatchesListUI.GrayNodes))
			{
				return focusedNode.NextVisibleNode;
			}
			else
			{
				return GetNextFocusableNode(focusedNode.NextVisibleNode);
			}
		}

		/// <summary>
		/// Goes to node previous to focused node, skipping grayed nodes.
		/// </summary>
		/// <param name="focusedNode">Focused node</param>
		/// <returns>
		/// Previous node to focused one or 'null' if there is no previous node available.
		/// </returns>
		private TreeListNode GetPreviousFocusableNode(TreeListNode focusedNode)
		{
			if (focusedNode == null || focusedNode.PrevVisibleNode == null) return null;

			TreeListNode candidateNode = focusedNode.PrevVisibleNode;

			if (IsNodeAvailable(candidateNode, m_BatchesListUI.GrayNodes))
			{
				return candidateNode;
			}
			else
			{
				return GetPreviousFocusableNode(candidateNode);
			}
		}

		private void BatchesListUI_Enter(object sender, EventArgs e)
		{
		}

		private void timerOpenBatchRequest_Tick(object sender, EventArgs e)
		{
			lock (m_Batches_ListLock)
			{
				this.m_BatchesListUI.timerOpenBatchRequest.Stop();
				// The timer is one-shot. It is stopped first so it cannot tick again while
				// OpenBatch shows dialogs.
				this.m_bBatchOpenned = OpenBatch(true);
			}
		}

		/// <summary>
		/// Reselects the batch when closing popup menu without clicking on a menu command.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void popupListBatchMenu_CloseUp(object sender, EventArgs e)
		{
			lock (m_Batches_ListLock)
			{
				m_IsRightClick = false;
				// Logically this is "a command ran, or the click was not on a selected row". Only
				// a dismissed menu opened on an already selected row keeps the selection.
				if ((!this.m_bRightClickOnSelected && !m_IsExecuted) || m_IsExecuted)
				{
					if (JobsManager.GetInstance().CurrentBatch == null)
					{
						Batches_List.Selection.Clear();
						this.ClearFocus();
					}
					else
					{
						Batches_List.Selection.Clear();
						// The selection goes back to the open batch, or focus is cleared if its
						// row is gone.
						TreeListNode node = GetBatchNode(m_JobsManager.CurrentJob.CurrentBatchName, m_JobsManager.CurrentJob.Name);
						if (node != null)
							this.SetFocusedToNode(node, this.m_BatchesListUI.GrayNodes);
						else this.ClearFocus();
					}
				}
			}
		}

		private void BatchesListUI_StateFilterChanged(object sender, StateFilterEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<StateFilterEventArgs>(BatchesListUI_StateFilterChanged), sender, e);
				return;
			}

			try
			{
				lock (m_Batches_ListLock)
				{
					// A string value is the "All" entry of the combo. Any other value is taken to
					// be a BatchState.
					if (e.Value is string)
					{
						m_AppSettingsManager.BatchFilterState = BatchState.All;
					}
					else
					{
						m_AppSettingsManager.BatchFilterState = (BatchState)e.Value;
					}

					Filter();
				}
			}
			catch (EclipseException ex)
			{
				LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Warning);
				EclipseMessageBox.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// Handling the popup menu item clicked event
		/// </summary>
		/// <param name="sender">BarItem object</param>
		/// <param name="e">Unused</param>
		private void BatchListCommandItem_ClickEvent(object sender, ItemClickEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<ItemClickEventArgs>(BatchListCommandItem_ClickEvent), sender, e);
				return;
			}

			try
			{
				this.m_IsExecuted = true;
				this.m_IsRightClick = false; // Turn off flag.
				// The Tag was set to the BatchListBarItemID in InitializePopupMenu. Items from
				// outside that range would fail this cast.
				switch ((BatchListBarItemID)e.Item.Tag)
				{
					case BatchListBarItemID.BarButtonItemIDRename:
						if (this.m_AppSettingsManager.Role.BatchesRename)
						{
							// Arms m_bReselected so the mouse down after the dialog does not
							// reopen the batch.
							this.m_bReselected = true;
							ShowRenameBatchDialog();
						}
						break;
					case BatchListBarItemID.BarButtonItemIDDelete:
						DeleteBatch();
						break;
					case BatchListBarItemID.BarButtonItemIDStartExport:
						StartExporting();
						break;
					case BatchListBarItemID.BarButtonItemIDStopExport:
						StopExporting();
						break;
					case BatchListBarItemID.BarButtonItemIDRefresh:
						RefreshBatchList();
						break;
					case BatchListBarItemID.BarButtonItemIDShowAll:
						this.m_AppSettingsManager.AllJobs = !this.m_AppSettingsManager.AllJobs;
						this.Filter();
						break;
					case BatchListBarItemID.BarButtonItemIDShowAllUsers:
						this.m_AppSettingsManager.AllUsers = !this.m_AppSettingsManager.AllUsers;
						this.Filter();
						break;
					case BatchListBarItemID.BarButtonItemIDClose:
						// Close acts on the focused row, which may differ from the open batch.
						BatchHeader currentBatch = this.FocusedBatch;
						if (currentBatch != null)
						{
							CloseBatch(currentBatch.JobName, currentBatch.BatchName);
						}
						break;
					case BatchListBarItemID.BarButtonItemIDSuspend:
						this.SuspendBatch();
						break;
					default:
						break;
				}
			}
			catch (EclipseException ex)
			{
				LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Warning);
				EclipseMessageBox.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// Displays rename batch dialog, and renames batch if OK button has been clicked.
		/// </summary>
		private void ShowRenameBatchDialog()
		{
			// Always renames the current batch, not the focused or right-clicked row. CurrentJob
			// must not be null.
			using (RenameBatchDialog dialog = new RenameBatchDialog(this.m_JobsManager.CurrentJob.Name, this.m_JobsManager.CurrentJob.CurrentBatchName))
			{
				// Show the RenameBatch dialog
				DialogResult result = dialog.ShowDialog();

				// If user clicked OK button of the dialog, rename the batch
				if (result == DialogResult.OK)
				{
					RenameBatch(this.m_JobsManager.CurrentJob.Name, this.m_JobsManager.CurrentJob.CurrentBatchName, dialog.NewBatchName);
				}
			}
		}

		/// <summary>
		/// Upgrade the UI of Batch List when the app setting changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AppSettingsManager_ApplicationSettingsChanged(object sender, EventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler(AppSettingsManager_ApplicationSettingsChanged), sender, e);
				return;
			}

			UpdateUI_MenuAndBatchList();
			Filter();
		}

		/// <summary>
		/// Handler method for scan status changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScanStatusChangedEventHandler(object sender, ScanStatusChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<ScanStatusChangedEventArgs>(ScanStatusChangedEventHandler), sender, e);
				return;
			}

			switch (e.Mode)
			{
				case EclipseScanStatus.InitEnd:
					// The list is disabled from scanner initialization until the scan ends, so the
					// batch cannot be switched mid-scan.
					this.m_BatchesListUI.Enabled = false;
					break;
				case EclipseScanStatus.ImageStart:
					SetStatusImageReceiving(true);
					break;
				case EclipseScanStatus.ScanEnd:
					SetStatusImageReceiving(false);
					this.m_BatchesListUI.Enabled = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Update UI the when theme chanaged.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnThemeChanged(object sender, EventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler(OnThemeChanged), sender, e);
				return;
			}
			this.m_BatchesListUI.d_Batches_List.BeginUpdate();
			try
			{
				this.m_BatchesListUI.d_Batches_List.Appearance.HeaderPanel.Font = this.m_ThemesManager.CurrentTheme.SystemFont;
				this.m_BatchesListUI.d_Batches_List.Appearance.Row.Font = this.m_ThemesManager.CurrentTheme.SystemFont;
				this.m_BatchesListUI.d_Batches_List.Appearance.Row.ForeColor = this.m_ThemesManager.CurrentTheme.WindowText;
				this.m_BatchesListUI.btnBatchesListTitle.Font = m_ThemesManager.CurrentTheme.SystemFont;
				Size size = this.m_BatchesListUI.btnBatchesListTitle.CalcBestSize();
				this.m_BatchesListUI.btnBatchesListTitle.Height = size.Height;
				this.m_BatchesListUI.toolTipController1.Appearance.Font = SystemFonts.MenuFont;
			}
			finally
			{
				this.m_BatchesListUI.d_Batches_List.EndUpdate();
			}
		}

		/// <summary>
		/// Update filter after a license is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BatchesListManager_LicenseUpdatedEvent(object sender, ChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.BeginInvoke(new EventHandler<ChangedEventArgs>(BatchesListManager_LicenseUpdatedEvent), sender, e);
				return;
			}
			Batches_List.SuspendLayout();
			Batches_List.BeginUpdate();
			// Graying is only ever added by FilterForNode. Clearing it lets Filter regray nodes
			// under the new licence level.
			this.m_BatchesListUI.GrayNodes.Clear(); // Clear the gray list to allow checking whether the batch is still belong to another user or not when the license changed.
			Filter();
			Batches_List.EndUpdate();
			Batches_List.ResumeLayout();
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Update UI of Panels
		/// </summary>
		private void UpdateUI_Panels()
		{
			// Skipped during start-up, before the main window is complete.
			if (m_EclipseToolsManager.ApplicationInitStatus != InitStatus.Completed)
			{
				return;
			}

			// Refresh the Panels.
			if (this.explorerBar.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide)
			{
				// Hiding and showing an auto-hidden panel forces it to redraw with the new
				// contents.
				this.explorerBar.Hide();
				this.explorerBar.Show();
			}
		}

		/// <summary>
		/// Update UI of menu and batch list when the roler is switched.
		/// </summary>
		private void UpdateUI_MenuAndBatchList()
		{
			// Show or hide the Rename, Delete & Export menu of Popup menu and the Rename, Delete, Start, and Stop Export of batch list
			this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDRename).Visibility = (this.m_AppSettingsManager.Role.BatchesRename) ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDDelete).Visibility = (this.m_AppSettingsManager.Role.BatchesDelete) ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDStartExport).Visibility = (this.m_AppSettingsManager.Role.BatchesStartExport) ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDStopExport).Visibility = (this.m_AppSettingsManager.Role.BatchesStopExport) ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDClose).Visibility = (this.m_AppSettingsManager.Role.BatchesClose) ? BarItemVisibility.Always : BarItemVisibility.Never;
			this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDSuspend).Visibility = (this.m_AppSettingsManager.Role.BatchesSuspend) ? BarItemVisibility.Always : BarItemVisibility.Never;
			// Role rights decide which columns the user can show through the customization form.
			this.Batches_List.Columns[(int)ColumnID.BatchName].OptionsColumn.ShowInCustomizationForm = this.m_AppSettingsManager.Role.BatchListColumnBatchName;
			this.Batches_List.Columns[(int)ColumnID.JobName].OptionsColumn.ShowInCustomizationForm = this.m_AppSettingsManager.Role.BatchListColumnJobName;
			this.Batches_List.Columns[(int)ColumnID.Status].OptionsColumn.ShowInCustomizationForm = this.m_AppSettingsManager.Role.BatchListColumnStatus;
			this.Batches_List.Columns[(int)ColumnID.ImagesCount].OptionsColumn.ShowInCustomizationForm = this.m_AppSettingsManager.Role.BatchListColumnPages;
			this.Batches_List.Columns[(int)ColumnID.WorkStation].OptionsColumn.ShowInCustomizationForm = this.m_AppSettingsManager.Role.BatchListColumnWorkstation;
			this.Batches_List.Columns[(int)ColumnID.Owner].OptionsColumn.ShowInCustomizationForm = this.m_AppSettingsManager.Role.BatchListColumnOwner;
			this.Batches_List.Columns[(int)ColumnID.DocumentsCount].OptionsColumn.ShowInCustomizationForm = this.m_AppSettingsManager.Role.BatchListColumnDocuments;

			List<BatchState> availableStateList = new List<BatchState>();
			// Show or hide the state filter combo.
			if (EclipseStorage.Storage.AppMode == AppMode.Standalone)
			{
				this.m_BatchesListUI.barEditItemStateFilter.Visibility = BarItemVisibility.Never;

				// Deploy listState
				availableStateList.Add(BatchState.All);
				availableStateList.Add(BatchState.Scanning);
				availableStateList.Add(BatchState.Indexing);
				availableStateList.Add(BatchState.Releasable);
				availableStateList.Add(BatchState.Released);
				availableStateList.Add(BatchState.Error);

				m_BatchesListUI.AvailableStates = availableStateList;
				// Standalone mode always resets to All. The filter combo is hidden there, so no
				// other state could be chosen or undone.
				this.m_AppSettingsManager.BatchFilterState = BatchState.All; // 2/13/2008: If the filter state has been set to "Error", we need reset the filter to "All" because this state
				// doesn't appear in "FullClientServer" mode.

				this.m_AppSettingsManager.AvailableBatchStates = availableStateList;

			}
			else
			{
				this.m_BatchesListUI.barEditItemStateFilter.Visibility = BarItemVisibility.Always;

				availableStateList.Add(BatchState.All);
				if (this.m_AppSettingsManager.Role.BatchStateScan)
				{
					availableStateList.Add(BatchState.Scanning);
				}
				if (this.m_AppSettingsManager.Role.BatchStateIndex)
				{
					availableStateList.Add(BatchState.Indexing);
				}
				if (this.m_AppSettingsManager.Role.BatchStateExport)
				{
					availableStateList.Add(BatchState.Releasable);
				}
				if (this.m_AppSettingsManager.Role.BatchStateExported)
				{
					availableStateList.Add(BatchState.Released);
				}
				if (this.m_AppSettingsManager.Role.BatchStateError)
				{
					availableStateList.Add(BatchState.Error);
				}
				// If current filter state no available in current role, we need to force change it to another available filter state
				if (!availableStateList.Contains(this.m_AppSettingsManager.BatchFilterState))
				{
					_lostCurrentState = true;
				}

				m_BatchesListUI.AvailableStates = availableStateList;

				this.m_AppSettingsManager.AvailableBatchStates = availableStateList;

				// Fallback filter per role when its saved state is not offered. Other role types
				// keep the unavailable state.
				if (_lostCurrentState == true)
				{
					if (this.m_AppSettingsManager.RoleType == RoleType.ValidatorExporter ||
						this.m_AppSettingsManager.RoleType == RoleType.OperatorValidator)
					{
						this.m_AppSettingsManager.BatchFilterState = BatchState.All;
					}
					else if (this.m_AppSettingsManager.RoleType == RoleType.Operator)
					{
						this.m_AppSettingsManager.BatchFilterState = BatchState.Scanning;
					}
					else if (this.m_AppSettingsManager.RoleType == RoleType.Validator)
					{
						this.m_AppSettingsManager.BatchFilterState = BatchState.Indexing;
					}
					else if (this.m_AppSettingsManager.RoleType == RoleType.Exporter)
					{
						this.m_AppSettingsManager.BatchFilterState = BatchState.Releasable;
					}
				}

			}
			// Show or hide the ShowAll User menu item.
			this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAllUsers).Visibility = (this.m_AppSettingsManager.Role.BatchesShowAllUsers) ? BarItemVisibility.Always : BarItemVisibility.Never;

			string batchName = string.Empty;
			string jobName = string.Empty;
			if (JobsManager.GetInstance().CurrentBatch != null)
			{
				batchName = this.m_JobsManager.CurrentBatch.Header.BatchName;
				jobName = this.m_JobsManager.CurrentJob.Name;
			}
			// These roles always see every user's batches. The prior value was backed up in
			// Initialize.
			if (this.m_AppSettingsManager.RoleType == RoleType.Validator ||
				this.m_AppSettingsManager.RoleType == RoleType.Exporter ||
				this.m_AppSettingsManager.RoleType == RoleType.Administrator) // Must be show all the batches belong to everyone.
			{
				this.m_AppSettingsManager.AllUsers = true;
			}
			BarButtonItem showAllMenuItem = this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAll) as BarButtonItem;
			showAllMenuItem.Down = this.m_AppSettingsManager.AllJobs;
			BarButtonItem showAllUsersMenuItem = this.m_BatchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAllUsers) as BarButtonItem;
			showAllUsersMenuItem.Down = this.m_AppSettingsManager.AllUsers;
			// Pushes the final state to the combo, which may raise StateFilterChanged and Filter.
			this.m_BatchesListUI.SetBatchFilterValue(this.m_AppSettingsManager.BatchFilterState);
		}

		///<summary>
		///Sets the width of the column[on initialization].
		///</summary>
		public void SetColumnWidth(int nColumnIndex, int width)
		{
			this.Batches_List.Columns[nColumnIndex].Width = width;
		}

		/// <summary>
		/// Sets the sortordered[on initialization].
		/// </summary>
		/// <param name="nColumnIndex"></param>
		public void SetColumnSortOrdered(int nColumnIndex, SortOrder sortOrderType)
		{
			Batches_List.BeginUpdate();
			try
			{
				// Only one column sorts at a time. All orders are cleared before the chosen one is
				// set.
				for (int i = 0; i < this.Batches_List.Columns.Count; i++)
				{
					this.Batches_List.Columns[i].SortOrder = SortOrder.None;
				}
				this.Batches_List.Columns[nColumnIndex].SortOrder = sortOrderType;
			}
			finally
			{
				Batches_List.EndUpdate();
			}
		}

		/// <summary>
		/// Set explorer bar shown or hidden depending on passed paremeter
		/// </summary>
		/// <param name="collapsed">True to hide explorerbar</param>
		private void SetCollapsed(bool collapsed)
		{
			if (explorerBar == null)
			{
				return;
			}

			if (collapsed)
			{
				this.explorerBar.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
				this.explorerBar.Hide();
			}
			else
			{
				this.explorerBar.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
				this.explorerBar.Show();
			}
		}

		/// <summary>
		/// Update selection in batches list when batch is renamed or deleted.
		/// </summary>
		/// <remarks>
		/// This method must be executed in locked 'm_Batches_ListLock' block.
		/// </remarks>
		internal void UpdateInvalidSelection(string batchName, string jobName)
		{
			lock (m_Batches_ListLock)
			{
				TreeListNode node = GetBatchNode(batchName, jobName);
				// A selected node whose TreeList is null has been removed from the tree. The
				// selection then moves to the node for the given name.
				if (node != null && Batches_List.Selection.Count == 1 && Batches_List.Selection[0].TreeList == null)
				{
					if (node != null && Batches_List.Selection.Count == 1 && Batches_List.Selection[0].TreeList == null)
					{
						Batches_List.Selection.Clear();
						SetFocusedToNode(node, m_BatchesListUI.GrayNodes);
					}
				}
			}
		}

		private void UpdateUI_UpdateIcons()
		{
		}

		#endregion

		#region Private Method

		/// <summary>
		/// Add a batch data to list
		/// </summary>
		/// <param name="batch"></param>
		private TreeListNode AddABatch(BatchHeader batch)
		{
			// Make sure we ignore the selecting
			bool lastIgnored = this.m_IsIgnoreOpeningBatch;
			this.m_IsIgnoreOpeningBatch = true;
			TreeListNode node = null;
			if (this.m_BatchesListUI.d_Batches_List != null)
			{
				lock (m_Batches_ListLock)
				{
					try
					{
						// The row data, the Tag and the lookup entry each get their own clone.
						node = this.AddANode(batch.Clone());
						node.Tag = batch.Clone();
						// Keys that already exist are not overwritten, so a second node for the
						// same batch would not be found by name.
						AddNodeToLookupTable(batch.BatchName, batch.JobName, node);

                        // Visibility is decided when the node is added, which may also add it to
                        // the gray list.
                        node.Visible = FilterForNode(node).Visible;
					}
					finally
					{
						// Make sure we cancel ignoring the selecting
						this.m_IsIgnoreOpeningBatch = lastIgnored;
					}
				}
			}
			this.m_IsIgnoreOpeningBatch = lastIgnored;
			return node;
		}


		/// <summary>
		/// Deletes current batch from job.
		/// </summary>
		public void DeleteBatch()
		{
			// Keep the reference because will set FocusedBatch = null later.
			m_CurentBatch = m_JobsManager.CurrentBatch;
			try
			{
				lock (m_Batches_ListLock)
				{
					// Grayed, hidden, exporting and queued rows are left out, so they are never
					// deleted from here.
					List<TreeListNode> batcheNodes = GetAvailableBatcheNodes(Batches_List.Selection, m_BatchesListUI.GrayNodes);

					if (batcheNodes.Count > 0)
					{
						string batchName = string.Empty;
						string jobName = string.Empty;

						DialogResult dlgRes = DialogResult.No;
						if (batcheNodes.Count > 1)
						{
							// "Are you sure to delete these selected batches?"
							dlgRes = EclipseMessageBox.ShowMessage(Resources.RibbonBarManager_CfmDeleteMultipleBatch, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						}
						// One batch to be deleted
						else if (batcheNodes.Count == 1)
						{
							// Cells 2 and 1 hold the batch name and the job name.
							batchName = (string)batcheNodes[0].GetValue((int)ColumnID.BatchName);
							jobName = (string)batcheNodes[0].GetValue((int)ColumnID.JobName);
							string prompt = string.Format(Resources.RibbonBarManager_CfmDeleteBatch, batchName, jobName);
							dlgRes = EclipseMessageBox.ShowMessage(prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						}

						// If user clicked Yes button, delete the batchss
						if (DialogResult.Yes == dlgRes)
						{
							foreach (TreeListNode node in batcheNodes)
							{
								try
								{
									batchName = (string)node.GetValue((int)ColumnID.BatchName);
									jobName = (string)node.GetValue((int)ColumnID.JobName);
									// Each batch is deleted on its own. A failure is logged and
									// the rest are still deleted.
									m_JobsManager.DeleteBatch(jobName, batchName);
								}
								catch (Exception ex)
								{
									m_LogManager.Log(this, ex, LogLevel2.Error);
								}
							}

							lock (Batches_List.Selection)
							{
								Batches_List.Selection.Clear();
							}

							// Move to current batch after deleting.
							m_bBatchOpenned = false;
							// Reselects the batch that was open before the delete, unless it is
							// gone, locked or exporting.
							MoveToCurrentBatch();
						}
						// Reselect the current batch
						else if (m_JobsManager.CurrentJob != null)
						{
							ReselectBatch(m_JobsManager.CurrentJob.CurrentBatchName, m_JobsManager.CurrentJob.Name);
						}
						else
						{
							BatchHeader curbatch = this.FocusedBatch;
							if (curbatch != null)
							{
								ReselectBatch(curbatch.BatchName, curbatch.JobName);
							}
						}
					}
				}
			}
			catch (EclipseException ex)
			{
				m_LogManager.Log(this, ex.Message, LogLevel2.Warning);
				EclipseMessageBox.ShowException(this, ex);
			}
		}

		/// <summary>
		/// Opens batch.
		/// </summary>
		/// <returns>New value of m_bBatchOpenned flag</returns>
		private bool OpenBatch(bool tryRepair)
		{
			// Set for the whole call. Every return path must clear it, or later clicks never open
			// a batch.
			m_bIsOpening = true;

			// If executed handler method for focused item changed and focused item is already current batch, return;
			BatchHeader batchHeader = this.FocusedBatch;
			if (Batches_List.FocusedNode == null || batchHeader == null)
			{
				m_bIsOpening = false;
				return false;
			}

			// The focused batch is already open, so nothing is done.
			if (this.m_JobsManager.CurrentJob != null && m_JobsManager.CurrentJob.CurrentBatchName == batchHeader.BatchName &&
				m_JobsManager.CurrentJob.Name == batchHeader.JobName)
			{
				m_bIsOpening = false;
				return false;
			}
			bool bBatchOpenned = false;
			if (batchHeader != null)
			{
				string batchName = batchHeader.BatchName;
				string jobName = batchHeader.JobName;

				Form mainForm = m_EclipseToolsManager.MainForm.GetMainForm();

				Cursor oldCursor = mainForm.Cursor;
				try
				{
					mainForm.Cursor = Cursors.WaitCursor;

					// If the batch to be opened belongs to a job which is releasing or queued to be exported.
					if (m_JobsManager.IsExportingOrQueued(jobName, batchName))
					{
						EclipseMessageBox.ShowMessage(Resources.Error_CannotOpenExportingBatch, MessageBoxButtons.OK, MessageBoxIcon.Warning);

						if (this.m_JobsManager.CurrentJob != null && this.m_JobsManager.CurrentJob.CurrentBatchName != string.Empty)
						{
							// This repeats the outer test with the same arguments.
							if (!this.m_JobsManager.IsExportingOrQueued(jobName, batchName))
							{
								SelectBatch(this.m_JobsManager.CurrentJob.CurrentBatchName, this.m_JobsManager.CurrentJob.Name);
								Batches_List.StopIncrementalSearch();
								bBatchOpenned = true;
							}
						}
					}
					else
					{
						if (this.m_JobsManager.CurrentJob != null && this.m_JobsManager.CurrentJob.Name != jobName)
						{
							// Switching jobs first asks whether to publish. Cancel keeps the
							// current job and reselects its batch.
							if (m_JobsManager.AskAndPublish() != DialogResult.Cancel)
							{
								this.m_JobsManager.OpenJob(jobName, batchName, (AppMode.Standalone == Storage.AppMode));
							}
							else
							{
								ReselectBatch(this.m_JobsManager.CurrentJob.CurrentBatchName, this.m_JobsManager.CurrentJob.Name);
							}
						}
						else if (this.m_JobsManager.CurrentJob == null)
						{
							this.m_JobsManager.OpenJob(jobName, batchName, AppMode.Standalone == Storage.AppMode);
						}
						else
						{
							// tryRepair true passes false here. The retry after a repair passes
							// true.
							m_JobsManager.OpenBatch(batchName, !tryRepair);
						}
						Batches_List.StopIncrementalSearch();
						bBatchOpenned = true;
					}
				}
				catch (EclipseException e)
				{
					if (e is EclipseCommonException && ((EclipseCommonException)e).ErrorCode == InvalidBinaryDataErrorCode)
					{
						try
						{
							StatusBarManager statusManager = StatusBarManager.GetInstance();
							statusManager.LoadSaveProgress_Pause();
							// The exception Data is expected to carry BatchName, BackupAvailable
							// and BackupDate. A missing key throws here.
							string batchNameForRecovery = ((EclipseCommonException)e).Data["BatchName"].ToString();
							string currentJobName = this.m_JobsManager.CurrentJob.Name;

							using (BatchRestoreDialog dialog = new BatchRestoreDialog(currentJobName, batchNameForRecovery
								, (bool)((EclipseCommonException)e).Data["BackupAvailable"] & tryRepair
								, (DateTime)((EclipseCommonException)e).Data["BackupDate"]))
							{
								DialogResult result = dialog.ShowDialog(this.m_EclipseToolsManager.MainForm.GetMainForm());

								switch (result)
								{
									// Repair
									case DialogResult.Yes:
										this.m_JobsManager.RepairBatch(((EclipseCommonException)e).Data["BatchName"].ToString());
										SelectBatch(batchNameForRecovery, this.m_JobsManager.CurrentJob.Name);
										// A second attempt with tryRepair false, which cannot
										// reach the repair dialog again.
										this.OpenBatch(false);
										bBatchOpenned = true;
										break;
									// Delete
									case DialogResult.No:
										this.m_JobsManager.DeleteBatch(this.m_JobsManager.CurrentJob.Name, ((EclipseCommonException)e).Data["BatchName"].ToString());
										break;
									default:
										// Cancel opens no batch.
										this.m_JobsManager.OpenBatch(string.Empty);
										break;
								}
							}
						}
						catch (EclipseException ex)
						{
							m_LogManager.Log(this, ex.Message, LogLevel2.Warning);
							EclipseMessageBox.ShowException(this, ex);
						}
					}
					else
					{
						m_LogManager.Log(this, e.Message, LogLevel2.Warning);
						EclipseMessageBox.ShowException(this, e);
					}
				}
				finally
				{
					// If the batch is failed to open then clear the focus.
					if (!bBatchOpenned)
					{
						// A failed open leaves no row looking open.
						this.ClearFocus();
						lock (Batches_List.Selection)
						{
							Batches_List.Selection.Clear();
						}
					}
					mainForm.Cursor = oldCursor;
				}
			}

			m_bIsOpening = false;
			return bBatchOpenned;
		}

		/// <summary>
		/// Manually selects batch from the list.
		/// </summary>
		/// <param name="batchName"></param>
		/// <param name="jobName"></param>
		private void SelectBatch(string batchName, string jobName)
		{
			if (this.m_BatchesListUI == null)
			{
				return;
			}

			// if there is another batch focused then do the following operation
			BatchHeader batchHeader = this.FocusedBatch;
			lock (m_Batches_ListLock)
			{
				// Precedence is && before ||. Reselection happens when nothing is focused, when
				// the batch name differs (whatever the job), or when nothing is selected.
				if (null == Batches_List.FocusedNode ||
					null == batchHeader ||
					string.Compare(batchName, batchHeader.BatchName) != 0 &&
					string.Compare(jobName, batchHeader.JobName) != 0 ||
					(string.Compare(batchName, batchHeader.BatchName) != 0 && string.Compare(jobName, batchHeader.JobName) == 0) ||
					Batches_List.Selection.Count < 1)
				{

					TreeListNode node = GetBatchNode(batchName, jobName);

					if (node != null)
					{
						Batches_List.Selection.Clear();

						if (!IsNodeAvailable(node, m_BatchesListUI.GrayNodes))
						{
							ClearFocus();
							return;
						}

						Batches_List.Selection.Add(node);
						bool lastRename = m_CanRename;
						// Suppresses rename while focus moves programmatically.
						m_CanRename = false;
						Batches_List.SetFocusedNode(node);
						m_CanRename = lastRename;
					}
				}
			}
		}

		/// <summary>
		/// Renames batch.
		/// </summary>
		/// <param name="batchName"></param>
		/// <param name="newBatchName"></param>
		private void RenameBatch(string jobName, string currentBatchName, string newBatchName)
		{
			try
			{
				if (currentBatchName != newBatchName)
				{
					bool lastIgnored = this.m_IsIgnoreOpeningBatch;
					this.m_IsIgnoreOpeningBatch = true;
					// Suppresses opening while the list reloads on the renamed event.
					try
					{
						m_JobsManager.RenameBatch(currentBatchName, newBatchName);
					}
					finally
					{
						// Restored so that renaming the current batch does not open the next one.
						this.m_IsIgnoreOpeningBatch = lastIgnored;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are rethrown when a batch was opened through the list, otherwise shown here.
				if (this.m_bBatchOpenned)
				{
					throw;
				}
				m_LogManager.Log(this, ex.Message, LogLevel2.Warning);
				EclipseMessageBox.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// Start exporting process.
		/// </summary>
		public void StartExporting()
		{
			// Save the held exisiting information

			KeyFromImageManager.GetInstance().UpdateUI_SaveCurrentIndexFieldValue(this.m_JobsManager.CurrentDocument);

			// Begin exporting, display a message box
			DialogResult result = DialogResult.No;
			// Exporting or queued rows are not offered for confirmation, but the export itself
			// takes its selection from GetSelectedDataForExport, which does not filter them.
			List<TreeListNode> availableNodes = GetAvailableBatcheNodes(Batches_List.Selection, m_BatchesListUI.GrayNodes);
			if (!this.m_AppSettingsManager.DisableExportConfirmation)
			{
				if (availableNodes.Count > 1)
				{
					// "Are you sure to Export all the selected batches?"
					result = EclipseMessageBox.ShowMessage(Resources.RibbonBarManager_MultiReleaseConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				}
				else if (availableNodes.Count == 1)
				{
					// "Are you sure to Export the .....?"
					result = EclipseMessageBox.ShowMessage(string.Format(Resources.RibbonBarManager_ReleaseConfirmation, (availableNodes[0].Tag as BatchHeader).BatchName, (availableNodes[0].Tag as BatchHeader).JobName), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				}
			}
			else
			{
				result = DialogResult.Yes;
			}

			// If user clicked Yes button, export the batch
			if (result == DialogResult.Yes)
			{
				try
				{
					if (Storage.AppMode == AppMode.FullClientServer && this.m_AppSettingsManager.RoleType == RoleType.Exporter)
					{
						// Disable the Publish button until not releasing.
						Form mainForm = this.m_EclipseToolsManager.MainForm.GetMainForm();
						if (mainForm != null && mainForm is IRibbonForm)
						{
							(mainForm as IRibbonForm).SetEnable(EclipseRibbonItemID.BarButtonItemIDPublishWS, false);
						}
					}

					// Collected before the selection is cleared below.
					ExportDataCollection selectedData = GetSelectedDataForExport(Batches_List.Selection, m_BatchesListUI.GrayNodes);

					lock (Batches_List.Selection)
					{
						Batches_List.Selection.Clear();
					}

					ClearFocus();
					m_bReselected = false;
					try
					{
						// The current job is saved in standalone mode, and the open batch is
						// closed, so the exported files are complete.
						if (selectedData.ContainsCurrentJobBatch && Storage.AppMode == AppMode.Standalone)
						{
							m_JobsManager.SaveCurrentJob();
						}
						bool bCurrentBatchExported = selectedData.ContainsCurrentBatch;
						if (bCurrentBatchExported)
						{
							m_JobsManager.CloseBatch(true, true, true, true);
						}

						if (selectedData.IsAnyJobsUsingForegroundExport)
						{
							// The release form is shown before BeginExport, so foreground export
							// progress has a window.
							ReleaseFormManager.GetInstance().ShowReleaseForm();
						}
						selectedData.UpdateItemsWithJobExportSettings();
						JobsManager.GetInstance().BeginExport(selectedData);
						if (bCurrentBatchExported && m_JobsManager.CurrentJob.Profile.IsCreateBatchAfterExport)
						{
							m_JobsManager.NewBatch(true);
						}
					}
					catch (EclipseException ex)
					{
						LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Warning);
						m_EclipseToolsManager.RibbonForm.ShowBalloonEx(ex.Message, DevExpress.Utils.ToolTipLocation.BottomLeft, PlaceID.BatchesList);
					}
				}
				catch (EclipseException ex)
				{
					LogManager.GetInstance().Log(this, ex.Message, LogLevel2.Warning);
					EclipseMessageBox.ShowError(ex.Message);
				}
			}
			else
			{
				// Declining restores the selection to the open batch or to the focused one.
				if (this.m_JobsManager.CurrentJob != null)
					ReselectBatch(m_JobsManager.CurrentJob.CurrentBatchName, m_JobsManager.CurrentJob.Name);
				else
				{
					BatchHeader bh = this.FocusedBatch;
					if (bh != null) ReselectBatch(bh.BatchName, bh.JobName);
				}
			}
		}

		/// <summary>
		/// Stops exporting process.
		/// </summary>
		private void StopExporting()
		{
			lock (m_Batches_ListLock)
			{
				ExportDataCollection selectedData = GetSelectedDataForExport(Batches_List.Selection, m_BatchesListUI.GrayNodes);
				JobsManager.GetInstance().StopExport(selectedData);
				Batches_List.Selection.Clear();
				ClearFocus();
				m_bReselected = false;
			}
		}

		/// <summary>
		/// Gets selected data for export.
		/// </summary>
		/// <returns></returns>
		private ExportDataCollection GetSelectedDataForExport(TreeListMultiSelection treeListMultiSelection, List<TreeListNode> grayedNodes)
		{
			ExportDataCollection data = new ExportDataCollection();

			lock (m_Batches_ListLock)
			{
				foreach (TreeListNode node in treeListMultiSelection)
				{
					if (IsNodeAvailable(node, grayedNodes))
					{
						// ToString is used for the name cell, while the job cell is cast to
						// string.
						string batchName = node.GetValue((int)ColumnID.BatchName).ToString();
						string jobName = (string)node.GetValue((int)ColumnID.JobName);
						ExportDataItem item = new ExportDataItem(jobName, batchName);
						data.AddItem(item);
					}
				}

				return data;
			}
		}

		/// <summary>
		/// Reselects specified batch in batches list.
		/// </summary>
		private void ReselectBatch(string batchName, string jobName)
		{
			if (this.m_BatchesListUI == null)
			{
				return;
			}

			lock (m_Batches_ListLock)
			{
				ClearFocus();
				this.Batches_List.Selection.Clear();
				TreeListNode node = GetBatchNode(batchName, jobName);

				if (node != null)
				{
					if (!IsNodeAvailable(node, m_BatchesListUI.GrayNodes))
					{
						ClearFocus();
						return;
					}

					this.Batches_List.Selection.Add(node);
					this.Batches_List.SetFocusedNode(node);
					// The first reselect after a creation arms m_bReselected, so the following
					// mouse down does not reopen the batch.
					if (this.IsBatchCreated)
					{
					    m_bReselected = true;
					    this.IsBatchCreated = false;
					}
				}
			}
		}

		/// <summary>
		/// Determines whether the batch with specified name is releasing.
		/// </summary>
		/// <param name="jobName">Job name</param>
		/// <param name="batchName">Batch name</param>
		/// <returns>
		/// True if the batch with specified name is releasing.
		/// </returns>
		private bool IsBatchReleasing(string jobName, string batchName)
		{
			return m_JobsManager.IsExporting(jobName, batchName);
		}

		private void ClearBatchesList()
		{
			if (this.m_BatchesListUI == null)
			{
				return;
			}

			lock (m_Batches_ListLock)
			{
				ClearFocus();

				// Remove all the nodes.
				if (m_JobsManager.BatchesList != null)
				{
					// Only batches known to the manager are removed. Nodes it does not list
					// remain.
					foreach (DiskBatch diskBatch in m_JobsManager.BatchesList)
					{
						RemoveNodeByBatchName(diskBatch.Header.BatchName, diskBatch.Header.JobName);
					}
				}
			}

			OnBatchesListFiltered();
		}

		/// <summary>
		/// Refresh batches list(re-reads batches info from database).
		/// </summary>
		private void RefreshBatchList()
		{
			// The wait cursor is shown only while the refresh call runs. The list itself updates
			// through the events it raises.
			Cursor oldCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				JobsManager.GetInstance().RefreshJobsList();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Selects current batch in batches list.
		/// </summary>
		private void MoveToCurrentBatch()
		{
			if (JobsManager.GetInstance().BatchesList == null)
			{
				return;
			}

			lock (m_Batches_ListLock)
			{
				// A batch that is exporting, queued or locked is not reselected after a delete.
				if ((m_CurentBatch != null)
					&& !JobsManager.GetInstance().IsExportingOrQueued(m_CurentBatch.OfJob.Name, m_CurentBatch.Header.BatchName)
					&& !m_CurentBatch.Header.Locked)
				{
					TreeListNode node = GetBatchNode(m_CurentBatch.Header.BatchName, m_CurentBatch.OfJob.Name);

					if ((node != null) && IsNodeAvailable(node, m_BatchesListUI.GrayNodes))
					{
						Batches_List.Selection.Add(node);
						Batches_List.SetFocusedNode(node);
					}
				}
			}
		}

		/// <summary>
		/// Determines whether specified node is available.
		/// </summary>
		/// <param name="node">Node to test for</param>
		/// <param name="grayedNodes">List of grayed nodes</param>
		/// <returns>
		/// True if specified node is available.
		/// </returns>
		private bool IsNodeAvailable(TreeListNode node, List<TreeListNode> grayedNodes)
		{
			// Hidden and grayed rows can never be selected or focused.
			if (!node.Visible || grayedNodes.Contains(node)) return false;

			return true;
		}

		/// <summary>
		/// Selects specified node in batches list.
		/// </summary>
		/// <param name="node">Node to select</param>
		/// <param name="grayedNodes">List of grayed nodes</param>
		private void SetFocusedToNode(TreeListNode node, List<TreeListNode> grayedNodes)
		{
			lock (m_Batches_ListLock)
			{
				// The grayed list argument is ignored in favour of the control's own list.
				if (!IsNodeAvailable(node, m_BatchesListUI.GrayNodes))
				{
					ClearFocus();
					return;
				}

				this.Batches_List.Selection.Add(node);
				this.Batches_List.SetFocusedNode(node);
			}
		}
		/// <summary>
		/// Clears focus from Batch_View.
		/// </summary>
		private void ClearFocus()
		{
			lock (m_Batches_ListLock)
			{
				try
				{
					// Clearing focus would scroll the list, so the top row is restored.
					int index = Batches_List.TopVisibleNodeIndex;
					Batches_List.SetFocusedNode(null);
					Batches_List.TopVisibleNodeIndex = index;
				}
				catch { }
			}
		}

		/// <summary>
		/// Apply filter on batches list.
		/// </summary>
		private void Filter()
		{
			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();

					// Computed before any change, so every node is judged against the same
					// settings. FilterForNode may add nodes to the gray list while this runs.
					var visibilityChanges = Batches_List.Nodes.Cast<TreeListNode>().Select(node => new
					{
						node,
						state = FilterForNode(node)
					}).Where(e => e.node.Visible != e.state.Visible).
					Select(e => new System.Collections.Generic.KeyValuePair<TreeListNode, bool>(e.node, e.state.Visible)).ToList();
					foreach (KeyValuePair<TreeListNode, bool> pair in visibilityChanges)
					{
						pair.Key.Visible = pair.Value;
					}
					// If the opening node is invisible or visible but still grayed, close it.
					if (this._openedNode != null &&
						m_JobsManager.CurrentJob != null &&
						m_JobsManager.CurrentBatch != null)
					{
						// The open batch is suspended when the new filter hides or grays it.
						if (!this._openedNode.Visible || m_BatchesListUI.GrayNodes.Contains(this._openedNode))
						{
							SuspendBatch();
						}
						else
						{
							Batches_List.MakeNodeVisible(this._openedNode);
						}
					}
				}
				finally { Batches_List.EndUnboundLoad(); }
			}
			// Raised outside the lock for subscribers.
			OnBatchesListFiltered();
		}

		/// <summary>
		/// Set filter for a specified node.
		/// </summary>
		/// <param name="node">Node to set filter for</param>
		/// <returns>
		/// The filter state of the node.
		/// </returns>
		private NodeFilterState FilterForNode(TreeListNode node)
		{
			NodeFilterState state = new NodeFilterState();
			BatchHeader headerInfo = (BatchHeader)(node.Tag);

			// Visible when the job is shown (all jobs, or the current job) and the state matches.
			// Under All, the state must be one offered to the role. Otherwise it must equal the
			// filter. Example: with filter Released and a batch in Indexing, the batch is hidden.
			state.Visible = (m_AppSettingsManager.AllJobs || (m_JobsManager.CurrentJob != null && headerInfo.JobName == m_JobsManager.CurrentJob.Name)) &&
				((m_AppSettingsManager.BatchFilterState == BatchState.All && m_BatchesListUI.AvailableStates.Contains(headerInfo.State)) ||
				(m_AppSettingsManager.BatchFilterState != BatchState.All && (int)headerInfo.State == (int)m_AppSettingsManager.BatchFilterState));

			// Set all batches which are belongs to another users, locked and gray.
			lock (m_Batches_ListLock)
			{
				EclipseLicenseLevel licenseLevel = Toolkit.ToolkitManager.TheLicenseManager != null ? (EclipseLicenseLevel)Toolkit.ToolkitManager.GetLicenseLevel(false) : EclipseLicenseLevel.None;
				string fullUserName = Galtarix.VRS.UI.Common.Tools.Utilities.GetFullUserName();
				if (m_AppSettingsManager.AllUsers)
				{
					// If the batch is grayed(made by an invalid license) we do nothing to display them. Because this batch will be exclude in the form of ReleaseSetting
					if (m_JobsManager != null && !headerInfo.IsAccessible(licenseLevel, fullUserName) && Storage.AppMode != AppMode.Standalone && !m_BatchesListUI.GrayNodes.Contains(node))
					{
						m_BatchesListUI.GrayNodes.Add(node);
					}
				}
				else
				{
					// Without all users, batches owned by someone else are hidden. An empty owner
					// stays visible.
					if (!String.IsNullOrEmpty(headerInfo.Owner) && headerInfo.Owner != fullUserName)
					{
						state.Visible = false;
					}

					// If the batch is grayed(made by an invalid license) we do nothing to display them. Because this batch will be exclude in the form of ReleaseSetting
					if (m_JobsManager != null && !headerInfo.IsAccessible(licenseLevel, fullUserName) && Storage.AppMode != AppMode.Standalone && !m_BatchesListUI.GrayNodes.Contains(node))
					{
						m_BatchesListUI.GrayNodes.Add(node);
					}
				}
			}

			// Read after possible graying above, so the result matches the list.
			state.Grayed = m_BatchesListUI.GrayNodes.Contains(node);
			state.Locked = IsLocked(node);

			return state;
		}

		/// <summary>
		/// Updates node info.
		/// </summary>
		/// <param name="node">Node to update</param>
		/// <param name="batch">New info</param>
		/// <param name="removeFromGrayNodeList">True to remove node from gray nodes list</param>
		private void UpdateNodeInfo(TreeListNode node, BatchHeader batchHeader, bool removeFromGrayNodeList)
		{
			lock (m_Batches_ListLock)
			{
				try
				{
					Batches_List.BeginUnboundLoad();

					BatchHeader oldHeaderInfo = (BatchHeader)node.Tag;

					// The old key is removed before the new one is added, so a rename moves the
					// index entry.
					RemoveNodeFromLookupTable(oldHeaderInfo.BatchName, oldHeaderInfo.JobName);

					node.SetValue((int)ColumnID.BatchName, batchHeader.BatchName);
					node.SetValue((int)ColumnID.JobName, batchHeader.JobName);
					node.SetValue((int)ColumnID.State, (int)batchHeader.State);

                    // A Processed status that has not changed keeps the cell text, so progress
                    // text such as "releasing" set by other handlers is not overwritten.
                    bool isTheSameStatus = oldHeaderInfo.Status.Equals(batchHeader.Status) && batchHeader.Status.IsCode(BatchStatusCode.Processed);

					if (!isTheSameStatus)
						node.SetValue((int)ColumnID.Status, batchHeader.Status.Message);

					node.SetValue((int)ColumnID.DocumentsCount, batchHeader.DocumentCount);
					node.SetValue((int)ColumnID.ImagesCount, batchHeader.PageCount);
					node.SetValue((int)ColumnID.Owner, this.GetOwner(batchHeader));
					node.SetValue((int)ColumnID.WorkStation, batchHeader.Workstation);

					node.Tag = batchHeader.Clone();

					AddNodeToLookupTable(batchHeader.BatchName, batchHeader.JobName, node);

					// Gray is removed only for batches from other workstations. Batches from this
					// station stay grayed until FilterForNode runs again.
					if (removeFromGrayNodeList && batchHeader.Workstation != Galtarix.VRS.UI.Common.Tools.Utilities.GetStationID())
					{
						m_BatchesListUI.GrayNodes.Remove(node);
					}

				}
				finally
				{
					Batches_List.EndUnboundLoad();
				}
			}
		}

		/// <summary>
		/// Sets column value for a node.
		/// </summary>
		/// <param name="node">Node</param>
		/// <param name="columnId">Column identificator</param>
		/// <param name="value">New value</param>

		private void SetNodeColumnValue(TreeListNode node, int columnId, object value)
		{
			// Lets callers pass a lookup result without a null check.
			if (node == null)
			{
				return;
			}

			node.SetValue(columnId, value);
		}

		/// <summary>
		/// Gets batch node by its name and job name.
		/// </summary>
		/// <param name="batchName">Batch name</param>
		/// <param name="batchJobName">Batch job name</param>
		/// <returns>
		/// Batch node with a specified name from a specified job.
		/// </returns>
		private TreeListNode GetBatchNode(string batchName, string jobName)
		{
			lock (_batchNodeLookupTable)
			{
				string nodeKey = GetBatchNodeKey(batchName, jobName);
				return _batchNodeLookupTable.ContainsKey(nodeKey) ? _batchNodeLookupTable[nodeKey] : null;
			}
		}

		private List<TreeListNode> GetAvailableBatcheNodes(TreeListMultiSelection treeListMultiSelection, List<TreeListNode> grayedNodes)
		{
			List<TreeListNode> availableNodes = new List<TreeListNode>();

			foreach (TreeListNode node in treeListMultiSelection)
			{
				if (IsNodeAvailable(node, grayedNodes))
				{
					string jobName = (string)node.GetValue((int)ColumnID.JobName);
					string batchName = (string)node.GetValue((int)ColumnID.BatchName);

					if (!JobsManager.GetInstance().IsExportingOrQueued(jobName, batchName))
					{
						availableNodes.Add(node);
					}
				}
			}

			return availableNodes;
		}

		/// <summary>
		/// Removes batch node by batch name.
		/// </summary>
		/// <param name="batchName">Batch node name</param>
		/// <param name="jobName">Batch node job name</param>
		private void RemoveNodeByBatchName(string batchName, string jobName)
		{
			lock (m_Batches_ListLock)
			{
				TreeListNode nodeByHeader = GetBatchNode(batchName, jobName);

				if (nodeByHeader != null)
				{
					RemoveNodeFromLookupTable(batchName, jobName);

					BatchHeader currentBatch = FocusedBatch;
					if (nodeByHeader.Equals(Batches_List.FocusedNode) || (Batches_List.FocusedNode != null && currentBatch.JobName.Equals(jobName) && currentBatch.BatchName.Equals(batchName)))
					{
						ClearFocus();
					}

					Batches_List.Nodes.Remove(nodeByHeader);
					m_BatchesListUI.GrayNodes.Remove(nodeByHeader);
				}

				this.Batches_List.FocusedColumn = this.Batches_List.Columns[(int)ColumnID.BatchName];
			}
		}

		/// <summary>
		/// Adds node for a specified batch.
		/// </summary>
		/// <param name="batch">Batch to add a node for</param>
		/// <returns>
		/// Node for a batch.
		/// </returns>
		private TreeListNode AddANode(BatchHeader batch)
		{
			lock (m_Batches_ListLock)
			{
				TreeListNode node = m_BatchesListUI.d_Batches_List.AppendNode(
					new object[] { 
						(int)batch.State, 
						batch.JobName, 
						batch.BatchName, 
						GetOwner(batch),
						batch.Workstation, 
						batch.DocumentCount, 
						batch.PageCount,
						batch.Status.Message }
					, -1
					, 0
					, 0
					, -1
					);
				return node;
			}
		}

		/// <summary>
		/// Gets batch node key.
		/// </summary>
		/// <param name="batchName">Batch name</param>
		/// <param name="jobName">Job name</param>
		/// <returns>
		/// Batch node key.
		/// </returns>
		private static string GetBatchNodeKey(string batchName, string jobName)
		{
			// Example: batch "B001" of job "Invoices" gives "B001@Invoices".
			return string.Format("{0}@{1}", batchName, jobName);
		}

		/// <summary>
		/// Removes specified node from lookup table.
		/// </summary>
		/// <param name="batchName">Batch name</param>
		/// <param name="jobName">Job name</param>
		private void RemoveNodeFromLookupTable(string batchName, string jobName)
		{
			lock (_batchNodeLookupTable)
			{
				string nodeKey = GetBatchNodeKey(batchName, jobName);

				if (_batchNodeLookupTable.ContainsKey(nodeKey))
				{
					_batchNodeLookupTable.Remove(nodeKey);
				}
			}
		}

		/// <summary>
		/// Add specified node to lookup table.
		/// </summary>
		/// <param name="batchName">Batch name</param>
		/// <param name="jobName">Job name</param>
		/// <param name="node">Batch node to add to lookup table</param>
		private void AddNodeToLookupTable(string batchName, string jobName, TreeListNode node)
		{
			lock (_batchNodeLookupTable)
			{
				string nodeKey = GetBatchNodeKey(batchName, jobName);

				if (!_batchNodeLookupTable.ContainsKey(nodeKey))
				{
					_batchNodeLookupTable.Add(nodeKey, node);
				}
			}
		}

		/// <summary>
		/// Retrieves owner information
		/// </summary>
		/// <param name="batch">Batch in question</param>
		/// <returns>Index of the owner entry for the batch's owner and lock state</returns>
		private int GetOwner(BatchHeader batch)
		{
			lock (m_Batches_ListLock)
			{
				int lockStateIndex = -1;

				if (Storage.AppMode != AppMode.Standalone)
				{
					// The lock icon is used only in client-server modes. Standalone has no lock
					// icon.
					lockStateIndex = batch.Locked ? LockedOwnerImageIndex : -1;
				}

				// Owner and lock pairs are cached in the control. A new pair is appended and its
				// index returned.
				int index = this.m_BatchesListUI.GetOwner(batch.Owner, lockStateIndex);

				if (index == -1)
				{
					index = this.m_BatchesListUI.AddOwner(batch.Owner, lockStateIndex);
				}
				return index;
			}
		}

		/// <summary>
		/// Determines whether node is locked.
		/// </summary>
		/// <param name="node">Node to check whether node is locked</param>
		/// <returns>
		/// True if node is locked.
		/// </returns>
		private bool IsLocked(TreeListNode node)
		{
			// The owner cell holds the owner entry index from GetOwner. It is mapped back to that entry's
			// image.
			int ownerIndex = (int)node[(int)ColumnID.Owner];
			return this.m_BatchesListUI.GetOwnerImageIndex(ownerIndex) == LockedOwnerImageIndex;
		}

		/// <summary>
		/// Show/hide receiving images message.
		/// </summary>
		/// <param name="show"></param>
		private void SetStatusImageReceiving(bool show)
		{
			// Assumes a batch is open during a scan.
			TreeListNode node = GetBatchNode(JobsManager.GetInstance().CurrentBatch.Header.BatchName, JobsManager.GetInstance().CurrentBatch.Header.JobName);

			if (node != null)
			{
				SetNodeColumnValue(node, (int)ColumnID.Status, show ? Resources.BatchesListManager_BatchStatus_ReceivingImages : string.Empty);
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Closes selected batch.
		/// </summary>
		/// <param name="batchName"></param>
		/// <param name="jobName"></param>
		private void CloseBatch(string jobName, string batchName)
		{
			try
			{
				// ProcessBatch closes a named batch, which may not be the one open.
				m_JobsManager.ProcessBatch(jobName, batchName);
			}
			catch (EclipseException ee)
			{
				m_LogManager.Log(this, ee.ToString(), LogLevel2.Warning);
				EclipseMessageBox.ShowError(ee.Message);
			}
		}

		/// <summary>
		/// Closes current batch.
		/// </summary>
		internal void CloseBatch()
		{
			try
			{
				if (m_JobsManager.CurrentBatch != null)
				{
					this.m_JobsManager.ProcessBatchWorkflow();
				}
			}
			catch (EclipseException ee)
			{
				m_LogManager.Log(this, ee.ToString(), LogLevel2.Warning);
				EclipseMessageBox.ShowError(ee.Message);
			}
		}

		/// <summary>
		/// Suspends current batch.
		/// </summary>
		internal void SuspendBatch()
		{
			try
			{
				if (m_JobsManager.CurrentBatch != null)
				{
					this.m_JobsManager.SuspendBatchWorkflow();
				}
			}
			catch (EclipseException ee)
			{
				m_LogManager.Log(this, ee.ToString(), LogLevel2.Warning);
				EclipseMessageBox.ShowError(ee.Message);
			}
		}

		/// <summary>
		/// Closes current batch and opens next one.
		/// </summary>
		internal void NextBatch()
		{
			if (m_JobsManager.CurrentBatch == null)
			{
				return;
			}

			try
			{
				BatchHeader batch = FindNextBatch();

				if (batch == null)
				{
					EclipseMessageBox.ShowMessage(Resources.BatchesListManager_MsgNoEligibleBatch);
				}
				else
				{
					DialogResult dlgRes = DialogResult.No;
					dlgRes = EclipseMessageBox.ShowMessage(Resources.BatchesListManager_CfmCloseCurrentBatch, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					if (DialogResult.Yes == dlgRes)
					{
						// Yes closes and processes the current batch. No suspends it. Either way
						// the next batch is then opened.
						m_JobsManager.ProcessBatchWorkflow();
					}
					else
					{
						m_JobsManager.SuspendBatchWorkflow();
					}

					if (batch.JobName != m_JobsManager.CurrentJob.Name)
					{
						m_JobsManager.OpenJob(batch.JobName, batch.BatchName, true);
					}
					else
					{
						m_JobsManager.OpenBatch(batch.BatchName);
					}
				}
			}
			catch (EclipseException ee)
			{
				m_LogManager.Log(this, ee.ToString(), LogLevel2.Warning);
				EclipseMessageBox.ShowError(ee.Message);
			}
		}

		/// <summary>
		/// Finds batch that can be opened after current one is closed.
		/// </summary>
		/// <returns>Instance of BatchHeader class or 'null'</returns>
		private BatchHeader FindNextBatch()
		{
			BatchHeader batch = null;

			// The criteria of getting the next batch has been changed to get the next batch in the same job, regardless of the batch filter state.
			FindNextBatchOptions options = new Galtarix.Eclipse.DataContract.FindNextBatchOptions()
			{
				JobName = m_AppSettingsManager.AllJobs ? string.Empty : m_JobsManager.CurrentBatch.OfJob.Name,
				AllUsers = m_AppSettingsManager.AllUsers,
				States = AppSettingsManager.GetBatchHeaderStates(m_AppSettingsManager.BatchFilterState, m_AppSettingsManager.AvailableBatchStates),
				LicenseLevel = Toolkit.ToolkitManager.TheLicenseManager != null ? (EclipseLicenseLevel)Toolkit.ToolkitManager.GetLicenseLevel(false) : EclipseLicenseLevel.None
			};

			batch = m_JobsManager.NextBatchWorkflow(options);

			return batch;
		}

		#endregion

		private void ViewersManager_WorkingModeChanged(object sender, EclipseWorkingModeChangedEventArgs e)
		{
			if (this.m_BatchesListUI.InvokeRequired)
			{
				this.m_BatchesListUI.Invoke(new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged), sender, e);
				return;
			}

			this.Batches_List.BeginUpdate();
			try
			{
				if (e == null)
				{
					return;
				}
				if (e.WorkingMode == EclipseWorkingMode.NoImage)
				{
					// The collapsed state is remembered before hiding, so the panel comes back
					// collapsed or pinned as it was.
					this.m_AppSettingsManager.BatchesListState.Collapsed = this.explorerBar.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
					if (this.m_BatchesListUI.Visible)
					{
						SetVisible(false);
					}
				}
				else
				{
					if (this.m_BatchesListUI.Visible == false)
					{
						SetVisible(true);
					}
				}
			}
			finally
			{
				Batches_List.EndUpdate();
			}
		}

		private void SetVisible(bool visible)
		{
			if (explorerBar == null)
			{
				return;
			}

			if (!visible)
			{
				this.explorerBar.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
				this.explorerBar.Hide();
			}
			else
			{
				// Restores the remembered auto-hide or pinned state.
				this.explorerBar.Visibility = this.m_AppSettingsManager.BatchesListState.Collapsed ? DevExpress.XtraBars.Docking.DockVisibility.AutoHide : DevExpress.XtraBars.Docking.DockVisibility.Visible;
			}
		}
	}
}

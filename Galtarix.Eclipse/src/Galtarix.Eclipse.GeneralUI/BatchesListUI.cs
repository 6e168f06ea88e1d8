/*
 * Shows batches in a DevExpress tree list and turns user input on it into events for the host.
 * Keys go through ProcessCmdKey, which checks three things in order: a pending column-select, an
 * open state-filter editor, and the shortcut map set by SetShorcutsList. It then raises
 * KeyboardActionRequested, clicks a status-bar button, opens a column header menu or shows the
 * batch context menu. The status-bar state combo box is filled from AvailableStates, reports each
 * new value through StateFilterChanged and shows a tooltip per state in its drop-down. Row style
 * and row focus both read GrayNodes and Client, and the context menu enables its items from the
 * selection and from JobsManager's export queue and current batch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.Eclipse;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;
using BarItem = DevExpress.XtraBars.BarItem;
using DateEdit = DevExpress.XtraEditors.DateEdit;
using GraphicsInfoArgs = DevExpress.Utils.Drawing.GraphicsInfoArgs;
using Rectangle = System.Drawing.Rectangle;
using TimeEdit = DevExpress.XtraEditors.TimeEdit;

namespace Galtarix.Eclipse.GeneralUI
{
    using Tools = Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Lists batches in a tree grid, with a status bar for refresh, show-all, all-users and a state
    /// filter, and a context menu of batch actions. Actions are not performed here; they are raised
    /// through KeyboardActionRequested and StateFilterChanged.
    /// </summary>
    public class BatchesListUI : UserControl
    {
        #region Members

        /// <summary>
        /// Owns the image collection, both tooltip controllers, the bar manager, the popup menu and
        /// the timer made in InitializeComponent. Dispose disposes it after the handlers are
        /// detached.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Image list shared by the state filter combo box, the icon column editor and the owner
        /// editor. AvailableStates uses a BatchState's numeric value as an index into it.
        /// </summary>
        public DevExpress.Utils.ImageCollection imagesTreeView;
        private BarManager barManager;
        internal Bar barStatus;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Title above the list. It cannot take focus, and BatchesListUI_Leave changes its text
        /// color.
        /// </summary>
        public SimpleButton btnBatchesListTitle;
        public TreeListNode m_BatchListMenuItem;
        public System.Windows.Forms.Timer timerOpenBatchRequest;
        /// <summary>
        /// Opened by the AppKey shortcut next to the focused row. popupListBatchMenu_BeforePopup
        /// sets which of its items are enabled just before it opens.
        /// </summary>
        public PopupMenu popupListBatchMenu;
        public BarButtonItem barButtonItemMenuRename;
        public BarButtonItem barButtonItemMenuDelete;
        public BarButtonItem barButtonItemMenuReleaseCancel;
        public BarButtonItem barButtonItemMenuReleaseCancelAll;
        public BarButtonItem barButtonItemMenuRelease;
        public BarButtonItem barButtonItemMenuStartExport;
        public BarButtonItem barButtonItemMenuStopExport;
        private RepositoryItemTextEdit repositoryItemTextEditForBatchNameColumn;
        public BarButtonItem barButtonItemMenuChangeState;
        public BarButtonItem barButtonItemMenuSuspend;
        private PanelControl panelControlBatches;
        /// <summary>
        /// The tree list holding the eight columns added in InitializeComponent. Its sort, style
        /// and focus handlers are attached in InitializeComponent and the constructor and detached
        /// in Dispose.
        /// </summary>
        public BatchsTreeList d_Batches_List;
        private TreeListColumn treeListColumnIcon;
        private TreeListColumn treeListColumnJobName;
        private TreeListColumn treeListColumnDocuments;
        private TreeListColumn treeListColumnStatus;
        private TreeListColumn treeListColumnOwner;
        private TreeListColumn treeListColumnWorkstation;
        /// <summary>
        /// The only column whose sort goes through Batches_List_CustomColumnSort, because the
        /// constructor sets its sort mode to Custom.
        /// </summary>
        public TreeListColumn treeListBatchNameColumn;
        public DevExpress.Utils.ToolTipController toolTipController1;
        public BarButtonItem barButtonItemRefresh;
        public BarButtonItem barButtonItemShowAll;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private TreeListColumn treeListColumnPages;
        /// <summary>
        /// Keys include their modifiers, so Ctrl+E and E are separate entries. SetShorcutsList
        /// replaces this list with the caller's instance.
        /// </summary>
        private SortedList<Keys, EclipseShortcutKeysMappingAction> m_shortcuts = new SortedList<Keys, EclipseShortcutKeysMappingAction>();
        /// <summary>
        /// Replaced only through AvailableStates, whose setter also rebuilds the filter items.
        /// Changing this list in place afterwards does not update the combo box.
        /// </summary>
        [NonSerialized] private List<Galtarix.Eclipse.EclipseTools.BatchState> _availableStates = new List<Galtarix.Eclipse.EclipseTools.BatchState>();
        /// <summary>
        /// Nodes that NodeCellStyle draws in gray text and that BeforeFocusNode keeps from taking
        /// focus.
        /// </summary>
        [NonSerialized] private List<TreeListNode> _grayNodes = new List<TreeListNode>();
        /// <summary>
        /// Used only by the GrayNodes accessors to guard reading and replacing the list reference.
        /// </summary>
        private readonly object m_GrayNodes_Lock = new object();
        /// <summary>
        /// Sits right-aligned on the status bar. Its editor is repositoryItemImageComboBox2, whose
        /// items AvailableStates replaces.
        /// </summary>
        public BarEditItem barEditItemStateFilter;
        /// <summary>
        /// The state filter's editor. Its Popup handler attaches the per-state tooltips, and its
        /// EditValueChanged handler raises StateFilterChanged.
        /// </summary>
        private RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        /// <summary>
        /// The last sort column recorded by d_Batches_List_StartSorting, so that the next added
        /// sort column can replace it. It stays null until the first sort.
        /// </summary>
        private TreeListColumn m_oSortedColumn;
        /// <summary>
        /// Read-only editor of the Owner column. InitializeComponent gives it no items, so its
        /// entries come only from AddOwner.
        /// </summary>
        private RepositoryItemImageComboBox repositoryItemImageComboBox4;
        private BarButtonItem barButtonItemAllUsers;
        /// <summary>
        /// Compared with each row's workstation value in NodeCellStyle. The default is empty, and
        /// it matches no row then, because rows with an empty workstation are skipped.
        /// </summary>
        private string _client = string.Empty;
        private BarButtonItem barButtonItemMenuClose;
        private int _currentVisibleColumnsCount;
        private bool _isInColumnChangingProcess;
        /// <summary>
        /// Set by the column-select shortcut. While it is true, ProcessCmdKey hands the next key to
        /// HandleColumnMode.
        /// </summary>
        private bool _columnMode;
        /// <summary>
        /// True between the state filter's ShownEditor and HiddenEditor events.
        /// </summary>
        private bool m_bFilterActive;
        /// <summary>
        /// Supplies tooltips to the filter drop-down's list box. It is attached to that list box
        /// again on every popup.
        /// </summary>
        private DevExpress.Utils.ToolTipController toolTipControllerFilterByState;

        #endregion

        #region Events

        /// <summary>
        /// Carries the EclipseShortcutKeysMappingAction found for the pressed key. Apart from
        /// raising this event, the control takes no action for those shortcuts.
        /// </summary>
        public event EventHandler<KeyboardActionEventArgs> KeyboardActionRequested;
        /// <summary>
        /// Raised from the filter combo box's EditValueChanged handler with the newly chosen value.
        /// </summary>
        public event EventHandler<StateFilterEventArgs> StateFilterChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// The attributes keep this list out of the designer's property grid and out of generated
        /// code, so it is set only at run time.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<BatchState> AvailableStates
        {
            get => _availableStates;
            set
            {
                // A null list is stored as is, and the foreach below then throws after the old
                // items have already been cleared.
                _availableStates = value;
                ((RepositoryItemImageComboBox)barEditItemStateFilter.Edit).Items.Clear();
                ImageComboBoxItem item = null;
                // Items are added in list order, so the drop-down shows states in the order the
                // caller gave.
                foreach (var state in _availableStates)
                {
                    // The item value is the BatchState itself, and its image index is the state's
                    // numeric value in imagesTreeView. Submitted gets -1, which shows no image.
                    item = new ImageComboBoxItem(GetStateString(state), state, state == BatchState.Submitted ? -1 : (int)state);
                    ((RepositoryItemComboBox)barEditItemStateFilter.Edit).Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Any state without its own case, Submitted included, shows the "All" text.
        /// </summary>
        private static string GetStateString(BatchState state)
        {
            switch (state)
            {
                case BatchState.Error:
                    return Properties.Resources.AvailableStates_Error;
                case BatchState.Exporting:
                    return Properties.Resources.AvailableStates_Export;
                case BatchState.Exported:
                    return Properties.Resources.AvailableStates_Exported;
                case BatchState.Indexing:
                    return Properties.Resources.AvailableStates_Index;
                case BatchState.Scanning:
                    return Properties.Resources.AvailableStates_Scan;
                default:
                    return Properties.Resources.AvailableStates_All;
            }
        }

        /// <summary>
        /// The lock covers only reading and replacing the list reference. Callers that read or
        /// change the returned list do so outside the lock.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public List<TreeListNode> GrayNodes
        {
            get
            {
                lock (m_GrayNodes_Lock)
                {
                    return _grayNodes;
                }
            }
            set
            {
                lock (m_GrayNodes_Lock)
                {
                    _grayNodes = value;
                }
            }
        }

        #endregion

        #region Basic Functionality

        /// <summary>
        /// Builds the designer layout. It creates every control and repository item, configures
        /// them between BeginInit/EndInit and SuspendLayout/ResumeLayout pairs, loads captions,
        /// sizes and images from the resource file and attaches most event handlers. The status bar
        /// holds Refresh, Show All, All Users and the state filter. The popup menu holds Rename,
        /// Delete, Start and Stop Export, Close and Suspend. The Release, Cancel, Cancel All and
        /// Change State items are registered with the bar manager but linked to neither bar, and
        /// Release is set to never be visible.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(BatchesListUI));
            var editorButtonImageOptions1 = new EditorButtonImageOptions();
            var serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            var serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            repositoryItemTextEditForBatchNameColumn = new RepositoryItemTextEdit();
            imagesTreeView = new DevExpress.Utils.ImageCollection(components);
            toolTipController1 = new DevExpress.Utils.ToolTipController(components);
            barDockControlTop = new BarDockControl();
            barManager = new BarManager(components);
            barStatus = new Bar();
            barButtonItemRefresh = new BarButtonItem();
            barButtonItemShowAll = new BarButtonItem();
            barButtonItemAllUsers = new BarButtonItem();
            barEditItemStateFilter = new BarEditItem();
            repositoryItemImageComboBox2 = new RepositoryItemImageComboBox();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barButtonItemMenuRename = new BarButtonItem();
            barButtonItemMenuDelete = new BarButtonItem();
            barButtonItemMenuReleaseCancel = new BarButtonItem();
            barButtonItemMenuReleaseCancelAll = new BarButtonItem();
            barButtonItemMenuRelease = new BarButtonItem();
            barButtonItemMenuStartExport = new BarButtonItem();
            barButtonItemMenuStopExport = new BarButtonItem();
            barButtonItemMenuChangeState = new BarButtonItem();
            barButtonItemMenuSuspend = new BarButtonItem();
            barButtonItemMenuClose = new BarButtonItem();
            repositoryItemComboBox1 = new RepositoryItemComboBox();
            btnBatchesListTitle = new SimpleButton();
            popupListBatchMenu = new PopupMenu(components);
            timerOpenBatchRequest = new System.Windows.Forms.Timer(components);
            panelControlBatches = new PanelControl();
            d_Batches_List = new BatchsTreeList();
            treeListColumnIcon = new TreeListColumn();
            repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            treeListColumnJobName = new TreeListColumn();
            treeListBatchNameColumn = new TreeListColumn();
            treeListColumnOwner = new TreeListColumn();
            repositoryItemImageComboBox4 = new RepositoryItemImageComboBox();
            treeListColumnWorkstation = new TreeListColumn();
            treeListColumnDocuments = new TreeListColumn();
            treeListColumnPages = new TreeListColumn();
            treeListColumnStatus = new TreeListColumn();
            toolTipControllerFilterByState = new DevExpress.Utils.ToolTipController(components);
            ((ISupportInitialize)repositoryItemTextEditForBatchNameColumn).BeginInit();
            ((ISupportInitialize)imagesTreeView).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBox2).BeginInit();
            ((ISupportInitialize)repositoryItemComboBox1).BeginInit();
            ((ISupportInitialize)popupListBatchMenu).BeginInit();
            ((ISupportInitialize)panelControlBatches).BeginInit();
            panelControlBatches.SuspendLayout();
            ((ISupportInitialize)d_Batches_List).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBox1).BeginInit();
            ((ISupportInitialize)repositoryItemImageComboBox4).BeginInit();
            SuspendLayout();
            // 
            // repositoryItemTextEditForBatchNameColumn
            // 
            resources.ApplyResources(repositoryItemTextEditForBatchNameColumn, "repositoryItemTextEditForBatchNameColumn");
            repositoryItemTextEditForBatchNameColumn.Name = "repositoryItemTextEditForBatchNameColumn";
            // 
            // imagesTreeView
            // 
            imagesTreeView.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imagesTreeView.ImageStream");
            // 
            // toolTipController1
            // 
            toolTipController1.Rounded = true;
            toolTipController1.ShowBeak = true;
            toolTipController1.ToolTipLocation = DevExpress.Utils.ToolTipLocation.TopCenter;
            toolTipController1.BeforeShow += toolTipController1_BeforeShow;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = barManager;
            // 
            // barManager
            // 
            barManager.AllowCustomization = false;
            barManager.AllowQuickCustomization = false;
            barManager.Bars.AddRange(new Bar[] { barStatus });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { barButtonItemMenuRename, barButtonItemMenuDelete, barButtonItemMenuReleaseCancel, barButtonItemMenuReleaseCancelAll, barButtonItemMenuRelease, barButtonItemMenuStartExport, barButtonItemMenuStopExport, barButtonItemMenuChangeState, barButtonItemMenuSuspend, barButtonItemRefresh, barButtonItemShowAll, barEditItemStateFilter, barButtonItemAllUsers, barButtonItemMenuClose });
            barManager.MaxItemId = 29;
            barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemComboBox1, repositoryItemImageComboBox2 });
            barManager.StatusBar = barStatus;
            // 
            // barStatus
            // 
            barStatus.BarName = "Status bar";
            barStatus.CanDockStyle = BarCanDockStyle.Bottom;
            barStatus.DockCol = 0;
            barStatus.DockRow = 0;
            barStatus.DockStyle = BarDockStyle.Bottom;
            barStatus.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemRefresh), new LinkPersistInfo(barButtonItemShowAll), new LinkPersistInfo(barButtonItemAllUsers), new LinkPersistInfo(barEditItemStateFilter) });
            barStatus.OptionsBar.AllowQuickCustomization = false;
            barStatus.OptionsBar.DisableClose = true;
            barStatus.OptionsBar.DisableCustomization = true;
            barStatus.OptionsBar.DrawDragBorder = false;
            barStatus.OptionsBar.MultiLine = true;
            barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(barStatus, "barStatus");
            // 
            // barButtonItemRefresh
            // 
            resources.ApplyResources(barButtonItemRefresh, "barButtonItemRefresh");
            barButtonItemRefresh.Id = 12;
            barButtonItemRefresh.Name = "barButtonItemRefresh";
            // 
            // barButtonItemShowAll
            // 
            barButtonItemShowAll.ButtonStyle = BarButtonStyle.Check;
            resources.ApplyResources(barButtonItemShowAll, "barButtonItemShowAll");
            barButtonItemShowAll.Down = true;
            barButtonItemShowAll.Id = 13;
            barButtonItemShowAll.Name = "barButtonItemShowAll";
            // 
            // barButtonItemAllUsers
            // 
            barButtonItemAllUsers.ButtonStyle = BarButtonStyle.Check;
            resources.ApplyResources(barButtonItemAllUsers, "barButtonItemAllUsers");
            barButtonItemAllUsers.Id = 27;
            barButtonItemAllUsers.Name = "barButtonItemAllUsers";
            // 
            // barEditItemStateFilter
            // 
            barEditItemStateFilter.Alignment = BarItemLinkAlignment.Right;
            resources.ApplyResources(barEditItemStateFilter, "barEditItemStateFilter");
            barEditItemStateFilter.Edit = repositoryItemImageComboBox2;
            barEditItemStateFilter.EditValue = Properties.Resources.AvailableStates_All;
            barEditItemStateFilter.Id = 24;
            barEditItemStateFilter.Name = "barEditItemStateFilter";
            barEditItemStateFilter.PaintStyle = BarItemPaintStyle.Caption;
            barEditItemStateFilter.HiddenEditor += BarEditItemStateFilter_HiddenEditor;
            barEditItemStateFilter.ShownEditor += BarEditItemStateFilter_ShownEditor;
            barEditItemStateFilter.ItemClick += BarEditItemStateFilter_ItemClick;
            barEditItemStateFilter.ItemPress += BarEditItemStateFilter_ItemPress;

            // 
            // repositoryItemImageComboBox2
            // 
            resources.ApplyResources(repositoryItemImageComboBox2, "repositoryItemImageComboBox2");
            repositoryItemImageComboBox2.Buttons.AddRange(new EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemImageComboBox2.Buttons")) });
            repositoryItemImageComboBox2.Items.AddRange(new ImageComboBoxItem[] { new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox2.Items"), resources.GetObject("repositoryItemImageComboBox2.Items1"), (int)resources.GetObject("repositoryItemImageComboBox2.Items2")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox2.Items3"), resources.GetObject("repositoryItemImageComboBox2.Items4"), (int)resources.GetObject("repositoryItemImageComboBox2.Items5")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox2.Items6"), resources.GetObject("repositoryItemImageComboBox2.Items7"), (int)resources.GetObject("repositoryItemImageComboBox2.Items8")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox2.Items9"), resources.GetObject("repositoryItemImageComboBox2.Items10"), (int)resources.GetObject("repositoryItemImageComboBox2.Items11")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox2.Items12"), resources.GetObject("repositoryItemImageComboBox2.Items13"), (int)resources.GetObject("repositoryItemImageComboBox2.Items14")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox2.Items15"), resources.GetObject("repositoryItemImageComboBox2.Items16"), (int)resources.GetObject("repositoryItemImageComboBox2.Items17")) });
            repositoryItemImageComboBox2.LargeImages = imagesTreeView;
            repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            repositoryItemImageComboBox2.SmallImages = imagesTreeView;
            repositoryItemImageComboBox2.Popup += this.repositoryItemImageComboBox2_Popup;
            repositoryItemImageComboBox2.EditValueChanged += this.repositoryItemImageComboBox2_EditValueChanged;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = barManager;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = barManager;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = barManager;
            // 
            // barButtonItemMenuRename
            // 
            resources.ApplyResources(barButtonItemMenuRename, "barButtonItemMenuRename");
            barButtonItemMenuRename.Id = 0;
            barButtonItemMenuRename.Name = "barButtonItemMenuRename";
            // 
            // barButtonItemMenuDelete
            // 
            resources.ApplyResources(barButtonItemMenuDelete, "barButtonItemMenuDelete");
            barButtonItemMenuDelete.Id = 1;
            barButtonItemMenuDelete.Name = "barButtonItemMenuDelete";
            // 
            // barButtonItemMenuReleaseCancel
            // 
            barButtonItemMenuReleaseCancel.Id = 2;
            barButtonItemMenuReleaseCancel.Name = "barButtonItemMenuReleaseCancel";
            // 
            // barButtonItemMenuReleaseCancelAll
            // 
            barButtonItemMenuReleaseCancelAll.Id = 3;
            barButtonItemMenuReleaseCancelAll.Name = "barButtonItemMenuReleaseCancelAll";
            // 
            // barButtonItemMenuRelease
            // 
            barButtonItemMenuRelease.Id = 4;
            barButtonItemMenuRelease.Name = "barButtonItemMenuRelease";
            barButtonItemMenuRelease.Visibility = BarItemVisibility.Never;
            // 
            // barButtonItemMenuStartExport
            // 
            resources.ApplyResources(barButtonItemMenuStartExport, "barButtonItemMenuStartExport");
            barButtonItemMenuStartExport.Id = 5;
            barButtonItemMenuStartExport.Name = "barButtonItemMenuStartExport";
            // 
            // barButtonItemMenuStopExport
            // 
            resources.ApplyResources(barButtonItemMenuStopExport, "barButtonItemMenuStopExport");
            barButtonItemMenuStopExport.Id = 6;
            barButtonItemMenuStopExport.Name = "barButtonItemMenuStopExport";
            // 
            // barButtonItemMenuChangeState
            // 
            resources.ApplyResources(barButtonItemMenuChangeState, "barButtonItemMenuChangeState");
            barButtonItemMenuChangeState.Id = 7;
            barButtonItemMenuChangeState.Name = "barButtonItemMenuChangeState";
            // 
            // barButtonItemMenuSuspend
            // 
            resources.ApplyResources(barButtonItemMenuSuspend, "barButtonItemMenuSuspend");
            barButtonItemMenuSuspend.Id = 8;
            barButtonItemMenuSuspend.Name = "barButtonItemMenuSuspend";

            // 
            // barButtonItemMenuClose
            // 
            resources.ApplyResources(barButtonItemMenuClose, "barButtonItemMenuClose");
            barButtonItemMenuClose.Id = 28;
            barButtonItemMenuClose.Name = "barButtonItemMenuClose";

            // 
            // repositoryItemComboBox1
            // 
            repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // btnBatchesListTitle
            // 
            btnBatchesListTitle.AllowFocus = false;
            btnBatchesListTitle.Appearance.Font = (Font)resources.GetObject("btnBatchesListTitle.Appearance.Font");
            btnBatchesListTitle.Appearance.Options.UseFont = true;
            btnBatchesListTitle.Appearance.Options.UseTextOptions = true;
            btnBatchesListTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(btnBatchesListTitle, "btnBatchesListTitle");
            btnBatchesListTitle.ImageOptions.Image = Properties.Resources.batch_16x16;
            btnBatchesListTitle.Name = "btnBatchesListTitle";
            btnBatchesListTitle.TabStop = false;
            // 
            // popupListBatchMenu
            // 
            popupListBatchMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(barButtonItemMenuRename), new LinkPersistInfo(barButtonItemMenuDelete), new LinkPersistInfo(barButtonItemMenuStartExport, true), new LinkPersistInfo(barButtonItemMenuStopExport), new LinkPersistInfo(barButtonItemMenuClose, true), new LinkPersistInfo(barButtonItemMenuSuspend) });
            popupListBatchMenu.Manager = barManager;
            popupListBatchMenu.Name = "popupListBatchMenu";
            popupListBatchMenu.BeforePopup += popupListBatchMenu_BeforePopup;
            // 
            // panelControlBatches
            // 
            panelControlBatches.Controls.Add(d_Batches_List);
            resources.ApplyResources(panelControlBatches, "panelControlBatches");
            panelControlBatches.Name = "panelControlBatches";
            // 
            // d_Batches_List
            // 
            d_Batches_List.Appearance.Row.Font = (Font)resources.GetObject("d_Batches_List.Appearance.Row.Font");
            d_Batches_List.Appearance.Row.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(74)))), ((int)(((byte)(140)))));
            d_Batches_List.Appearance.Row.Options.UseFont = true;
            d_Batches_List.Appearance.Row.Options.UseForeColor = true;
            d_Batches_List.BorderStyle = BorderStyles.NoBorder;
            d_Batches_List.Columns.AddRange(new TreeListColumn[] { treeListColumnIcon, treeListColumnJobName, treeListBatchNameColumn, treeListColumnOwner, treeListColumnWorkstation, treeListColumnDocuments, treeListColumnPages, treeListColumnStatus });
            d_Batches_List.CustomizationFormBounds = new Rectangle(223, 235, 250, 205);
            resources.ApplyResources(d_Batches_List, "d_Batches_List");
            d_Batches_List.MenuManager = barManager;
            d_Batches_List.Name = "d_Batches_List";
            d_Batches_List.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            d_Batches_List.OptionsMenu.EnableNodeMenu = false;
            d_Batches_List.OptionsSelection.EnableAppearanceFocusedCell = false;
            d_Batches_List.OptionsSelection.MultiSelect = true;
            d_Batches_List.OptionsView.EnableAppearanceEvenRow = true;
            d_Batches_List.OptionsView.EnableAppearanceOddRow = true;
            d_Batches_List.OptionsView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            d_Batches_List.OptionsView.ShowIndicator = false;
            d_Batches_List.OptionsView.ShowRoot = false;
            d_Batches_List.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemImageComboBox1, repositoryItemImageComboBox4 });
            d_Batches_List.ToolTipController = toolTipController1;
            d_Batches_List.CompareNodeValues += d_Batches_List_CompareNodeValues;
            d_Batches_List.ColumnChanged += d_Batches_List_ColumnChanged;
            d_Batches_List.NodeCellStyle += d_Batches_List_NodeCellStyle;
            d_Batches_List.BeforeFocusNode += d_Batches_List_BeforeFocusNode;
            d_Batches_List.StartSorting += d_Batches_List_StartSorting;
            
                // 
                // treeListColumnIcon
                // 
                treeListColumnIcon.AppearanceCell.ForeColor = Color.Transparent;
                treeListColumnIcon.AppearanceCell.Options.UseForeColor = true;
                treeListColumnIcon.AppearanceHeader.Options.UseTextOptions = true;
                treeListColumnIcon.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                treeListColumnIcon.ColumnEdit = repositoryItemImageComboBox1;
                treeListColumnIcon.FieldName = "Icon";
                treeListColumnIcon.ImageOptions.Alignment = (StringAlignment)resources.GetObject("treeListColumnIcon.ImageOptions.Alignment");
                resources.ApplyResources(treeListColumnIcon, "treeListColumnIcon");
                treeListColumnIcon.Name = "treeListColumnIcon";
                treeListColumnIcon.OptionsColumn.AllowEdit = false;
                treeListColumnIcon.OptionsColumn.AllowFocus = false;
                treeListColumnIcon.OptionsColumn.AllowMove = false;
                treeListColumnIcon.OptionsColumn.AllowMoveToCustomizationForm = false;
                treeListColumnIcon.OptionsColumn.AllowSize = false;
                treeListColumnIcon.OptionsColumn.FixedWidth = true;
                treeListColumnIcon.OptionsColumn.ShowInCustomizationForm = false;
                // 
                // repositoryItemImageComboBox1
                // 
                resources.ApplyResources(repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            repositoryItemImageComboBox1.DropDownRows = 1;
                repositoryItemImageComboBox1.Items.AddRange(new ImageComboBoxItem[] { new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox1.Items"), resources.GetObject("repositoryItemImageComboBox1.Items1"), (int)resources.GetObject("repositoryItemImageComboBox1.Items2")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox1.Items3"), resources.GetObject("repositoryItemImageComboBox1.Items4"), (int)resources.GetObject("repositoryItemImageComboBox1.Items5")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox1.Items6"), resources.GetObject("repositoryItemImageComboBox1.Items7"), (int)resources.GetObject("repositoryItemImageComboBox1.Items8")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox1.Items9"), resources.GetObject("repositoryItemImageComboBox1.Items10"), (int)resources.GetObject("repositoryItemImageComboBox1.Items11")), new ImageComboBoxItem((string)resources.GetObject("repositoryItemImageComboBox1.Items12"), resources.GetObject("repositoryItemImageComboBox1.Items13"), (int)resources.GetObject("repositoryItemImageComboBox1.Items14")) });
                repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
                repositoryItemImageComboBox1.ShowDropDown = ShowDropDown.Never;
                repositoryItemImageComboBox1.SmallImages = imagesTreeView;
                // 
                // treeListColumnJobName
                // 
                resources.ApplyResources(treeListColumnJobName, "treeListColumnJobName");
                treeListColumnJobName.FieldName = "Job Name";
                treeListColumnJobName.Name = "treeListColumnJobName";
                treeListColumnJobName.OptionsColumn.AllowEdit = false;
                // 
                // treeListBatchNameColumn
                // 
                resources.ApplyResources(treeListBatchNameColumn, "treeListBatchNameColumn");
                treeListBatchNameColumn.FieldName = "Batch Name";
                treeListBatchNameColumn.Name = "treeListBatchNameColumn";
                treeListBatchNameColumn.OptionsColumn.AllowEdit = false;
                // 
                // treeListColumnOwner
                // 
                resources.ApplyResources(treeListColumnOwner, "treeListColumnOwner");
                treeListColumnOwner.ColumnEdit = repositoryItemImageComboBox4;
                treeListColumnOwner.FieldName = "Owner";
                treeListColumnOwner.Name = "treeListColumnOwner";
                treeListColumnOwner.OptionsColumn.AllowEdit = false;
                // 
                // repositoryItemImageComboBox4
                // 
                resources.ApplyResources(repositoryItemImageComboBox4, "repositoryItemImageComboBox4");
                editorButtonImageOptions1.EnableTransparency = false;
                repositoryItemImageComboBox4.Buttons.AddRange(new EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemImageComboBox4.Buttons"), resources.GetString("repositoryItemImageComboBox4.Buttons1"), (int)resources.GetObject("repositoryItemImageComboBox4.Buttons2"), (bool)resources.GetObject("repositoryItemImageComboBox4.Buttons3"), (bool)resources.GetObject("repositoryItemImageComboBox4.Buttons4"), (bool)resources.GetObject("repositoryItemImageComboBox4.Buttons5"), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("repositoryItemImageComboBox4.Buttons6"), resources.GetObject("repositoryItemImageComboBox4.Buttons7"), (DevExpress.Utils.SuperToolTip)resources.GetObject("repositoryItemImageComboBox4.Buttons8"), (DevExpress.Utils.ToolTipAnchor)resources.GetObject("repositoryItemImageComboBox4.Buttons9")) });
                repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
                repositoryItemImageComboBox4.ReadOnly = true;
                repositoryItemImageComboBox4.SmallImages = imagesTreeView;
                // 
                // treeListColumnWorkstation
                // 
                resources.ApplyResources(treeListColumnWorkstation, "treeListColumnWorkstation");
                treeListColumnWorkstation.FieldName = "Workstation";
                treeListColumnWorkstation.Name = "treeListColumnWorkstation";
                treeListColumnWorkstation.OptionsColumn.AllowEdit = false;
                // 
                // treeListColumnDocuments
                // 
                resources.ApplyResources(treeListColumnDocuments, "treeListColumnDocuments");
                treeListColumnDocuments.FieldName = "Documents";
                treeListColumnDocuments.Name = "treeListColumnDocuments";
                treeListColumnDocuments.OptionsColumn.AllowEdit = false;
                // 
                // treeListColumnPages
                // 
                resources.ApplyResources(treeListColumnPages, "treeListColumnPages");
                treeListColumnPages.FieldName = "Pages";
                treeListColumnPages.Name = "treeListColumnPages";
                treeListColumnPages.OptionsColumn.AllowEdit = false;
                // 
                // treeListColumnStatus
                // 
                resources.ApplyResources(treeListColumnStatus, "treeListColumnStatus");
                treeListColumnStatus.FieldName = "Status";
                treeListColumnStatus.Name = "treeListColumnStatus";
                treeListColumnStatus.OptionsColumn.AllowEdit = false;
                // 
                // toolTipControllerFilterByState
                // 
                toolTipControllerFilterByState.GetActiveObjectInfo += toolTipControllerFilterByState_GetActiveObjectInfo;
                toolTipControllerFilterByState.BeforeShow += this.toolTipControllerFilterByState_BeforeShow;
            // 
            // BatchesListUI
            // 
            Controls.Add(panelControlBatches);
            Controls.Add(btnBatchesListTitle);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "BatchesListUI";
            resources.ApplyResources(this, "$this");
            Leave += BatchesListUI_Leave;
            ((ISupportInitialize)repositoryItemTextEditForBatchNameColumn).EndInit();
            ((ISupportInitialize)imagesTreeView).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBox2).EndInit();
            ((ISupportInitialize)repositoryItemComboBox1).EndInit();
            ((ISupportInitialize)popupListBatchMenu).EndInit();
            ((ISupportInitialize)panelControlBatches).EndInit();
            panelControlBatches.ResumeLayout(false);
            ((ISupportInitialize)d_Batches_List).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBox1).EndInit();
            ((ISupportInitialize)repositoryItemImageComboBox4).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            // Handlers and components are released only on an explicit Dispose call, not when
            // called from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    // Handlers are detached before the components are disposed. This runs only
                    // when components was created.
                    toolTipController1.BeforeShow -= toolTipController1_BeforeShow;
                    repositoryItemImageComboBox2.Popup -= this.repositoryItemImageComboBox2_Popup;
                    repositoryItemImageComboBox2.EditValueChanged -= this.repositoryItemImageComboBox2_EditValueChanged;
                    popupListBatchMenu.BeforePopup -= popupListBatchMenu_BeforePopup;
                    this.d_Batches_List.CompareNodeValues -= this.d_Batches_List_CompareNodeValues;
                    this.d_Batches_List.ColumnChanged -= this.d_Batches_List_ColumnChanged;
                    this.d_Batches_List.NodeCellStyle -= this.d_Batches_List_NodeCellStyle;
                    this.d_Batches_List.BeforeFocusNode -= this.d_Batches_List_BeforeFocusNode;
                    this.d_Batches_List.StartSorting -= this.d_Batches_List_StartSorting;
                    this.d_Batches_List.CustomColumnSort -= this.Batches_List_CustomColumnSort;
                    this.toolTipControllerFilterByState.GetActiveObjectInfo -= this.toolTipControllerFilterByState_GetActiveObjectInfo;
                    this.toolTipControllerFilterByState.BeforeShow -= this.toolTipControllerFilterByState_BeforeShow;
                    this.barEditItemStateFilter.HiddenEditor -= this.BarEditItemStateFilter_HiddenEditor;
                    this.barEditItemStateFilter.ShownEditor -= this.BarEditItemStateFilter_ShownEditor;
                    this.barEditItemStateFilter.ItemClick -= this.BarEditItemStateFilter_ItemClick;
                    this.barEditItemStateFilter.ItemPress -= this.BarEditItemStateFilter_ItemPress;
                    Leave -= BatchesListUI_Leave;

                    // Disposing the container also disposes the bar manager, image list, tooltip
                    // controllers, popup menu and timer that were created with it.
                    components.Dispose();
                }
            }
            // Runs in both the disposing and the finalizer path, so the base UserControl always
            // releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one extra column that cannot be edited, focused, moved, resized, sorted or shown
        /// in the customization form, and gives it the field name treeListColumnDummy.
        /// </summary>
        private void AddDummyColumn()
        {
            var dummyColumn = new TreeListColumn();
            dummyColumn.FieldName = "treeListColumnDummy";
            dummyColumn.Name = "treeListColumnDummy";
            dummyColumn.Visible = true;
            dummyColumn.OptionsColumn.AllowEdit = false;
            dummyColumn.OptionsColumn.AllowFocus = false;
            dummyColumn.OptionsColumn.AllowMove = false;
            dummyColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            dummyColumn.OptionsColumn.AllowSize = false;
            dummyColumn.OptionsColumn.AllowSort = false;
            dummyColumn.OptionsColumn.ReadOnly = true;
            dummyColumn.OptionsColumn.ShowInCustomizationForm = false;

            // The column is added to the grid while visible and is hidden only after it is in the
            // collection.
            d_Batches_List.Columns.AddRange(new TreeListColumn[] { dummyColumn });
            dummyColumn.Visible = false;

        }

        /// <summary>
        /// Keeps the list sorted by one column at a time. When a second sort column appears, the
        /// one remembered in m_oSortedColumn is cleared and the other becomes the remembered one.
        /// Any exception is swallowed, so sorting is never interrupted.
        /// </summary>
        private void d_Batches_List_StartSorting(object sender, EventArgs e)
        {
            try
            {
                // With a single sort column there is nothing to clear; the column is only recorded
                // for the next change.
                if (d_Batches_List.SortedColumnCount == 1)
                {
                    m_oSortedColumn = d_Batches_List.GetSortColumn(0);
                }
                else
                {
                    TreeListColumn newSortedColumn;
                    // Whichever of the first two sort columns is not the remembered one becomes
                    // the new remembered column. For example, if Owner is remembered and Status is
                    // added, Owner's sort is cleared and Status is kept.
                    if (d_Batches_List.GetSortColumn(0) == m_oSortedColumn)
                    {
                        newSortedColumn = d_Batches_List.GetSortColumn(1);
                    }
                    else
                    {
                        newSortedColumn = d_Batches_List.GetSortColumn(0);
                    }
                    // Clearing the old column's SortOrder leaves only the new column sorting the
                    // list.
                    m_oSortedColumn.SortOrder = SortOrder.None;
                    m_oSortedColumn = newSortedColumn;
                }
            }
            catch
            {
            }
        }

        private void d_Batches_List_ColumnChanged(object sender, ColumnChangedEventArgs e)
        {
        }

        /// <summary>
        /// Gray nodes can never receive focus, whether by mouse or keyboard.
        /// </summary>
        private void d_Batches_List_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (GrayNodes.Contains(e.Node))
            {
                e.CanFocus = false;
            }
        }

        #region Construction

        /// <summary>
        /// InitializeComponent has to run first, because every later statement works on the
        /// controls it creates.
        /// </summary>
        public BatchesListUI()
        {
            InitializeComponent();
            // Built-in column filtering is turned off on every column; state filtering goes
            // through the status-bar combo box instead.
            d_Batches_List.OptionsBehavior.AllowIncrementalSearch = false;
            // The icon column stays sortable but is fixed at 23 pixels wide.
            treeListColumnIcon.OptionsColumn.AllowSort = true;
            treeListColumnIcon.Width = 23;
            // A single space gives the narrow icon column a header with no visible text.
            treeListColumnIcon.Caption = " ";
            treeListColumnIcon.OptionsFilter.AllowFilter = false;
            treeListColumnJobName.OptionsFilter.AllowFilter = false;
            treeListBatchNameColumn.OptionsFilter.AllowFilter= false;
            treeListColumnOwner.OptionsFilter.AllowFilter = false;
            treeListColumnWorkstation.OptionsFilter.AllowFilter = false;
            treeListColumnDocuments.OptionsFilter.AllowFilter = false;
            treeListColumnPages.OptionsFilter.AllowFilter = false;
            treeListColumnStatus.OptionsFilter.AllowFilter = false;

            // Custom sort mode is what makes the grid raise CustomColumnSort for the batch name
            // column.
            TreeListColumn clm = d_Batches_List.Columns[treeListBatchNameColumn.AbsoluteIndex];
            // The column is looked up by its AbsoluteIndex in the grid's own collection, and the
            // Custom sort mode is set only when that lookup returns a column.
            if (clm != null)
                d_Batches_List.Columns[treeListBatchNameColumn.AbsoluteIndex].SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // This handler is attached here, not in InitializeComponent, and is detached in
            // Dispose.
            d_Batches_List.CustomColumnSort += Batches_List_CustomColumnSort;
            // Column mode starts off, so the first key press is treated as a shortcut or passed
            // on.
            _columnMode = false;
            ShortcutHelper.SetMissingShortCut(this);
        }

        /// <summary>
        /// While this flag is set, ProcessCmdKey passes keys to the editor instead of treating them
        /// as shortcuts.
        /// </summary>
        private void BarEditItemStateFilter_ShownEditor(object sender, ItemClickEventArgs e)
        {
            m_bFilterActive = true;
        }

        private void BarEditItemStateFilter_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            // Clearing the flag lets ProcessCmdKey treat keys as shortcuts again once the
            // drop-down editor has closed.
            m_bFilterActive = false;
        }

        /// <summary>
        /// A press or click on the state filter activates its editor and opens the drop-down at
        /// once, so the list appears in a single step.
        /// </summary>
        private void BarEditItemStateFilter_ItemPress(object sender, ItemClickEventArgs e)
        {

            // ItemPress passes the exact link that was pressed, while ItemClick below passes the
            // item and works through its first link. A null argument does nothing in either
            // handler.
            if (e != null)
            {
                var editor = ActivateEditor(e.Link);
                ShowComboboxPopup(editor);
            }
        }

        private void BarEditItemStateFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e != null)
            {
                // This is also the path taken when ProcessCmdKey calls PerformClick on the filter.
                var editor = ActivateEditor(e.Item);
                ShowComboboxPopup(editor);
            }
        }

        /// <summary>
        /// Editors that are not popup editors are ignored.
        /// </summary>
        private void ShowComboboxPopup(object popupEditor)
        {
            if (popupEditor is PopupBaseEdit popupBaseEdit)
            {
                popupBaseEdit.ShowPopup();
            }
        }

        private BaseEdit ActivateEditor(BarItem barItem)
        {
            // Only the item's first link is used; the filter sits on the status bar only once.
            return ActivateEditor(barItem.Links[0]);
        }

        /// <summary>
        /// Focusing the link opens its in-place editor, and ActiveEditor then returns it. The cast
        /// requires the link to belong to a BarEditItem, which is true of the state filter's link.
        /// </summary>
        private BaseEdit ActivateEditor(BarItemLink barItemLink)
        {
            barItemLink.Focus();
            // ActiveEditor can be null if no editor opened. ShowComboboxPopup then does nothing,
            // because its type test fails.
            return ((BarEditItemLink)barItemLink).ActiveEditor;
        }

        #endregion

        #endregion

        #region Public methods

        
        /// <summary>
        /// A plain get/set. Setting it does not repaint the list, so the new value takes effect
        /// when rows are next styled.
        /// </summary>
        [Browsable(false)]
        public string Client
        {
            get => _client;
            set => _client = value;
        }

        /// <summary>
        /// A row matching Client is drawn bold and never gray, even when it is also in GrayNodes.
        /// </summary>
        private void d_Batches_List_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Reads the workstation cell by index. A cell value that is not a string becomes null
            // and is treated as no match.
            var workstation = e.Node.GetValue((int)ColumnID.WorkStation) as string;
            // Equals here is case-sensitive, so a workstation that differs from Client only in
            // letter case is not drawn bold.
            if (!string.IsNullOrEmpty(workstation) && workstation.Equals(Client))
            {
                // A new Font is built from the current one with the Bold style, and the other font
                // settings are kept.
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
            else if (GrayNodes.Contains(e.Node))
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
            }
        }

        internal int GetOwner(string owner, int imageIndex)
        {
            foreach (ImageComboBoxItem item in repositoryItemImageComboBox4.Items)
            {
                // Both the description and the image index must match. The same owner text with
                // another image is a separate entry. Returns -1 when nothing matches.
                if (item.Description.Equals(owner) && item.ImageIndex == imageIndex)
                {
                    // The item's value is unboxed to int. Items come only from AddOwner, which
                    // stores int values.
                    return (int)item.Value;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns -1 when no item carries the value.
        /// </summary>
        internal int GetOwnerImageIndex(int value)
        {
            // Returns the image of the first item whose value matches.
            foreach (ImageComboBoxItem item in repositoryItemImageComboBox4.Items)
            {
                if ((int)item.Value == value)
                {
                    return item.ImageIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds the entry without checking for an existing one. GetOwner can be used first to find
        /// a match, since it returns -1 when there is none.
        /// </summary>
        internal int AddOwner(string owner, int imageIndex)
        {
            // Values are the item count plus one, so the first owner gets 1 and, with 3 items
            // present, the next gets 4. They stay unique only while items are never removed.
            int itemValue = repositoryItemImageComboBox4.Items.Count + 1;
            var item = new ImageComboBoxItem(owner, itemValue, imageIndex);
            repositoryItemImageComboBox4.Items.Add(item);
            // Returns the same number computed above, now stored as the item's value.
            return (int)item.Value;
        }

        /// <summary>
        /// Passing true makes the batch-name text editor read-only, and passing false makes it
        /// editable again.
        /// </summary>
        internal void DisableRenameBatch(bool disabled)
        {
            repositoryItemTextEditForBatchNameColumn.ReadOnly = disabled;
        }

        /// <summary>
        /// Sets e.Result for the Pages, Documents, Owner, Status, Workstation and Job Name columns.
        /// Any other column, or a sort order of None, leaves e.Result as the grid set it. Batch
        /// names are sorted by Batches_List_CustomColumnSort instead.
        /// </summary>
        private void d_Batches_List_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            // Column indexes follow the AddRange order in InitializeComponent: 0 Icon, 1 Job Name,
            // 2 Batch Name, 3 Owner, 4 Workstation, 5 Documents, 6 Pages, 7 Status. Reordering
            // that list changes which comparer each column gets.
            if (e.Column == d_Batches_List.Columns[(int)ColumnID.ImagesCount] || e.Column == d_Batches_List.Columns[(int)ColumnID.DocumentsCount])
            {
                if (e.SortOrder == SortOrder.Ascending)
                {
                    // Documents and Pages compare as integers, so "10" sorts after "9". int.Parse
                    // throws on an empty or non-numeric cell value. Both sort orders set the same
                    // result here.
                    if (int.Parse(e.NodeValue1.ToString()) < int.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = -1;
                    }
                    else if (int.Parse(e.NodeValue1.ToString()) > int.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = 1;
                    }
                    else
                    {
                        e.Result = 0;
                    }
                }
                else if (e.SortOrder == SortOrder.Descending)
                {
                    if (int.Parse(e.NodeValue1.ToString()) < int.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = -1;
                    }
                    else if (int.Parse(e.NodeValue1.ToString()) > int.Parse(e.NodeValue2.ToString()))
                    {
                        e.Result = 1;
                    }
                    else
                    {
                        e.Result = 0;
                    }
                }
            }
            else if (e.Column == d_Batches_List.Columns[(int)ColumnID.Owner])
            {
                // The Owner comparison reads BatchHeader objects from the node tags, not the cell
                // text. If either tag is not a BatchHeader, e.Result is left unchanged.
                var batch1 = e.Node1.Tag as BatchHeader;
                var batch2 = e.Node2.Tag as BatchHeader;
                if (batch1 != null && batch2 != null)
                {
                    string domain1 = string.Empty;
                    string name1;
                    string domain2 = string.Empty;
                    string name2;

                    if (batch1.Owner.IndexOf('\\') > 0)
                    {
                        string[] parsed = batch1.Owner.Split('\\');
                        domain1 = parsed[0];
                        name1 = parsed[1];
                    }
                    else
                    {
                        name1 = batch1.Owner;
                    }
                    if (batch2.Owner.IndexOf('\\') > 0)
                    {
                        string[] parsed = batch2.Owner.Split('\\');
                        domain2 = parsed[0];
                        name2 = parsed[1];
                    }
                    else
                    {
                        name2 = batch2.Owner;
                    }

                    // Both parts go into OwnerName, and its CompareTo gives one result that is
                    // used for both sort orders.
                    var owner1 = new OwnerName(domain1, name1);
                    var owner2 = new OwnerName(domain2, name2);

                    if (e.SortOrder == SortOrder.Ascending || e.SortOrder == SortOrder.Descending)
                    {
                        e.Result = owner1.CompareTo(owner2);
                    }
                }
            }
            else if (e.Column == d_Batches_List.Columns[(int)ColumnID.Status])
            {
                if (e.SortOrder == SortOrder.Ascending || e.SortOrder == SortOrder.Descending)
                {
                    // Status text is compared case-insensitively, so "error" and "Error" rank
                    // equal.
                    e.Result = string.Compare(e.NodeValue1.ToString(), e.NodeValue2.ToString(), true);
                }
            }
            else if (e.Column == d_Batches_List.Columns[(int)ColumnID.WorkStation])
            {
                // Workstation names are wrapped in IncrementalName, and its CompareTo sets the
                // result for both sort orders.
                var workstation1 = new IncrementalName(e.NodeValue1.ToString());
                var workstation2 = new IncrementalName(e.NodeValue2.ToString());

                if (e.SortOrder == SortOrder.Ascending || e.SortOrder == SortOrder.Descending)
                {
                    e.Result = workstation1.CompareTo(workstation2);
                }
            }
            else if (e.Column == d_Batches_List.Columns[(int)ColumnID.JobName])
            {
                // Job names are compared the same way as workstation names. A tie is settled by
                // the batch-name step that follows.
                var job1 = new IncrementalName(e.NodeValue1.ToString());
                var job2 = new IncrementalName(e.NodeValue2.ToString());
                if (e.SortOrder == SortOrder.Ascending || e.SortOrder == SortOrder.Descending)
                {
                    e.Result = job1.CompareTo(job2);
                }
            }
            // This runs after the job comparison above, not as an alternative to it. Equal job
            // names fall back to the batch name in column 2, and that result is negated for
            // descending order.
            if (e.Column == d_Batches_List.Columns[(int)ColumnID.JobName] && e.Result == 0)
            {
                // Batch names are read from column 2 of each node, even though the sort is on the
                // job column.
                var batch1 = new IncrementalName(e.Node1.GetValue((int)ColumnID.BatchName).ToString());
                var batch2 = new IncrementalName(e.Node2.GetValue((int)ColumnID.BatchName).ToString());
                e.Result = batch1.CompareTo(batch2);
                if (e.Result != 0 && e.SortOrder == SortOrder.Descending)
                {
                    e.Result = -(e.Result);
                }
            }
        }
        /// <summary>
        /// Batch names made only of digits sort by numeric value, so "9" comes before "10". When
        /// only one side is numeric, the numeric name goes first in ascending order. When neither
        /// is numeric, e.Result is left unchanged and the grid's default comparison applies.
        /// </summary>
        private void Batches_List_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Other columns pass through with e.Result untouched.
            if (e.Column == treeListBatchNameColumn)
            {
                string val1 = e.NodeValue1 as string;
                string val2 = e.NodeValue2 as string;

                // Each side is classified once as all-digit or not, and that choice picks the
                // numeric, mixed or default path.
                var isVal1 = AreAllDigits(val1); 
                var isVal2 = AreAllDigits(val2); 
                if(isVal1&&isVal2)
                {
                    long num1=0;
                    long num2=0;
                    // A digit string too long for a long, or made of digits long.TryParse does not
                    // accept, leaves the number at 0. For example, a name with 20 nines compares
                    // as 0.
                    long.TryParse(val1, out num1);
                    long.TryParse(val2, out num2);
                    // Equal numbers give -1 in both sort orders, so values such as "5" and "05"
                    // are never reported as equal. In ascending order "7" against "12" gives -1,
                    // so 7 comes first.
                    if (e.SortOrder == System.Windows.Forms.SortOrder.Ascending)
                        e.Result = (num1 <= num2) ? -1 : 1; //will give result like 1,2,3,4
                    else
                        e.Result = (num1 > num2) ? 1 : -1;
                }
                else
                {
                    // If both sides were numeric the branch above would have run, so at most one
                    // of these two assignments applies. For "12" against "Batch" in ascending
                    // order the result is -1, and 12 is listed first.
                    if(isVal1)
                        e.Result = (e.SortOrder == System.Windows.Forms.SortOrder.Ascending) ? -1 : 1;
                    if(isVal2)
                        e.Result = (e.SortOrder == System.Windows.Forms.SortOrder.Ascending) ? 1 : -1;
                }
            }
        }

        private bool AreAllDigits(string strVal)
        {
            // Null, empty and whitespace-only names count as non-numeric, so they take the mixed
            // or default path in the custom sort.
            if (strVal == null || string.IsNullOrWhiteSpace(strVal))
            {
                return false;
            }
            var chars = strVal.ToCharArray();
            foreach (var c in chars)
            {
                // char.IsDigit accepts any Unicode decimal digit, not only 0 to 9.
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each tooltip of the list takes the controller's own font and shows the WindLogo icon
        /// type.
        /// </summary>
        private void toolTipController1_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            e.Appearance.Font = toolTipController1.Appearance.Font;
            e.IconType = DevExpress.Utils.ToolTipIconType.WindLogo;
        }

        /// <summary>
        /// Stores the caller's list reference, so later changes the caller makes to it take effect
        /// in ProcessCmdKey at once. If null is passed, the ContainsKey check there throws, and
        /// every key is then logged and reported as handled.
        /// </summary>
        internal void SetShorcutsList(SortedList<Keys, EclipseShortcutKeysMappingAction> shortcuts)
        {
            m_shortcuts = shortcuts;
        }

        /// <summary>
        /// Puts a BatchState into the filter's EditValue. This is the same kind of value the items
        /// carry once AvailableStates has filled them.
        /// </summary>
        internal void SetBatchFilterValue(BatchState state)
        {
            barEditItemStateFilter.EditValue = state;
        }

        /// <summary>
        /// The checks run in a fixed order. A pending column-select takes the next key first. While
        /// the state filter editor is open, keys go straight to the editor. Then mapped shortcuts
        /// are handled, and only unmapped keys reach the base class. Any exception is logged and
        /// the key is reported as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Stays false for a mapped action that was not carried out, so the key then goes
                // on through normal processing.
                bool processed = false;
                if (_columnMode)
                {
                    // Column mode is cleared before the key is examined, so any key ends it, even
                    // one that selects no column.
                    _columnMode = false;
                    processed = HandleColumnMode(keyData);
                    return processed;
                }
                if (m_bFilterActive)
                {
                    // The base class sends the key on to the open combo box, so arrows and Enter
                    // pick a state instead of starting a batch action.
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                if (m_shortcuts.ContainsKey(keyData))
                {
                    // Only the action is looked up here. The switch below decides whether the key
                    // is consumed.
                    EclipseShortcutKeysMappingAction act = m_shortcuts[keyData];
                    switch (act)
                    {
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionStartBatchExport:
                            // Start export is raised only outside in-place editing and only when
                            // none of the selected batches is exporting or queued. Otherwise
                            // processed stays false and the key continues through normal
                            // processing.
                            if (d_Batches_List.State != TreeListState.Editing)
                            {
                                // The selected batches, grouped by job, are checked as one set
                                // against the export queue.
                                var batchNames = GetSelectBatchNames();
                                var jobManager = JobsManager.GetInstance();
                                if (!jobManager.IsExportingOrQueued(batchNames))
                                {
                                    if (KeyboardActionRequested != null)
                                    {
                                        KeyboardActionRequested(this, new KeyboardActionEventArgs(act));
                                    }
                                    processed = true;
                                }
                            }
                            break;
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionBatchRelease:
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionBatchCancel:
                            if (d_Batches_List.State != TreeListState.Editing && KeyboardActionRequested != null)
                            {
                                KeyboardActionRequested(this, new KeyboardActionEventArgs(act));
                            }
                            // Release and cancel always consume the key, even while a cell is
                            // being edited and nothing is raised.
                            processed = true;
                            break;
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionBatchSuspend:
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionBatchClose:
                            // Suspend and Close are ignored while a cell is being edited, and the
                            // key then goes on to the editor.
                            if (d_Batches_List.State != TreeListState.Editing)
                            {                 
                                if (KeyboardActionRequested != null)
                                {
                                    KeyboardActionRequested(this, new KeyboardActionEventArgs(act));
                                }
                                processed = true;
                            }
                            break;
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionStopBatchExport:
                            // Stop Export looks only at the focused batch, not the whole
                            // selection. The key is consumed whenever a node has focus, even if
                            // that batch is not exporting and nothing is raised.
                            if (d_Batches_List.FocusedNode != null)
                            {
                                // Job and batch names are read from the focused node by column
                                // index.
                                string jobName = d_Batches_List.FocusedNode[(int)ColumnID.JobName].ToString();
                                string batchName = d_Batches_List.FocusedNode[(int)ColumnID.BatchName].ToString();

                                bool jobInExportUI = JobsManager.GetInstance().IsExportingOrQueued(jobName, batchName);

                                if (jobInExportUI && KeyboardActionRequested != null)
                                {
                                    KeyboardActionRequested(this, new KeyboardActionEventArgs(act));
                                }
                                processed = true;
                            }
                            break;
                        case EclipseShortcutKeysMappingAction.F2:
                        case EclipseShortcutKeysMappingAction.F5:
                        case EclipseShortcutKeysMappingAction.AltN:
                        case EclipseShortcutKeysMappingAction.Up:
                        case EclipseShortcutKeysMappingAction.Down:
                        case EclipseShortcutKeysMappingAction.Home:
                        case EclipseShortcutKeysMappingAction.End:
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionRenameBatch:
                            // These keys are raised even while a cell is being edited, and the key
                            // is always consumed.
                            if (KeyboardActionRequested != null)
                            {
                                KeyboardActionRequested(this, new KeyboardActionEventArgs(act));
                            }
                            processed = true;
                            break;
                        case EclipseShortcutKeysMappingAction.AltJ:
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionShowAll:
                            // Show All is run as a click on its status-bar button, so whatever
                            // handles that button's click also handles the shortcut.
                            barButtonItemShowAll.PerformClick();
                            processed = true;
                            break;
                        case EclipseShortcutKeysMappingAction.AltU:
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionShowAllUsers:
                            // All Users works the same way, through its own status-bar button.
                            barButtonItemAllUsers.PerformClick();
                            processed = true;
                            break;

                        case EclipseShortcutKeysMappingAction.EclipseMappingActionToggleColumnChooseModel:
                        {
                            // Clicking the state filter goes through
                            // BarEditItemStateFilter_ItemClick, which opens its drop-down.
                            barEditItemStateFilter.PerformClick();
                            processed = true;
                            break;
                        }

                        case EclipseShortcutKeysMappingAction.EclipseMappingActionFocusedRowMenu:
                        {
                            // No action is raised here. The key is swallowed only outside editing,
                            // so an editor keeps it while it is open.
                            processed = d_Batches_List.State != TreeListState.Editing;
                            break;
                        }
                        case EclipseShortcutKeysMappingAction.AltC:
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionColumnSelect:
                        {
                            // Pressing the column-select shortcut again cancels column mode. The
                            // next key press is then read by HandleColumnMode.
                            _columnMode = !_columnMode;
                            processed = true;
                            break;
                        }
                        case EclipseShortcutKeysMappingAction.AppKey:
                        case EclipseShortcutKeysMappingAction.EclipseMappingActionFocusedBatchListMenu:
                        {
                            // The menu opens at half the focused row's right edge, level with the
                            // row's top, in screen coordinates.
                            var rowInfo = d_Batches_List.ViewInfo.RowsInfo[d_Batches_List.FocusedNode];
                            var bounds = rowInfo.Bounds;
                            // For a row that spans x 0 to 400 at y 60, the menu opens at client
                            // point (200, 60), which is then converted to screen coordinates.
                            popupListBatchMenu.ShowPopup(d_Batches_List.PointToScreen(new Point(bounds.Right / 2, bounds.Location.Y)));
                            processed = true;
                            break;
                        }
                    }
                    // Every action except column-select leaves column mode, so a shortcut pressed
                    // while waiting for a column letter cancels it.
                    if (act != EclipseShortcutKeysMappingAction.EclipseMappingActionColumnSelect)
                    {
                        // Column mode is cleared only after the switch, so the column-select case
                        // above has already set its new value.
                        _columnMode = false;
                    }
                    return processed;
                }
                // Keys with no mapping go through normal Windows Forms key processing.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception ex)
            {
                // The error is logged with this control as the source. Returning true marks the
                // key as handled, so it goes no further.
                LogManager.GetInstance().Log(this, ex, Tools.LogLevel2.LogError);
                return true;
            }
        }

        /// <summary>
        /// In column mode, Alt plus a letter opens the header menu of a column: J job, B batch, O
        /// owner, W workstation, D documents, G pages, S status. Any other key returns false.
        /// </summary>
        private bool HandleColumnMode(Keys keyData)
        {
            TreeListColumn columnToSelect = null;

            // Only exact combinations match. Alt+Shift+J, or J without Alt, selects nothing, and
            // the icon column has no letter.
            switch (keyData)
            {
                case Keys.Alt | Keys.J:
                    columnToSelect = treeListColumnJobName;
                    break;

                case Keys.Alt | Keys.B:
                    columnToSelect = treeListBatchNameColumn;
                    break;

                case Keys.Alt | Keys.O:
                    columnToSelect = treeListColumnOwner;
                    break;
                case Keys.Alt | Keys.W:
                    columnToSelect = treeListColumnWorkstation;
                    break;
                case Keys.Alt | Keys.D:
                    columnToSelect = treeListColumnDocuments;
                    break;
                case Keys.Alt | Keys.G:
                    columnToSelect = treeListColumnPages;
                    break;
                case Keys.Alt | Keys.S:
                    columnToSelect = treeListColumnStatus;
                    break;

                default:
                    break;
            }

            if (columnToSelect != null)
            {
                var columnInfo = d_Batches_List.ViewInfo.ColumnsInfo[columnToSelect];

                // A column without view info gets no menu, but the key still counts as handled.
                if (columnInfo != null)
                {
                    var bounds = columnInfo.Bounds;
                    // A new TreeListColumnMenu is built for the chosen column each time.
                    var menu = new DevExpress.XtraTreeList.Menu.TreeListColumnMenu(d_Batches_List);
                    menu.Init(columnToSelect);
                    // The menu opens 10 pixels inside the column header's top-left corner.
                    menu.Show(new Point(bounds.Left + 10, bounds.Top + 10));
                }

                // Returning true consumes the key, so the Alt combination does not also reach the
                // menu bar or other handlers.
                return true;
            }

            return false;
        }

        private void BatchesListUI_Leave(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(BatchesListUI_Leave), new object[] { sender, e });
            }

            // When focus leaves the panel, the title is drawn in the skin's DisabledText color to
            // show the list is inactive.
            var skin = DevExpress.Skins.CommonSkins.GetSkin(btnBatchesListTitle.LookAndFeel);
            // The color comes from the title button's current skin, so it follows the
            // look-and-feel in use.
            btnBatchesListTitle.ForeColor = skin.Colors["DisabledText"];
        }
        /// <summary>
        /// Enables/disables items on the batches pop-up menu
        /// </summary>
        private void popupListBatchMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            // With several batches selected, single-batch actions are disabled. Export and delete
            // depend on how many selected batches are exporting or queued.
            if (d_Batches_List.Selection.Count > 1)
            {
                barButtonItemMenuRename.Enabled = false; //Can't Rename multiple selected batches
                barButtonItemMenuClose.Enabled = false; //Can't Close multiple selected batches
                barButtonItemMenuSuspend.Enabled = false; //Can't Suspend multiple selected batches

                // Collects the selected batches that JobsManager reports as exporting or queued,
                // reading each one from its node's tag.
                var exportingOrQueued = new List<BatchHeader>();
                foreach (TreeListNode node in d_Batches_List.Selection)
                {
                    var batch = node.Tag as BatchHeader;
                    if (JobsManager.GetInstance().IsExportingOrQueued(batch.JobName, batch.BatchName))
                        exportingOrQueued.Add(batch);
                }

                var selectedAreLockedAndNotByMe = false;
                foreach (var batch in exportingOrQueued)
                {
                    // Stops the loop at the first batch locked by someone else, because one such
                    // batch is enough.
                    if (selectedAreLockedAndNotByMe) break;
                    // A batch counts as locked by someone else when it is locked and either its
                    // owner or its workstation differs from the current user and station. Only
                    // exporting or queued batches are checked here.
                    selectedAreLockedAndNotByMe = selectedAreLockedAndNotByMe || (batch.Locked && (!batch.Owner.Equals(Tools.Utilities.GetFullUserName()) || !batch.Workstation.Equals(Tools.Utilities.GetStationID())));
                }

                //If all are queued can't start them
                if (exportingOrQueued.Count == d_Batches_List.Selection.Count)
                    barButtonItemMenuStartExport.Enabled = false;
                else
                    barButtonItemMenuStartExport.Enabled = !selectedAreLockedAndNotByMe;

                // Delete requires that no selected batch is exporting, and Stop Export requires at
                // least one. For example, with 3 selected and 1 queued, Start Export depends on
                // the lock check, Delete is off and Stop Export is on.
                if (exportingOrQueued.Count == 0)
                {
                    barButtonItemMenuDelete.Enabled = !selectedAreLockedAndNotByMe;
                    barButtonItemMenuStopExport.Enabled = false;
                }
                else
                {
                    barButtonItemMenuDelete.Enabled = false;
                    barButtonItemMenuStopExport.Enabled = true;
                }
            }
            else
            {
                // With one batch or none selected, Close and Suspend depend first on whether
                // JobsManager has a current batch.
                bool isCurrent = JobsManager.GetInstance().CurrentBatch != null;
                barButtonItemMenuClose.Enabled = isCurrent; //Should be enabled if there's a current batch, even if it's not selected, as the "selected" batch will be opened after closing the current one.
                barButtonItemMenuSuspend.Enabled = isCurrent; //Should be enabled if there's a current batch, even if it's not selected, as the "selected" batch will be opened after closing the current one.

                // Delete and Rename start enabled, and may be turned off below for the focused
                // batch.
                barButtonItemMenuDelete.Enabled = true;
                barButtonItemMenuRename.Enabled = true;

                // With no focused batch, or one without a tag, only the defaults set above apply.
                // Start and stop export keep whatever state the previous popup left.
                if (d_Batches_List.FocusedNode != null && d_Batches_List.FocusedNode.Tag != null)
                {
                    // The tag is known to be non-null here, and it is read as a BatchHeader for
                    // the queue and lock checks.
                    var batch = d_Batches_List.FocusedNode.Tag as BatchHeader;

                    // A batch that is exporting or queued allows only Stop Export.
                    if (JobsManager.GetInstance().IsExportingOrQueued(batch.JobName, batch.BatchName))
                    {
                        barButtonItemMenuDelete.Enabled = false;
                        barButtonItemMenuRename.Enabled = false;
                        barButtonItemMenuStartExport.Enabled = false;
                        barButtonItemMenuStopExport.Enabled = true;
                        barButtonItemMenuClose.Enabled = false;
                        barButtonItemMenuSuspend.Enabled = false;
                    }
                    else
                    {
                        // A batch locked by the same user on another workstation still counts as
                        // locked, because a mismatch of either the owner or the workstation is
                        // enough.
                        bool selectedIsLocked = batch.Locked && (!batch.Owner.Equals(Tools.Utilities.GetFullUserName()) || !batch.Workstation.Equals(Tools.Utilities.GetStationID()));

                        barButtonItemMenuDelete.Enabled = !selectedIsLocked;
                        // Rename, like Suspend below, is allowed only for the batch that is the
                        // current batch of the current job.
                        barButtonItemMenuRename.Enabled = !selectedIsLocked && JobsManager.GetInstance().CurrentBatch != null && (JobsManager.GetInstance().CurrentBatch.Name.Equals(batch.BatchName) && JobsManager.GetInstance().CurrentJob.Name.Equals(batch.JobName));
                        // Start Export is allowed for any batch that is not locked by someone
                        // else, whether or not it is the current batch.
                        barButtonItemMenuStartExport.Enabled = !selectedIsLocked;
                        barButtonItemMenuStopExport.Enabled = false;
                        //Only allow to close or suspend the selected batch!
                        barButtonItemMenuClose.Enabled = !selectedIsLocked;
                        barButtonItemMenuSuspend.Enabled = !selectedIsLocked && JobsManager.GetInstance().CurrentBatch != null && (JobsManager.GetInstance().CurrentBatch.Name.Equals(batch.BatchName) && JobsManager.GetInstance().CurrentJob.Name.Equals(batch.JobName));
                    }
                }
            }
        }

        /// <summary>
        /// Groups the selected batch names by job, for example {"JobA": ["1", "2"], "JobB": ["7"]}.
        /// Names come from columns 1 and 2. If any node fails, the entries gathered so far are
        /// returned.
        /// </summary>
        internal Dictionary<string, List<string>> GetSelectBatchNames()
        {
            var result = new Dictionary<string, List<string>>();

            //get the selected batch names...
            try
            {
                // Names keep their selection order within each job's list, and a job that appears
                // on several nodes reuses the same list.
                foreach (TreeListNode node in d_Batches_List.Selection)
                {
                    string jobName = (string)node.GetValue((int)ColumnID.JobName);
                    string batchName = (string)node.GetValue((int)ColumnID.BatchName);
                    // The dictionary uses the default comparer, so job names that differ only in
                    // letter case become separate keys.
                    if (!result.ContainsKey(jobName))
                    {
                        result.Add(jobName, new List<string>());
                    }
                    result[jobName].Add(batchName);
                }
            }
            catch
            {
            }
            return result;
        }

        

        /// <summary>
        /// Returns null for an ID with no matching case.
        /// </summary>
        internal BarItem GetBarItem(BatchListBarItemID barButtonItemID)
        {
            BarButtonItem item = null;
            // Returns the control's own bar items, not copies, so callers can change their Enabled
            // or Visibility directly.
            switch (barButtonItemID)
            {
                case BatchListBarItemID.BarButtonItemIDRename:
                    item = barButtonItemMenuRename;
                    break;
                case BatchListBarItemID.BarButtonItemIDDelete:
                    item = barButtonItemMenuDelete;
                    break;
                case BatchListBarItemID.BarButtonItemIDStartExport:
                    item = barButtonItemMenuStartExport;
                    break;
                case BatchListBarItemID.BarButtonItemIDStopExport:
                    item = barButtonItemMenuStopExport;
                    break;
                case BatchListBarItemID.BarButtonItemIDRelease:
                    item = barButtonItemMenuRelease;
                    break;
                case BatchListBarItemID.BarButtonItemIDCancel:
                    item = barButtonItemMenuReleaseCancel;
                    break;
                case BatchListBarItemID.BarButtonItemIDCancelAll:
                    item = barButtonItemMenuReleaseCancelAll;
                    break;
                case BatchListBarItemID.BarButtonItemIDShowAll:
                    item = barButtonItemShowAll;
                    break;
                case BatchListBarItemID.BarButtonItemIDShowAllUsers:
                    item = barButtonItemAllUsers;
                    break;
                case BatchListBarItemID.BarButtonItemIDRefresh:
                    item = barButtonItemRefresh;
                    break;
                case BatchListBarItemID.BarButtonItemIDSuspend:
                    item = barButtonItemMenuSuspend;
                    break;
                case BatchListBarItemID.BarButtonItemIDClose:
                    item = barButtonItemMenuClose;
                    break;
            }
            return item;
        }

        private void repositoryItemImageComboBox2_Popup(object sender, EventArgs e)
        {
            // The list box exists only while the drop-down is open, so the tooltip controller has
            // to be attached on every popup.
            var popupWindow = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as PopupListBoxForm;
            // Setting the controller on the list box routes its hover events to
            // toolTipControllerFilterByState_GetActiveObjectInfo.
            popupWindow.ListBox.ToolTipController = toolTipControllerFilterByState;
        }

        private void repositoryItemImageComboBox2_EditValueChanged(object sender, EventArgs e)
        {
            // Every change of the filter value is forwarded with the raw EditValue, which is the
            // BatchState of the chosen item.
            var comboBox = sender as ComboBoxEdit;
            StateFilterChanged?.Invoke(this, new StateFilterEventArgs(comboBox.EditValue));
        }

        private void toolTipControllerFilterByState_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Only the drop-down list box gets tooltips. Any other control under this controller
            // gets no tooltip info.
            if (e.SelectedControl is PopupListBox popupListBox)
            {
                // IndexFromPoint returns -1 when the mouse is not over an item, and then no
                // tooltip is shown.
                int index = popupListBox.IndexFromPoint(e.ControlMousePosition);
                if (index >= 0)
                {
                    ImageComboBoxEdit comboBox = popupListBox.OwnerEdit as ImageComboBoxEdit;
                    if (comboBox == null)
                    {
                        // If the list box has no owning image combo box, no tooltip info is set
                        // and no tooltip appears.
                        return;
                    }
                    ImageComboBoxItem hoveredItem = comboBox.Properties.Items[index];
                    // Item values are cast to BatchState, so every item in this combo box must
                    // hold a BatchState value.
                    var info = new DevExpress.Utils.ToolTipControlInfo(hoveredItem, GetTooltipForState((BatchState)(hoveredItem.Value)));
                    // The hovered item itself is used as the tooltip's object, so the tooltip text
                    // changes when the mouse moves to another item.
                    e.Info = info;
                }
            }
        }

        private void toolTipControllerFilterByState_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            // SuperTip type is needed for the per-state tooltip text to show through this
            // controller.
            e.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
        }

        /// <summary>
        /// Follows GetStateString case by case. The same five states get their own tooltip text,
        /// and every other state, Submitted included, gets the All tooltip.
        /// </summary>
        private static string GetTooltipForState(BatchState state)
        {
            switch (state)
            {
                case BatchState.Error:
                    return Properties.Resources.BatchesList_StateError_Tooltip;
                case BatchState.Exporting:
                    return Properties.Resources.BatchesList_StateExport_Tooltip;
                case BatchState.Exported:
                    return Properties.Resources.BatchesList_StateExported_Tooltip;
                case BatchState.Indexing:
                    return Properties.Resources.BatchesList_StateIndex_Tooltip;
                case BatchState.Scanning:
                    return Properties.Resources.BatchesList_StateScan_Tooltip;
                default:
                    return Properties.Resources.BatchesList_StateAll_Tooltip;
            }
        }

        #endregion

        /// <summary>
        /// The Win32 GetCursorPos call fills pt with the mouse cursor position in screen
        /// coordinates and returns false if it fails. The System32 search path limits where
        /// user32.dll is loaded from.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        public static extern bool GetCursorPos(out Point pt);
    }
}

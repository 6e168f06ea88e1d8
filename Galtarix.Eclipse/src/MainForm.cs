/*
 * Builds the program's main window in code and serves it to the rest of the program through
 * IRibbonForm and IMainForm. The constructor makes the fixed parts (dock panels, popups and the
 * lookup tables they go in), then BuildRibbon turns each value of the ribbon enums into a page,
 * group or item, reads the layout tables to place items and tell the role about parents, and
 * applies the role's visibility. After that the window is addressed only by IDs: each getter or
 * setter looks the ID up in one of the dictionaries, and most of them ignore an ID that has no
 * item. Ribbon and editor events are passed on through the form's own events, window bounds are
 * restored on load and saved on close, and while the window is open an idle handler gives it back
 * the keyboard.
 */
namespace Galtarix.Eclipse
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Tools;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The program's main window: the ribbon, built from the ribbon enums and laid out as
    /// MainForm.Layout.cs says, the batch list panel at the left, the viewers in the middle, the
    /// key-from-image panel at the right and the status bar at the bottom.
    /// </summary>
    public partial class MainForm : RibbonForm, IRibbonForm, IMainForm
    {
        #region Members

        /// <summary>
        /// Place names in the layout tables that name no enum value; GetItemLinks checks them
        /// before trying any enum.
        /// </summary>
        private const string c_strApplicationMenu = "ApplicationMenu";
        private const string c_strQuickAccessToolbar = "QuickAccessToolbar";
        private const string c_strStatusBar = "StatusBar";

        /// <summary>
        /// Holds the parts that are not child controls (menus, popups, balloon controllers, timer)
        /// so that Dispose frees them with the form.
        /// </summary>
        private readonly Container m_components = new Container();
        private readonly AppRole m_appRole;
        private readonly RibbonControl m_ribbonControl = new RibbonControl();
        private readonly RibbonStatusBar m_ribbonStatusBar = new RibbonStatusBar();
        private readonly ApplicationMenu m_applicationMenu = new ApplicationMenu();
        /// <summary>
        /// Takes the space that the ribbon, the status bar and the dock panels leave.
        /// </summary>
        private readonly Panel m_panelViewers = new Panel { Dock = DockStyle.Fill };
        private readonly PopupContainerControl m_popupContainerControlIndexFields = new PopupContainerControl { Size = new Size(300, 250) };
        private readonly UndoRedoMenu m_undoMenu = new UndoRedoMenu(true) { Dock = DockStyle.Fill };
        private readonly UndoRedoMenu m_redoMenu = new UndoRedoMenu(false) { Dock = DockStyle.Fill };
        private readonly ToolTipController m_balloonController = new ToolTipController();
        private readonly ToolTipController m_balloonControllerEx = new ToolTipController();
        private readonly Timer m_timerOperationProgress = new Timer();

        /// <summary>
        /// These tables are filled once, in the constructor and BuildRibbon, and only read
        /// afterwards; the two supertip tables are the only ones the public setters write.
        /// </summary>
        private readonly Dictionary<EclipseRibbonTabID, RibbonPage> m_ribbonTabs = new Dictionary<EclipseRibbonTabID, RibbonPage>();
        private readonly Dictionary<EclipseRibbonTabGroupID, RibbonPageGroup> m_ribbonTabGroups = new Dictionary<EclipseRibbonTabGroupID, RibbonPageGroup>();
        private readonly Dictionary<EclipseRibbonGroupType, BarItem> m_ribbonGroupTypes = new Dictionary<EclipseRibbonGroupType, BarItem>();
        private readonly Dictionary<EclipseRibbonItemID, BarItem> m_ribbonItems = new Dictionary<EclipseRibbonItemID, BarItem>();
        /// <summary>
        /// An item's hint is built from these two parts, kept apart so that either one can change
        /// without losing the other.
        /// </summary>
        private readonly Dictionary<EclipseRibbonItemID, string> m_supertipContents = new Dictionary<EclipseRibbonItemID, string>();
        private readonly Dictionary<EclipseRibbonItemID, string> m_supertipTails = new Dictionary<EclipseRibbonItemID, string>();
        private readonly Dictionary<EclipseDockPanelID, DockPanel> m_dockPanels = new Dictionary<EclipseDockPanelID, DockPanel>();
        /// <summary>
        /// Values are of different types, so callers cast them: a PopupMenu, the drag list and the
        /// batches list.
        /// </summary>
        private readonly Dictionary<EclipseControlID, object> m_controls = new Dictionary<EclipseControlID, object>();
        private readonly Dictionary<EclipsePopupID, PopupControlContainer> m_popupControlContainers = new Dictionary<EclipsePopupID, PopupControlContainer>();
        private readonly Dictionary<EclipseMainFormItemID, Control> m_mainFormItems = new Dictionary<EclipseMainFormItemID, Control>();
        /// <summary>
        /// Where ShowBalloonEx centres its balloon; MainForm and MainForm_1 both lead to the window
        /// itself.
        /// </summary>
        private readonly Dictionary<PlaceID, Control> m_places = new Dictionary<PlaceID, Control>();

        #endregion

        /// <summary>
        /// Builds the window. The role decides which tabs, groups and items show, and learns
        /// which group or sub-menu each of them sits in.
        /// </summary>
        public MainForm(AppRole appRole)
        {
            // Set before BuildRibbon, which asks the role for visibility and tells it parents.
            m_appRole = appRole;
            Text = Application.ProductName;
            ClientSize = new Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;

            m_components.Add(m_applicationMenu);
            m_components.Add(m_popupContainerControlIndexFields);
            m_components.Add(m_balloonController);
            m_components.Add(m_balloonControllerEx);
            m_components.Add(m_timerOperationProgress);
            // The dock panels, the m_controls entries and the undo and redo popups have to exist
            // before BuildRibbon, which attaches the popups and resolves layout places through
            // m_controls.
            m_dockPanels[EclipseDockPanelID.ExplorerBar] = new DockPanel { Text = "Batches", Dock = DockStyle.Left, Width = 260 };
            m_dockPanels[EclipseDockPanelID.KeyFromImage] = new DockPanel { Text = "Key From Image", Dock = DockStyle.Right, Width = 300 };
            // Uses the ribbon's bar manager; BuildRibbon makes it the drop-down of
            // Delete_BlankPage_ScanSettingsOption, and the layout can place items in it by this
            // control ID.
            m_controls[EclipseControlID.VRSScanSettingsDeleteBlankPageSetting] = new PopupMenu(m_components) { Manager = m_ribbonControl.Manager };
            GeneralUI.DragDropList indexFieldsList = new GeneralUI.DragDropList { Dock = DockStyle.Fill };
            m_popupContainerControlIndexFields.Controls.Add(indexFieldsList);
            // The drag list lives inside the index-fields popup that every PopupContainerEdit item
            // opens; callers reach the list through this ID.
            m_controls[EclipseControlID.LayoutSetup_IndexField_DragList] = indexFieldsList;
            SplitContainerControl explorerBarSplitter = new SplitContainerControl { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            GeneralUI.BatchesListUI batchesListUI = new GeneralUI.BatchesListUI { Dock = DockStyle.Fill };
            explorerBarSplitter.Panel1.Controls.Add(batchesListUI);
            m_dockPanels[EclipseDockPanelID.ExplorerBar].ControlContainer.Controls.Add(explorerBarSplitter);
            m_controls[EclipseControlID.BatchesListUI] = batchesListUI;
            m_popupControlContainers[EclipsePopupID.UndoPopupControl] = CreatePopupControlContainer(m_undoMenu);
            m_popupControlContainers[EclipsePopupID.RedoPopupControl] = CreatePopupControlContainer(m_redoMenu);
            BuildRibbon();

            Ribbon = m_ribbonControl;
            m_ribbonStatusBar.Ribbon = m_ribbonControl;
            // WinForms docks the last-added controls first, so the fill panel, added first, gets
            // what remains after the ribbon, the status bar and the dock panels take their edges.
            Controls.Add(m_panelViewers);
            Controls.AddRange(m_dockPanels.Values.ToArray());
            Controls.Add(m_ribbonStatusBar);
            Controls.Add(m_ribbonControl);

            // The only IDs SetEnable(EclipseMainFormItemID, ...) accepts; any other ID throws
            // KeyNotFoundException.
            m_mainFormItems[EclipseMainFormItemID.RibbonBar] = m_ribbonControl;
            m_mainFormItems[EclipseMainFormItemID.miSscanActionsBar] = m_ribbonStatusBar;
            m_places[PlaceID.MainForm] = this;
            m_places[PlaceID.MainForm_1] = this;
            m_places[PlaceID.RibbonBar] = m_ribbonControl;
            m_places[PlaceID.BatchesList] = m_dockPanels[EclipseDockPanelID.ExplorerBar];
            m_places[PlaceID.ImagingStudy] = m_panelViewers;
            m_places[PlaceID.PC_0] = m_ribbonStatusBar;
        }

        /// <summary>
        /// The middle of the window, where the viewers go.
        /// </summary>
        public Panel ViewersArea
        {
            get { return m_panelViewers; }
        }

        #region Events

        /// <inheritdoc/>
        public event EventHandler<ItemClickEventArgs> RibbonItemClick;

        /// <inheritdoc/>
        public event EventHandler<ItemClickEventArgs> RibbonItemDownChanged;

        /// <inheritdoc/>
        public event EventHandler<ChangingEventArgs> RibbonEditItemEditValueChanging;

        /// <inheritdoc/>
        public event EventHandler<EventArgs> RibbonEditItemEditValueChanged;

        /// <inheritdoc/>
        public event EventHandler<EventArgs> SelectedRibbonTabChanged;

        /// <inheritdoc/>
        public event MouseEventHandler BarEditItemMouseUp;

        #endregion

        #region Building the ribbon

        /// <summary>
        /// Makes one page per tab, one group per tab group and one item per item ID, of the kind
        /// its range says, then places them as the layout says and shows what the role lets show.
        /// </summary>
        private void BuildRibbon()
        {
            // Kind lines read "Kind: item item ...", so each pair is turned round to map the item
            // to its kind. An item listed twice keeps the last kind; an unlisted one gets a null
            // kind, which makes a plain button or a text editor.
            Dictionary<EclipseRibbonItemID, string> itemKinds = new Dictionary<EclipseRibbonItemID, string>();
            foreach (KeyValuePair<string, string> entry in ReadLayout(s_ribbonItemKinds))
            {
                itemKinds[ParseID<EclipseRibbonItemID>(entry.Value)] = entry.Key;
            }
            // Every enum value is tried in order; values outside the four ranges, their Begin and
            // End markers included, give null and get no item.
            foreach (EclipseRibbonItemID itemID in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                string strKind;
                itemKinds.TryGetValue(itemID, out strKind);
                BarItem item = CreateRibbonItem(itemID, strKind);
                if (item != null)
                {
                    // A static item of the status bar shows the text the status bar sets.
                    item.Caption = item is BarStaticItem && GeneralUI.StatusBarUI.IsStatusBarItem(itemID) ? string.Empty
                        : itemID == EclipseRibbonItemID.ItemRelease ? Properties.Resources.MainForm_ExitCaption : GetCaption(itemID.ToString());
                    // The batch class field item's name is the position of the field it selects
                    // (RibbonBarManager.IndexFieldX_Click); this one stands for no field, -1.
                    item.Name = itemID == EclipseRibbonItemID.ItemSetupBatchClassField ? "-1" : itemID.ToString();
                    item.Tag = itemID;
                    // Clicks are raised with the form as sender; handlers find the item through
                    // e.Item and its Tag.
                    item.ItemClick += (sender, e) => RibbonItemClick?.Invoke(this, e);
                    // The role decides visibility only here; a later SetVisible call overrides it.
                    item.Visibility = m_appRole.GetVisible(itemID.ToString()) ? BarItemVisibility.Always : BarItemVisibility.Never;
                    m_ribbonControl.Items.Add(item);
                    m_ribbonItems[itemID] = item;
                }
            }
            // One button per group kind, kept only in m_ribbonGroupTypes for GetRibbonGroupType;
            // None gets none.
            foreach (EclipseRibbonGroupType groupType in Enum.GetValues(typeof(EclipseRibbonGroupType)))
            {
                if (groupType != EclipseRibbonGroupType.None)
                {
                    m_ribbonGroupTypes[groupType] = new BarButtonItem { Caption = GetCaption(groupType.ToString()), Tag = groupType };
                }
            }
            // None has no group; each group starts shown or hidden as the role says.
            foreach (EclipseRibbonTabGroupID groupID in Enum.GetValues(typeof(EclipseRibbonTabGroupID)))
            {
                if (groupID != EclipseRibbonTabGroupID.None)
                {
                    m_ribbonTabGroups[groupID] = new RibbonPageGroup(GetCaption(groupID.ToString())) { Visible = m_appRole.GetVisible(groupID.ToString()) };
                }
            }
            foreach (EclipseRibbonTabID tabID in Enum.GetValues(typeof(EclipseRibbonTabID)))
            {
                if (tabID != EclipseRibbonTabID.None)
                {
                    m_ribbonTabs[tabID] = new RibbonPage(GetCaption(tabID.ToString())) { Visible = m_appRole.GetVisible(tabID.ToString()) };
                }
            }

            // Items have to exist before this pass: m_ribbonItems throws KeyNotFoundException for
            // a name whose ID got no item, and ParseID throws for a name that is no ID. The role
            // learns a parent only for items in sub-menus and tab groups.
            foreach (KeyValuePair<string, string> entry in ReadLayout(s_ribbonItemLayout))
            {
                bool bRoleParent;
                GetItemLinks(entry.Key, out bRoleParent).Add(m_ribbonItems[ParseID<EclipseRibbonItemID>(entry.Value)]);
                SetParent(entry.Value, bRoleParent ? entry.Key : null);
            }
            // Group kinds are only given their parents with the role; no links are made for them.
            foreach (KeyValuePair<string, string> entry in ReadLayout(s_ribbonGroupTypeLayout))
            {
                SetParent(entry.Value, entry.Key);
            }
            // Tab lines read "Tab: group group ..."; each listed group is added to the tab, and
            // the role learns the tab as the group's parent.
            foreach (KeyValuePair<string, string> entry in ReadLayout(s_ribbonTabLayout))
            {
                m_ribbonTabs[ParseID<EclipseRibbonTabID>(entry.Key)].Groups.Add(m_ribbonTabGroups[ParseID<EclipseRibbonTabGroupID>(entry.Value)]);
                SetParent(entry.Value, entry.Key);
            }

            // Each of these items has to be a BarButtonItem, or the cast in AttachDropDown throws.
            AttachDropDown(EclipseRibbonItemID.QuickAccessUndo, m_popupControlContainers[EclipsePopupID.UndoPopupControl]);
            AttachDropDown(EclipseRibbonItemID.QuickAccessRedo, m_popupControlContainers[EclipsePopupID.RedoPopupControl]);
            AttachDropDown(EclipseRibbonItemID.Index_Set_Up_Default_Value_Choice_List, CreateChoiceListPopup());
            AttachDropDown(EclipseRibbonItemID.Delete_BlankPage_ScanSettingsOption, (PopupMenu)m_controls[EclipseControlID.VRSScanSettingsDeleteBlankPageSetting]);

            m_ribbonControl.ApplicationButtonDropDownControl = m_applicationMenu;
            m_ribbonControl.SelectedPageChanged += (sender, e) => SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty);
            // Pages go in last, in enum order, once their groups and items are in place.
            foreach (EclipseRibbonTabID tabID in Enum.GetValues(typeof(EclipseRibbonTabID)))
            {
                if (tabID != EclipseRibbonTabID.None)
                {
                    m_ribbonControl.Pages.Add(m_ribbonTabs[tabID]);
                }
            }
        }

        /// <summary>
        /// Makes the item of an ID: a button or check item, an edit item with the editor its kind
        /// names (a check editor unchecked), a static item or a sub-menu, as the range of the ID
        /// says; null outside them.
        /// </summary>
        private BarItem CreateRibbonItem(EclipseRibbonItemID itemID, string strKind)
        {
            // Each range lies strictly between its Begin and End markers. Kind "CheckItem" gives a
            // check item, "CheckButton" a button that toggles Down on each click, and any other
            // kind, or none, a plain button.
            if (itemID > EclipseRibbonItemID.barButtonItemBegin && itemID < EclipseRibbonItemID.barButtonItemEnd)
            {
                if (strKind == "CheckItem")
                {
                    return new BarCheckItem();
                }
                BarButtonItem buttonItem = new BarButtonItem { ButtonStyle = strKind == "CheckButton" ? BarButtonStyle.Check : BarButtonStyle.Default };
                // Only BarButtonItems pass on DownChanged; a BarCheckItem raises no
                // RibbonItemDownChanged from here.
                buttonItem.DownChanged += (sender, e) => RibbonItemDownChanged?.Invoke(this, e);
                return buttonItem;
            }
            if (itemID > EclipseRibbonItemID.barEditItemBegin && itemID < EclipseRibbonItemID.barEditItemEnd)
            {
                // A check editor starts at false rather than null, so IsChecked and GetValue see a
                // bool from the start.
                BarEditItem editItem = new BarEditItem { Edit = CreateRepositoryItem(strKind), EditValue = strKind == "CheckEdit" ? (object)false : null };
                // Handlers given the editor can read the item ID from its repository item's Tag.
                editItem.Edit.Tag = itemID;
                editItem.Edit.EditValueChanging += (sender, e) =>
                {
                    // Changes raised while the editor is not active are not passed on; the sender
                    // passed on is the editor, not the form.
                    if (((BaseEdit)sender).IsEditorActive)
                    {
                        RibbonEditItemEditValueChanging?.Invoke(sender, e);
                    }
                };
                // Unlike clicks, these two events pass on their own sender, the editor or the
                // item, rather than the form.
                editItem.Edit.MouseUp += (sender, e) => BarEditItemMouseUp?.Invoke(sender, e);
                editItem.EditValueChanged += (sender, e) => RibbonEditItemEditValueChanged?.Invoke(sender, e);
                return editItem;
            }
            if (itemID > EclipseRibbonItemID.barStaticItemBegin && itemID < EclipseRibbonItemID.barStaticItemEnd)
            {
                return new BarStaticItem();
            }
            if (itemID > EclipseRibbonItemID.barSubItemBegin && itemID < EclipseRibbonItemID.barSubItemEnd)
            {
                return new BarSubItem();
            }
            return null;
        }

        /// <summary>
        /// Makes the editor settings of an edit item's kind; a text editor by default.
        /// </summary>
        private RepositoryItem CreateRepositoryItem(string strKind)
        {
            switch (strKind)
            {
                case "ComboBox":
                    return new RepositoryItemComboBox();
                case "CheckEdit":
                    return new RepositoryItemCheckEdit();
                case "SpinEdit":
                    return new RepositoryItemSpinEdit();
                case "TrackBar":
                    return new RepositoryItemTrackBar();
                case "PopupContainerEdit":
                    // Every PopupContainerEdit item opens the same index-fields popup, which holds
                    // the drag list.
                    return new RepositoryItemPopupContainerEdit { PopupControl = m_popupContainerControlIndexFields };
                case "ProgressBar":
                    return new RepositoryItemProgressBar();
                // Null and unknown kinds fall here.
                default:
                    return new RepositoryItemTextEdit();
            }
        }

        /// <summary>
        /// Returns the links of a place of the layout: the application menu, the quick access
        /// toolbar, the status bar, a menu of the window, a sub-menu or a tab group. Sub-menus and
        /// tab groups are known to the role as the parents of their items.
        /// </summary>
        private BarItemLinkCollection GetItemLinks(string strPlace, out bool bRoleParent)
        {
            // The order of the checks matters: fixed names, then control IDs, then sub-menus, then
            // tab groups; a name matching an earlier case never reaches a later one.
            bRoleParent = false;
            switch (strPlace)
            {
                case c_strApplicationMenu:
                    return m_applicationMenu.ItemLinks;
                case c_strQuickAccessToolbar:
                    return m_ribbonControl.Toolbar.ItemLinks;
                case c_strStatusBar:
                    return m_ribbonStatusBar.ItemLinks;
            }
            EclipseControlID controlID;
            // A control ID here has to map to a PopupMenu in m_controls; another ID throws
            // KeyNotFoundException or InvalidCastException.
            if (Enum.TryParse(strPlace, out controlID))
            {
                return ((PopupMenu)m_controls[controlID]).ItemLinks;
            }
            // Set before the last two cases, which are the only places the role learns as parents.
            bRoleParent = true;
            EclipseRibbonItemID itemID;
            // An item ID of another kind, or one with no item, falls through to the tab groups,
            // where a name that is no tab group throws ArgumentException.
            if (Enum.TryParse(strPlace, out itemID) && m_ribbonItems.ContainsKey(itemID) && m_ribbonItems[itemID] is BarSubItem)
            {
                return ((BarSubItem)m_ribbonItems[itemID]).ItemLinks;
            }
            return m_ribbonTabGroups[ParseID<EclipseRibbonTabGroupID>(strPlace)].ItemLinks;
        }

        /// <summary>
        /// Tells the role the parent of a tab group, group kind or item. A name that stands for
        /// both (a tab and a group of one name) is no parent of itself.
        /// </summary>
        private void SetParent(string strChild, string strParent)
        {
            // A null parent means a place the role does not track. Without the second test, a tab
            // and a tab group both named "Scan" would make "Scan" its own parent.
            if (strParent != null && strParent != strChild)
            {
                m_appRole.SetParent(strChild, strParent);
            }
        }

        /// <summary>
        /// Makes a button open a drop-down control.
        /// </summary>
        private void AttachDropDown(EclipseRibbonItemID itemID, Component dropDownControl)
        {
            BarButtonItem buttonItem = (BarButtonItem)m_ribbonItems[itemID];
            // The DropDown style gives the button the part that opens the control, replacing the
            // Check style a "CheckButton" kind gave it.
            buttonItem.ButtonStyle = BarButtonStyle.DropDown;
            buttonItem.DropDownControl = dropDownControl;
        }

        private PopupControlContainer CreatePopupControlContainer(Control control)
        {
            PopupControlContainer container = new PopupControlContainer { Manager = m_ribbonControl.Manager, Size = new Size(200, 150) };
            container.Controls.Add(control);
            // Added to m_components so that it is disposed with the form.
            m_components.Add(container);
            return container;
        }

        /// <summary>
        /// Makes the drop-down of a choice list: a grid of the values and their descriptions.
        /// </summary>
        private PopupControlContainer CreateChoiceListPopup()
        {
            GridView gridView = new GridView();
            // Both columns are unbound strings; the grid gets no data source here.
            gridView.Columns.AddRange(new GridColumn[]
            {
                new GridColumn { Name = "gridColumnValue", Caption = "Value", UnboundType = UnboundColumnType.String, VisibleIndex = 0 },
                new GridColumn { Name = "gridColumnDescription", Caption = "Description", UnboundType = UnboundColumnType.String, VisibleIndex = 1 },
            });
            return CreatePopupControlContainer(new GridControl { Dock = DockStyle.Fill, MainView = gridView });
        }

        /// <summary>
        /// Splits the lines of a layout table ("Place: name name ...") into (place, name) pairs in
        /// order.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> ReadLayout(string[] layout)
        {
            foreach (string strLine in layout)
            {
                // Every line needs a colon, or parts[1] throws IndexOutOfRangeException; text
                // after a second colon is dropped and the place is not trimmed, so "Place : a"
                // gives the place "Place ". The pairs are made lazily, as the caller enumerates.
                string[] parts = strLine.Split(':');
                foreach (string strName in parts[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    yield return new KeyValuePair<string, string>(parts[0], strName);
                }
            }
        }

        private static T ParseID<T>(string strName)
        {
            // Enum.Parse with no ignoreCase argument matches case-sensitively and throws
            // ArgumentException for an unknown name.
            return (T)Enum.Parse(typeof(T), strName);
        }

        /// <summary>
        /// Makes a caption from an ID's name: "ItemScanBatch" gives "Scan Batch".
        /// </summary>
        private static string GetCaption(string strName)
        {
            // Only one prefix goes, and only at the start: a range marker such as barButtonItem,
            // an enum-type prefix, GENERALUI_ with an optional STATUSBAR_, or Item, rt or mi
            // before a capital.
            string strCaption = Regex.Replace(strName, "^(bar(Button|Edit|Static|Sub)Item|EclipseRibbon(Item|TabGroup|Tab)_|GENERALUI_(STATUSBAR_)?|(Item|rt|mi)(?=[A-Z]))", string.Empty);
            // A space then goes between a lower-case letter or digit and the capital after it, and
            // underscores become spaces.
            strCaption = Regex.Replace(strCaption, "([a-z0-9])([A-Z])", "$1 $2").Replace('_', ' ');
            // Lower-casing first lets ToTitleCase change all-capital words:
            // "GENERALUI_STATUSBAR_PAGE_COUNT" gives "PAGE_COUNT", then "PAGE COUNT", then "Page
            // Count".
            return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(strCaption.ToLowerInvariant());
        }

        /// <summary>
        /// A key combination that a shown, enabled item has as its shortcut clicks the item; one
        /// that the shortcut keys map to a command of the window runs the command.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The first match in m_ribbonItems' order wins; a disabled or hidden item lets the key
            // go on to the next handlers.
            BarItem item = m_ribbonItems.Values.FirstOrDefault(ribbonItem => ribbonItem.ItemShortcut != null && ribbonItem.ItemShortcut.Key == keyData
                && ribbonItem.Enabled && ribbonItem.Visibility != BarItemVisibility.Never);
            if (item == null)
            {
                // Returning true marks the key handled; false lets it go on as usual.
                return GeneralUI.RibbonBarManager.GetInstance().ExecuteShortcutKey(keyData) || base.ProcessCmdKey(ref msg, keyData);
            }
            item.PerformClick();
            return true;
        }

        /// <summary>
        /// Restores the window's position, size and state from the settings.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            AppSettingsManager appSettingsManager = AppSettingsManager.GetInstance();
            // An empty rectangle means no bounds were saved, and the window stays centred on the
            // screen.
            if (!appSettingsManager.MainFormBounds.IsEmpty)
            {
                // Without Manual the form would ignore Bounds and centre itself.
                StartPosition = FormStartPosition.Manual;
                Bounds = appSettingsManager.MainFormBounds;
            }
            // Only the maximized state is restored; a window closed while minimized was saved as
            // normal.
            if (appSettingsManager.MainFormWindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            // Runs after the bounds are set, so Load handlers see the restored size.
            base.OnLoad(e);
        }

        /// <summary>
        /// The start is over once the window shows; from then on the window takes back the keyboard
        /// that no control has.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The idle handler is added only here and removed in OnFormClosed, so it runs only
            // while the window is shown.
            Application.Idle += Application_Idle;
            // Start-up is marked done before the viewers' working mode is applied again.
            EclipseToolsManager.GetInstance().ApplicationInitStatus = InitStatus.Initialized;
            EclipseViewersManager viewersManager = EclipseViewersManager.GetInstance();
            viewersManager.SetCurrentWorkingMode(viewersManager.WorkingMode, true);
        }

        /// <summary>
        /// Keeps the window's position, size and state in the settings, and stops taking back the
        /// keyboard.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            AppSettingsManager appSettingsManager = AppSettingsManager.GetInstance();
            // When the window is maximized or minimized, RestoreBounds holds its normal-state
            // bounds, so those are saved; a minimized window is saved as normal.
            appSettingsManager.MainFormBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            appSettingsManager.MainFormWindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
            appSettingsManager.SaveSettings();
            // Removed so that the static Application.Idle stops holding and calling the closed
            // form.
            Application.Idle -= Application_Idle;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Mono leaves no control with the keyboard once the one that had it is gone (a dialog
        /// closed, the key-from-image editors hidden), and a click then gives it to none; the
        /// window takes it back, so that the shortcut keys reach it.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // Runs on every idle pass; takes the keyboard only if the window is enabled and shown
            // and no open form, a dialog included, contains the focus.
            if (Enabled && Visible && !Application.OpenForms.Cast<Form>().Any(form => form.ContainsFocus))
            {
                Focus();
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Frees the menus, popups, balloon controllers and timer held in m_components; the
                // child controls are freed by base.Dispose.
                m_components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region IMainForm

        /// <inheritdoc/>
        public Form GetMainForm()
        {
            return this;
        }

        #endregion

        #region IRibbonForm: parts of the window

        /// <inheritdoc/>
        public BarItem GetRibbonItem(EclipseRibbonItemID ribbonItemID)
        {
            BarItem item;
            // A missing ID gives null, as in the other TryGetValue getters; GetDockPanel and
            // GetPopupControlContainer index directly and throw KeyNotFoundException instead.
            m_ribbonItems.TryGetValue(ribbonItemID, out item);
            return item;
        }

        /// <inheritdoc/>
        public RibbonPage GetRibbonTab(EclipseRibbonTabID ribbonTabID)
        {
            RibbonPage page;
            m_ribbonTabs.TryGetValue(ribbonTabID, out page);
            return page;
        }

        /// <inheritdoc/>
        public RibbonPageGroup GetRibbonTabGroup(EclipseRibbonTabGroupID ribbonTabGroupID)
        {
            RibbonPageGroup group;
            m_ribbonTabGroups.TryGetValue(ribbonTabGroupID, out group);
            return group;
        }

        /// <inheritdoc/>
        public BarItem GetRibbonGroupType(EclipseRibbonGroupType ribbonGroupType)
        {
            BarItem item;
            m_ribbonGroupTypes.TryGetValue(ribbonGroupType, out item);
            return item;
        }

        /// <inheritdoc/>
        public RibbonControl GetRibbonControl()
        {
            return m_ribbonControl;
        }

        /// <inheritdoc/>
        public ApplicationMenu GetApplicationMenu()
        {
            return m_applicationMenu;
        }

        /// <inheritdoc/>
        public DockPanel GetDockPanel(EclipseDockPanelID dockPanelID)
        {
            // Only ExplorerBar and KeyFromImage exist.
            return m_dockPanels[dockPanelID];
        }

        /// <inheritdoc/>
        public object GetControl(EclipseControlID controlID)
        {
            object control;
            m_controls.TryGetValue(controlID, out control);
            return control;
        }

        /// <inheritdoc/>
        public PopupControlContainer GetPopupControlContainer(EclipsePopupID popupID)
        {
            // Only the undo and redo popups are in this table; the choice-list popup is not.
            return m_popupControlContainers[popupID];
        }

        /// <inheritdoc/>
        public PopupContainerControl GetPopupContainerControlIndexFields()
        {
            return m_popupContainerControlIndexFields;
        }

        /// <inheritdoc/>
        public UndoRedoMenu GetUndoRedoMenu(bool bUndo)
        {
            // True gives the undo menu, false the redo menu.
            return bUndo ? m_undoMenu : m_redoMenu;
        }

        /// <inheritdoc/>
        public string GetUndoRedoLabel(bool bUndo, int nActionCount)
        {
            return UndoRedoMenu.GetLabel(bUndo, nActionCount);
        }

        /// <inheritdoc/>
        public Timer GetOperationProgressTimer()
        {
            return m_timerOperationProgress;
        }

        /// <inheritdoc/>
        public ToolTipController GetBalloonController()
        {
            return m_balloonController;
        }

        #endregion

        #region IRibbonForm: ribbon items

        /// <inheritdoc/>
        public void SetEnable(EclipseRibbonItemID ribbonItemID, bool bEnable)
        {
            // An unknown ID is ignored, as in the other setters that go through GetRibbonItem.
            BarItem item = GetRibbonItem(ribbonItemID);
            if (item != null)
            {
                item.Enabled = bEnable;
            }
        }

        /// <inheritdoc/>
        public void SetEnable(EclipseMainFormItemID mainFormItemID, bool bEnable)
        {
            // Enables or disables the whole ribbon or the whole status bar at once.
            m_mainFormItems[mainFormItemID].Enabled = bEnable;
        }

        /// <inheritdoc/>
        public bool IsEnable(EclipseRibbonItemID ribbonItemID)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            return item != null && item.Enabled;
        }

        /// <inheritdoc/>
        public void SetVisible(EclipseRibbonItemID ribbonItemID, bool bVisible)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            if (item != null)
            {
                // Overrides the visibility the role gave at build time.
                item.Visibility = bVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        /// <inheritdoc/>
        public void SetVisible(EclipseRibbonTabGroupID ribbonTabGroupID, bool bVisible)
        {
            RibbonPageGroup group = GetRibbonTabGroup(ribbonTabGroupID);
            if (group != null)
            {
                group.Visible = bVisible;
            }
        }

        /// <inheritdoc/>
        public bool IsVisible(EclipseRibbonItemID ribbonItemID)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            // Any state but Never counts as visible.
            return item != null && item.Visibility != BarItemVisibility.Never;
        }

        /// <inheritdoc/>
        public void SetCheck(EclipseRibbonItemID ribbonItemID, bool bChecked)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            // Check items take Checked, buttons Down and edit items a boxed bool; a null or other
            // item is ignored.
            if (item is BarCheckItem)
            {
                ((BarCheckItem)item).Checked = bChecked;
            }
            else if (item is BarButtonItem)
            {
                ((BarButtonItem)item).Down = bChecked;
            }
            else if (item is BarEditItem)
            {
                ((BarEditItem)item).EditValue = bChecked;
            }
        }

        /// <inheritdoc/>
        public bool IsChecked(EclipseRibbonItemID ribbonItemID)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            if (item is BarCheckItem)
            {
                return ((BarCheckItem)item).Checked;
            }
            if (item is BarButtonItem)
            {
                return ((BarButtonItem)item).Down;
            }
            // Only a boxed true counts: an edit value of null, "True" or 1 gives false.
            return item is BarEditItem && true.Equals(((BarEditItem)item).EditValue);
        }

        /// <inheritdoc/>
        public void SetText(EclipseRibbonItemID ribbonItemID, string strText)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            // Edit items take the text as their value; other items show it as their caption.
            if (item is BarEditItem)
            {
                ((BarEditItem)item).EditValue = strText;
            }
            else if (item != null)
            {
                item.Caption = strText;
            }
        }

        /// <inheritdoc/>
        public string GetText(EclipseRibbonItemID ribbonItemID)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            if (item is BarEditItem)
            {
                // Convert.ToString gives an empty string for null, so an empty editor and an
                // unknown item both give "".
                return Convert.ToString(((BarEditItem)item).EditValue);
            }
            return item == null ? string.Empty : item.Caption;
        }

        /// <inheritdoc/>
        public void SetValue(EclipseRibbonItemID ribbonItemID, object value)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            // A non-edit item takes only a bool, passed through SetCheck; other values are
            // ignored.
            if (item is BarEditItem)
            {
                ((BarEditItem)item).EditValue = value;
            }
            else if (value is bool)
            {
                SetCheck(ribbonItemID, (bool)value);
            }
        }

        /// <inheritdoc/>
        public object GetValue(EclipseRibbonItemID ribbonItemID)
        {
            BarEditItem editItem = GetRibbonItem(ribbonItemID) as BarEditItem;
            // Unknown and non-edit items both give null, as an empty editor does.
            return editItem == null ? null : editItem.EditValue;
        }

        /// <inheritdoc/>
        public void SetFocus(EclipseRibbonItemID ribbonItemID)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            // Focuses the first link only; an item with no link is left alone.
            if (item != null && item.Links.Count > 0)
            {
                item.Links[0].Focus();
            }
        }

        /// <inheritdoc/>
        public void SetEditForeColor(EclipseRibbonItemID ribbonItemID, Color color)
        {
            BarEditItem editItem = GetRibbonItem(ribbonItemID) as BarEditItem;
            if (editItem != null)
            {
                editItem.Edit.Appearance.ForeColor = color;
            }
        }

        /// <inheritdoc/>
        public Color GetSkinTextColor()
        {
            // A fixed system colour; no skin is read.
            return SystemColors.WindowText;
        }

        /// <inheritdoc/>
        public bool IsRibbonItemShownEditor(EclipseRibbonItemID ribbonItemID)
        {
            BarEditItem editItem = GetRibbonItem(ribbonItemID) as BarEditItem;
            // True only while one of the item's links has its editor active.
            return editItem != null && editItem.Links.OfType<BarEditItemLink>().Any(link => link.ActiveEditor != null && link.ActiveEditor.IsEditorActive);
        }

        /// <inheritdoc/>
        public void ComboBox_SetItems(EclipseRibbonItemID ribbonItemID, object[] items)
        {
            RepositoryItemComboBox comboBox = GetComboBox(ribbonItemID);
            if (comboBox != null)
            {
                // BeginUpdate and EndUpdate keep the combo from refreshing once per added item.
                // The list is replaced, not merged, and the edit value is left as it was.
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                comboBox.Items.AddRange(items);
                comboBox.EndUpdate();
            }
        }

        /// <inheritdoc/>
        public object ComboBox_GetSelectedItem(EclipseRibbonItemID ribbonItemID)
        {
            // The selected item is the edit value, so it need not be one of the list's items.
            return GetValue(ribbonItemID);
        }

        /// <inheritdoc/>
        public void ComboBox_SetSelectedItem(EclipseRibbonItemID ribbonItemID, object item)
        {
            SetValue(ribbonItemID, item);
        }

        /// <inheritdoc/>
        public object ComboBox_GetItem(EclipseRibbonItemID ribbonItemID, int nIndex)
        {
            RepositoryItemComboBox comboBox = GetComboBox(ribbonItemID);
            // nIndex has to lie within the list; an unknown or non-combo item gives null.
            return comboBox == null ? null : comboBox.Items[nIndex];
        }

        private RepositoryItemComboBox GetComboBox(EclipseRibbonItemID ribbonItemID)
        {
            BarEditItem editItem = GetRibbonItem(ribbonItemID) as BarEditItem;
            // Null unless the item is an edit item whose editor is a combo box.
            return editItem == null ? null : editItem.Edit as RepositoryItemComboBox;
        }

        /// <inheritdoc/>
        public void SetSupertipContents(EclipseRibbonItemID ribbonItemID, string strContents)
        {
            // Both setters rebuild the hint with the tail.
            m_supertipContents[ribbonItemID] = strContents;
            UpdateSuperTipContents(ribbonItemID, true);
        }

        /// <inheritdoc/>
        public void SetSuperTipTail(EclipseRibbonItemID ribbonItemID, string strTail)
        {
            m_supertipTails[ribbonItemID] = strTail;
            UpdateSuperTipContents(ribbonItemID, true);
        }

        /// <inheritdoc/>
        public void UpdateSuperTipContents(EclipseRibbonItemID ribbonItemID, bool bWithTail)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            if (item == null)
            {
                return;
            }
            string strContents;
            string strTail;
            m_supertipContents.TryGetValue(ribbonItemID, out strContents);
            m_supertipTails.TryGetValue(ribbonItemID, out strTail);
            // Contents "Scan the batch" with tail "Ctrl+S" give the two on separate lines; no
            // contents gives "Ctrl+S" alone; bWithTail false leaves the tail out of the hint but
            // keeps it stored.
            string strHint = strContents ?? string.Empty;
            if (bWithTail && !string.IsNullOrEmpty(strTail))
            {
                strHint = strHint.Length == 0 ? strTail : strHint + Environment.NewLine + strTail;
            }
            item.Hint = strHint;
        }

        /// <inheritdoc/>
        public void SetImageAndTextFromRibbonItem(EclipseRibbonItemID ribbonItemID, EclipseRibbonItemID sourceRibbonItemID, bool bImage, bool bText)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            BarItem sourceItem = GetRibbonItem(sourceRibbonItemID);
            if (item == null || sourceItem == null)
            {
                return;
            }
            // The glyph and caption are copied as they are now; later changes to the source item
            // are not followed.
            if (bImage)
            {
                item.Glyph = sourceItem.Glyph;
            }
            if (bText)
            {
                item.Caption = sourceItem.Caption;
            }
        }

        #endregion

        #region IRibbonForm: balloons

        /// <inheritdoc/>
        public void ShowBalloon(string strText, ToolTipLocation location, Point screenPoint)
        {
            // Both ShowBalloon overloads share this controller, so a new balloon replaces the last
            // one and HideBalloon closes whichever is shown.
            m_balloonController.ToolTipLocation = location;
            m_balloonController.ShowHint(strText, screenPoint);
        }

        /// <inheritdoc/>
        public void ShowBalloon(string strText, ToolTipLocation location, Point screenPoint, EclipseRibbonItemID ribbonItemID)
        {
            BarItem item = GetRibbonItem(ribbonItemID);
            // An empty point, (0, 0), means below the item's first link: bounds with left 100,
            // width 40 and bottom 60 give (120, 60). A given point, or an item with no link, is
            // used as it is, even (0, 0).
            if (screenPoint.IsEmpty && item != null && item.Links.Count > 0)
            {
                Rectangle bounds = item.Links[0].ScreenBounds;
                screenPoint = new Point(bounds.Left + bounds.Width / 2, bounds.Bottom);
            }
            ShowBalloon(strText, location, screenPoint);
        }

        /// <inheritdoc/>
        public void HideBalloon()
        {
            m_balloonController.HideHint();
        }

        /// <inheritdoc/>
        public void ShowBalloonEx(string strText, ToolTipLocation location)
        {
            // Points at the centre of the whole window.
            ShowBalloonEx(strText, location, PlaceID.MainForm);
        }

        /// <inheritdoc/>
        public void ShowBalloonEx(string strText, ToolTipLocation location, PlaceID placeID)
        {
            // An unknown place ID throws KeyNotFoundException.
            Control place = m_places[placeID];
            // The balloon points at the centre of the place's client area in screen coordinates:
            // an area at (200, 100) of 400 by 300 gives (400, 250).
            Rectangle bounds = place.RectangleToScreen(place.ClientRectangle);
            // A second controller, so this balloon and the ShowBalloon one can show together and
            // be hidden apart.
            m_balloonControllerEx.ToolTipLocation = location;
            m_balloonControllerEx.ShowHint(strText, new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2));
        }

        /// <inheritdoc/>
        public void HideBalloonEx()
        {
            m_balloonControllerEx.HideHint();
        }

        #endregion

        #region IRibbonForm: tabs

        /// <inheritdoc/>
        public EclipseRibbonTabID GetSelectedRibbonTab()
        {
            // With no page selected, or one not in the table, the default pair's key is returned,
            // the enum's zero value.
            return m_ribbonTabs.FirstOrDefault(tab => tab.Value == m_ribbonControl.SelectedPage).Key;
        }

        /// <inheritdoc/>
        public void SetSelectedRibbonTab(EclipseRibbonTabID ribbonTabID)
        {
            RibbonPage page = GetRibbonTab(ribbonTabID);
            if (page != null)
            {
                // An unknown ID leaves the selection as it was.
                m_ribbonControl.SelectedPage = page;
            }
        }

        /// <inheritdoc/>
        public bool IsRibbonMinimized()
        {
            return m_ribbonControl.Minimized;
        }

        /// <inheritdoc/>
        public void ForceTabRefresh(EclipseRibbonTabID ribbonTabID)
        {
            // Redraws only while that tab is showing; an unknown ID gives null, which matches only
            // while no page is selected.
            if (GetRibbonTab(ribbonTabID) == m_ribbonControl.SelectedPage)
            {
                m_ribbonControl.Refresh();
            }
        }

        /// <inheritdoc/>
        public void SetRibbonBarTitle(string strTitle)
        {
            // The form's Text is the title the ribbon window shows.
            Text = strTitle;
        }

        #endregion
    }
}

/*
 * Options dialog that lays out its controls, acquires the application-wide manager singletons, and
 * restores the last selected left-menu page from the app settings. It reads the configured
 * language into a combo box. It also enables the export-connector buttons only when the current
 * Windows identity is in an elevated built-in role. Dispose unhooks the dialog's event handlers
 * before the base form is disposed. A tree of UserInterfaceItem nodes, whose parent links come
 * from the current role, drives a recursive pass. That pass hides the entries the role marks
 * invisible and places the visible ones in indented rows with consecutive tab indices.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using DevExpress.XtraTab.ViewInfo;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.KXPPredefinedCreation;
    using Galtarix.VRS.UI.Common.OCR;
    using Galtarix.VRS.UI.Common.Tools;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Security.Principal;
    using System.Windows.Forms;

    [Help(HelpID.eHelpID_AppOptionsDialog)]
    public partial class AppOptionsDialog : FormBase
    {
        /// <summary>
        /// Sorted by key and empty until SetShorcutsList replaces the whole list with the caller's
        /// instance.
        /// </summary>
        public SortedList<Keys, EclipseShortcutKeysMappingAction> m_shortcuts = new SortedList<Keys, EclipseShortcutKeysMappingAction>();
        /// <summary>
        /// Name of the left-menu button to highlight and whose page to open; loaded from the app
        /// settings, with btnGeneral as the fallback.
        /// </summary>
        private string m_SelectedButtonMenuName;
        private const string cm_strLeftMenuFontName = "Tahoma";
        private EclipseToolsManager m_EclipseToolsManager;
        private EclipseScanManager m_EclipseScanManager;
        private JobsManager m_JobsManager;
        private LogManager m_LogManager;
        private AppSettingsManager m_AppSettingsManager;
        private VrsLanguage m_VrsLanguage;
        private Font headerFont;
        /// <summary>
        /// Computed once in the constructor by IsElevated and used there to decide whether export
        /// connectors can be added or removed.
        /// </summary>
        private bool m_bProcessElevated;
        private bool m_bAutoSaveHidden;
        private System.ComponentModel.IContainer components;
        protected internal LabelControl lblLogFileFolder;
        protected internal XtraTabControl tabControlMenu;
        private SimpleButton btnRestorePredefinedJobTemplates;
        private SimpleButton btnRestorePredefinedScanProfiles;
        private LabelControl lblGeneral;
        private LabelControl lblLogFile;
        private CheckEdit ckbProfilesSelectionList;
        private LabelControl lblRibbon;
        private LabelControl lblQAT;
        private LabelControl lblScanProfiles;
        private CheckEdit ckbProfilesTools;
        private CheckEdit ckbQATLockContent;
        private CheckEdit tabHome;
        private CheckEdit groupHome_Release;
        private CheckEdit groupHome_Index;
        private CheckEdit groupHome_Batch;
        private CheckEdit groupHome_Scan;
        private CheckEdit StandardScanSettings;
        private CheckEdit groupScanSettings_Scan;
        private CheckEdit tabScanSettings;
        private CheckEdit groupScanSettings_Sides;
        private CheckEdit groupScanSettings_Feeder;
        private CheckEdit groupScanSettings_Detail;
        private CheckEdit groupScanSettings_Scanner;
        private CheckEdit groupScanSettings_Orientation;
        private CheckEdit groupScanSettings_PaperSize;
        private CheckEdit groupVrsScanSettings_Reset;
        private CheckEdit groupVrsScanSettings_BWFilters;
        private CheckEdit groupVrsScanSettings_Clarity;
        private CheckEdit groupVrsScanSettings_AutoCorrections;
        private CheckEdit VrsScanSettings;
        private CheckEdit groupVrsScanColorSettings_Reset;
        private CheckEdit groupVrsScanColorSettings_Background;
        private CheckEdit groupVrsScanColorSettings_ColorDetection;
        private CheckEdit VrsScanColorSettings;
        private CheckEdit groupDocument_Corrections;
        private CheckEdit groupDocument_Current;
        private CheckEdit tabDocument;
        private CheckEdit groupVrsCorrections_Reset;
        private CheckEdit groupVrsCorrections_BWFilters;
        private CheckEdit groupVrsCorrections_Clarity;
        private CheckEdit groupVrsCorrections_ManualCorrections;
        private CheckEdit groupVrsCorrections_AutomaticCorrections;
        private CheckEdit VrsCorrectionSettings;
        private CheckEdit tabVrsCorrections;
        private CheckEdit groupRescan_RescanSettings;
        private CheckEdit groupRescan_Rescan;
        private CheckEdit tabRescan;
        private CheckEdit groupJobSetup_Release;
        private CheckEdit groupJobSetup_Separation;
        private CheckEdit groupJobSetup_Raw;
        private CheckEdit groupJobSetup_Destination;
        private CheckEdit tabJobSetup;
        private CheckEdit groupVrsColorCorrections_Reset;
        private CheckEdit groupVrsColorCorrections_Background;
        private CheckEdit VrsCorrectionColorSettings;
        private CheckEdit groupIndexSetup_DefineIndexFields;
        private CheckEdit groupIndexSetup_IndexFields;
        private CheckEdit groupBarCodes_BarCodes;
        private CheckEdit groupBarCodes_Separation;
        private CheckEdit tabIndexSetup;
        private CheckEdit groupHelp_Support;
        private CheckEdit tabHelp;
        private CheckEdit groupHelp_Themes;
        private SimpleButton btnRestorePredefinedJobs;
        private CheckEdit ckbViewersMove;
        private LabelControl lblViewers;
        private CheckEdit ckbBatchesRename;
        private LabelControl lblBatches;
        private CheckEdit ckbAppMenuDelete;
        private CheckEdit ckbAppMenuSave;
        private CheckEdit ckbAppMenuNew;
        private LabelControl lblAppMenu;
        private CheckEdit ckbMiniToolbarsSave;
        private LabelControl lblMiniToolbars;
        private CheckEdit ckbQATCopy_Paste;
        private CheckEdit ckbQATCut;
        private CheckEdit ckbBatchesDelete;
        private PanelControl panelControlRestore;
        internal XtraTabControl tabControl;
        internal SimpleButton btnOK;
        internal SimpleButton btnCancel;
        internal SimpleButton btnGeneral;
        internal SimpleButton btnUserInterface;
        internal PanelControl panelControlGeneral;
        internal TextEdit LogFileFolder;
        internal SimpleButton btnOpenLogFile;
        internal SimpleButton btnRestore;
        internal CheckEdit ckbOpenLastUsedJob;
        internal XtraTabPage tabGeneral;
        internal XtraTabPage tabUserInterface;
        internal XtraTabPage tabPageMenu;
        internal PanelControl panelControlMenu;
        internal XtraTabPage tabRestore;
        internal RadioGroup radioGroupUI;
        private LabelControl labelKXPLanguage;
        private CheckEdit tabBarCodes;
        private CheckEdit groupBarCodes_LinkIndexSetup;
        private CheckEdit groupBarCodes_DefineBarCodes;
        internal CheckEdit ckbAutoSave;
        private LabelControl labelNotesForLogDetails;
        private CheckEdit checkboxLogDetails;
        private CheckEdit groupHelp_License;
        private CheckEdit groupJobSetup_OCR;
        private CheckEdit groupHome_ZonalOCR;
        private CheckEdit ckbPublish;
        private CheckEdit groupJobSetup_Profile;
        private CheckEdit ckbBatchesStopExport;
        private CheckEdit ckbBatchesClose;
        private CheckEdit ckbBatchesSuspend;
        private CheckEdit ckbBatchesStartExport;
        private CheckEdit ckbAutoRefreshBatchesList;
        private SimpleButton btnRestorePredefinedRoles;
        private CheckEdit ckbBatchStateFilterExported;
        private CheckEdit ckbBatchStateFilterError;
        private CheckEdit ckbBatchStateFilterExport;
        private CheckEdit ckbBatchStateFilterIndex;
        private CheckEdit ckbBatchStateFilterScan;
        private LabelControl lblBatchStateFilter;
        private CheckEdit groupHome_Document;
        private CheckEdit groupScanSettings_AutoResolve;
        internal SimpleButton btnExportConnectors;
        internal XtraTabPage tabExportConnectors;
        internal SimpleButton btnRemoveExportConnector;
        internal SimpleButton btnAddExportConnector;
        private LabelControl lblExportConnectors;
        private ListBoxControl listBoxControlExportConnectors;
        private OpenFileDialog openFileDialog1;
        private FlowLayoutPanel flowUserInterface;
        internal CheckEdit checkEditAutoSavePages;
        private TextEdit textEditAutoSaveBatch;
        private TextEdit textEditAutoSaveTimeout;
        private CheckEdit groupIndexSetup_ValidationScript;
        private ComboBoxEdit comboBoxEditLanguages;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGeneral;
        private LabelControl lblExportPermissionElevated;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLogFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLanguage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelExports;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public AppOptionsDialog()
        {
            InitializeComponent();

            // In right-to-left mode the table-layout children are re-anchored to Top|Left, but the
            // add and remove connector buttons take Top|Right.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                AnchorStyles anchor = AnchorStyles.Top | AnchorStyles.Left;
                lblGeneral.Anchor = anchor;
                ckbOpenLastUsedJob.Anchor = anchor;
                ckbAutoSave.Anchor = anchor;
                checkEditAutoSavePages.Anchor = anchor;
                textEditAutoSaveTimeout.Anchor = anchor;
                ckbAutoRefreshBatchesList.Anchor = anchor;
                textEditAutoSaveBatch.Anchor = anchor;
                lblLogFile.Anchor = anchor;
                lblLogFileFolder.Anchor = anchor;
                LogFileFolder.Anchor = anchor;
                btnOpenLogFile.Anchor = anchor;
                checkboxLogDetails.Anchor = anchor;
                labelNotesForLogDetails.Anchor = anchor;
                labelKXPLanguage.Anchor = anchor;
                comboBoxEditLanguages.Anchor = anchor;
                lblExportConnectors.Anchor = anchor;
                listBoxControlExportConnectors.Anchor = anchor;
                btnAddExportConnector.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnRemoveExportConnector.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                lblExportPermissionElevated.Anchor = anchor;
                lblAppMenu.Anchor = anchor;
                // A 25-pixel left margin indents each section heading on the user-interface page.
                lblAppMenu.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                lblQAT.Anchor = anchor;
                lblQAT.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                lblScanProfiles.Anchor = anchor;
                lblScanProfiles.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                lblBatches.Anchor = anchor;
                lblBatches.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                lblBatchStateFilter.Anchor = anchor;
                lblBatchStateFilter.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                lblViewers.Anchor = anchor;
                lblViewers.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                lblMiniToolbars.Anchor = anchor;
                lblMiniToolbars.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                lblRibbon.Anchor = anchor;
                lblRibbon.Margin = new System.Windows.Forms.Padding(25, 3, 3, 3);
                // The tab control renders right to left, but RightToLeftLayout is set to False, so
                // the tab layout itself is not mirrored.
                tabControl.RightToLeft = RightToLeft.Yes;
                tabControl.RightToLeftLayout = DevExpress.Utils.DefaultBoolean.False;
            }

            // The managers must be fetched before ShowTabUserInterface and
            // Initialize_LeftMenuPanel. Initialize_LeftMenuPanel reads m_AppSettingsManager, and
            // AddUserInterfaceItem asks its Role for parent IDs, so either would hit a null field
            // if these lines moved below.
            m_EclipseToolsManager = EclipseToolsManager.GetInstance();
            m_EclipseScanManager = EclipseScanManager.GetInstance();
            m_JobsManager = JobsManager.GetInstance();
            m_LogManager = LogManager.GetInstance();
            m_AppSettingsManager = AppSettingsManager.GetInstance();

            ShowTabUserInterface();

            Initialize_LeftMenuPanel();

            // Header font is the DevExpress default face, 1.75 points larger and bold; with a
            // default size of 8.25 pt this gives 10 pt.
            headerFont = new Font(
                DevExpress.Utils.AppearanceObject.DefaultFont.Name,
                DevExpress.Utils.AppearanceObject.DefaultFont.Size + 1.75f,
                FontStyle.Bold);

            InitializeLanguageCombobox();

            // When the process is not elevated, the notice label is shown and both connector
            // buttons are disabled; when it is, the label is hidden and both are enabled.
            m_bProcessElevated = IsElevated();
            if (m_bProcessElevated)
            {
                lblExportPermissionElevated.Visible = false;
                btnAddExportConnector.Enabled = true;
                btnRemoveExportConnector.Enabled = true;
            }
            else
            {
                lblExportPermissionElevated.Visible = true;
                btnAddExportConnector.Enabled = false;
                btnRemoveExportConnector.Enabled = false;
            }
        }

        /// <summary>
        /// Designer components are disposed only on the disposing path, but the handler removals
        /// below run on every call, before base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            // A new delegate for the same target and method compares equal to the one that was
            // subscribed, so each -= removes the original subscription; removing a handler that
            // was never added does nothing.
            btnOK.Click -= new EventHandler(ButtonOK_Click);
            tabControl.KeyUp -= new KeyEventHandler(TabControl_KeyUp);
            btnOpenLogFile.Click -= new EventHandler(OpenLogFile_Click);
            comboBoxEditLanguages.SelectedIndexChanged -= new EventHandler(ComboBoxEditLanguages_SelectedIndexChanged);
            checkEditAutoSavePages.CheckedChanged -= new EventHandler(EditAutoSavePages_CheckedChanged);
            ckbAutoSave.CheckedChanged -= new EventHandler(AutoSave_CheckedChanged);
            listBoxControlExportConnectors.SelectedIndexChanged -= new EventHandler(ListBoxControlExportConnectors_SelectedIndexChanged);
            btnAddExportConnector.Click -= new EventHandler(AddExportConnector_Click);
            btnRemoveExportConnector.Click -= new EventHandler(RemoveExportConnector_Click);
            radioGroupUI.SelectedIndexChanged -= new EventHandler(RadioGroupUI_SelectedIndexChanged);
            ckbQATCut.CheckedChanged -= new EventHandler(QATCut_CheckedChanged);
            ckbQATCopy_Paste.CheckedChanged -= new EventHandler(QATCopy_Paste_CheckedChanged);
            ckbProfilesSelectionList.CheckedChanged -= new EventHandler(ProfilesSelectionList_CheckedChanged);
            ckbProfilesTools.CheckedChanged -= new EventHandler(ProfilesTools_CheckedChanged);
            btnRestorePredefinedJobTemplates.Click -= new EventHandler(RestorePredefinedJobTemplates_Click);
            btnRestorePredefinedJobs.Click -= new EventHandler(RestorePredefinedJobs_Click);
            btnRestorePredefinedScanProfiles.Click -= new EventHandler(RestorePredefinedScanProfiles_Click);
            tabControlMenu.KeyUp -= new KeyEventHandler(TabControlMenu_KeyUp);
            FormClosing -= new FormClosingEventHandler(AppOptionsDialog_FormClosing);
            Load -= new EventHandler(AppOptionsDialog_Load);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true when the current Windows identity belongs to the Administrators, Power
        /// Users or System Operators built-in role; any exception while querying the identity
        /// yields false, and the identity is disposed by the using block.
        /// </summary>
        private bool IsElevated()
        {
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    var principal = new WindowsPrincipal(identity);
                    return principal.IsInRole(WindowsBuiltInRole.Administrator) || principal.IsInRole(WindowsBuiltInRole.PowerUser) || principal.IsInRole(WindowsBuiltInRole.SystemOperator);
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Initializes the left panel UI.
        /// </summary>
        private void Initialize_LeftMenuPanel()
        {
            m_SelectedButtonMenuName = m_AppSettingsManager.SelectedButtonMenuName;
            // Only an exact empty string triggers the fallback; any other stored name that matches
            // no button leaves the tab selection and every button font unchanged.
            if (m_SelectedButtonMenuName == string.Empty)
            {
                // The selected menu item name stored in the AppSettings can be an empty string when the user has not yet
                // touched the corresponding slider button. When this happens, the current slider button is just the default one
                m_SelectedButtonMenuName = btnGeneral.Name;
            }

            // The loop stops at the first control that is not a SimpleButton, so buttons placed
            // after such a control in the collection get no handlers and cannot be selected.
            foreach (Control btnShortcutControl in panelControlMenu.Controls)
            {
                if (btnShortcutControl is SimpleButton)
                {

                    // Clicking and focusing both route to UpdateUI_LeftMenuPanel, while losing
                    // focus routes to UpdateUI_LostFocus, so keyboard navigation updates the menu
                    // the same way a click does.
                    btnShortcutControl.Click += new EventHandler(UpdateUI_LeftMenuPanel);
                    btnShortcutControl.GotFocus += new EventHandler(UpdateUI_LeftMenuPanel);
                    btnShortcutControl.LostFocus += new EventHandler(UpdateUI_LostFocus);

                    // Look for the selected slider button and set the required UI state
                    if (btnShortcutControl.Name == m_SelectedButtonMenuName)
                    {
                        // The button's TabIndex doubles as the tab page index, so a button with
                        // TabIndex 2 opens the third page; button tab order must therefore match
                        // page order.
                        tabControl.SelectedTabPageIndex = btnShortcutControl.TabIndex;
                        btnShortcutControl.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont.Name, DevExpress.Utils.AppearanceObject.DefaultFont.Size, FontStyle.Bold);
                    }
                }
                else
                {
                    return;
                }

            }
        }

        private void InitializeLanguageCombobox()
        {
            // The stored VRSLanguage string from the VirtualRescanCategory configuration is mapped
            // to a VrsLanguage value, and that value's integer is used directly as the combo
            // index. The enum order must therefore match the order of the combo items; for
            // example, value 0 selects the first item.
            string localLanguage = KfxConfigIO.KCIOConfigParam.GetConfigParamStr(Utils.VirtualRescanCategory, "VRSLanguage");
            m_VrsLanguage = Utilities.GetVRSLanguage(localLanguage);
            comboBoxEditLanguages.SelectedIndex = (int)m_VrsLanguage;
        }

        private void ShowTabUserInterface()
        {
            InitializeCheckEdit();
        }

        /// <summary>
        /// Stores the caller's list reference rather than a copy, so later changes the caller makes
        /// to that list are visible through m_shortcuts.
        /// </summary>
        internal void SetShorcutsList(SortedList<Keys, EclipseShortcutKeysMappingAction> shortcuts)
        {
            m_shortcuts = shortcuts;
        }

        /// <summary>
        /// Node of the user-interface tree: an item ID, the control that shows it, and a child list
        /// created with the node and never reassigned.
        /// </summary>
        private class UserInterfaceItem
        {
            private readonly List<UserInterfaceItem> m_Items = new List<UserInterfaceItem>();
            private readonly string m_sItemId;
            private readonly BaseControl m_widget;

            public UserInterfaceItem(string itemID, BaseControl baseControl)
            {
                m_sItemId = itemID;
                m_widget = baseControl;
            }

            public string ItemID => m_sItemId;

            public BaseControl UIControl => m_widget;

            public List<UserInterfaceItem> Items => m_Items;
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate item ID. The parent link is made only if the parent
        /// ID is already in the dictionary, so parents must be added before their children;
        /// otherwise the child stays unattached and is not reached by a walk from the parent.
        /// </summary>
        private void AddUserInterfaceItem(Dictionary<string, UserInterfaceItem> items, string itemID, BaseControl control, string parentID)
        {
            UserInterfaceItem newUIItem = new UserInterfaceItem(itemID, control);
            items.Add(itemID, newUIItem);
            if ((!string.IsNullOrEmpty(parentID)) && items.ContainsKey(parentID))
            {
                items[parentID].Items.Add(newUIItem);
            }
        }

        private void AddUserInterfaceItem(Dictionary<string, UserInterfaceItem> items, string itemID, BaseControl control)
        {
            // The parent comes from the current role's hierarchy, so the same item can nest
            // differently under different roles.
            string parentID = m_AppSettingsManager.Role.GetParentID(itemID);
            AddUserInterfaceItem(items, itemID, control, parentID);
        }

        /// <summary>
        /// A CheckEdit node is judged only by the role's invisibility flag, and its children are
        /// ignored. Any other node is invisible only when it has children and every one of them is
        /// invisible; a childless non-CheckEdit node, or one with no control, counts as visible.
        /// Example: a label whose three check boxes are all hidden returns true, but if one box is
        /// visible it returns false.
        /// </summary>
        private bool IsInvisible(UserInterfaceItem item)
        {
            if (item.UIControl != null)
            {
                if (item.UIControl is CheckEdit)
                {
                    return m_AppSettingsManager.Role.IsInvisible(item.ItemID);
                }
            }
            if ((item.Items != null) && (item.Items.Count > 0))
            {
                bool bAllInvisible = true;
                foreach (UserInterfaceItem child in item.Items)
                {
                    // Recursion goes depth-first and stops at the first visible child, since one
                    // is enough to keep the parent shown.
                    if (!IsInvisible(child))
                    {
                        bAllInvisible = false;
                        break;
                    }
                }
                if (bAllInvisible)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Places a node and its subtree in depth-first preorder, one row per visible node. With
        /// index 0 at level 0 the node lands at (32, 30); a visible child then gets index 1 at
        /// level 1 and lands at (32 + 18, 30 + 21) = (50, 51).
        /// </summary>
        private void SetTabIndexAndLocation(UserInterfaceItem item, ref int index, int level)
        {
            const int indentPerLevel = 18;
            const int rowHeight = 21;
            const int x0 = 32;
            const int y0 = 30;
            // A node without a control is skipped together with its whole subtree, so none of its
            // descendants get a position or tab index.
            if (item.UIControl != null)
            {
                // Hidden nodes take no row and do not advance the counter, so visible rows pack
                // without gaps; their children are still visited one level deeper.
                if (IsInvisible(item))
                {
                    item.UIControl.Visible = false;
                }
                else
                {
                    item.UIControl.Visible = true;
                    item.UIControl.TabIndex = index;
                    item.UIControl.Location = new Point(x0 + indentPerLevel * level, y0 + rowHeight * index);
                    // The counter is passed by ref, so it is shared across the recursion and each
                    // visible control gets a distinct, increasing tab index and row.
                    index++;
                }
                if (item.Items != null)
                {
                    foreach (UserInterfaceItem child in item.Items)
                    {
                        SetTabIndexAndLocation(child, ref index, level + 1);
                    }
                }
            }
        }

    }
}

/*
 * Fills the application options dialog from the settings and job managers, and writes the user's
 * choices back. UpdateUI_AppOption loads each page in turn. It then applies the global admin lock,
 * the role-based restrictions and the header fonts. SaveTabGeneral and SaveTabUserInterface copy
 * control state back into m_AppSettingsManager and m_LogManager. Ribbon-related check boxes are
 * recognised by their Tag, which InitializeCheckEdit sets to an enum value; both loading and
 * saving look values up by that Tag's string form. The left-hand menu buttons switch tab pages,
 * using each button's TabIndex as the page index.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse;
    using Galtarix.Eclipse.Base;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.JobsManagement.KCECRelease;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common;
    using Galtarix.VRS.UI.Common.Tools;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class AppOptionsDialog : FormBase
    {

        /// <summary>
        /// Builds a tree of section labels and their check boxes, then lays them out. Each section
        /// label goes into allUIItems under its control Name and becomes a child of rootUIItems.
        /// The check boxes are passed to AddUserInterfaceItem with that label's Name as the parent
        /// key. The order in which sections are added to rootUIItems is the order they are numbered
        /// and placed in by the loop at the end.
        /// </summary>
        private void UpdateUI_TabUserInterfaceItems()
        {
            // Keys are control names or item keys; Dictionary.Add throws if the same label name is
            // added twice, so each section label must have a distinct Name.
            Dictionary<string, UserInterfaceItem> allUIItems = new Dictionary<string, UserInterfaceItem>();
            //Section UI Ribbon Tabs
            UserInterfaceItem rootUIItems = new UserInterfaceItem(string.Empty, null);
            allUIItems.Add(lblAppMenu.Name, new UserInterfaceItem(lblAppMenu.Name, lblAppMenu));
            // The section is registered in allUIItems before its children, so the following calls
            // can look the parent up by lblAppMenu.Name.
            rootUIItems.Items.Add(allUIItems[lblAppMenu.Name]);
            AddUserInterfaceItem(allUIItems, "AppMenuNew", ckbAppMenuNew, lblAppMenu.Name);
            AddUserInterfaceItem(allUIItems, "AppMenuSave", ckbAppMenuSave, lblAppMenu.Name);
            AddUserInterfaceItem(allUIItems, "AppMenuPublish", ckbPublish, lblAppMenu.Name);
            AddUserInterfaceItem(allUIItems, "AppMenuDelete", ckbAppMenuDelete, lblAppMenu.Name);

            // The Quick Access Toolbar section follows the same pattern: register the label,
            // attach it to the root, then add its check boxes under its Name.
            allUIItems.Add(lblQAT.Name, new UserInterfaceItem(lblQAT.Name, lblQAT));
            rootUIItems.Items.Add(allUIItems[lblQAT.Name]);
            AddUserInterfaceItem(allUIItems, "QATLockContent", ckbQATLockContent, lblQAT.Name);
            AddUserInterfaceItem(allUIItems, "QATCut", ckbQATCut, lblQAT.Name);
            AddUserInterfaceItem(allUIItems, "QATCopyPaste", ckbQATCopy_Paste, lblQAT.Name);

            // Scan profile options sit under their own section label; the keys passed here match
            // the Role property names used when loading and saving.
            allUIItems.Add(lblScanProfiles.Name, new UserInterfaceItem(lblScanProfiles.Name, lblScanProfiles));
            rootUIItems.Items.Add(allUIItems[lblScanProfiles.Name]);
            AddUserInterfaceItem(allUIItems, "ShowScanProfileComboBox", ckbProfilesSelectionList, lblScanProfiles.Name);
            AddUserInterfaceItem(allUIItems, "ShowScanProfileButtons", ckbProfilesTools, lblScanProfiles.Name);

            // Batch action check boxes, six in all, are grouped under the batches label.
            allUIItems.Add(lblBatches.Name, new UserInterfaceItem(lblBatches.Name, lblBatches));
            rootUIItems.Items.Add(allUIItems[lblBatches.Name]);
            AddUserInterfaceItem(allUIItems, "BatchesRename", ckbBatchesRename, lblBatches.Name);
            AddUserInterfaceItem(allUIItems, "BatchesDelete", ckbBatchesDelete, lblBatches.Name);
            AddUserInterfaceItem(allUIItems, "BatchesStartExport", ckbBatchesStartExport, lblBatches.Name);
            AddUserInterfaceItem(allUIItems, "BatchesStopExport", ckbBatchesStopExport, lblBatches.Name);
            AddUserInterfaceItem(allUIItems, "BatchesClose", ckbBatchesClose, lblBatches.Name);
            AddUserInterfaceItem(allUIItems, "BatchesSuspend", ckbBatchesSuspend, lblBatches.Name);

            // Batch state filter check boxes, one per state, are grouped under the filter label.
            allUIItems.Add(lblBatchStateFilter.Name, new UserInterfaceItem(lblBatchStateFilter.Name, lblBatchStateFilter));
            rootUIItems.Items.Add(allUIItems[lblBatchStateFilter.Name]);
            AddUserInterfaceItem(allUIItems, "BatchStateScan", ckbBatchStateFilterScan, lblBatchStateFilter.Name);
            AddUserInterfaceItem(allUIItems, "BatchStateIndex", ckbBatchStateFilterIndex, lblBatchStateFilter.Name);
            AddUserInterfaceItem(allUIItems, "BatchStateExport", ckbBatchStateFilterExport, lblBatchStateFilter.Name);
            AddUserInterfaceItem(allUIItems, "BatchStateExported", ckbBatchStateFilterExported, lblBatchStateFilter.Name);
            AddUserInterfaceItem(allUIItems, "BatchStateError", ckbBatchStateFilterError, lblBatchStateFilter.Name);

            allUIItems.Add(lblViewers.Name, new UserInterfaceItem(lblViewers.Name, lblViewers));
            rootUIItems.Items.Add(allUIItems[lblViewers.Name]);
            AddUserInterfaceItem(allUIItems, "ViewersMove", ckbViewersMove, lblViewers.Name);

            allUIItems.Add(lblMiniToolbars.Name, new UserInterfaceItem(lblMiniToolbars.Name, lblMiniToolbars));
            rootUIItems.Items.Add(allUIItems[lblMiniToolbars.Name]);
            AddUserInterfaceItem(allUIItems, "MiniToolbarsSave", ckbMiniToolbarsSave, lblMiniToolbars.Name);

            //add the ribbon
            allUIItems.Add(lblRibbon.Name, new UserInterfaceItem(lblRibbon.Name, lblRibbon));
            // The ribbon label is the last top-level section, so the ribbon tab entries below come
            // after every fixed section in tab order.
            rootUIItems.Items.Add(allUIItems[lblRibbon.Name]);
            //add all ribbon tabs into UI (generic lib)            
            foreach(EclipseRibbonTabID tabID in Enum.GetValues(typeof(EclipseRibbonTabID)))
            {
                // Enum values without a matching check box return null and are skipped, so the
                // enum may contain members this dialog does not show.
                CheckEdit cbItem = GetRibbonTabID(tabID);
                if (cbItem != null)
                {
                    // Ribbon tabs are keyed by the check box's control Name, not by the enum
                    // value, and are attached under the ribbon label.
                    AddUserInterfaceItem(allUIItems, cbItem.Name, cbItem, lblRibbon.Name);
                }
            }
            //add all ribbon groups into UI (generic lib)            
            foreach (EclipseRibbonGroupType ribbonGroupType in Enum.GetValues(typeof(EclipseRibbonGroupType)))
            {
                CheckEdit cbItem = GetRibbonGroupType(ribbonGroupType);
                if (cbItem != null)
                {
                    // Unlike the tabs above, no parent name is passed for ribbon groups.
                    AddUserInterfaceItem(allUIItems, cbItem.Name, cbItem);
                }
            }
            //add all ribbon tab groups into UI (generic lib)            
            foreach (EclipseRibbonTabGroupID ribbonTabGroupType in Enum.GetValues(typeof(EclipseRibbonTabGroupID)))
            {
                // Tab groups are gathered the same way as ribbon groups, skipping enum values with
                // no check box.
                CheckEdit cbItem = GetRibbonTabGroupID(ribbonTabGroupType);
                if (cbItem != null)
                {
                    AddUserInterfaceItem(allUIItems, cbItem.Name, cbItem);
                }
            }
            //Set the tab order according to the dictionary
            int tabindex = 1;
            foreach (UserInterfaceItem uiItem in rootUIItems.Items)
            {
                // Every top-level section is placed with 0 as the third argument.
                SetTabIndexAndLocation(uiItem, ref tabindex, 0);
            }
        }

        /// <summary>
        /// Click handler for the left menu buttons. Each button's TabIndex doubles as the index of
        /// the tab page it shows; a button with TabIndex 2 selects page 2. Clicking the button of
        /// the page already shown changes nothing. The sender must be a SimpleButton, otherwise the
        /// cast throws.
        /// </summary>
        public void UpdateUI_LeftMenuPanel(object sender, EventArgs e)
        {
            SimpleButton clickedButtonMenu = (SimpleButton)sender;      

            if (tabControl.SelectedTabPageIndex != clickedButtonMenu.TabIndex)
            {                
                tabControl.SelectedTabPageIndex = clickedButtonMenu.TabIndex;
                // Remembers which menu button is active, so other code can tell which page the
                // user picked.
                m_SelectedButtonMenuName = clickedButtonMenu.Name;
                foreach (Control menuControl in panelControlMenu.Controls)
                {
                    // Every control in the menu panel gets a new font: bold for the clicked
                    // button, regular for all the others, so only one entry looks selected.
                    menuControl.Font = new Font(AppearanceObject.DefaultFont.Name, AppearanceObject.DefaultFont.Size, menuControl == clickedButtonMenu ? FontStyle.Bold : FontStyle.Regular);
                }
                clickedButtonMenu.Focus();                
            }
        }

        /// <summary>
        /// Once a control loses focus it is taken out of the Tab key order.
        /// </summary>
        private void UpdateUI_LostFocus(object sender, EventArgs e)
        {
            ((Control) sender).TabStop = false;   
        }
        
        /// <summary>
        /// Loads values first, then applies restrictions, so the restrictions act on populated
        /// controls. The admin lock disables panels, the role check may hide pages and force the
        /// General page, and the header fonts are applied last.
        /// </summary>
        protected internal void UpdateUI_AppOption()
        {
            UpdateUI_TabGeneral();
            UpdateUI_TabExportConnectors();
            UpdateUI_TabUserInterface();
            UpdateUI_TabRestore();
            UpdateDisableAllAdmin();
            UpdateUI_UpdateByRole();
            UpdateUI_UpdateHeaderFont();
        }

        /// <summary>
        /// Applies the shared headerFont field to every section heading label across the pages.
        /// </summary>
        private void UpdateUI_UpdateHeaderFont()
        {
            lblGeneral.Font = headerFont;
            lblLogFile.Font = headerFont;
            labelKXPLanguage.Font = headerFont;
            lblExportConnectors.Font = headerFont;
            lblAppMenu.Font = headerFont;
            lblQAT.Font = headerFont;
            lblScanProfiles.Font = headerFont;
            lblBatches.Font = headerFont;
            lblViewers.Font = headerFont;
            lblMiniToolbars.Font = headerFont;
            lblRibbon.Font = headerFont;
        }

        /// <summary>
        /// Lists release script names first, followed by the localized names of the installed
        /// export connectors. The two sources are simply concatenated, so a name present in both
        /// appears twice. The DataSource is replaced on each call.
        /// </summary>
        private void UpdateUI_TabExportConnectors()
        {
            // Get a list of all release script names and the list of available connectors.
            KCECRegManager connMgr = KCECRegManager.Instance;
            List<string> exportAppNames = new List<string>();
            ReadOnlyCollection<IReleaseScript> releaseScriptsList = JobsManager.GetInstance().ReleaseScripts;

            // first the release scripts
            foreach (IReleaseScript script in releaseScriptsList)
            {
                exportAppNames.Add(script.Name);
            }

            // Connectors are refreshed before Connectors is read, so the list reflects the current
            // registration rather than a cached one.
            connMgr.RefreshConnectors();
            foreach (ExportConnectorInfo connectorInfo in connMgr.Connectors.Values)
            {
                exportAppNames.Add(connectorInfo.LocalizedName);
            }

            listBoxControlExportConnectors.DataSource = exportAppNames;
        }

        /// <summary>
        /// ADMIN and OPERATOR keep the full dialog. Any other role loses the User Interface,
        /// Restore and Export Connectors pages, is switched to the General page with its button
        /// shown bold, and has the auto-save controls hidden.
        /// </summary>
        private void UpdateUI_UpdateByRole()
        {
            if (m_AppSettingsManager.RoleType == RoleType.ADMIN || m_AppSettingsManager.RoleType == RoleType.OPERATOR)
            {   
                return;
            }

            btnUserInterface.Visible = false;
            btnRestore.Visible = false;
            btnExportConnectors.Visible = false;
            m_SelectedButtonMenuName = btnGeneral.Name;
            tabControl.SelectedTabPageIndex = btnGeneral.TabIndex;
            btnGeneral.Font = new Font(AppearanceObject.DefaultFont.Name, AppearanceObject.DefaultFont.Size, FontStyle.Bold);
            HideAutoSaveCheckBox();
        }

        /// <summary>
        /// Hides the four auto-save controls and collapses their rows. Because it also shrinks the
        /// panel and moves later panels up, the m_bAutoSaveHidden flag makes later calls return at
        /// once. Without it, every call would shrink and shift the layout again.
        /// </summary>
        private void HideAutoSaveCheckBox()
        {
            if (m_bAutoSaveHidden)
                return;

            ckbAutoSave.Enabled = false;
            ckbAutoSave.Visible = false;
            textEditAutoSaveTimeout.Enabled = false;
            textEditAutoSaveTimeout.Visible = false;
            checkEditAutoSavePages.Enabled = false;
            checkEditAutoSavePages.Visible = false;
            textEditAutoSaveBatch.Enabled = false;
            textEditAutoSaveBatch.Visible = false;

            int oldHeight = tableLayoutPanelGeneral.Height;
            // Rows 2 and 3 of the general table hold the auto-save controls; setting them to
            // absolute height 0 removes their space from the layout.
            tableLayoutPanelGeneral.RowStyles[2].SizeType = SizeType.Absolute;
            tableLayoutPanelGeneral.RowStyles[2].Height = 0;
            tableLayoutPanelGeneral.RowStyles[3].SizeType = SizeType.Absolute;
            tableLayoutPanelGeneral.RowStyles[3].Height = 0;
            // The panel is cut to two fifths of its former height with integer division; for
            // example, an old height of 250 gives 2 * 250 / 5 = 100.
            int newHeight = 2 * oldHeight / 5;
            tableLayoutPanelGeneral.Height = newHeight;

            // The log file and language panels are moved up by the new panel height; with the
            // example above, both shift 100 pixels upward.
            tableLayoutPanelLogFile.Location = new Point(tableLayoutPanelLogFile.Location.X, tableLayoutPanelLogFile.Location.Y - newHeight);
            tableLayoutPanelLanguage.Location = new Point(tableLayoutPanelLanguage.Location.X, tableLayoutPanelLanguage.Location.Y - newHeight);

            m_bAutoSaveHidden = true;
        }

        /// <summary>
        /// The panels are disabled only when DisableAllAdmin is set; when it is clear, nothing is
        /// changed, so the panels keep their current Enabled state.
        /// </summary>
        private void UpdateDisableAllAdmin()
        {
            if (m_AppSettingsManager.DisableAllAdmin)
            {
                panelControlGeneral.Enabled = !m_AppSettingsManager.DisableAllAdmin;
                panelControlRestore.Enabled = !m_AppSettingsManager.DisableAllAdmin;
            }
        }

        /// <summary>
        /// Copies the stored general settings into the controls. The numeric settings are shown as
        /// plain text, and are parsed back on save.
        /// </summary>
        private void UpdateUI_TabGeneral()
        {
            ckbOpenLastUsedJob.Checked = m_AppSettingsManager.OpenLastUsedJob;
            ckbAutoSave.Checked = m_AppSettingsManager.AutoSave;
            ckbAutoRefreshBatchesList.Checked = m_AppSettingsManager.AutoRefresh;
            checkEditAutoSavePages.Checked = m_AppSettingsManager.AutoSaveBatchPerPages;
            textEditAutoSaveTimeout.Text = m_AppSettingsManager.AutoSaveBatchIdleTimeout.ToString();
            textEditAutoSaveBatch.Text = m_AppSettingsManager.AutoSaveBatchPerScanningPages.ToString();
            // The details box is checked whenever the stored level is below SILENT_LOG_LEVEL, so
            // any such level shows as detailed logging.
            checkboxLogDetails.Checked = (m_AppSettingsManager.LogLevel < LogLevel2.SILENT_LOG_LEVEL);

            LogFileFolder.Text = m_LogManager.LogFilePath;
            // The open button is enabled only when the log file exists; if it does not, this
            // method leaves the button's Enabled state as it was.
            if (File.Exists(LogFileFolder.Text))
            {
                btnOpenLogFile.Enabled = true;
            }
        }

        /// <summary>
        /// AutoScroll is turned on before the items are laid out. Positions are computed first, and
        /// check states are loaded afterwards by ShowInterfaceSettings.
        /// </summary>
        private void UpdateUI_TabUserInterface()
        {      
            flowUserInterface.AutoScroll = true;

            this.UpdateUI_TabUserInterfaceItems();

            // Index 0 means all items are shown and index 1 means they are not;
            // SaveTabUserInterface uses the same mapping.
            radioGroupUI.SelectedIndex = m_AppSettingsManager.Role.ShowAllItems ? 0 : 1;

            ShowInterfaceSettings();
        }

        /// <summary>
        /// Loads the fixed check boxes from Role properties one by one, then ribbon entries by Tag.
        /// It also shows the themes group only when there is a choice of themes, and disables
        /// everything when the admin lock is on.
        /// </summary>
        private void ShowInterfaceSettings()
        {
            ckbProfilesSelectionList.Checked = m_AppSettingsManager.Role.ShowScanProfileComboBox;
            ckbProfilesTools.Checked = m_AppSettingsManager.Role.ShowScanProfileButtons;
            ckbQATLockContent.Checked = m_AppSettingsManager.Role.QATLockContent;
            ckbQATCut.Checked = m_AppSettingsManager.Role.QATCut;
            ckbQATCopy_Paste.Checked = m_AppSettingsManager.Role.QATCopyPaste;
            ckbBatchesDelete.Checked = m_AppSettingsManager.Role.BatchesDelete;
            ckbBatchesRename.Checked = m_AppSettingsManager.Role.BatchesRename;
            ckbBatchesStartExport.Checked = m_AppSettingsManager.Role.BatchesStartExport;
            ckbBatchesStopExport.Checked = m_AppSettingsManager.Role.BatchesStopExport;
            ckbBatchesClose.Checked = m_AppSettingsManager.Role.BatchesClose;
            ckbBatchesSuspend.Checked = m_AppSettingsManager.Role.BatchesSuspend;
            ckbBatchStateFilterScan.Checked = m_AppSettingsManager.Role.BatchStateScan;
            ckbBatchStateFilterIndex.Checked = m_AppSettingsManager.Role.BatchStateIndex;
            ckbBatchStateFilterExport.Checked = m_AppSettingsManager.Role.BatchStateExport;
            ckbBatchStateFilterExported.Checked = m_AppSettingsManager.Role.BatchStateExported;
            ckbBatchStateFilterError.Checked = m_AppSettingsManager.Role.BatchStateError;
            ckbViewersMove.Checked = m_AppSettingsManager.Role.ViewersMove;
            ckbMiniToolbarsSave.Checked = m_AppSettingsManager.Role.MiniToolbarsSave;
            ckbAppMenuDelete.Checked = m_AppSettingsManager.Role.AppMenuDelete;
            ckbAppMenuNew.Checked = m_AppSettingsManager.Role.AppMenuNew;
            ckbAppMenuSave.Checked = m_AppSettingsManager.Role.AppMenuSave;
            ckbPublish.Checked = m_AppSettingsManager.Role.AppMenuPublish;

            //iterate ribbon check buttons and load checked or unchecked appsetting values into UI
            for (int controlIndex = 0; controlIndex < flowUserInterface.Controls.Count; controlIndex++)
            {
                // Only CheckEdit controls with a non-empty Tag are treated as ribbon entries. The
                // Tag's string form, which for an enum Tag is the member name, is the key passed
                // to the Role lookup.
                if (flowUserInterface.Controls[controlIndex] is CheckEdit && flowUserInterface.Controls[controlIndex].Tag != null && !(flowUserInterface.Controls[controlIndex].Tag.ToString() == string.Empty) )
                {
                    CheckEdit cbControl = (CheckEdit)flowUserInterface.Controls[controlIndex];
                    //set the control value check equals with the appsettings checked value
                    cbControl.Checked = m_AppSettingsManager.Role.GetRibbonItemIDValue(cbControl.Tag.ToString());
                }
            }

            // The themes group is shown only when more than one theme is available; with zero or
            // one theme there is nothing to choose.
            if (ThemesManager.GetInstance().ThemesList.Count <= 1)
                groupHelp_Themes.Visible = false;
            else
                groupHelp_Themes.Visible = true;

            
            // With DisableAllAdmin set, every control in the user interface flow is disabled, not
            // only the check boxes; otherwise the loop leaves each control as it is.
            foreach ( Control control in flowUserInterface.Controls)
            {
                if (m_AppSettingsManager.DisableAllAdmin)
                {
                    control.Enabled = !m_AppSettingsManager.DisableAllAdmin;
                }
            }
        }

        /// <summary>
        /// The three restore buttons are disabled while any job is exporting or queued, and
        /// re-enabled otherwise, so each call reflects the job state at that moment.
        /// </summary>
        private void UpdateUI_TabRestore()
        {
            if (m_JobsManager.IsExportingOrQueued())
            {
                btnRestorePredefinedJobTemplates.Enabled = false;
                btnRestorePredefinedJobs.Enabled = false;
                btnRestorePredefinedScanProfiles.Enabled = false;
            }
            else
            {
                btnRestorePredefinedJobTemplates.Enabled = true;
                btnRestorePredefinedJobs.Enabled = true;
                btnRestorePredefinedScanProfiles.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the General page back into the settings and then pushes the log level and log
        /// path into the log manager.
        /// </summary>
        private void SaveTabGeneral()
        {
            m_AppSettingsManager.OpenLastUsedJob = ckbOpenLastUsedJob.Checked;
            m_AppSettingsManager.AutoRefresh = ckbAutoRefreshBatchesList.Checked;

            m_AppSettingsManager.AutoSave = ckbAutoSave.Checked;
            m_AppSettingsManager.AutoSaveBatchPerPages = checkEditAutoSavePages.Checked;

            int autoSaveBatchIdleTimeout;
            // Text that is not a valid integer is ignored and the previous stored value is kept;
            // for example, "abc" leaves the timeout unchanged, while "30" stores 30.
            if (int.TryParse(textEditAutoSaveTimeout.Text, out autoSaveBatchIdleTimeout))
            {
                m_AppSettingsManager.AutoSaveBatchIdleTimeout = autoSaveBatchIdleTimeout;
            }

            int autoSaveBatchPerScannedPagesCount;
            // The per-pages count is parsed the same way; invalid text keeps the old count.
            if (int.TryParse(textEditAutoSaveBatch.Text, out autoSaveBatchPerScannedPagesCount))
            {
                m_AppSettingsManager.AutoSaveBatchPerScanningPages = autoSaveBatchPerScannedPagesCount;
            }

            // Only two levels can result: DEBUG when checked, SILENT when not. Any other stored
            // level that loaded as checked is saved back as DEBUG.
            m_AppSettingsManager.LogLevel = checkboxLogDetails.Checked ? LogLevel2.DEBUG_LOG_LEVEL : LogLevel2.SILENT_LOG_LEVEL;
            // Toolkit logging follows the same check box, so it is switched on and off together
            // with the application log level.
            ToolkitManager.SetToolkitLogging(checkboxLogDetails.Checked);

            //the path for log file and the log info (debug / silent) setted in AppOptions
            //the config settings synchronize these values with the UI
            m_LogManager.LogLevel = m_AppSettingsManager.LogLevel; // synchronize the log level from UI into config
            m_LogManager.LogFilePath = LogFileFolder.Text; // synchronize the log file from UI into config
        }

        /// <summary>
        /// Nothing from the export connectors page is written back.
        /// </summary>
        private void SaveTabExport()
        {
        }

        /// <summary>
        /// Writes every fixed check box back to its Role property. It then writes the ribbon
        /// entries by Tag, and finally moves the selected scan and correction buttons away from any
        /// group the user has just hidden.
        /// </summary>
        private void SaveTabUserInterface()
        {
            m_AppSettingsManager.Role.ShowScanProfileComboBox = ckbProfilesSelectionList.Checked;
            m_AppSettingsManager.Role.ShowScanProfileButtons = ckbProfilesTools.Checked;
            m_AppSettingsManager.Role.QATLockContent = ckbQATLockContent.Checked;
            // Index 0 of the radio group stores true, matching the mapping used when the page is
            // loaded.
            m_AppSettingsManager.Role.ShowAllItems = radioGroupUI.SelectedIndex == 0;
            m_AppSettingsManager.Role.QATCut = ckbQATCut.Checked;
            m_AppSettingsManager.Role.QATCopyPaste = ckbQATCopy_Paste.Checked;
            m_AppSettingsManager.Role.BatchesDelete = ckbBatchesDelete.Checked;
            m_AppSettingsManager.Role.BatchesRename = ckbBatchesRename.Checked;
            m_AppSettingsManager.Role.BatchesStartExport = ckbBatchesStartExport.Checked;
            m_AppSettingsManager.Role.BatchesStopExport = ckbBatchesStopExport.Checked;
            m_AppSettingsManager.Role.BatchesClose = ckbBatchesClose.Checked;
            m_AppSettingsManager.Role.BatchesSuspend = ckbBatchesSuspend.Checked;
            m_AppSettingsManager.Role.BatchStateScan = ckbBatchStateFilterScan.Checked;
            m_AppSettingsManager.Role.BatchStateIndex = ckbBatchStateFilterIndex.Checked;
            m_AppSettingsManager.Role.BatchStateExport = ckbBatchStateFilterExport.Checked;
            m_AppSettingsManager.Role.BatchStateExported = ckbBatchStateFilterExported.Checked;
            m_AppSettingsManager.Role.BatchStateError = ckbBatchStateFilterError.Checked;
            m_AppSettingsManager.Role.ViewersMove = ckbViewersMove.Checked;
            m_AppSettingsManager.Role.MiniToolbarsSave = ckbMiniToolbarsSave.Checked;
            m_AppSettingsManager.Role.AppMenuDelete = ckbAppMenuDelete.Checked;
            m_AppSettingsManager.Role.AppMenuNew = ckbAppMenuNew.Checked;
            m_AppSettingsManager.Role.AppMenuSave = ckbAppMenuSave.Checked;
            m_AppSettingsManager.Role.AppMenuPublish = ckbPublish.Checked;

            // Save Ribbon check boxes
            //iterate ribbon buttons
            //get each instance and assign checked value     
            for (int controlIndex = 0; controlIndex < flowUserInterface.Controls.Count; controlIndex++)
            {
                // Uses the same Tag filter as ShowInterfaceSettings, so exactly the entries that
                // were loaded by Tag are saved by Tag.
                if (flowUserInterface.Controls[controlIndex] is CheckEdit && flowUserInterface.Controls[controlIndex].Tag != null && !(flowUserInterface.Controls[controlIndex].Tag.ToString() == string.Empty))
                {
                    CheckEdit cbControl = (CheckEdit) flowUserInterface.Controls[controlIndex];
                    m_AppSettingsManager.Role.SetRibbonItemIDValue(cbControl.Tag.ToString(), cbControl.Checked);
                }
            }    

            //if scansettings is hiden, and is selected workspace button, unselect it and select another visible workspace button
            EclipseRibbonGroupType selectedScanSettingsGroupType = m_AppSettingsManager.SelectedScanSettingsButton;
            // This runs after the ribbon values are saved and expects GetRibbonGroupType to return
            // a check box for the stored selection. If that group's box is unchecked, another
            // checked one is chosen.
            if (!this.GetRibbonGroupType(selectedScanSettingsGroupType).Checked)
            {
                //select another visible
                switch (selectedScanSettingsGroupType)
                {
                    // Each case tries the other two options in a fixed order. If both are
                    // unchecked, the selection is left as it was.
                    case EclipseRibbonGroupType.Scan:
                        if (VrsScanSettings.Checked)
                            m_AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.VRSScan;
                        else if (VrsScanColorSettings.Checked)
                            m_AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.VRSScanColor;
                        break;
                    // Example: VRSScan is selected and now hidden, VrsScanColorSettings is
                    // unchecked and StandardScanSettings is checked, so Scan becomes the
                    // selection.
                    case EclipseRibbonGroupType.VRSScan:
                        if (VrsScanColorSettings.Checked)
                            m_AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.VRSScanColor;
                        else if (StandardScanSettings.Checked)
                            m_AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.Scan;
                        break;
                    // From VRSScanColor the fallback order is Scan, then VRSScan.
                    case EclipseRibbonGroupType.VRSScanColor:
                        if (StandardScanSettings.Checked)
                            m_AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.Scan;
                        else if (VrsScanSettings.Checked)
                            m_AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.VRSScan;
                        break;
                }
            }

            //if correction buttons are hidden, select visible 
            EclipseRibbonGroupType selectedVRSCorrectionsGroupType = m_AppSettingsManager.SelectedVRSCorrectionsButton;
            // The correction selection works the same way but has only one alternative. If that
            // alternative is also unchecked, the hidden selection stays.
            if (!this.GetRibbonGroupType(selectedVRSCorrectionsGroupType).Checked)
            {
                //select another visible
                switch (selectedVRSCorrectionsGroupType)
                {
                    // Moves from VRSCorrection to VRSCorrColor only when the color correction box
                    // is checked.
                    case EclipseRibbonGroupType.VRSCorrection:
                        if (VrsCorrectionColorSettings.Checked)
                            m_AppSettingsManager.SelectedVRSCorrectionsButton = EclipseRibbonGroupType.VRSCorrColor;
                        break;
                    // Moves from VRSCorrColor back to VRSCorrection only when its box is checked.
                    case EclipseRibbonGroupType.VRSCorrColor:
                        if (VrsCorrectionSettings.Checked)
                            m_AppSettingsManager.SelectedVRSCorrectionsButton = EclipseRibbonGroupType.VRSCorrection;
                        break;
                }
            }
        }

        /// <summary>
        /// Links each ribbon check box to its ribbon element. The Tag is set to the enum value,
        /// which is what ShowInterfaceSettings and SaveTabUserInterface later read. The Text is
        /// copied from the ribbon form's own element. Enum values with no check box are skipped.
        /// </summary>
        private void InitializeCheckEdit()
        {
            foreach (EclipseRibbonTabID ribbonTabID in Enum.GetValues(typeof(EclipseRibbonTabID)))
            {
                CheckEdit cbItem = GetRibbonTabID(ribbonTabID);
                if (cbItem != null)
                {
                    cbItem.Tag = ribbonTabID;
                    cbItem.Text = m_EclipseToolsManager.RibbonForm.GetRibbonTab(ribbonTabID).Text;
                    // Tab check boxes react to changes through OnRibbonTabChecked.
                    cbItem.CheckedChanged += OnRibbonTabChecked;
                }
            }
            foreach (EclipseRibbonGroupType ribbonGroupType in Enum.GetValues(typeof(EclipseRibbonGroupType)))
            {
                CheckEdit cbItem = GetRibbonGroupType(ribbonGroupType);
                if (cbItem != null)
                {
                    cbItem.Tag = ribbonGroupType;
                    cbItem.Text = m_EclipseToolsManager.RibbonForm.GetRibbonGroupType(ribbonGroupType).Caption;
                    // Group check boxes get their caption from the ribbon group and react to
                    // changes through OnRibbonGroupTypeChecked.
                    cbItem.CheckedChanged += OnRibbonGroupTypeChecked;
                }
            }
            foreach (EclipseRibbonTabGroupID ribbonTabGroupType in Enum.GetValues(typeof(EclipseRibbonTabGroupID)))
            {
                CheckEdit cbItem = GetRibbonTabGroupID(ribbonTabGroupType);
                if (cbItem != null)
                {
                    // Tab group check boxes receive a Tag and text, but no change handler is
                    // attached to them here.
                    cbItem.Tag = ribbonTabGroupType;
                    cbItem.Text = m_EclipseToolsManager.RibbonForm.GetRibbonTabGroup(ribbonTabGroupType).Text;
                }
            }
        }
    }
}

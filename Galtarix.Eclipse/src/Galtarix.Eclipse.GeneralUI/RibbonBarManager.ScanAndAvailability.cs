/*
 * Keeps the ribbon's enabled, available, checked and visible states in step with scanning, the
 * viewer working mode and the jobs manager. Each item has an availability flag in
 * m_bIsRibbonItemAvailable, indexed by its enum value. The UpdateUI_ helpers write that flag and
 * also push it to RibbonForm as the enabled state, but while a scan is running they only push
 * disabling. Scan status events disable the ribbon when a scan starts, re-enable the mode's
 * stop-capable tool list while sheets feed, and rebuild enabled states from the availability table
 * when the scan stops. The working-mode, tab and batch handlers re-invoke themselves on the main
 * form's thread before touching the ribbon. Per-item rules that depend on the current job, batch
 * or working mode are gathered in UpdateUI_SetEnableRibbonItemBasedOnContext.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;

    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.Base;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.EclipseTools.Events;
    using static Galtarix.Eclipse.EclipseTools.Events.TaskEvents;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.Tools;
    using Galtarix.VRS.UI.Common.DatabaseLookup;
    using Galtarix.VRS.UI.Common.Tools;
    using Galtarix.VRS.UI.Common.VRSCorrections;

    public partial class RibbonBarManager : IUndoableManager
    {
        /// <summary>
        /// Maps each scan status to ribbon changes. Statuses not listed in the switch change
        /// nothing here, but the scan settings check after the switch runs for every status.
        /// </summary>
        private void EclipseScanManager_ScanStatusChanged(object sender, ScanStatusChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case EclipseScanStatus.ScanStarted:
                    // The working mode is switched before the ribbon changes, so later checks on
                    // WorkingMode already see the scan state.
                    ViewersManager.WorkingMode = EclipseWorkingMode.Scanning;
                    // Ribbon items are disabled only when a job is open. Without a job the ribbon
                    // is left as it is, while the VRS tab and the scan actions bar below are still
                    // updated.
                    if (JobsManager.CurrentJob != null)
                    {
                        UpdateUI_SetEnableForAllRibbonBarItems(false);
                    }
                    Vrs_ChecktoEnableVrsCorrections();
                    // The scan actions bar stays disabled for the whole scan and is re-enabled
                    // only on ScanStopped.
                    RibbonForm.SetEnable(EclipseMainFormItemID.miSscanActionsBar, false);
                    break;
                // The tool list follows the scan mode: ScanPage uses the page list, and every
                // other mode, rescans included, uses the batch list.
                case EclipseScanStatus.Scan:
                    // While the sheets are fed, the scan can be stopped.
                    foreach (var id in EclipseScanManager.CurrentScanMode == ScanMode.ScanPage ? this.toolsAvailableDuringScanningPage : this.toolsAvailableDuringScanningBatch)
                    {
                        RibbonForm.SetEnable(id, true);
                    }
                    break;
                case EclipseScanStatus.ScanCompleted:
                    {
                        var selectedTabId = RibbonForm.GetSelectedRibbonTab();
                        // Because && binds tighter than ||, ScanBatch and Rescan always switch to
                        // the viewer tab. RescanMultifeed switches only when the Index or
                        // KeyFromImage tab is selected, so a multifeed rescan finishing on the
                        // viewer tab leaves the selection alone.
                        if (EclipseScanManager.CurrentScanMode == ScanMode.ScanBatch ||
                            EclipseScanManager.CurrentScanMode == ScanMode.Rescan ||
                            EclipseScanManager.CurrentScanMode == ScanMode.RescanMultifeed &&
                            (selectedTabId == EclipseRibbonTabID.rtIndex || selectedTabId == EclipseRibbonTabID.rtKeyFromImage))
                        {
                            RibbonForm.SetSelectedRibbonTab(EclipseRibbonTabID.rtViewer);
                        }

                        // Same mode split as during feeding. The wider ribbon is not restored
                        // here; that waits for ScanStopped.
                        if (EclipseScanManager.CurrentScanMode == ScanMode.ScanPage)
                        {
                            foreach (var id in this.toolsAvailableDuringScanningPage)
                            {
                                RibbonForm.SetEnable(id, true);
                            }
                        }
                        else
                        {
                            foreach (var id in this.toolsAvailableDuringScanningBatch)
                            {
                                RibbonForm.SetEnable(id, true);
                            }
                        }
                        break;
                    }
                case EclipseScanStatus.ScanFailed:
                {
                    // The scan manager's message is placed into the resource format string, so the
                    // user sees the scanner's own error text.
                    var strMessage = string.Format(Properties.Resources.RibbonBarManager_ScannerErrorScanFailed, e.Message);
                    EclipseMessageBox.ShowMessage(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    break;
                }
                case EclipseScanStatus.ScanLimited:
                    // Only page editing is switched off. In this handler it comes back only
                    // through the availability-table pass on ScanStopped.
                    RibbonForm.SetEnable(EclipseRibbonItemID.miEditPage, false);
                    break;
                case EclipseScanStatus.ScanStopped:
                    // The mode goes back to Viewing before the restore, so the paste check below
                    // sees Viewing unless something changes the mode in between.
                    ViewersManager.WorkingMode = EclipseWorkingMode.Viewing;
                    if (JobsManager.CurrentJob != null)
                    {
                        // Enabled states are rebuilt from the availability table rather than set
                        // to true, so items marked unavailable during the scan stay disabled.
                        UpdateUI_SetEnableForAllRibbonBarItemsFromAvailableTable();
                    }
                    Vrs_ChecktoEnableVrsCorrections();
                    RibbonForm.SetEnable(EclipseMainFormItemID.miSscanActionsBar, true);
                    // Runs after the table restore, so the export restriction is the state that
                    // remains on job functions while an export is running or queued.
                    if (JobsManager.IsExportingOrQueued())
                    {
                        UpdateUIJobFunctionsByExportStatus(false);
                    }

                    // Paste needs something to paste, Viewing mode, and a current viewer other
                    // than the magnifier. If any one of these fails, the button is disabled.
                    bool enablePasteRibbonButton = JobsManager.CanPaste() && ViewersManager.WorkingMode == EclipseWorkingMode.Viewing &&
                                                   ViewersManager.CurrentImageViewerID != EclipseImageViewerID.MagnifierViewer;
                    RibbonForm.SetEnable(EclipseRibbonItemID.ItemPaste, enablePasteRibbonButton);
                    break;
                case EclipseScanStatus.ReserveScannerFailed:
                    {
                        // The Reserve task is reported done before the ribbon is restored and the
                        // message is shown. Unlike ScanStopped, this restore runs whether or not a
                        // job is open.
                        var taskDoneEventArgs = new TaskDoneEventArgs(TaskDoneEventArgs.eTaskType.Reserve);
                        TaskEvents.FireTaskDoneEvent(this, taskDoneEventArgs);

                        UpdateUI_SetEnableForAllRibbonBarItemsFromAvailableTable();
                        var strMessage = string.Format(Properties.Resources.RibbonBarManager_ScannerErrorReserveFailed, e.Message);

                        EclipseMessageBox.ShowMessage(strMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        break;
                    }
                case EclipseScanStatus.TwainDialogShow:
                    // A TWAIN dialog opened outside a scan (mode None) locks the ribbon while it
                    // is shown. During a scan, the scan statuses above own the ribbon state, so
                    // this case leaves it alone.
                    if (EclipseScanManager.CurrentScanMode == ScanMode.None)
                    {
                        UpdateUI_SetEnableForAllRibbonBarItems(false);
                    }
                    break;
                case EclipseScanStatus.TwainDialogHide:
                    if (EclipseScanManager.CurrentScanMode == ScanMode.None)
                    {
                        UpdateUI_SetEnableForAllRibbonBarItemsFromAvailableTable();
                    }

                    // Driver setup items are refreshed whenever the dialog hides, whatever the
                    // scan mode, and again on TWAINOpen.
                    UpdateUI_ScannerDriverSetup();
                    break;
                case EclipseScanStatus.TWAINOpen:
                    UpdateUI_ScannerDriverSetup();
                    break;
            }

            // Need to update ScanSettings tab when scanner changed;
            ScanSettings_ChecktoEnableScanSettings();
        }

        /// <summary>
        /// Enters batch mode; the scan manager's status events then drive the ribbon through
        /// EclipseScanManager_ScanStatusChanged.
        /// </summary>
        private void ScanBatch()
        {
            // The batch scan feeds sheets until the feeder is empty; meanwhile the click of the
            // stop item is let through.
            Interlocked.Exchange(ref m_nDisableRibbonItemClickEvent, 0);
            Scan(ScanMode.ScanBatch);
        }

        private void ScanPage()
        {
            Scan(ScanMode.ScanPage);
        }

        /// <summary>
        /// Shared wrapper for page and batch scans. An EclipseException is logged and shown, and
        /// any other exception propagates. The finally block still stops the status bar task
        /// progress in every case.
        /// </summary>
        private void Scan(ScanMode scanMode)
        {
            try
            {
                JobsManager.Scan(scanMode);
            }
            catch (EclipseException ee)
            {
                LogManager.Log(this, ee.ToString(), LogLevel2.ERROR);
                EclipseMessageBox.ShowError(ee.Message);
            }
            finally
            {
                this.StatusBarManager.TaskProgress_Stop();
            }
        }
        /// <summary>
        /// Same error and progress handling as Scan, applied to the multifeed rescan.
        /// </summary>
        private void RescanMultifeed_Click()
        {
            try
            {
                JobsManager.RescanMultifeed();
            }
            catch (EclipseException ee)
            {
                LogManager.Log(this, ee.ToString(), LogLevel2.ERROR);
                EclipseMessageBox.ShowError(ee.Message);
            }
            finally
            {
                this.StatusBarManager.TaskProgress_Stop();
            }
        }

        /// <summary>
        /// Same error and progress handling as Scan, applied to a plain rescan.
        /// </summary>
        private void Rescan_Click()
        {
            try
            {
                JobsManager.Rescan();
            }
            catch (EclipseException ee)
            {
                LogManager.Log(this, ee.ToString(), LogLevel2.ERROR);
                EclipseMessageBox.ShowError(ee.Message);
            }
            finally
            {
                this.StatusBarManager.TaskProgress_Stop();
            }
        }

        /// <summary>
        /// Same error and progress handling as Scan, applied to rescan-insert.
        /// </summary>
        private void RescanInsert_Click()
        {
            try
            {
                JobsManager.RescanInsert();
            }
            catch (EclipseException ee)
            {
                LogManager.Log(this, ee.ToString(), LogLevel2.ERROR);
                EclipseMessageBox.ShowError(ee.Message);
            }
            finally
            {
                this.StatusBarManager.TaskProgress_Stop();
            }
        }
        /// <summary>
        /// Only reports EclipseException failures; unlike the scan wrappers, it does not stop the
        /// task progress itself.
        /// </summary>
        private void StopScan()
        {
            try
            {
                EclipseScanManager.StopScan();
            }
            catch (EclipseException ee)
            {
                LogManager.Log(this, ee.ToString(), LogLevel2.ERROR);
                EclipseMessageBox.ShowError(ee.Message);
            }
        }


        private void SelectScanner_Click()
        {
            this.EclipseScanManager.SelectScanner(string.Empty);
        }

        /// <summary>
        /// Writes only the availability table and leaves enabled states untouched. Unlike the
        /// UpdateUI_ variants, it does not skip VRS or scan-settings items; status bar items are
        /// skipped here as in all the loops.
        /// </summary>
        private void SetAvailableForAllRibbonBarItems(bool bAvailable)
        {
            foreach (EclipseRibbonItemID ribbonID in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                if (!StatusBarUI.IsStatusBarItem(ribbonID))
                {
                    this.SetAvailableForRibbonItem(ribbonID, bAvailable);
                }
            }
        }

        /// <summary>
        /// Set Enable for all RibbonBar Items.
        /// Ignore the Vrs Corrections and Scan Settings tab related items.
        /// </summary>
        private void UpdateUI_SetEnableForAllRibbonBarItems(bool bEnable)
        {
            // Iterates every enum value, so a newly added EclipseRibbonItemID is covered
            // automatically. The exception is items in the status bar, VRS or scan-settings
            // groups, whose state comes from their own checks.
            foreach (EclipseRibbonItemID ribbonID in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                if (!StatusBarUI.IsStatusBarItem(ribbonID) && !Vrs_IsVrsRibbonItem(ribbonID) && !ScanSettings_IsScanSettingsRibbonItem(ribbonID))
                    RibbonForm.SetEnable(ribbonID, bEnable);
            }
        }

        /// <summary>
        /// Applies the same filter as the enable loop, but records availability. Enabling is pushed
        /// only when no scan is running or the value is false.
        /// </summary>
        private void UpdateUI_SetAvailableForAllRibbonBarItems(bool bEnable)
        {
            foreach (EclipseRibbonItemID ribbonID in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                if (!StatusBarUI.IsStatusBarItem(ribbonID) && !Vrs_IsVrsRibbonItem(ribbonID) && !ScanSettings_IsScanSettingsRibbonItem(ribbonID))
                    UpdateUI_SetAvailableForRibbonItem(ribbonID, bEnable);
            }
        }

        /// <summary>
        /// Set Enable for all RibbonBar Items according the Availablesetting of Item;
        /// Ignore the Vrs Corrections and Scan Settings tab related items.
        /// </summary>
        private void UpdateUI_SetEnableForAllRibbonBarItemsFromAvailableTable()
        {
            // Each item's enabled state becomes its stored availability, except miIndexMode, which
            // is recomputed from the current context by the per-item method.
            foreach (EclipseRibbonItemID ribbonID in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                if (!StatusBarUI.IsStatusBarItem(ribbonID) && !Vrs_IsVrsRibbonItem(ribbonID) && !ScanSettings_IsScanSettingsRibbonItem(ribbonID))
                    UpdateUI_SetEnableForRibbonBarItemFromAvailableTable(ribbonID);
            }
        }

        /// <summary>
        /// miIndexMode is always recomputed from the working mode, scan mode and batch state
        /// instead of trusting the table. UpdateUI_ZonalOCRSettings runs after every call, so the
        /// all-items loop runs it once per processed item.
        /// </summary>
        private void UpdateUI_SetEnableForRibbonBarItemFromAvailableTable(EclipseRibbonItemID ribbonItemID)
        {

            if (ribbonItemID == EclipseRibbonItemID.miIndexMode)
            {
                this.UpdateUI_SetEnableRibbonItemBasedOnContext(ribbonItemID);
            }
            else
            {
                RibbonForm.SetEnable(ribbonItemID, IsRibbonItemAvailable(ribbonItemID));
            }

            UpdateUI_ZonalOCRSettings();
        }

        /// <summary>
        /// Applies one availability value to each listed item through
        /// UpdateUI_SetAvailableForRibbonItem, so the scan-time rule there still holds.
        /// </summary>
        private void UpdateUI_SetAvailableForRibbonBarItems(EclipseRibbonItemID[] ribbonIDItems, bool bAvailable)
        {
            foreach (EclipseRibbonItemID ribbonID in ribbonIDItems)
            {
                this.UpdateUI_SetAvailableForRibbonItem(ribbonID, bAvailable);
            }
        }

        /// <summary>
        /// Availability is always recorded. The enabled state follows only when no scan is running
        /// or the item is being made unavailable. For example, during a batch scan, true is stored
        /// but the item stays disabled, while false both stores and disables. The stored true is
        /// applied later by the table restore on ScanStopped.
        /// </summary>
        private void UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID ribbonItemID, bool bAvailable)
        {
            SetAvailableForRibbonItem(ribbonItemID, bAvailable);
            if (EclipseScanManager.CurrentScanMode == ScanMode.None || !bAvailable)
            {
                RibbonForm.SetEnable(ribbonItemID, bAvailable);
            }
        }

        // Determines if ribbon item is available based on Table
        bool IsRibbonItemAvailable(EclipseRibbonItemID ribbonToolID)
        {
            // Assumes m_bIsRibbonItemAvailable is longer than the largest enum value; otherwise
            // the lookup throws IndexOutOfRangeException.
            return m_bIsRibbonItemAvailable[GetRibbonItemAvailableIndex(ribbonToolID)];
        }

        // Sets availability of ribbon toool id
        private void SetAvailableForRibbonItem(EclipseRibbonItemID ribbonToolID, bool bAvailable)
        {
            m_bIsRibbonItemAvailable[GetRibbonItemAvailableIndex(ribbonToolID)] = bAvailable;
        }

        /// <summary>
        /// The slot is the raw enum value, so the table depends on the enum numbering and holds one
        /// entry per possible value, not per listed item.
        /// </summary>
        private static int GetRibbonItemAvailableIndex(EclipseRibbonItemID ribbonToolID)
        {
            // Other RibbonItemindex value is based on RibbonID value
            return (int)ribbonToolID;
        }

        private void SIVManager_ViewModeChanged(EclipseImageViewModes viewMode)
        {
            // The no-zoom button is checked exactly when the view mode is ActualSize and unchecked
            // for every other mode.
            RibbonForm.SetCheck(EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom, viewMode == EclipseImageViewModes.ActualSize);
        }

        private void ViewersManager_WorkingModeChanged(object sender, EclipseWorkingModeChangedEventArgs e)
        {
            // Invoke is synchronous and re-enters this handler on the UI thread. The return then
            // stops the original call, so the body runs once, on the right thread.
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged), sender, e);
                return;
            }

            //batches is changed or current working mode is changed
            this.UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.miRecent);

            // The recent-items update above happens before these early returns, so it is refreshed
            // even with no job open or with working mode None.
            if (ViewersManager.WorkingMode == EclipseWorkingMode.None ||
                JobsManager.CurrentJob == null)
                return;

            // Nothing after this point runs until form loading has fully completed.
            if (InitStatus.CompleteInitFormLoad != EclipseToolsManager.ApplicationInitStatus)
                return;

            // update scanning profile selection bar
            UpdateUI_ScanProfileBar();

            // The review-mode check box is updated only when it disagrees with the actual mode, so
            // a matching state is not set again.
            bool bIsIndexingModeChecked = RibbonForm.IsChecked(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            bool bIsIndexingMode = ViewersManager.WorkingMode == EclipseWorkingMode.KeyfromImage;
            if (bIsIndexingModeChecked != bIsIndexingMode)
            {
                RibbonForm.SetCheck(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE, bIsIndexingMode);
            }

            // In Key from Image mode, everything is disabled first and then a short list is
            // re-enabled. Any item not re-enabled below stays off for the whole mode.
            if (bIsIndexingMode == true)
            {
                // clear items enable
                UpdateUI_SetEnableForAllRibbonBarItems(false);

                this.UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ItemCloseJob);
                this.UpdateUI_SetEnableForRibbonBarItemFromAvailableTable(EclipseRibbonItemID.miControl);  // Show/Hide Toolbar
                this.UpdateUI_SetEnableForRibbonBarItemFromAvailableTable(EclipseRibbonItemID.miNag);
                this.UpdateUI_SetEnableForRibbonBarItemFromAvailableTable(EclipseRibbonItemID.miEdit);
                this.UpdateUI_SetEnableForRibbonBarItemFromAvailableTable(EclipseRibbonItemID.miView);
                this.UpdateUI_SetEnableForRibbonBarItemFromAvailableTable(EclipseRibbonItemID.miHelp);

                // These tools are marked available. Through UpdateUI_SetAvailableForRibbonItem,
                // they are enabled only when no scan is running.
                this.UpdateUI_SetAvailableForRibbonBarItems(toolsAvailableDuringKeyfromImage, true);
                this.UpdateUI_ZonalOCRPageGroup();

                // Zone removal needs CanRemoveZone and a field that is not locked, meaning
                // ReadOnly is false or ReadOnlyEnabled is false. For example, if ReadOnly and
                // ReadOnlyEnabled are both true, the three zone items are disabled. If ReadOnly is
                // true but ReadOnlyEnabled is false, they follow CanRemoveZone.
                RibbonForm.SetEnable(EclipseRibbonItemID.ItemRemoveZonalOCR, JobsManager.CanRemoveZone() &&
                                                                        (!JobsManager.CurrentIndexField.ReadOnly ||
                                                                        !JobsManager.CurrentIndexField.ReadOnlyEnabled));
                RibbonForm.SetEnable(EclipseRibbonItemID.miResizeAllZones, JobsManager.CanRemoveZone() &&
                                                                        (!JobsManager.CurrentIndexField.ReadOnly ||
                                                                        !JobsManager.CurrentIndexField.ReadOnlyEnabled));
                RibbonForm.SetEnable(EclipseRibbonItemID.miRemoveAllZones, JobsManager.CanRemoveZone() &&
                                                                        (!JobsManager.CurrentIndexField.ReadOnly ||
                                                                        !JobsManager.CurrentIndexField.ReadOnlyEnabled));

                // Records that this mode was entered, so leaving it later resets the index field
                // default menu exactly once.
                _lastStateIsKFI = true;
                this.UpdateUI_IndexingCompleted(_isIndexingCompleted);
            }
            else
            {
                // Outside Key from Image, the ribbon is rebuilt from the availability table and
                // the index setup is refreshed.
                this.UpdateUI_SetEnableForAllRibbonBarItemsFromAvailableTable();
                this.UpdateUI_IndexSetup();
                // Runs only on the first working-mode change after leaving Key from Image; the
                // flag is then cleared.
                if (_lastStateIsKFI == true)
                {
                    this.UpdateUI_IndexSetupIndexFieldDefaultMenu();
                    _lastStateIsKFI = false;
                }
            }

            // Acts only in Key from Image mode, so the navigation buttons keep the state set above
            // in every other mode.
            UpdateUI_KeyButtons();

            // The "Select Scanner" tab will only be enabled when no job open.
            ScanSettings_ChecktoEnableScanSettings();
            Vrs_ChecktoEnableVrsCorrections();

            bool bEnablePasteRibbonButton = JobsManager.CanPaste() && ViewersManager.WorkingMode == EclipseWorkingMode.Viewing &&
                ViewersManager.CurrentImageViewerID != EclipseImageViewerID.MagnifierViewer;
            RibbonForm.SetEnable(EclipseRibbonItemID.ItemPaste, bEnablePasteRibbonButton);

            // The export restriction is applied only when no scan is running; during a scan the
            // scan statuses control the ribbon. True is passed when nothing is exporting or
            // queued.
            if (EclipseScanManager.CurrentScanMode == ScanMode.None)
            {
                this.UpdateUIJobFunctionsByExportStatus(!JobsManager.IsExportingOrQueued()); // opening a job/batch during export synchronize
            }

            //Show only one side if both side the setting is false in config
            if (m_appSettingsManager.GetRibbonItemVisible(EclipseRibbonItemID.miBothSideScanning))
            {
                // Only applies when the both-side item is configured as visible: one-side mode
                // hides it and both-side mode shows it. If neither mode holds, its visibility is
                // left unchanged.
                if (IsOneSideMode())
                {
                    RibbonForm.SetVisible(EclipseRibbonItemID.miBothSideScanning, false);
                }

                if (IsBothSideMode())
                {
                    RibbonForm.SetVisible(EclipseRibbonItemID.miBothSideScanning, true);
                }
            }

            // Index tab visibility is processed only when the restore-parent-groups item is
            // configured as visible.
            if (m_appSettingsManager.GetRibbonItemVisible(EclipseRibbonItemID.miRestoreParentGroupsByName))
            {
                ProcessIndexTabVisibility();
            }
        }

        /// <summary>
        /// Enables the four document navigation buttons from the jobs manager's checks, but only in
        /// Key from Image mode. In other modes the call changes nothing.
        /// </summary>
        public void UpdateUI_KeyButtons()
        {
            if (ViewersManager.WorkingMode == EclipseWorkingMode.KeyfromImage)
            {
                bool firstDoc = JobsManager.CanGotoFirstDocument();
                bool prevDoc = JobsManager.CanGotoPreviousDocument();
                bool nextDoc = JobsManager.CanGotoNextDocument();
                bool lastDoc = JobsManager.CanGotoLastDocument();

                RibbonForm.SetEnable(EclipseRibbonItemID.ItemFirstDocument, firstDoc);
                RibbonForm.SetEnable(EclipseRibbonItemID.ItemPreviousDocument, prevDoc);
                RibbonForm.SetEnable(EclipseRibbonItemID.ItemNextDocument, nextDoc);
                RibbonForm.SetEnable(EclipseRibbonItemID.ItemLastDocument, lastDoc);
            }
        }

        private void ViewersManager_RibbonTabChanged(object sender, EclipseRibbonTabChangedEventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            // Same re-invoke-and-return pattern as the working-mode handler, so the tab is
            // selected on the UI thread.
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler<EclipseRibbonTabChangedEventArgs>(ViewersManager_RibbonTabChanged), sender, e);
                return;
            }
            if (InitStatus.CompleteInitFormLoad != EclipseToolsManager.ApplicationInitStatus)
                return;

            // The flag is true only while SetSelectedRibbonTab runs, so anything that call
            // triggers synchronously sees it set. It is false again immediately afterwards.
            _isRibbonTabChangedWhenOpenBatch = true;
            RibbonForm.SetSelectedRibbonTab(e.RibbonTabID);
            _isRibbonTabChangedWhenOpenBatch = false;
        }

        private void BrowseBatchPath_Click(EclipseRibbonItemID ribbonItemID, BarItemLink barItemLink)
        {
            // With no job open, the click does nothing.
            if (JobsManager.CurrentJob == null)
            {
                return;
            }

            // The path can change only when the batch list exists and is empty. A list holding
            // three batches, or a null list, falls through to the balloon instead.
            if (JobsManager.BatchesList != null && JobsManager.BatchesList.Count == 0)
            {
                // The dialog starts at the job's current batches path. Cancelling it leaves the
                // path unchanged.
                var folderDialog = new FolderBrowserDialog();
                folderDialog.ShowNewFolderButton = false;
                folderDialog.SelectedPath = JobsManager.CurrentJob.Header.JobsBatchesPath;
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    JobsManager.SetCurrentJobBatchesPath(folderDialog.SelectedPath);
                }
            }
            else
            {
                // The balloon is anchored at the link that was clicked, which is why its location
                // is recorded first.
                SetClickedRibbonItemLocation(barItemLink);
                RibbonForm.ShowBalloon(Properties.Resources.Msg_CannotChangePathUntilAllBatchesReleasedOrDeleted, ToolTipLocation.LeftBottom, BalloonDisplayLocation, ribbonItemID);
            }
        }


        /// <summary>
        /// Toggles the label folder panel between visible and auto-hide, based on its current
        /// visibility.
        /// </summary>
        private void UpdateUI_LeftPanel()
        {
            DockPanel leftPanel = EclipseToolsManager.RibbonForm.GetDockPanel(EclipseDockPanelID.LabelFolder);
            if (leftPanel.Visibility == DockVisibility.Visible)
            {
                leftPanel.Visibility = DockVisibility.AutoHide;
                leftPanel.Hide();
            }
            else
            {
                leftPanel.Visibility = DockVisibility.Visible;
                leftPanel.Show();
            }
        }

        private void jobsManager_NextBatchNameChanged(object sender, EventArgs e)
        {
            // Marshals to the UI thread, then shows the jobs manager's next batch name on the
            // ribbon item.
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_NextBatchNameChanged), sender, e);
                return;
            }

            RibbonForm.SetText(EclipseRibbonItemID.ID_MN_NEXT_BATCH, JobsManager.NextBatchName);
        }

        private void jobsManager_BatchesListChanged(object sender, EventArgs e)
        {
            // A change to the batch list affects both the recent menu and whether index mode can
            // start, so both are recomputed.
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_BatchesListChanged), sender, e);
                return;
            }

            this.UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.miRecent);
            this.UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.miIndexMode); // Index cannot run if no unreleased batch open
        }

        /// <summary>
        /// Recomputes availability for one item from the current job, batch and mode, then pushes
        /// it with the scan-time rule of UpdateUI_SetAvailableForRibbonItem. IDs without a case are
        /// ignored, and bEnable starts false for the cases that use it.
        /// </summary>
        private void UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID ribbonItem)
        {
            bool bEnable = false;
            switch (ribbonItem)
            {
                case EclipseRibbonItemID.miRecent:
                    // New Job needs Viewing mode and at least one job template. For example, with
                    // zero templates it is unavailable even while viewing.
                    if (ViewersManager.WorkingMode == EclipseWorkingMode.Viewing)
                        this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemNewJob, JobsManager.JobTemplatesList.Count > 0);
                    else
                        this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemNewJob, false);

                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, ViewersManager.WorkingMode == EclipseWorkingMode.Viewing);
                    break;
                // Close and Delete share the same rule, so a call for either sets both from
                // whether the jobs list has any entries.
                case EclipseRibbonItemID.ItemCloseJob:
                case EclipseRibbonItemID.ItemDeleteJob:
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, JobsManager.JobsList.Count > 0);
                    this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemDeleteJob, JobsManager.JobsList.Count > 0);
                    break;
                // Release and Exception are paired the same way, so both depend on at least one
                // release script existing.
                case EclipseRibbonItemID.miRelease:
                case EclipseRibbonItemID.miException:
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, JobsManager.ReleaseScripts.Count > 0);
                    this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.miRelease, JobsManager.ReleaseScripts.Count > 0);
                    break;
                case EclipseRibbonItemID.bebsiFree:
                    // Available only when at least one scan profile name exists.
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, GetScanProfileNameList().Length > 0);
                    break;
                case EclipseRibbonItemID.miIndexMode:
                    // All four conditions must hold: Viewing mode, no scan running, a current
                    // batch, and a next batch in the batches list manager. For example, a batch
                    // open during a scan gives false.
                    bEnable = ViewersManager.WorkingMode == EclipseWorkingMode.Viewing &&
                        EclipseScanManager.CurrentScanMode == ScanMode.None &&
                        JobsManager.CurrentBatch != null && m_batchesListManager.HasNextBatch;
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, bEnable);
                    break;
                case EclipseRibbonItemID.bcbIndexModeValidationScript:
                    // The index-mode validation item is available only when the job has no
                    // validation script. The two export items below need one to exist, so for an
                    // open job the two groups are never available together. With no job, all three
                    // are unavailable.
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, JobsManager.CurrentJob != null
                        && !JobsManager.ValidationScriptExists(JobsManager.CurrentJob, ScriptType.ValidationScript));
                    break;
                case EclipseRibbonItemID.bcbExportModuleValidationScript:
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, JobsManager.CurrentJob != null
                        && JobsManager.ValidationScriptExists(JobsManager.CurrentJob, ScriptType.ValidationScript));
                    break;
                case EclipseRibbonItemID.bcbExportAppValidationScript:
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, JobsManager.CurrentJob != null
                        && JobsManager.ValidationScriptExists(JobsManager.CurrentJob, ScriptType.ValidationScript));
                    break;
                case EclipseRibbonItemID.bexbiBatchClasses:
                    // Available only when a release script's Id matches the current job profile's
                    // release script id.
                    IReleaseScript releaseScript = JobsManager.ReleaseScripts.FirstOrDefault(r => { return r.Id == JobsManager.CurrentJob.Profile.CurrentReleaseScriptId; });
                    bEnable = (releaseScript != null);
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, bEnable);
                    break;
                case EclipseRibbonItemID.ItemPDFOptions:
                    // Besides availability, the supertip text is swapped so the tooltip matches
                    // whether PDFs are generated.
                    if (JobsManager.CurrentJob.Profile.PDFOptions != PDFOptionsType.NotGeneratePDF)
                    {
                        this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, true);
                        RibbonForm.SetSupertipContents(ribbonItem, Properties.Resources.barEditItemPDFOptions_Enable);
                    }
                    else
                    {
                        this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, false);
                        RibbonForm.SetSupertipContents(ribbonItem, Properties.Resources.barEditItemPDFOptions_Disable);
                    }
                    break;
                case EclipseRibbonItemID.bsbi:
                    // Needs PDF generation to be on and not one file per page. For example, with
                    // SeparateFilePerPage this item is unavailable even though the PDF options
                    // item above is available.
                    bEnable = JobsManager.CurrentJob.Profile.PDFOptions != PDFOptionsType.NotGeneratePDF && JobsManager.CurrentJob.Profile.PDFOptions != PDFOptionsType.SeparateFilePerPage;
                    this.UpdateUI_SetAvailableForRibbonItem(ribbonItem, bEnable);
                    break;
            }
        }
    }
}

/*
 * Handles the ribbon's work-area, document-separation and job commands, and keeps ribbon state in
 * step with the job manager. Click handlers either forward to a manager (BatchesListManager,
 * CommonJobDialogManager, JobsManager) or read ribbon check state and write scan settings through
 * EScanSettingsManager. The job-manager event handlers first move themselves onto the main form's
 * thread, then rebuild item availability, texts and group visibility from JobsManager.CurrentJob
 * and CurrentBatch. A current-job change attaches the batches-list selection handler and a closing
 * job detaches it, so the two events are meant to alternate. Group-visibility helpers always show
 * one member of a set of ribbon group types and hide the others.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraBars;

    using Galtarix.Eclipse.Base;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.EclipseTools.Events;
    using static Galtarix.Eclipse.EclipseTools.Events.TaskEvents;
    using Galtarix.Eclipse.GeneralUI.Properties;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.EclipseModule;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.VRS.UI.Common.Tools;

    public partial class RibbonBarManager : Galtarix.Eclipse.Tools.IUndoableManager
    {
        #region Work Area Commands
        /// <summary>
        /// Suspend, Close and Next run no checks of their own here; they only forward to
        /// BatchesListManager.
        /// </summary>
        private void Suspend_Click()
        {
            BatchesListManager.SuspendBatch();
        }

        private void Close_Click()
        {
            BatchesListManager.CloseBatch();
        }

        private void Next_Click()
        {
            BatchesListManager.NextBatch();
        }

        /// <summary>
        /// Starts from the stored enable flag and separation mode, lets the clicked item override
        /// one or both, then writes both back. The one exception is the cover-page item, which
        /// writes its own setting and returns early.
        /// </summary>
        private void DocumentSeparationItem_Click(EclipseRibbonItemID ribbonItemID)
        {
            // With no open job the click is ignored and no setting is written.
            if (JobsManager.CurrentJob == null)
            {
                return;
            }

            try
            {
                // Seeding from the stored values means an item that sets only one value writes the
                // other back unchanged. An item not listed in the switch writes both unchanged.
                Boolean enableStatus = EScanSettingsManager.DocumentSeparationEnable.Value;
                DocumentSeparationMode dsMode = EScanSettingsManager.DocumentSeparationMode.Value;

                switch (ribbonItemID)
                {
                    case EclipseRibbonItemID.enableDocSeparation:
                        // Only this toggle takes the enable flag from a check state while leaving
                        // the mode as stored. Unchecking it is one of the two ways separation gets
                        // switched off.
                        enableStatus = RibbonForm.IsChecked(EclipseRibbonItemID.enableDocSeparation);
                        break;
                    // Picking any separation method also sets enable to true, so choosing a mode
                    // while separation is off turns it on.
                    case EclipseRibbonItemID.noSeparation:
                        dsMode = DocumentSeparationMode.NoSeparation;
                        enableStatus = true;
                        break;
                    case EclipseRibbonItemID.dsBlankPage:
                    // The blank-page item and its treat-all-blank sub-option both map to Selection
                    // mode. The focus and check steps after the writes keep the two ribbon items
                    // consistent.
                    case EclipseRibbonItemID.treatAllBlankAsSeparator:
                        dsMode = DocumentSeparationMode.Selection;
                        enableStatus = true;
                        break;
                    case EclipseRibbonItemID.dsPatchcode:
                        dsMode = DocumentSeparationMode.PatchBlank;
                        enableStatus = true;
                        break;
                    case EclipseRibbonItemID.dsBarcode:
                        dsMode = DocumentSeparationMode.Barcode;
                        enableStatus = true;
                        break;
                    // A check item. When checked it selects Barcode and enables separation. When
                    // unchecked it only disables separation and leaves the stored mode as it was.
                    case EclipseRibbonItemID.separateAllBarcodes:
                        if (RibbonForm.IsChecked(ribbonItemID) == true)
                        {
                            dsMode = DocumentSeparationMode.Barcode;
                            enableStatus = true;
                        }
                        else
                        {
                            enableStatus = false;
                        }
                        break;
                    case EclipseRibbonItemID.dsBarcodeSettings:
                        dsMode = DocumentSeparationMode.Barcode;
                        enableStatus = true;
                        break;

                    // The cover-page option is a separate scan setting. The early return skips the
                    // shared writes below, so mode and enable are left untouched.
                    case EclipseRibbonItemID.treatfirstpageascovererTransferred:
                        EScanSettingsManager.SetValue(ScanSettingsID.TreatFirstPageAsCover,
                            RibbonForm.IsChecked(EclipseRibbonItemID.treatfirstpageascovererTransferred));
                        return;

                    // All three patchcode variants force PatchBlank mode. They then let
                    // Vrs_SetDocumentSeperationPatchcodeTypeFromUI read the chosen patchcode type
                    // from the ribbon.
                    case EclipseRibbonItemID.setDocSepPatchcodeMultiple:
                    case EclipseRibbonItemID.setDocSepPatchcodeSingle:
                    case EclipseRibbonItemID.setDocSepPatchcodeSinglePlus:
                        dsMode = DocumentSeparationMode.PatchBlank;
                        enableStatus = true;
                        Vrs_SetDocumentSeperationPatchcodeTypeFromUI();
                        break;
                    case EclipseRibbonItemID.dsBarcodeType1:
                    case EclipseRibbonItemID.dsBarcodeType2:
                    case EclipseRibbonItemID.dsBarcodeType3:
                    case EclipseRibbonItemID.dsBarcodeType4:
                    case EclipseRibbonItemID.dsBarcodeType5:
                    case EclipseRibbonItemID.dsBarcodeType6:
                    case EclipseRibbonItemID.dsBarcodeType7:
                    case EclipseRibbonItemID.dsBarcodeType8:
                    case EclipseRibbonItemID.dsBarcodeType9:
                    case EclipseRibbonItemID.dsBarcodeType10:
                    case EclipseRibbonItemID.dsBarcodeType11:
                    case EclipseRibbonItemID.dsBarcodeType12:
                    case EclipseRibbonItemID.dsBarcodeType13:
                    case EclipseRibbonItemID.dsBarcodeType14:
                        dsMode = DocumentSeparationMode.Barcode;
                        enableStatus = true;
                        // When the raw image color mode is ColorBlackWhite, choosing a barcode
                        // type also shows the speed balloon over the ribbon bar. The mode change
                        // still goes ahead.
                        if (EScanSettingsManager.ERawImageColorMode.Value == ColorMode.ColorBlackWhite)
                        {
                            EclipseToolsManager.RibbonForm.ShowBalloonEx(Resources.RibbonBarManager_BarcodeReadingAffectSpeed,
                                ToolTipLocation.TopCenter, PlaceID.RibbonBar);
                        }
                        break;
                }


                // The two branches write in different orders. The toggle stores enable and then
                // mode. Every other item stores the new mode first and only then sets enable, so
                // separation is switched on once its mode is already in place.
                if (ribbonItemID == EclipseRibbonItemID.enableDocSeparation)
                {
                    EScanSettingsManager.SetValue(ScanSettingsID.DocumentSeparationEnable, enableStatus);
                    EScanSettingsManager.SetValue(ScanSettingsID.DocumentSeparationMode, dsMode);
                }
                else
                {
                    EScanSettingsManager.SetValue(ScanSettingsID.DocumentSeparationMode, dsMode);
                    EScanSettingsManager.SetValue(ScanSettingsID.DocumentSeparationEnable, enableStatus);
                }
                // Choosing blank-page separation moves focus to its sub-option. Ticking the
                // sub-option marks the parent blank-page item as checked.
                if (ribbonItemID == EclipseRibbonItemID.dsBlankPage)
                {
                    RibbonForm.SetFocus(EclipseRibbonItemID.treatAllBlankAsSeparator);
                }
                if (ribbonItemID == EclipseRibbonItemID.treatAllBlankAsSeparator)
                {
                    RibbonForm.SetCheck(EclipseRibbonItemID.dsBlankPage, true);
                }
            }
            catch (EclipseCommonException exc)
            {
                // Only the barcode-conflict error is handled here. The settings manager resolves
                // the conflict, the job-setup UI is reloaded from the resulting settings, and a
                // balloon explains what happened. Any other error code is rethrown with its
                // original stack.
                if (exc.ErrorCode == (int)ScanExceptionEnum.DS_BARCODE_CONFLICT_WITH_INDEX_FIELDS_BARCODE)
                {
                    EScanSettingsManager.HandleDSBarcodeConflictWithIndexFieldsBarcode();
                    UpdateUI_JobSetup();
                    // These three items have their own anchor, so the balloon points at the
                    // clicked item. All other items show it top-center over the ribbon bar.
                    if (ribbonItemID == EclipseRibbonItemID.dsBarcode ||
                        ribbonItemID == EclipseRibbonItemID.separateAllBarcodes ||
                        ribbonItemID == EclipseRibbonItemID.enableDocSeparation)
                    {
                        RibbonForm.ShowBalloon(Resources.RibbonBarManager_DSBarcodeConflictWithIndexingBarcodes,
                            ToolTipLocation.LeftBottom, BalloonDisplayLocation, ribbonItemID);
                    }
                    else
                    {
                        EclipseToolsManager.RibbonForm.ShowBalloonEx(Resources.RibbonBarManager_DSBarcodeConflictWithIndexingBarcodes,
                            ToolTipLocation.TopCenter, PlaceID.RibbonBar);
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Exit from this level of Eclipse.
        /// </summary>
        public void Exit_Click()
        {
            // The exit is requested through EclipseToolsManager and not done by closing the form
            // here.
            EclipseToolsManager.RequestExit();
        }
        #endregion Work Area Commands

        /// <summary>
        /// Refreshes the tab only while the ribbon is minimized. With an expanded ribbon the call
        /// does nothing.
        /// </summary>
        private void ForceTabRefresh(EclipseRibbonTabID tab)
        {
            if (RibbonForm.IsRibbonMinimized() == true)
            {
                RibbonForm.ForceTabRefresh(tab);
            }
        }

        /// <summary>
        /// Each show helper makes exactly one group of its set visible. For example, the color
        /// variant hides VRSCorrection and shows VRSCorrColor, and the standard variant does the
        /// reverse.
        /// </summary>
        private void UpdateUI_ShowVrsCorrectionsColor()
        {
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSCorrection, false);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSCorrColor, true);
        }

        private void UpdateUI_ShowVrsCorrectionsStandard()
        {
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSCorrection, true);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSCorrColor, false);
        }


        /// <summary>
        /// Scan, VRSScan and VRSScanColor are treated as alternatives. Each of these three helpers
        /// shows one of them and hides the other two.
        /// </summary>
        private void UpdateUI_ShowVrsScanColorSettings()
        {
            ShowRibbonTabGroups(EclipseRibbonGroupType.Scan, false);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSScan, false);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSScanColor, true);
        }


        private void UpdateUI_ShowVrsScanSettings()
        {
            ShowRibbonTabGroups(EclipseRibbonGroupType.Scan, false);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSScan, true);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSScanColor, false);
        }

        public void UpdateUI_ShowStandardScanSettings()
        {
            ShowRibbonTabGroups(EclipseRibbonGroupType.Scan, true);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSScan, false);
            ShowRibbonTabGroups(EclipseRibbonGroupType.VRSScanColor, false);
        }

        /// <summary>
        /// Picks the corrections variant from the stored selected button. Any value other than the
        /// two cases leaves group visibility as it was.
        /// </summary>
        public void UpdateUI_VrsCorrectionsTab()
        {
            switch (AppSettingsManager.SelectedVRSCorrectionsButton)
            {
                case EclipseRibbonGroupType.VRSCorrection:
                    UpdateUI_ShowVrsCorrectionsStandard();
                break;
                case EclipseRibbonGroupType.VRSCorrColor:
                    UpdateUI_ShowVrsCorrectionsColor();
                break;
            }
        }

        public void UpdateUI_ScanSettingsTab()
        {
            // A stored per-group visibility is honored only when ribbon customization is allowed.
            // Otherwise the scan settings group is forced visible before the variant inside it is
            // chosen.
            EclipseRibbonTabGroupID groupID = EclipseRibbonTabGroupID.ScanSettings;
            if (IsAllowCustomizeRibbonItemVisible())
            {
                EclipseToolsManager.RibbonForm.SetVisible(groupID, AppSettingsManager.GetRibbonPageGroupVisible(groupID));
            }
            else
            {
                EclipseToolsManager.RibbonForm.SetVisible(groupID, true);
            }
            // The stored selection decides which of the three scan group variants is shown. An
            // unmatched value changes nothing.
            switch (AppSettingsManager.SelectedScanSettingsButton)
            {
                case EclipseRibbonGroupType.Scan:
                    UpdateUI_ShowStandardScanSettings();
                    break;
                case EclipseRibbonGroupType.VRSScan:
                    UpdateUI_ShowVrsScanSettings();
                break;
                case EclipseRibbonGroupType.VRSScanColor:
                    UpdateUI_ShowVrsScanColorSettings();
                break;
            }
        }
        #region Events

        /// <summary>
        /// Like the other job-manager handlers, this one re-invokes itself on the main form's
        /// thread with the same arguments and returns. The body therefore runs only on the UI
        /// thread, and Invoke blocks the raising thread until it finishes.
        /// </summary>
        private void jobsManager_CurrentJobClosing(object sender, EventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired == true)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_CurrentJobClosing), new[] { sender, e });
                return;
            }

            // Detaches the batch selection handler that jobsManager_CurrentJobChanged attaches at
            // its end, so a closing job stops driving batch-based ribbon updates.
            BatchesListUI batchesListUI = (BatchesListUI)RibbonForm.GetControl(EclipseControlID.BatchesListUI);
            batchesListUI.d_Batches_List.SelectionChanged -= Batches_List_SelectionChanged;
        }

        private void jobsManager_CurrentJobChanged(object sender, EventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired == true)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_CurrentJobChanged), new[] { sender, e });
                return;
            }

            // Rebuilds the ribbon for the new current job, or for none. The title is set first,
            // then item availability is set per branch.
            RibbonForm.SetRibbonBarTitle(BuildApplicationTitle());

            // With a job open, the open-job and hybrid tool lists are made available and
            // enablement is recomputed from the availability table. Without a job, everything is
            // marked unavailable first and only toolsAlwaysAvailable is restored. The reverse
            // order would hide those items as well.
            if (JobsManager.CurrentJob != null)
            {
                foreach (EclipseRibbonItemID ribbonItem in toolsAlsoAvailableIfJobOpened)
                {
                    UpdateUI_SetAvailableForRibbonItem(ribbonItem, true);
                }

                foreach (EclipseRibbonItemID ribbonItem in toolsAvailableIfJobOpenedAndToolkitControllerEnable)
                {
                    UpdateUI_ForHybridTools(ribbonItem, true);
                }

                UpdateUI_SetEnableForAllRibbonBarItemsFromAvailableTable();
                UpdateUI_UndoRedoAndPaste();
            }
            else
            {
                UpdateUI_SetAvailableForAllRibbonBarItems(false);

                foreach (EclipseRibbonItemID ribbonItem in toolsAlwaysAvailable)
                {
                    UpdateUI_SetAvailableForRibbonItem(ribbonItem, true);
                }
            }
            // The ribbon bar itself is re-enabled in both branches.
            RibbonForm.SetEnable(EclipseMainFormItemID.RibbonBar, true);

            // Only the current job name in the open-job combo is synced here; the list of names is
            // not reloaded.
            UpdateUI_JobsList(false, true);

            UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.BatchesAllBatchesNoAction);


            if (JobsManager.CurrentJob != null)
            {
                // In standalone role, suspend, close and both export items are available only
                // while there is a current batch. For example, a job just opened with no batch
                // leaves all four unavailable.
                if (AppSettingsManager.RoleType == RoleType.Standalone)
                {
                    // Suspend and Close ribbon bar toolbuttons show status on the new/open/close/start jobs.
                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemSuspendBatch, JobsManager.CurrentBatch != null);
                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemCloseBatch, JobsManager.CurrentBatch != null);

                    // Next and Process ribbon bar toolbuttons show status on the new/open/close/start jobs.
                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemExportBatch, JobsManager.CurrentBatch != null);
                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemExport, JobsManager.CurrentBatch != null);
                }

                UpdateUI_ApplyJobSettings();
                UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.Configuration);
                UpdateUI_ScanProfile();
                // Loads the new job's scan settings and profile into the ribbon, ending with its
                // associated profile.
                SetAssociatedProfile(m_jobsManager.CurrentJob.Settings.AssociatedProfile);
            }
            else
            {
                // No Job
                RibbonForm.SetText(EclipseRibbonItemID.ExportProfile_Content, string.Empty);
            }

            // These refreshes run in both branches, with or without an open job.
            ScanSettings_ChecktoEnableScanSettings();
            Vrs_ChecktoEnableVrsCorrections();
            UpdateUI_IndexSetup();
            UpdateUI_ZonalOCRSettings();
            UpdateUI_KFIButton();
            UpdateUI_IndexFieldsBarcodeType();
            UpdateUI_ScannerDriverSetup();

            // A job change never stays in FixImageErrors; that mode is switched to ReviewResults.
            if (ViewersManager.WorkingMode == EclipseWorkingMode.FixImageErrors)
            {
                ViewersManager.SetCurrentWorkingMode(EclipseWorkingMode.ReviewResults);
            }

            // Attaches the selection handler that jobsManager_CurrentJobClosing removes again.
            BatchesListUI batchesListUI = (BatchesListUI)RibbonForm.GetControl(EclipseControlID.BatchesListUI);
            batchesListUI.d_Batches_List.SelectionChanged += Batches_List_SelectionChanged;
            UpdateUI_QAT();
        }

        /// <summary>
        /// A change of batch selection updates the batch-dependent ribbon items on the UI thread.
        /// </summary>
        private void Batches_List_SelectionChanged(object sender, EventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired == true)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(Batches_List_SelectionChanged), new[] { sender, e });
                return;
            }

            UpdateUI_BasedOnBatchesSelected();
        }

        private void jobsManager_CurrentReleaseScriptChanged(object sender, EventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired == true)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_CurrentReleaseScriptChanged), new[] { sender, e });
                return;
            }

            // Refreshes the ribbon's release-script selection on the UI thread.
            UpdateUI_SelectedReleaseScript();
        }

        #endregion Events

        #region Job Commands

        /// <summary>
        /// The public wrappers let other code open the same create and open dialogs as the ribbon
        /// clicks.
        /// </summary>
        public void NewJobDialog()
        {
            NewJob_Click();
        }

        private void NewJob_Click()
        {
            CommonJobDialogManager.Show(JobDlgType.CreateJob);
        }

        public void OpenJobDialog()
        {
            OpenJob_Click();
        }

        private void OpenJob_Click()
        {
            CommonJobDialogManager.Show(JobDlgType.OpenJob);
        }

        /// <summary>
        /// Loads the current PDF exporter's settings from the release script data, runs its setup
        /// with placeholder values and the batch documents, then writes the resulting settings
        /// back.
        /// </summary>
        private void PDFOptions_Click()
        {
            // Name/value pairs handed to the exporter's Setup. The numbers are formatted with the
            // current culture.
            Dictionary<string, string> nameValuePairs = new Dictionary<string, string>
                {
                    { "document_name_format", Resources.DocumentName },
                    { "current_document_number",
                        JobsManager.CurrentDocumentNumber.ToString(System.Globalization.CultureInfo.CurrentCulture) },
                    { "current_page_number",
                        JobsManager.CurrentPageNumber.ToString(System.Globalization.CultureInfo.CurrentCulture) }
                };

            List<IDocument> documents = new List<IDocument>();
            if (JobsManager.CurrentBatch != null)
            {
                // Documents are numbered from 1 up to DocumentCount inclusive. For example,
                // DocumentCount 3 adds documents 1, 2 and 3. Without a current batch the list
                // stays empty.
                for (int documentNumber = 1; documentNumber <= JobsManager.CurrentBatch.DocumentCount; documentNumber++)
                {
                    documents.Add(JobsManager.CurrentBatch.GetDocument(documentNumber));
                }
            }

            // Setting up right Exporter
            IExporter exporter = null;
            // Only the PDFA and PDF profile options select an exporter. Any other value leaves it
            // null, and the method ends without touching any settings.
            if (JobsManager.CurrentJob.Profile.PDFOptions == PDFOptionsType.PDFA)
            {
                exporter = JobsManager.PDFAExporter;
            }
            else if (JobsManager.CurrentJob.Profile.PDFOptions == PDFOptionsType.PDF)
            {
                exporter = JobsManager.PDFExporter;
            }

            if (exporter != null)
            {
                ReleaseScriptData releaseScriptData = JobsManager.CurrentJob.CurrentReleaseScriptData;
                // Stored settings travel as a UTF-8 string. They are turned into bytes and
                // deserialized into the exporter before Setup, so setup starts from the saved
                // state.
                using (MemoryStream myStream = new MemoryStream(Encoding.UTF8.GetBytes(
                    releaseScriptData.GetExporterSettings(exporter.Id))))
                {
                    exporter.DeserializeSettings(myStream);
                }

                ((IExporterEx)exporter).Setup(nameValuePairs, documents);

                // After Setup, the exporter serializes into a fresh stream. Its bytes are decoded
                // as UTF-8 and stored under the exporter's Id, replacing the earlier string.
                using (MemoryStream myStream = new MemoryStream())
                {
                    exporter.SerializeSettings(myStream);
                    releaseScriptData.SetExporterSettings(exporter.Id, Encoding.UTF8.GetString(myStream.ToArray()));
                }
            }
        }

        /// <summary>
        /// Shows a wait cursor while opening. An EclipseException is logged and shown as an error;
        /// any other exception propagates. The cursor is restored in finally on every path.
        /// </summary>
        public void OpenJob(string strJobName)
        {
            Cursor oCursor = RibbonForm.GetMainForm().Cursor;

            try
            {
                RibbonForm.GetMainForm().Cursor = Cursors.WaitCursor;

                JobsManager.OpenJob(strJobName);
            }
            catch (EclipseException e)
            {
                LogManager.Log(this, e.ToString(), LogLevel2.Error);

                EclipseMessageBox.ShowError(e.Message);
            }
            finally
            {
                RibbonForm.GetMainForm().Cursor = oCursor;
            }
        }

        /// <summary>
        /// A Cancel answer from AskAndPublish keeps the job open; any other answer goes on to close
        /// it.
        /// </summary>
        private void CloseJob_Click()
        {
            if (JobsManager.AskAndPublish() == DialogResult.Cancel)
            {
                return;
            }

            JobsManager.CloseJob();
        }

        private void SaveJobAs_Click()
        {
            CommonJobDialogManager.Show(JobDlgType.SaveJobAs);
        }

        private void SaveJobAsTemplate_Click()
        {
            CommonJobDialogManager.Show(JobDlgType.SaveJobAsTemplate);
        }

        /// <summary>
        /// Fires a status text before the publish dialog and checks the validation script of the
        /// current job. A Cancel clears the status and any other result shows the completed text.
        /// On any exception the status is cleared before the exception is rethrown.
        /// </summary>
        private void PublishJobAsTemplate_Click()
        {
            TaskStatusTextEventArgs args;

            try
            {
                // Inform the UI that publishing is (about to) start
                args = new TaskStatusTextEventArgs(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Resources.StatusBar_PublishingJobAsTemplate, m_jobsManager.CurrentJob.Name));
                TaskEvents.FireTaskStatusTextEvent(this, args);

                if (m_jobsManager.CurrentJob != null)
                {
                    m_jobsManager.IsValidationScriptCompiled(m_jobsManager.CurrentJob, ScriptType.ValidationScript);
                }

                if (System.Windows.Forms.DialogResult.Cancel == CommonJobDialogManager.Show(JobDlgType.PublishJobAsTemplate))
                {
                    args = new TaskStatusTextEventArgs(string.Empty);
                }
                else
                {
                    args = new TaskStatusTextEventArgs(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Resources.StatusBar_PublishingJobAsTemplateCompleted, m_jobsManager.CurrentJob.Name));
                }

                // Inform the UI that publishing has ended
                TaskEvents.FireTaskStatusTextEvent(this, args);
            }
            catch
            {
                args = new TaskStatusTextEventArgs(string.Empty);
                TaskEvents.FireTaskStatusTextEvent(this, args);
                throw;
            }
        }

        /// <summary>
        /// Same status sequence as publishing as template, but the job is saved directly with
        /// SaveCurrentJob and no dialog is shown.
        /// </summary>
        private void PublishJob_Click()
        {
            TaskStatusTextEventArgs args;

            try
            {
                // Inform the UI that publishing is (about to) start
                args = new TaskStatusTextEventArgs(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Resources.StatusBar_PublishingJob, m_jobsManager.CurrentJob.Name));
                TaskEvents.FireTaskStatusTextEvent(this, args);

                if (m_jobsManager.CurrentJob != null)
                {
                    m_jobsManager.IsValidationScriptCompiled(m_jobsManager.CurrentJob, ScriptType.ValidationScript);
                }

                m_jobsManager.SaveCurrentJob();
                
                args = new TaskStatusTextEventArgs(String.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Resources.StatusBar_PublishingJobCompleted, m_jobsManager.CurrentJob.Name));

                // Inform the UI that publishing has ended
                TaskEvents.FireTaskStatusTextEvent(this, args);
            }
            catch
            {
                args = new TaskStatusTextEventArgs(string.Empty);
                TaskEvents.FireTaskStatusTextEvent(this, args);
                throw;
            }
        }

        private void DeleteJobTemplates_Click()
        {
            CommonJobDialogManager.Show(JobDlgType.DeleteJobTemplates);
        }

        /// <summary>
        /// Renaming is offered only when the batches list exists and is empty, and only after
        /// AskAndPublish is not cancelled. A null list or one holding batches shows the
        /// cannot-rename balloon at the clicked item.
        /// </summary>
        private void RenameJob_Click(EclipseRibbonItemID ribbonItemID, BarItemLink item)
        {
            if (JobsManager.BatchesList != null && JobsManager.BatchesList.Count == 0)
            {
                if (JobsManager.AskAndPublish() != DialogResult.Cancel)
                {
                    RenameJobDialog.ShowRename();
                }
            }
            else
            {
                SetClickedRibbonItemLocation(item);
                RibbonForm.ShowBalloon(Resources.Msg_JobContainsBatchesCannotBeRenamed,
                    ToolTipLocation.LeftBottom, BalloonDisplayLocation, ribbonItemID);
            }
        }

        /// <summary>
        /// Does nothing without a current job. Deletion needs an existing, empty batches list. The
        /// application menu popup is hidden before the confirmation, whose default button is No.
        /// Only the delete-failed error code is shown to the user; other error codes are rethrown.
        /// </summary>
        private void DeleteJob_Click(EclipseRibbonItemID ribbonItem, BarItemLink item)
        {
            if (JobsManager.CurrentJob != null)
            {
                if (JobsManager.BatchesList != null && JobsManager.BatchesList.Count == 0)
                {
                    RibbonForm.GetApplicationMenu().HidePopup();

                    String name = JobsManager.CurrentJob.Name;
                    string sMessage = String.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Resources.RibbonBarManager_CfmDeleteJob, name);

                    if (DialogResult.Yes == EclipseMessageBox.ShowMessage(sMessage,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        try
                        {
                            JobsManager.DeleteCurrentJob();
                        }
                        catch (EclipseCommonException eclCommonExc)
                        {
                            if (eclCommonExc.ErrorCode == (int)JobExceptionEnum.JOB_EXC_DELETE_JOB_FAILED)
                            {
                                EclipseMessageBox.ShowError(eclCommonExc.Message);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
                else
                {
                    SetClickedRibbonItemLocation(item);
                    RibbonForm.ShowBalloon(Resources.Msg_JobContainsBatchesCannotBeDeleted,
                        ToolTipLocation.LeftBottom, BalloonDisplayLocation, ribbonItem);
                }
            }
        }

        /// <summary>
        /// A jobs list change reloads the open-job combo items and re-syncs its text, then updates
        /// the batches context item.
        /// </summary>
        public void jobsManager_JobsListChanged(object sender, EventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired == true)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_JobsListChanged), new[] { sender, e });
                return;
            }

            UpdateUI_JobsList(true, false);
            UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.BatchesAllBatchesNoAction);
        }

        #endregion Job Commands

        #region Update job list & current job UI
        /// <summary>
        /// The first flag reloads the sorted names; either flag re-syncs the displayed text with
        /// the current job. For example, when a job closes the text becomes empty, and it is
        /// written only if it differs from what is shown.
        /// </summary>
        public void UpdateUI_JobsList(bool bUpdateJobList, bool bUpdateCurrentJob)
        {
            if (bUpdateJobList == true)
            {
                string[] vJobsList = GetSortedJobNamesList();
                RibbonForm.ComboBox_SetItems(EclipseRibbonItemID.ID_MN_OPEN_JOB, vJobsList);
            }

            if (bUpdateJobList == true || bUpdateCurrentJob == true)
            {
                string oldText;
                string newText = string.Empty;
                // A non-string value yields null, which differs from any name or the empty string,
                // so the text is written in that case.
                oldText = RibbonForm.GetValue(EclipseRibbonItemID.ID_MN_OPEN_JOB) as string;
                if (JobsManager.CurrentJob != null)
                {
                    newText = JobsManager.CurrentJob.Name;
                }

                if (oldText != newText)
                {
                    RibbonForm.SetValue(EclipseRibbonItemID.ID_MN_OPEN_JOB, newText);
                }
            }
        }
        #endregion

        /// <summary>
        /// A null jobs list gives an empty array. Otherwise a copy is sorted, leaving
        /// JobsManager.JobsList in its own order.
        /// </summary>
        private string[] GetSortedJobNamesList()
        {
            if (JobsManager.JobsList == null)
            {
                return new string[0];
            }

            List<DiskJob> vSortedJobsList = new List<DiskJob>(JobsManager.JobsList);
            vSortedJobsList.Sort(CompareJobByName);
            string[] vJobsList = new string[vSortedJobsList.Count];

            int numberOfJobs = vSortedJobsList.Count;
            for (int i = 0; i < numberOfJobs; ++i)
            {
                vJobsList[i] = vSortedJobsList[i].Name;
            }

            return vJobsList;
        }

        /// <summary>
        /// Null jobs sort before all others and two nulls compare equal. Otherwise the order is
        /// whatever IncrementalName.CompareTo gives for the two names.
        /// </summary>
        private static int CompareJobByName(DiskJob x, DiskJob y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return -1;
            }
            else if (y == null)
            {
                return 1;
            }

            IncrementalName ix = new IncrementalName(x.Name);
            IncrementalName iy = new IncrementalName(y.Name);
            return ix.CompareTo(iy);
        }

        #region AppSettingsManager
        /// <summary>
        /// A change of application settings refreshes tab visibility, index setup, help, license,
        /// QAT lock, application menu mode and the scan profile bar.
        /// </summary>
        private void AppSettingsManager_ApplicationSettingsChanged(object sender, EventArgs e)
        {
            UpdateUI_TabsVisible(true);
            UpdateUI_IndexSetup();
            UpdateUI_IndexSetupIndexFieldDefaultMenu();
            UpdateUI_HelpGroup();
            UpdateUI_LicenseGroup();
            UpdateUI_LockQATMode();
            UpdateUI_ApplicationMenuMode();
            UpdateUI_ScanProfileBar();
        }

        #endregion
    }
}

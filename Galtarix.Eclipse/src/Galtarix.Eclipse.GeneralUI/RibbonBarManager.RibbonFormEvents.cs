/*
 * Handles events raised by the ribbon form for a partial RibbonBarManager: tab switches, mouse-ups
 * and value edits in ribbon editors, and the enabled state and tip text of one ribbon item. Each
 * editor or bar item carries an EclipseRibbonItemID in its Tag, and every handler casts that Tag
 * and switches on it to pick a target: JobsManager, EScanSettingsManager, ViewersManager or the
 * index-setup helpers. Edits pass through two stages. EditValueChanging validates the pending text
 * and shows or hides a balloon beside the editor, and EditValueChanged applies the accepted value.
 * EclipseException thrown during either stage is caught in the handler, then shown as a balloon
 * for some items or logged and shown in a message box for the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.OCR;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace Galtarix.Eclipse.GeneralUI {
    public partial class RibbonBarManager : Galtarix.Eclipse.Tools.IUndoableManager {

        /// <summary>
        /// Works out whether KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE can be used from the current job
        /// and batch, and puts the reason it can't into the item's super tip tail.
        /// </summary>
        private void UpdateUI_KFIButton() {
            bool available = true;
            string missingResource = string.Empty;

            // This check sits outside the else-if chain below, so a later batch failure overwrites
            // its message; with no job and no batch the tip shows the no-batch text.
            if (JobsManager.CurrentJob == null) {
                available = false;
                missingResource = Properties.Resources.RibbonBarManager_NoCurrentJob;
            }
            // Only the first failure in the order batch, document count, index fields sets the
            // message, because the chain stops there.
            if (JobsManager.CurrentBatch == null) {
                available = false;
                missingResource = Properties.Resources.RibbonBarManager_NoCurrentBatch;
            } else if (JobsManager.CurrentBatch.DocumentCount == 0) {
                available = false;
                missingResource = Properties.Resources.RibbonBarManager_NoDocument;
            } else if (JobsManager.CurrentJob.IndexFields.Length == 0) {
                available = false;
                missingResource = Properties.Resources.RibbonBarManager_NoIndexField;
            }

            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE, available);

            // The tip contents are refreshed before the tail is set, and the tail is reset to an
            // empty string when the item is available so an earlier reason does not stay visible.
            RibbonForm.UpdateSuperTipContents(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE, true);
            if (!available)
                RibbonForm.SetSuperTipTail(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE, missingResource);
            else
                RibbonForm.SetSuperTipTail(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE, string.Empty);
        }

        private void dragDropList_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Selection changes made while the index setup group is being refreshed are ignored,
            // so filling the list from code does not move the current index field position.
            if (InUpdateUI_IndexSetupPageGroup) return;
            DragDropList dragDropList = (DragDropList)sender;
            int selectedIndex = dragDropList.SelectedIndex;
            // A SelectedIndex of -1 means nothing is selected, and in that case the current
            // position is left unchanged.
            if (-1 != selectedIndex) {
                JobsManager.SetCurrentIndexFieldPosition(selectedIndex);
            }
        }

        private void RibbonForm_SelectedRibbonTabChanged(object sender, System.EventArgs e) {
            EclipseRibbonTabID newRibbonTabID = EclipseToolsManager.RibbonForm.GetSelectedRibbonTab();

            // The working mode is recalculated before any viewer is switched, so the viewer calls
            // below see the new tab's mode.
            CalcToUpdateWorkingMode();
            // The scan settings and VRS corrections tabs each have their own viewer switch, which
            // receives the negated _isRibbonTabChangedWhenOpenBatch flag; every other tab goes to
            // SetCurrentRibbonTab.
            switch (newRibbonTabID) {
                case EclipseRibbonTabID.ScanSettings:
                    ViewersManager.SwitchToVRSScanSetting(!_isRibbonTabChangedWhenOpenBatch);
                    break;
                case EclipseRibbonTabID.VrsCorrections:
                    ViewersManager.SwitchToVRSCorrection(!_isRibbonTabChangedWhenOpenBatch);
                    break;
                default:
                    ViewersManager.SetCurrentRibbonTab(newRibbonTabID);
                    break;
            }

            UpdateUI_RibbonItemsDependOnSelectedRibbonPage();
            // CalcVrsViewMode and Vrs_ChecktoEnableVrsCorrections run inside one
            // ECorrectionsManager transaction, after the viewer and the ribbon styles have been
            // updated.
            ECorrectionsManager.Transaction(() => {
                CalcVrsViewMode();
                Vrs_ChecktoEnableVrsCorrections();
            });
        }

        /// <summary>
        /// This method is used to update the UI of Ribbon Items which depend on Selected Ribbon Page.
        /// </summary>
        private void UpdateUI_RibbonItemsDependOnSelectedRibbonPage() {
            // These three items change size with the tab: they are large on the Document and
            // ID_OCR tabs and small without text on ScanSettings.
            EclipseRibbonItemID[] selectedPageDependentRibbonItemIDs = new EclipseRibbonItemID[] {
                 EclipseRibbonItemID.ID_PG_GR_START_BACKGROUND,
                 EclipseRibbonItemID.ID_PG_GR_START_EXPORT,
                 EclipseRibbonItemID.ID_PG_GR_SET_DELETE_AFTER_EXPORT
            };
            EclipseRibbonTabID selectedRibbonTabID = EclipseToolsManager.RibbonForm.GetSelectedRibbonTab();

            bool editVisibility = false;

            switch (selectedRibbonTabID) {
                case EclipseRibbonTabID.Document:
                case EclipseRibbonTabID.ID_OCR:
                    editVisibility = true;
                    break;
                case EclipseRibbonTabID.ScanSettings:
                    editVisibility = false;
                    break;
                // Any other tab returns early, so the items keep whatever style the last handled
                // tab gave them.
                default:
                    return;
            }

            BarItem ribbonItem;

            foreach (EclipseRibbonItemID selectedPageDependentRibbonItemID in selectedPageDependentRibbonItemIDs) {
                ribbonItem = RibbonForm.GetRibbonItem(selectedPageDependentRibbonItemID);
                // GetRibbonItem may return null for an item that is not on the form, and such
                // items are skipped.
                if (ribbonItem != null) {
                    if (editVisibility) {
                        ribbonItem.RibbonStyle = RibbonItemStyles.Large;
                    } else {
                        ribbonItem.RibbonStyle = RibbonItemStyles.SmallWithoutText;
                    }
                }
            }
        }

        private void RibbonForm_RibbonEditItemMouseUp(object sender, MouseEventArgs e) {
            BaseEdit editor = (BaseEdit)sender;
            // Editors whose Tag is not an EclipseRibbonItemID are ignored; the Changing handler
            // below uses the same guard.
            if (!(editor.Properties.Tag is EclipseRibbonItemID)) {
                return;
            }
            EclipseRibbonItemID ribbonItemIdentifier = (EclipseRibbonItemID)editor.Properties.Tag;

            try {
                switch (ribbonItemIdentifier) {
                    case EclipseRibbonItemID.ID_PG_RELEASE_XPORT_FIRST_PAGE:
                        DocumentSeparationItem_Click(ribbonItemIdentifier);
                        break;
                    default:
                        // This range test depends on the enum's numeric order: any identifier
                        // between IndexSetupFieldsText and
                        // ID_PG_INDEX_FIELDS_CURRENT_FIELD_HORIZONTAL_ALIGMENT is treated as an
                        // index setup editor.
                        if (ribbonItemIdentifier >= EclipseRibbonItemID.IndexSetupFieldsText
                            && ribbonItemIdentifier <= EclipseRibbonItemID.ID_PG_INDEX_FIELDS_CURRENT_FIELD_HORIZONTAL_ALIGMENT) {
                            // The active editor is closed and the link selection cleared before
                            // focus goes back to the viewer; for IndexSetupFieldsText focus then
                            // moves on to the KFI area.
                            EclipseToolsManager.RibbonForm.GetRibbonControl().Manager.ActiveEditItemLink.CloseEditor();
                            EclipseToolsManager.RibbonForm.GetRibbonControl().Manager.SelectLink(null);
                            StatusBarManager.UpdateUI_SetFocusToCurrentViewer();
                            if (EclipseRibbonItemID.IndexSetupFieldsText == ribbonItemIdentifier) {
                                UpdateUI_SetFocusToKFI();
                            }
                        }
                        break;
                }
            } catch (EclipseException ee) {
                LogManager.Log(this, ee, LogLevel2.ERROR);
                EclipseMessageBox.ShowException(this, ee);
            }
        }

        /// <summary>
        /// Places the balloon at the editor's top-right corner, 10 pixels down, in screen
        /// coordinates. For example, an editor at screen (200, 50) that is 120 wide gives (320,
        /// 60).
        /// </summary>
        private void ShowBalloon(BaseEdit editor, string tooltip) {
            Point globalLocation = editor.PointToScreen(Point.Empty);
            globalLocation.Offset(editor.Width, 10);
            RibbonForm.ShowBalloon(tooltip, ToolTipLocation.LeftBottom, globalLocation);
        }

        /// <summary>
        /// Runs before the new value is committed, so it can warn through a balloon or set e.Cancel
        /// to reject the edit; the Changed handler applies values that get through.
        /// </summary>
        private void RibbonForm_RibbonEditItemEditValueChanging(object sender, ChangingEventArgs e) {
            BaseEdit editor = (BaseEdit)sender;
            if (!(editor.Properties.Tag is EclipseRibbonItemID)) {
                return;
            }
            EclipseRibbonItemID ribbonItemIdentifier = (EclipseRibbonItemID)editor.Properties.Tag;

            try {
                switch (ribbonItemIdentifier) {
                    case EclipseRibbonItemID.EditIndexFieldFormat:
                        // ValidateIndexFieldFormat runs first, and then FormatString.IsValid on
                        // the new text decides separately whether the invalid-format balloon is
                        // shown.
                        ValidateIndexFieldFormat(sender, e);
                        if (!FormatString.IsValid(e.NewValue.ToString())) {
                            ShowBalloon(editor, Properties.Resources.RibbonBarManager_InvalidIndexFieldFormatString);
                        } else {
                            RibbonForm.HideBalloon();
                        }
                        break;
                    case EclipseRibbonItemID.EditIndexSetupBarCodeFormat:
                        ValidateBarcodeFormat(sender, e);
                        if (!FormatString.IsValid(e.NewValue.ToString())) {
                            ShowBalloon(editor, Properties.Resources.RibbonBarManager_InvalidIndexFieldFormatString);
                        } else {
                            RibbonForm.HideBalloon();
                        }
                        break;
                    case EclipseRibbonItemID.EditIndexFieldDefaultValue:
                        ValidateDefaultIndexValue(sender, e);
                        // StickyEnabled on the current index field is recomputed on every pending
                        // change of the default value text.
                        JobsManager.CurrentIndexField.StickyEnabled = IndexField.IsStickyAvailable(e.NewValue.ToString());
                        TextEdit textEdit = (TextEdit)sender;
                        // The format balloon needs both a red foreground and an invalid format
                        // string. Otherwise any warnings from DefaultIndexValue are joined one per
                        // line into the balloon, and with no warnings the balloon is hidden.
                        if (textEdit.ForeColor == Color.Red && !FormatString.IsValid(e.NewValue.ToString())) {
                            ShowBalloon(editor, Properties.Resources.RibbonBarManager_InvalidIndexFieldFormatString);
                        } else {
                            string[] warnings = JobsManager.CurrentJob.DefaultIndexValue.GetWarning(e.NewValue.ToString());
                            if (warnings.Length > 0) {
                                ShowBalloon(editor, string.Join(Environment.NewLine, warnings));
                            } else {
                                RibbonForm.HideBalloon();
                            }
                        }
                        break;
                    // These validators report invalid input by throwing EclipseException, which
                    // the catch below turns into a balloon; the balloon is hidden only if
                    // validation passes.
                    case EclipseRibbonItemID.ID_MN_JOB_RENAME:
                        JobsManager.ValidateBatchName(JobsManager.CurrentJob, e.NewValue.ToString().Trim());
                        RibbonForm.HideBalloon();
                        break;
                    case EclipseRibbonItemID.ID_MN_SCANNING_DOCUMENT:
                        DiskBatch.ValidateDocumentNumber(e.NewValue.ToString().Trim());
                        RibbonForm.HideBalloon();
                        break;
                    case EclipseRibbonItemID.EditIndexFieldLabel:
                        JobsManager.ValidateIndexField(e.NewValue.ToString().Trim());
                        RibbonForm.HideBalloon();
                        break;
                    case EclipseRibbonItemID.ID_MN_JOB_BARCODESTRING:
                        // A value containing "-" is rejected by cancelling the change. A null or
                        // empty value is let through.
                        if (e.NewValue != null) {
                            string value = e.NewValue.ToString();
                            if (!string.IsNullOrEmpty(value) && value.Contains("-")) {
                                e.Cancel = true;
                            }
                        }
                        break;
                    case EclipseRibbonItemID.ID_SHOWDYNAMICPOPUPMENU_SECONDWINDOW:
                        break;
                }
            } catch (EclipseException ee) {
                // For the three validated items the exception message is shown as a balloon, at
                // the same offset ShowBalloon uses. Any other item's exception is logged and shown
                // in a message box.
                Point globalLocation = editor.PointToScreen(Point.Empty);
                globalLocation.Offset(editor.Width, 10);
                switch (ribbonItemIdentifier) {
                    case EclipseRibbonItemID.ID_MN_SCANNING_DOCUMENT:
                    case EclipseRibbonItemID.EditIndexFieldLabel:
                    case EclipseRibbonItemID.ID_MN_JOB_RENAME:
                        RibbonForm.ShowBalloon(ee.Message, ToolTipLocation.LeftBottom, globalLocation);
                        break;
                    default:
                        LogManager.Log(this, ee, LogLevel2.ERROR);
                        EclipseMessageBox.ShowException(this, ee);
                        break;
                }
            }
        }

        private void DocumentSeparationItem_EditValueChanged(object sender, System.EventArgs e) {
            BarEditItem barEditItem = (BarEditItem)sender;
            // The Tag is cast directly, so this handler expects only bar items tagged with an
            // EclipseRibbonItemID.
            EclipseRibbonItemID ribbonItemIdentifier = (EclipseRibbonItemID)barEditItem.Tag;
            object value = barEditItem.EditValue;
            switch (ribbonItemIdentifier) {
                case EclipseRibbonItemID.ID_PG_RELEASE_XPORT_FIRST_PAGE:
                    // The value may arrive as an int or as a string. A string that fails to parse,
                    // or a zero, becomes 1. For example, "abc" gives 1 and "3" gives 3.
                    int newValue = 0;
                    if (value is Int32) {
                        newValue = (int)value;
                    } else if (value is string) {
                        int.TryParse((string)value, out newValue);
                    }
                    if (newValue == 0) {
                        newValue = 1;
                    }
                    // A new count writes three settings: the band size, the DSM_BANDS separation
                    // mode and first-sheet detection. An unchanged count is written back into the
                    // ribbon item so its display matches the stored setting.
                    if (newValue != EScanSettingsManager.DocumentSeparationSheetCount.Value) {
                        EScanSettingsManager.SetValue(ScanSettingsID.EIF_DOC_SEPARATION_IF_BANDS_SIZE, newValue);
                        EScanSettingsManager.SetValue(ScanSettingsID.EIF_DOC_SEPARATION_MODE, DocumentSeparationMode.DSM_BANDS);
                        EScanSettingsManager.SetValue(ScanSettingsID.EIF_DOC_SEPARATION_DETECT_FIRST_SHEETS, true);
                    } else {
                        RibbonForm.SetValue(EclipseRibbonItemID.ID_PG_RELEASE_XPORT_FIRST_PAGE,
                            EScanSettingsManager.DocumentSeparationSheetCount.Value);
                    }
                    break;
                case EclipseRibbonItemID.ID_PG_RELEASE_XPORT_BARCODE_WHEN_VALUE_CHANGES:
                    // Same pattern for the imprinter option: a changed flag writes the imprinter
                    // setting, the DSM_IMPRINTER mode and first-sheet detection. Otherwise the
                    // checkbox is set again to the unchanged value.
                    bool newBool = (bool)value;
                    if (newBool != EScanSettingsManager.DocumentSeparationBarcodeWhenValueChanges.Value) {
                        EScanSettingsManager.SetValue(ScanSettingsID.EIF_DOC_SEPARATION_IF_IMPRINTER, newBool);
                        EScanSettingsManager.SetValue(ScanSettingsID.EIF_DOC_SEPARATION_MODE, DocumentSeparationMode.DSM_IMPRINTER);
                        EScanSettingsManager.SetValue(ScanSettingsID.EIF_DOC_SEPARATION_DETECT_FIRST_SHEETS, true);
                    } else {
                        RibbonForm.SetCheck(EclipseRibbonItemID.ID_PG_RELEASE_XPORT_BARCODE_WHEN_VALUE_CHANGES, newBool);
                    }
                    break;
            }
        }

        private void RibbonForm_RibbonEditItemEditValueChanged(object sender, EventArgs e) {
            // Edits are ignored while a scan mode is active, and also unless initialisation ended
            // with INIT_SUCCEED or INIT_NO_SCANNER.
            if (EclipseScanManager.CurrentScanMode != ScanMode.VRSM_NONE) {
                return;
            }
            if (EclipseToolsManager.ApplicationInitStatus != InitStatus.INIT_SUCCEED && EclipseToolsManager.ApplicationInitStatus != InitStatus.INIT_NO_SCANNER) {
                return;
            }
            BarEditItem barEditItem = (BarEditItem)sender;
            EclipseRibbonItemID ribbonItemIdentifier = (EclipseRibbonItemID)barEditItem.Tag;

            try {
                object value = barEditItem.EditValue;
                // Scan settings items are tested first, then VRS scan items, then VRS corrections
                // items. Only items that belong to none of these groups reach the switch below.
                if (ScanSettings_IsScanSettingsRibbonItem(ribbonItemIdentifier)) {
                    ScanSettings_RibbonEditItemEditValue_Changed(ribbonItemIdentifier, barEditItem);
                } else if (Vrs_IsVrsScanRibbonItem(ribbonItemIdentifier)) {
                    Vrs_ScanRibbonItem_ValueChanged(ribbonItemIdentifier, barEditItem);
                } else if (Vrs_IsVrsCorrectionsRibbonItem(ribbonItemIdentifier)) {
                    Vrs_CorrectionsRibbonItem_ValueChanged(ribbonItemIdentifier, barEditItem);
                } else {
                    // newValue and newCurrent receive the TryParse results for the current
                    // document and current page cases.
                    int newValue = default(int);
                    int newCurrent = default(int);

                    switch (ribbonItemIdentifier) {
                        // These three job items take no action when their value changes.
                        // ID_MN_JOB_BARCODESTRING is filtered earlier, in the Changing handler.
                        case EclipseRibbonItemID.ID_MN_JOB_HIDESEPARATOR:
                        case EclipseRibbonItemID.ID_MN_JOB_BARCODESTRING:
                        case EclipseRibbonItemID.ID_MN_JOB_BARCODETYPE:
                            break;
                        case EclipseRibbonItemID.ID_MN_OPEN_JOB:
                            string newJobName = barEditItem.EditValue as string;
                            // An empty name returns without changes, and reselecting the current
                            // job's name does nothing.
                            if (newJobName == string.Empty) {
                                return;
                            }
                            if (JobsManager.CurrentJob != null && newJobName == JobsManager.CurrentJob.Name) {
                                break;
                            }
                            // If AskAndPublish returns Cancel, the combo is reset to the current
                            // job's name and the job is not opened.
                            if (m_jobsManager != null && m_jobsManager.AskAndPublish() == DialogResult.Cancel) {
                                barEditItem.EditValue = JobsManager.CurrentJob.Name;
                                return;
                            }
                            OpenJob(newJobName);
                            break;
                        case EclipseRibbonItemID.ID_MN_JOB_PROFILE:
                            // The "<S>" marker is removed and the rest trimmed before it is stored
                            // as the associated profile. For example, "Color <S>" is stored as
                            // "Color", and a null or empty value is stored as an empty string.
                            string newJobProfile = barEditItem.EditValue as string;
                            if (m_jobsManager.CurrentJob != null)
                                m_jobsManager.CurrentJob.Settings.AssociatedProfile = (!String.IsNullOrEmpty(newJobProfile) ?
                                        newJobProfile.Replace("<S>", "").Trim() : String.Empty);
                            break;
                        case EclipseRibbonItemID.ID_MN_SCANNING_DOCUMENT:
                            RibbonForm.HideBalloon();
                            // The scanning document is applied only while the item's editor is
                            // shown.
                            if (RibbonForm.IsRibbonItemShownEditor(ribbonItemIdentifier)) {
                                JobsManager.SetScanningDocument((string)barEditItem.EditValue);
                            }
                            break;
                        case EclipseRibbonItemID.ID_MN_NEXT_BATCH:
                            JobsManager.SetNextBatch((string)barEditItem.EditValue, EditValueChangedByExpress);
                            break;
                        case EclipseRibbonItemID.ID_MN_JOB_RENAME:
                            RibbonForm.HideBalloon();
                            // A null value becomes "", and the trimmed text is written back to the
                            // item before it is passed to SetNextBatch.
                            barEditItem.EditValue = barEditItem.EditValue ?? "";
                            barEditItem.EditValue = barEditItem.EditValue.ToString().Trim();
                            JobsManager.SetNextBatch((string)barEditItem.EditValue, EditValueChangedByExpress);
                            break;
                        case EclipseRibbonItemID.ID_MN_CURRENT_DOCUMENT:
                            // Text that is not an integer clears the field. Valid input is applied
                            // only while the editor is shown, which the current page case below
                            // does not require.
                            if (int.TryParse((string)barEditItem.EditValue, out newValue)) {
                                if (RibbonForm.IsRibbonItemShownEditor(ribbonItemIdentifier)) {
                                    JobsManager.SetCurrentDocument(newValue);
                                }
                            } else {
                                RibbonForm.SetValue(EclipseRibbonItemID.ID_MN_CURRENT_DOCUMENT, string.Empty);
                            }
                            break;
                        case EclipseRibbonItemID.ID_MN_CURRENT_PAGE:
                            if (int.TryParse((string)barEditItem.EditValue, out newCurrent)) {
                                JobsManager.SetCurrentPage(newCurrent);
                            } else {
                                RibbonForm.SetValue(EclipseRibbonItemID.ID_MN_CURRENT_PAGE, string.Empty);
                            }
                            break;
                        case EclipseRibbonItemID.ID_PG_EXPORT_STEP_RELEASESCRIPT:
                            // The release script is read from the combo's selected item; with no
                            // selection an empty name is passed.
                            object selectedScript = RibbonForm.ComboBox_GetSelectedItem(EclipseRibbonItemID.ID_PG_EXPORT_STEP_RELEASESCRIPT);
                            string selectedTextValue = selectedScript == null ? string.Empty : selectedScript.ToString();
                            JobsManager.SetCurrentReleaseScript(selectedTextValue);
                            break;
                        case EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE:
                            // The profile list is refreshed first. While EScanSettingsManager is
                            // setting the current profile itself, the change is not loaded a
                            // second time.
                            EScanSettingsManager.RefreshScanProfilesList();
                            if (EScanSettingsManager.InSetCurrentScanProfile) {
                                break;
                            }
                            LoadScanProfile(value.ToString(), EclipseScanManager.CurrentScannerName);
                            break;
                        case EclipseRibbonItemID.ID_PG_RELEASE_XPORT_FIRST_PAGE:
                        case EclipseRibbonItemID.ID_PG_RELEASE_XPORT_BARCODE_WHEN_VALUE_CHANGES:
                            DocumentSeparationItem_EditValueChanged(sender, e);
                            break;

                        case EclipseRibbonItemID.ID_PG_INDEX_FIELDS_CURRENT_FIELD_DELETE_FIRST_PAGE:
                            // Checkbox values are converted with Convert.ToBoolean and written
                            // straight to the current job's profile.
                            bool deleteFirstPage = Convert.ToBoolean(barEditItem.EditValue);
                            JobsManager.CurrentJob.Profile.DeleteFirstPageWhenReleasing = deleteFirstPage;
                            break;
                        case EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_DELETE_BATCH_AFTER_EXPORT:
                            JobsManager.CurrentJob.Profile.IsDeleteBatchAfterExport = Convert.ToBoolean(barEditItem.EditValue);
                            break;
                        case EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_CREATE_NEW_BATCH_AFTER_EXPORT:
                            JobsManager.CurrentJob.Profile.IsCreateBatchAfterExport = Convert.ToBoolean(barEditItem.EditValue);
                            break;
                        case EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_EXPORT_DOCS_IN_BACKGROUND:
                            JobsManager.CurrentJob.Profile.IsBackgroundExport = Convert.ToBoolean(barEditItem.EditValue);
                            break;
                        case EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_PDFOPTION:
                            // A null PDF option is passed on as an empty string.
                            string exportOption = barEditItem.EditValue == null ? string.Empty : barEditItem.EditValue.ToString();
                            UpdateUI_SelectedPDFOption(exportOption);
                            break;
                        case EclipseRibbonItemID.CheckDisplayIndexFieldInDocTitle://Index Field
                        case EclipseRibbonItemID.CheckIndexFieldReadOnly:
                        case EclipseRibbonItemID.EditIndexFieldLabel:
                        case EclipseRibbonItemID.SpinMatchQuality:
                        case EclipseRibbonItemID.CheckIndexDataRequired:
                        case EclipseRibbonItemID.SpinIndexFieldPage:
                        case EclipseRibbonItemID.EditIndexFieldFormat:
                        case EclipseRibbonItemID.EditIndexSetupBarCodeFormat:
                        case EclipseRibbonItemID.EditIndexFieldType:
                        case EclipseRibbonItemID.EditIndexFieldDefaultValue:
                            // All index field editors hide the balloon and then share one handler,
                            // which receives the raw edit value.
                            RibbonForm.HideBalloon();
                            IndexSetupRibbonItem_ValueChanged(ribbonItemIdentifier, barEditItem.EditValue);
                            break;
                        default:
                            // Identifiers not handled above are passed to
                            // StatusBarUI.IsStatusBarItem.
                            StatusBarUI.IsStatusBarItem(ribbonItemIdentifier);
                            break;
                    }
                }
            } catch (EclipseException ee) {
                // Only the message is logged at first. The scanning document item is reset to the
                // batch's scanning document, or to the session's when there is no batch. The
                // rename item is reset to NextBatchName. In both cases focus returns to the item
                // so the user can correct it.
                LogManager.Log(this, ee.Message, LogLevel2.ERROR);
                switch (ribbonItemIdentifier) {
                    case EclipseRibbonItemID.ID_MN_SCANNING_DOCUMENT:
                        barEditItem.EditValue = JobsManager.CurrentBatch == null ? JobsManager.CurrentJob.Session.ScanningDocument : JobsManager.CurrentBatch.ScanningDocument;
                        RibbonForm.SetFocus(ribbonItemIdentifier);
                        break;
                    case EclipseRibbonItemID.ID_MN_JOB_RENAME:
                        barEditItem.EditValue = JobsManager.NextBatchName;
                        RibbonForm.SetFocus(ribbonItemIdentifier);
                        break;
                    default:
                        // For any other item the full exception is logged and shown in a message
                        // box.
                        LogManager.Log(this, ee, LogLevel2.ERROR);
                        EclipseMessageBox.ShowException(this, ee);
                        break;
                }
            }
        }

        /// <summary>
        /// Get the location of ribbon item which was clicked.
        /// </summary>
        private void SetClickedRibbonItemLocation(BarItemLink barItemLink) {
            // Places the balloon 30 pixels left of the link's right edge and 10 pixels below its
            // top. For example, bounds with right 500 and top 40 give the point (470, 50).
            BalloonDisplayLocation = new Point(barItemLink.ScreenBounds.Right - 30, barItemLink.ScreenBounds.Top + 10);
        }
    }
}

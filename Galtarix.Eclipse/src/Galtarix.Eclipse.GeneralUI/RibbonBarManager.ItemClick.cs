/*
 * Routes ribbon item clicks to the matching job, batch, scan, help, license, OCR and settings
 * handlers of RibbonBarManager. A click is handled only when no other click is in progress: an
 * interlocked flag admits one handler at a time, and clicks that arrive while it is set are logged
 * and dropped. The item's Tag, which must be an EclipseRibbonItemID, chooses the route. Scan
 * settings, VRS scan and VRS correction items are tested first and return early; everything else
 * goes through one large switch and then a status-bar focus step. EclipseException failures are
 * logged and shown, and a finally block always clears the clicked ID and the flag.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseTools.Events;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using static Galtarix.Eclipse.JobsManagement.JobsManager;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;
using static Galtarix.Eclipse.EclipseTools.Events.TaskEvents;
using EclipseMessageBox = Galtarix.VRS.UI.Common.Tools.EclipseMessageBox;
namespace Galtarix.Eclipse.GeneralUI
{
	public partial class RibbonBarManager : IUndoableManager
	{
		/// <summary>
		/// Handles an ItemClick from the ribbon form; sender and e are forwarded unchanged to the
		/// KeyFromImageManager navigation methods.
		/// </summary>
		public void RibbonForm_RibbonItemClick(object sender, ItemClickEventArgs e)
		{
			// Exchange writes 1 and returns the old value, so only a caller that saw 0 runs the
			// body. If a handler shows a modal dialog and another ribbon click is delivered
			// meanwhile, that click sees 1 and goes to the else branch instead of re-entering.
			if (Interlocked.Exchange(ref m_nDisableRibbonItemClickEvent, 1) == 0)
			{
				try
				{
					// Only tags of type EclipseRibbonItemID go on; any other tag, including null,
					// returns here, and the finally block still resets the flag and
					// ClickedRibbonItemID.
					if (e.Item.Tag is EclipseSCKCommand || e.Item.Tag == null || !(e.Item.Tag is EclipseRibbonItemID))
					{
						return;
					}
					// ClickedRibbonItemID holds the ID for as long as the handler runs, so the
					// methods called below can read which item was clicked; finally sets it back
					// to None.
					EclipseRibbonItemID eclipseRibbonItemID = ClickedRibbonItemID = (EclipseRibbonItemID)e.Item.Tag;
					// The three group predicates are checked in this order before the switch, and
					// each matching branch returns, so the status-bar focus step after the switch
					// never runs for these items.
					if (ScanSettings_IsScanSettingsRibbonItem(eclipseRibbonItemID))
					{
						ScanSettings_RibbonItem_Clicked(eclipseRibbonItemID, e);
						return;
					}
					if (Vrs_IsVrsScanRibbonItem(eclipseRibbonItemID))
					{
						Vrs_ScanRibbonItem_Click(eclipseRibbonItemID, e);
						return;
					}
					if (Vrs_IsVrsCorrectionsRibbonItem(eclipseRibbonItemID))
					{
						// FlipCurrentPageHorizontal is handled by the single image viewer instead
						// of the VRS corrections handler used for the other items of this group.
						if (eclipseRibbonItemID == EclipseRibbonItemID.FlipCurrentPageHorizontal)
						{
							SingleImageViewerManager.OnCommand(EclipseViewerCommand.FlipPageHorizontal);
						}
						else
						{
							Vrs_CorrectionsRibbonItem_Clicked(eclipseRibbonItemID, e);
						}
						// In Index working mode, a rotation or a rotated-page flip asks the jobs
						// manager to run OCR on the page again; FlipCurrentPageHorizontal is not
						// in this list, so it does not trigger it.
						if (ViewersManager.WorkingMode == EclipseWorkingMode.Index && (eclipseRibbonItemID == EclipseRibbonItemID.FlipRotatedPageHorizontal || eclipseRibbonItemID == EclipseRibbonItemID.Rotate90 || eclipseRibbonItemID == EclipseRibbonItemID.Rotate180 || eclipseRibbonItemID == EclipseRibbonItemID.Rotate270))
						{
							m_jobsManager.OnOcrRotatedPage();
						}
						return;
					}
					// IDs that match no case do nothing here but still reach the status-bar check
					// below.
					switch (eclipseRibbonItemID)
					{
					// These help-menu marker IDs are accepted and ignored.
					case EclipseRibbonItemID.BeforeHelpMenu:
					case EclipseRibbonItemID.AfterHelpMenu:
					case EclipseRibbonItemID.MoreBeforeHelpMenu:
					case EclipseRibbonItemID.MoreAfterHelpMenu:
						break;
					case EclipseRibbonItemID.HelpContents:
						try
						{
							HelpManager.ShowHelp(HelpID.Help);
						}
						catch (EclipseCommonException ex)
						{
							// A missing help file is reported to the user as a message box; any other
							// EclipseCommonException is rethrown and, being an EclipseException
							// only if it derives from one, may reach the outer catch. "throw ex"
							// resets the stack trace to this line.
							if (ex.ErrorCode == (int)UIExceptionEnum.UIUI_HELP_FILE_NOT_FOUND)
							{
								EclipseMessageBox.ShowMessage(ex.Message);
							}
							else
							{
								throw ex;
							}
						}
						break;
					// Same handling as HelpContents, with the Index help page.
					case EclipseRibbonItemID.ItemHelp:
						try
						{
							HelpManager.ShowHelp(HelpID.Index);
						}
						catch (EclipseCommonException ex)
						{
							if (ex.ErrorCode == (int)UIExceptionEnum.UIUI_HELP_FILE_NOT_FOUND)
							{
								EclipseMessageBox.ShowMessage(ex.Message);
							}
							else
							{
								throw ex;
							}
						}
						break;
					// Same handling as HelpContents, with the QuickStart help page.
					case EclipseRibbonItemID.ItemQuickStart:
						try
						{
							HelpManager.ShowHelp(HelpID.QuickStart);
						}
						catch (EclipseCommonException ex)
						{
							if (ex.ErrorCode == (int)UIExceptionEnum.UIUI_HELP_FILE_NOT_FOUND)
							{
								EclipseMessageBox.ShowMessage(ex.Message);
							}
							else
							{
								throw ex;
							}
						}
						break;
					// The release item exits through Exit_Click.
					case EclipseRibbonItemID.ItemRelease:
						Exit_Click();
						break;
					case EclipseRibbonItemID.ItemAbout:
						About_Click();
						break;
					case EclipseRibbonItemID.Configuration:
						EclipseOptions_Click();
						break;
					case EclipseRibbonItemID.ItemActivateLicense:
						EclipseScanManager.ActivateLicense();
						break;
					case EclipseRibbonItemID.ItemDeactivateLicense:
						EclipseScanManager.DeactivateLicense();
						break;
					// Both register items run the same license registration.
					case EclipseRibbonItemID.ItemRegister:
					case EclipseRibbonItemID.ItemRegisterFreeformLicense:
						EclipseScanManager.RegisterLicense();
						break;
					// The lookup index field data source is refreshed before a scan starts, so
					// lookups made during the scan use current data; ItemScanPage does the same.
					case EclipseRibbonItemID.ItemScanBatch:
						JobsManager.RefreshDatabaseLookupIndexFieldDataSource();
						ScanBatch();
						break;
					case EclipseRibbonItemID.ItemScanPage:
						JobsManager.RefreshDatabaseLookupIndexFieldDataSource();
						ScanPage();
						break;
					case EclipseRibbonItemID.ItemStopScan:
						StopScan();
						break;
					case EclipseRibbonItemID.ItemSelectScanner:
						SelectScanner_Click();
						break;
					case EclipseRibbonItemID.ItemPDFOptions:
						PDFOptions_Click();
						break;
					case EclipseRibbonItemID.ItemOpenJob:
						OpenJob_Click();
						break;
					case EclipseRibbonItemID.ItemNewJob:
						NewJob_Click();
						break;
					case EclipseRibbonItemID.ItemCloseJob:
						CloseJob_Click();
						break;
					case EclipseRibbonItemID.ItemDeleteJob:
						// Unlike most job items, delete, rename and browse-batch-path also receive
						// the clicked link.
						DeleteJob_Click(eclipseRibbonItemID, e.Link);
						break;
					case EclipseRibbonItemID.ItemDeleteJobTemplates:
						DeleteJobTemplates_Click();
						break;
					// Save and publish items are gated by the current role: when AppMenuSave or
					// AppMenuPublish is false, the click does nothing and gives no message.
					case EclipseRibbonItemID.ItemSaveJobAs:
						if (m_appSettingsManager.Role.AppMenuSave)
						{
							SaveJobAs_Click();
						}
						break;
					case EclipseRibbonItemID.ItemSaveJobAsTemplate:
						if (m_appSettingsManager.Role.AppMenuSave)
						{
							SaveJobAsTemplate_Click();
						}
						break;
					case EclipseRibbonItemID.ItemRenameJob:
						RenameJob_Click(eclipseRibbonItemID, e.Link);
						break;
					case EclipseRibbonItemID.ItemPublishJob:
						if (m_appSettingsManager.Role.AppMenuPublish)
						{
							PublishJob_Click();
						}
						break;
					case EclipseRibbonItemID.ItemPublishJobAsTemplate:
						if (m_appSettingsManager.Role.AppMenuPublish)
						{
							PublishJobAsTemplate_Click();
						}
						break;
					case EclipseRibbonItemID.ItemNewBatch:
						NewBatch_Click();
						break;
					case EclipseRibbonItemID.ItemDeleteBatch:
						DeleteBatch_Click();
						break;
					// The export-batch item runs Next_Click.
					case EclipseRibbonItemID.ItemExportBatch:
						Next_Click();
						break;
					case EclipseRibbonItemID.ItemCloseBatch:
						Close_Click();
						break;
					case EclipseRibbonItemID.ItemSuspendBatch:
						Suspend_Click();
						break;
					case EclipseRibbonItemID.ItemBrowseBatchPath:
						BrowseBatchPath_Click(eclipseRibbonItemID, e.Link);
						break;
					// New page and new document share one handler.
					case EclipseRibbonItemID.ItemNewPage:
					case EclipseRibbonItemID.ItemNewDocument:
						NewDocument_Click();
						break;
					case EclipseRibbonItemID.ItemDeleteSelectedItem:
						Delete_Click();
						break;
					case EclipseRibbonItemID.ItemDeleteEndDoc:
						DeleteEndOfDocument_Click();
						break;
					case EclipseRibbonItemID.ItemSplitDocument:
						SplitDocument_Click();
						break;
					case EclipseRibbonItemID.ItemMergeWithPrevious:
						MergeWithPrevDocument_Click();
						break;
					case EclipseRibbonItemID.ItemMergeWithNext:
						MergeWithNextDocument_Click();
						break;
					case EclipseRibbonItemID.ItemMergeDocuments:
						MergeDocuments_Click();
						break;
					case EclipseRibbonItemID.ItemGroupSmartScanNewProfile:
					case EclipseRibbonItemID.ItemNewScanProfile:
						NewScanProfile_Click();
						break;
					case EclipseRibbonItemID.ItemDeleteScanProfile:
						DeleteScanProfile_Click();
						break;
					case EclipseRibbonItemID.ItemRenameScanProfile:
						RenameScanProfile_Click();
						break;
					case EclipseRibbonItemID.ItemSaveScanProfile:
					case EclipseRibbonItemID.ItemSaveCurrentScanProfile:
						SaveScanProfile_Click();
						break;
					case EclipseRibbonItemID.ItemSaveScanProfileAs:
					case EclipseRibbonItemID.ItemSaveScanProfileAsCurrent:
						SaveScanProfileAs_Click();
						break;
					case EclipseRibbonItemID.ItemPublishScanProfile:
					{
						// The status bar shows a publishing message before publishing and a
						// completed message after it. If publishing throws, the text is cleared
						// and the same exception is rethrown with "throw;", which keeps its stack
						// trace; the outer catch handles it only when it is an EclipseException.
						try
						{
							TaskStatusTextEventArgs statusTextArgs = new TaskStatusTextEventArgs(string.Format(Resources.StatusBar_PublishingScanProfile, EScanSettingsManager.CurrentScanProfileName));
							TaskEvents.FireTaskStatusTextEvent(this, statusTextArgs);
							EScanSettingsManager.PublishCurrentScanProfile();
							statusTextArgs = new TaskStatusTextEventArgs(string.Format(Resources.StatusBar_PublishingScanProfileCompleted, EScanSettingsManager.CurrentScanProfileName));
							TaskEvents.FireTaskStatusTextEvent(this, statusTextArgs);
						}
						catch (Exception)
						{
							TaskStatusTextEventArgs statusTextArgs = new TaskStatusTextEventArgs(string.Empty);
							TaskEvents.FireTaskStatusTextEvent(this, statusTextArgs);
							throw;
						}
						break;
					}
					case EclipseRibbonItemID.ItemPublishMultipleScanProfiles:
						PublishScanProfiles();
						break;
					case EclipseRibbonItemID.ItemCut:
						Cut_Click();
						break;
					case EclipseRibbonItemID.ItemPaste:
						Paste_Click();
						break;
					case EclipseRibbonItemID.ItemCopy:
						Copy_Click();
						break;
					case EclipseRibbonItemID.ItemRescanMultifeed:
						RescanMultifeed_Click();
						break;
					case EclipseRibbonItemID.ItemRescan:
						Rescan_Click();
						break;
					case EclipseRibbonItemID.ItemRescanInsert:
						RescanInsert_Click();
						break;
					// These index setup items share one handler, which receives the ID to tell
					// them apart.
					case EclipseRibbonItemID.AddIndexField:
					case EclipseRibbonItemID.DefineAvailableIndexChoices:
					case EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE:
					case EclipseRibbonItemID.ID_BUTTONINDEXFIELDDELETE:
					case EclipseRibbonItemID.STICKY:
						IndexSetupRibbonItem_Click(eclipseRibbonItemID);
						break;
					case EclipseRibbonItemID.ItemSetupBatchClassField:
						IndexFieldX_Click(e);
						break;
					case EclipseRibbonItemID.ItemSetupValidationNew:
						// A new validation script is created first; the editor opens only if the
						// script exists afterwards, so when creation leaves no script nothing is
						// edited.
						JobsManager.NewValidationScript(JobsManager.CurrentJob, ScriptType.ValidationScript);
						if (JobsManager.ValidationScriptExists(JobsManager.CurrentJob, ScriptType.ValidationScript))
						{
							JobsManager.EditValidationScript(JobsManager.CurrentJob, ScriptType.ValidationScript);
						}
						break;
					case EclipseRibbonItemID.ItemSetupValidationEdit:
						JobsManager.EditValidationScript(JobsManager.CurrentJob, ScriptType.ValidationScript);
						break;
					case EclipseRibbonItemID.ItemSetupValidationDelete:
						// The confirmation defaults to Button2, so the script is deleted only on
						// an explicit Yes.
						if (DialogResult.Yes == EclipseMessageBox.ShowMessage(Resources.Msg_DeleteValidationScriptConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, new object[0]))
						{
							JobsManager.DeleteValidationScript(JobsManager.CurrentJob, ScriptType.ValidationScript);
						}
						break;
					case EclipseRibbonItemID.QuickAccessRedo:
					{
						// Redo is not run inline: a work item for one step, with its label, is
						// queued on the jobs manager for the current batch. Undo below does the
						// same with true as the first label argument.
						string undoRedoLabel = RibbonForm.GetUndoRedoLabel(false, 1);
						JobsManager.QueueUncountableTask(new RedoActionsWorkItem(JobsManager.CurrentBatch, UndoRedoManager, 1, undoRedoLabel));
						break;
					}
					case EclipseRibbonItemID.QuickAccessUndo:
					{
						string undoRedoLabel = RibbonForm.GetUndoRedoLabel(true, 1);
						JobsManager.QueueUncountableTask(new UndoActionsWorkItem(JobsManager.CurrentBatch, UndoRedoManager, 1, undoRedoLabel));
						break;
					}
					case EclipseRibbonItemID.dsBarcode:
						// Items that open a popup at the clicked position record the link's
						// location first, because DocumentSeparationItem_Click may need it.
						// noSeparation, dsPatchcode and treatfirstpageascovererTransferred do not record it.
						SetClickedRibbonItemLocation(e.Link);
						DocumentSeparationItem_Click(eclipseRibbonItemID);
						break;
					case EclipseRibbonItemID.noSeparation:
					case EclipseRibbonItemID.dsPatchcode:
					case EclipseRibbonItemID.treatfirstpageascovererTransferred:
						DocumentSeparationItem_Click(eclipseRibbonItemID);
						break;
					// Like dsBarcode, these two record the link location before the shared
					// separation handler runs.
					case EclipseRibbonItemID.separateAllBarcodes:
					case EclipseRibbonItemID.dsBarcodeSettings:
						SetClickedRibbonItemLocation(e.Link);
						DocumentSeparationItem_Click(eclipseRibbonItemID);
						break;
					// The patch code variants go to the same handler without recording a location.
					case EclipseRibbonItemID.setDocSepPatchcodeSingle:
					case EclipseRibbonItemID.setDocSepPatchcodeSinglePlus:
					case EclipseRibbonItemID.setDocSepPatchcodeMultiple:
						DocumentSeparationItem_Click(eclipseRibbonItemID);
						break;
					case EclipseRibbonItemID.ItemExport:
						BatchesListManager.StartExporting();
						break;
					case EclipseRibbonItemID.CheckAutoExport:
					{
						// The new state is read from the button's Down property; when the item is
						// not a BarButtonItem, the click is ignored.
						if (!(e.Item is BarButtonItem barButtonItem))
						{
							break;
						}
						// The setting is saved before anything else runs, so turning auto export
						// off only persists the flag and stops at the next check.
						AppSettingsManager.AutoExport = barButtonItem.Down;
						AppSettingsManager.SaveSettings();
						if (!AppSettingsManager.AutoExport)
						{
							break;
						}
						// When auto export is switched on, an open batch is closed first, and then
						// the release form is shown and auto export starts.
						if (JobsManager != null && JobsManager.CurrentBatch != null)
						{
							JobsManager.CloseBatch(true, true, true, false);
						}
						ReleaseFormManager.GetInstance().ShowReleaseForm();
						ReleaseManager.StartAutoExport();
						break;
					}
					case EclipseRibbonItemID.ItemReleaseScriptNew:
						JobsManager.SetupCurrentReleaseScript();
						break;
					case EclipseRibbonItemID.ItemReleaseScriptDescription:
					{
						// A description is shown only when a current release script exists;
						// otherwise the click does nothing.
						IReleaseScript currentReleaseScript = JobsManager.GetCurrentReleaseScript();
						if (currentReleaseScript != null)
						{
							EclipseMessageBox.ShowMessage(currentReleaseScript.Description, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						}
						break;
					}
					// Document navigation items raise the matching KeyFromImageManager event and
					// pass on the original sender and arguments.
					case EclipseRibbonItemID.ItemPreviousDocument:
						KeyFromImageManager.RaiseGoToPreviousDocument(sender, e);
						break;
					case EclipseRibbonItemID.ItemNextDocument:
						KeyFromImageManager.RaiseGoToNextDocument(sender, e);
						break;
					case EclipseRibbonItemID.ItemFirstDocument:
						KeyFromImageManager.RaiseGoToFirstDocument(sender, e);
						break;
					case EclipseRibbonItemID.ItemLastDocument:
						KeyFromImageManager.RaiseGoToLastDocument(sender, e);
						break;
					case EclipseRibbonItemID.ItemGoToInvalidField:
						// Pending index fields are evaluated before the search, so the jump to the
						// next invalid field works on current values; with no current batch
						// nothing happens.
						if (m_jobsManager.CurrentBatch != null)
						{
							m_jobsManager.CurrentBatch.CalculateAllUnevaluatedIndexFields();
							KeyFromImageManager.GoToNextInvalidFieldInBatch(false);
						}
						break;
					// Each scan settings button stores the chosen group in the app settings, shows
					// that group and then forces the ScanSettings tab to refresh; the corrections
					// buttons below do the same for the VrsCorrections tab.
					case EclipseRibbonItemID.ItemScanSettingsStandard:
						AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.Scan;
						UpdateUI_ShowStandardScanSettings();
						ForceTabRefresh(EclipseRibbonTabID.ScanSettings);
						break;
					case EclipseRibbonItemID.ItemScanSettingsVrsSettings:
						AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.VRSScan;
						UpdateUI_ShowVrsScanSettings();
						ForceTabRefresh(EclipseRibbonTabID.ScanSettings);
						break;
					case EclipseRibbonItemID.ItemScanSettingsColorDetection:
						AppSettingsManager.SelectedScanSettingsButton = EclipseRibbonGroupType.VRSScanColor;
						UpdateUI_ShowVrsScanColorSettings();
						ForceTabRefresh(EclipseRibbonTabID.ScanSettings);
						break;
					case EclipseRibbonItemID.ItemImageCorrectionsStandard:
						AppSettingsManager.SelectedVRSCorrectionsButton = EclipseRibbonGroupType.VRSCorrection;
						UpdateUI_ShowVrsCorrectionsStandard();
						ForceTabRefresh(EclipseRibbonTabID.VrsCorrections);
						break;
					case EclipseRibbonItemID.ItemImageCorrectionsColorEnhanced:
						AppSettingsManager.SelectedVRSCorrectionsButton = EclipseRibbonGroupType.VRSCorrColor;
						UpdateUI_ShowVrsCorrectionsColor();
						ForceTabRefresh(EclipseRibbonTabID.VrsCorrections);
						break;
					case EclipseRibbonItemID.ItemExportResultViewer:
						// These items only report that the feature is not available.
						EclipseToolsManager.FeatureNotAvailable();
						break;
					case EclipseRibbonItemID.ItemObjectControlNew:
					case EclipseRibbonItemID.ItemObjectControlEdit:
					case EclipseRibbonItemID.ItemObjectControlDelete:
						EclipseToolsManager.FeatureNotAvailable();
						break;
					case EclipseRibbonItemID.ItemBatchWorkflowFlagReset:
					case EclipseRibbonItemID.ItemBatchWorkflowFlagCheckForDuplicate:
					case EclipseRibbonItemID.ItemBatchWorkflowFlagCheckForOrphanedPages:
					case EclipseRibbonItemID.ItemBatchWorkflowFlagSetToSend:
					case EclipseRibbonItemID.ItemBatchWorkflowFlagSetToHold:
					case EclipseRibbonItemID.ItemDocumentWorkflowFlagReset:
					case EclipseRibbonItemID.ItemDocumentWorkflowFlagSetToFix:
					case EclipseRibbonItemID.ItemDocumentWorkflowFlagSetToHold:
					case EclipseRibbonItemID.ItemDocumentWorkflowFlagSetToValidate:
					case EclipseRibbonItemID.ItemDocumentWorkflowFlagSetToRescan:
					case EclipseRibbonItemID.ItemPageWorkflowFlagReset:
					case EclipseRibbonItemID.ItemPageWorkflowFlagSetToFix:
					case EclipseRibbonItemID.ItemPageWorkflowFlagSetToRescan:
					case EclipseRibbonItemID.ItemPageWorkflowFlagSetToPreScan:
					case EclipseRibbonItemID.ItemPageWorkflowFlagSetToAfterScan:
					case EclipseRibbonItemID.ItemAddBatchFieldToDataDictionary:
					case EclipseRibbonItemID.ItemSetupDocumentClassFields:
					case EclipseRibbonItemID.ItemDatabaseLookupIndexFieldX:
					case EclipseRibbonItemID.ItemSetupScript:
					case EclipseRibbonItemID.ItemOledbSetupIndexField:
					case EclipseRibbonItemID.ItemURPolicySetupIndexField:
					case EclipseRibbonItemID.ItemScriptedLookupSetupIndexField:
					case EclipseRibbonItemID.ItemWorkflowFlagsRulebookDatabaseLookupIndexField:
					case EclipseRibbonItemID.ItemRecordDefinitionSelectIndexField:
					case EclipseRibbonItemID.ItemRecordDefinitionValueIndexField:
					case EclipseRibbonItemID.ItemSetupKeyfieldEntryLookupField:
					case EclipseRibbonItemID.ItemSetupKeyfieldEntryAutoSelect:
					case EclipseRibbonItemID.ItemSetupScriptedLookupData:
					case EclipseRibbonItemID.ItemSetupBarcodeData:
					case EclipseRibbonItemID.ItemSetupStaticListData:
					case EclipseRibbonItemID.ItemSetupKeyfieldEntryStaticListData:
					case EclipseRibbonItemID.ItemAddZonalOcrIndexField:
					case EclipseRibbonItemID.ItemImportSedonia:
					case EclipseRibbonItemID.ItemExportSedonia:
					case EclipseRibbonItemID.ItemCustomButton1:
					case EclipseRibbonItemID.ItemCustomButton2:
					case EclipseRibbonItemID.ItemCustomButton3:
					case EclipseRibbonItemID.ItemCustomButton4:
					case EclipseRibbonItemID.ItemCustomButton5:
					case EclipseRibbonItemID.ItemImportFiles:
					case EclipseRibbonItemID.ItemImportFolder:
					case EclipseRibbonItemID.ItemImportSettings:
					case EclipseRibbonItemID.ItemSetupAutoImport:
					case EclipseRibbonItemID.ItemSetupHotFolder:
					case EclipseRibbonItemID.ItemBatchReport:
					case EclipseRibbonItemID.ItemPrintBatch:
					case EclipseRibbonItemID.ItemEmailBatch:
					case EclipseRibbonItemID.ItemSetupEndorser:
					case EclipseRibbonItemID.ItemSetupImprinter:
					case EclipseRibbonItemID.ItemBatchHistory:
					case EclipseRibbonItemID.ItemDocumentHistory:
					case EclipseRibbonItemID.ItemExportLog:
					case EclipseRibbonItemID.ItemSetupUserRoles:
					case EclipseRibbonItemID.ItemSetupUsers:
					case EclipseRibbonItemID.ItemSetupStation:
					case EclipseRibbonItemID.ItemBackupDatabase:
					case EclipseRibbonItemID.ItemRestoreDatabase:
					case EclipseRibbonItemID.ItemCompactDatabase:
					case EclipseRibbonItemID.ItemSetupEmailExport:
						EclipseToolsManager.FeatureNotAvailable();
						break;
					case EclipseRibbonItemID.ItemDelete:
						Delete_Click();
						break;
					case EclipseRibbonItemID.BeforeSmartScanAlwaysRescan:
						// The RescanBatch scan setting takes the item's checked state, which has
						// already toggled when this runs.
						EScanSettingsManager.SetValue(ScanSettingsID.RescanBatch, RibbonForm.IsChecked(eclipseRibbonItemID), true);
						break;
					case EclipseRibbonItemID.ItemZoneOcrAssistant:
					case EclipseRibbonItemID.ItemZoneOcrAssistantTemplate:
						// The OCR setup form receives whether the viewers are in Index working
						// mode.
						JobsManager.RaiseOCRSetupForm(ViewersManager.WorkingMode == EclipseWorkingMode.Index);
						break;
					case EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR:
					{
						// The checked state is read after the toggle, so false means the user just
						// unchecked memorize.
						bool isMemorizeChecked = RibbonForm.IsChecked(eclipseRibbonItemID);
						// Unchecking while memorized zones exist asks for confirmation. Yes
						// removes every index field zone and then stores memorize off. No checks
						// the box again and leaves the settings as they were. Any other case
						// stores the state directly.
						if (!isMemorizeChecked && JobsManager.HasMemorizedZone(Guid.Empty))
						{
							switch (EclipseMessageBox.ShowMessage(Resources.RibbonBarManager_ClearMemorizedZones, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
							{
							case DialogResult.Yes:
								JobsManager.RemoveAllIndexFieldZones();
								JobsManager.UpdateOCRSettingsMemorizeZones(isMemorizeChecked, ViewersManager.WorkingMode == EclipseWorkingMode.Index);
								break;
							case DialogResult.No:
								RibbonForm.SetCheck(EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR, !isMemorizeChecked);
								break;
							}
						}
						else
						{
							JobsManager.UpdateOCRSettingsMemorizeZones(isMemorizeChecked, ViewersManager.WorkingMode == EclipseWorkingMode.Index);
						}
						// In Index mode, remove-zone and both zone OCR assistant items are enabled
						// only while CanRemoveZone is true, and they are refreshed after every
						// change to memorize.
						if (ViewersManager.WorkingMode == EclipseWorkingMode.Index)
						{
							RibbonForm.SetEnable(EclipseRibbonItemID.ItemRemoveZonalOCR, JobsManager.CanRemoveZone());
							RibbonForm.SetEnable(EclipseRibbonItemID.ItemZoneOcrAssistant, JobsManager.CanRemoveZone());
							RibbonForm.SetEnable(EclipseRibbonItemID.ItemZoneOcrAssistantTemplate, JobsManager.CanRemoveZone());
						}
						break;
					}
					case EclipseRibbonItemID.ItemRemoveZonalOCR:
						// A zone is removed only in Index mode and only when CanRemoveZone allows
						// it.
						if (ViewersManager.WorkingMode == EclipseWorkingMode.Index && JobsManager.CanRemoveZone())
						{
							JobsManager.RemoveCurrentIndexFieldZone();
						}
						break;
					case EclipseRibbonItemID.BeforeZonalOCRTemplateMode:
					{
						// This item has inverted meaning: unchecked turns template mode on, since
						// !isChecked is passed on. Example: the user unchecks, zones exist and OK
						// is chosen, so isChecked stays false and template mode is set to true.
						bool isChecked = RibbonForm.IsChecked(eclipseRibbonItemID);
						if (!isChecked)
						{
							// Without memorized zones the user is told there are none and the box
							// is checked again, which keeps template mode off; Cancel on the
							// confirmation does the same.
							if (!JobsManager.HasMemorizedZone(Guid.Empty))
							{
								EclipseMessageBox.ShowMessage(Resources.Msg_NoSavedZonesForTemplateZonalOCR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
								isChecked = true;
								RibbonForm.SetCheck(eclipseRibbonItemID, isChecked);
							}
							else if (EclipseMessageBox.ShowMessage(Resources.Msg_SavedZonesforTemplateZonalOCR, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
							{
								isChecked = true;
								RibbonForm.SetCheck(eclipseRibbonItemID, isChecked);
							}
						}
						JobsManager.UpdateOCRSettingsTemplateMode(!isChecked);
						UpdateUI_ZonalOCRSettings();
						break;
					}
					case EclipseRibbonItemID.CheckZonalOCRTemplateMode:
					{
						// Same checks as BeforeZonalOCRTemplateMode with direct meaning: checked
						// turns template mode on, and a missing zone or Cancel unchecks the box
						// and sets template mode off.
						bool isChecked = RibbonForm.IsChecked(eclipseRibbonItemID);
						if (isChecked)
						{
							if (!JobsManager.HasMemorizedZone(Guid.Empty))
							{
								EclipseMessageBox.ShowMessage(Resources.Msg_NoSavedZonesForTemplateZonalOCR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
								isChecked = false;
								RibbonForm.SetCheck(eclipseRibbonItemID, isChecked);
							}
							else if (EclipseMessageBox.ShowMessage(Resources.Msg_SavedZonesforTemplateZonalOCR, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
							{
								isChecked = false;
								RibbonForm.SetCheck(eclipseRibbonItemID, isChecked);
							}
						}
						JobsManager.UpdateOCRSettingsTemplateMode(isChecked);
						UpdateUI_ZonalOCRSettings();
						break;
					}
					}
					// After the switch, zoom and view-mode items from the status bar move the
					// focus back to the KFI view; other status bar items take no further step
					// here.
					if (StatusBarUI.IsStatusBarItem(eclipseRibbonItemID))
					{
						switch (eclipseRibbonItemID)
						{
						case EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom:
						case EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth:
						case EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight:
						case EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TabView:
						case EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages:
						case EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage:
						case EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView:
							UpdateUI_SetFocusToKFI();
							break;
						}
					}
				}
				catch (EclipseException ex)
				{
					LogManager.Log(this, ex, LogLevel2.Error);
					EclipseMessageBox.ShowError(ex.Message);
				}
				finally
				{
					// Runs on every path, including the early returns and exceptions, so the next
					// click is not blocked by a flag left at 1.
					ClickedRibbonItemID = EclipseRibbonItemID.None;
					Interlocked.Exchange(ref m_nDisableRibbonItemClickEvent, 0);
				}
			}
			else
			{
				// Dropped clicks are only logged at Debug level and produce no user feedback.
				LogManager.Log(this, "Skip RibbonItemClickEvent because m_nDisableRibbonItemClickEvent is set!", LogLevel2.Debug);
			}
		}
	}
}

/*
 * Keeps the ribbon in step with the jobs manager, the undo/redo manager and the clipboard, and
 * turns ribbon clicks into JobsManager or BatchesListManager calls. Batch-change events arrive
 * possibly off the UI thread and are marshalled back before the UpdateUI_ methods enable or
 * disable whole groups of ribbon items, from the current batch and the selected documents and
 * pages. Exceptions from command handlers are logged and shown to the user when their kind or
 * error code is recognised, and passed on otherwise. The index-field editors share
 * _lastCaretPosIndexEntryDefault: mouse and key handlers record the caret there, and the
 * default-values menu later inserts text at that spot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.Tools;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using System.Text;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
    #region Class RibbonBarManager
    /// <summary>
    /// Class <c>RibbonBarManager</c>.
    /// Controls the user interface of the Ribbon Bar.
    /// </summary>
    public partial class RibbonBarManager : IUndoableManager
    {
        #region Private event handling, including the raising of events
        /// <summary>
        /// Refreshes the title and every selection-dependent ribbon group whenever the jobs manager
        /// switches batch; it can be raised on any thread.
        /// </summary>
        private void jobsManager_CurrentBatchChanged(object sender, EventArgs e)
        {
            //Update the ribbon title, doing Invoke() if the wrong thread is being used.
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                // Invoke re-enters this same handler on the main form's thread and blocks until it
                // returns, so the else branch always runs on the UI thread.
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_CurrentBatchChanged), sender, e);
            }
            else
            {
                RibbonForm.SetRibbonBarTitle(BuildApplicationTitle());
                // Documents are handled before pages; each method turns off the shared
                // docs-or-pages group only when neither documents nor pages are selected, so the
                // two calls agree whatever their order.
                UpdateUI_BasedOnBatchesSelected();
                UpdateUI_BasedOnDocumentsSelected();
                UpdateUI_BasedOnPagesSelected();
                UpdateUI_KFIButton();
                // A batch change leaves index setup mode and returns the viewers to plain viewing.
                if (EclipseWorkingMode.IndexSetup == ViewersManager.WorkingMode)
                {
                    ViewersManager.SetCurrentWorkingMode(EclipseWorkingMode.Viewing);
                }

                //If the role is verifier and batch is null, disable Export buttons.
                if (AppSettingsManager.RoleType == RoleType.Validation)
                {
                    // For the validation role, export and scan items are usable only while a batch
                    // is open; other roles leave these four items as they are.
                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ExportIndexDataButtonId, JobsManager.CurrentBatch != null);
                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ExportImageRingFileButtonId, JobsManager.CurrentBatch != null);

                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemScanBatch, JobsManager.CurrentBatch != null);
                    UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemScanPage, JobsManager.CurrentBatch != null);
                }
            }
        }

        /// <summary>
        /// Re-evaluates the new-batch button and the batch list item when the set of job templates
        /// changes, marshalling to the UI thread in the same way as the batch-change handler.
        /// </summary>
        private void jobsManager_JobTemplatesListChanged(object sender, EventArgs e)
        {
            //Make sure it has been done properly on the right thread
            if (this.RibbonForm.GetMainForm().InvokeRequired)
            {
                // Invoke re-enters this handler on the UI thread, so the else branch never touches
                // ribbon items from a worker thread.
                this.RibbonForm.GetMainForm().Invoke(new EventHandler(this.jobsManager_JobTemplatesListChanged), sender, e);
            }
            else
            {
                //Deal with NewBatchButton
                this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemNewBatch, this.JobsManager.JobTemplatesList == null || this.JobsManager.JobTemplatesList.Count > 0);

                //Make sure the ItemsList button who's represented by the BatchesList class gets updated
                this.UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.BarSubItemBatchListId);
            }
        }

        /// <summary>
        /// Only EclipseException is caught here; any other exception type from NewBatch propagates
        /// to the caller.
        /// </summary>
        private void NewBatch_Click()
        {
            try
            {
                JobsManager.NewBatch(true);
            }
            catch (CommonException.EclipseException ex)
            {
                // Logs the full exception text, stack trace included, while the user is shown only
                // the message.
                LogManager.Log(this, ex.ToString());
                EclipseMessageBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Deletion, and any confirmation or error reporting, is left to BatchesListManager.
        /// </summary>
        private void DeleteBatch_Click()
        {
            BatchesListManager.DeleteBatch();
        }

        /// <summary>
        /// A filter can hide or reveal batches, so the delete-batch item's enabled state is
        /// recomputed from the current context.
        /// </summary>
        private void m_batchesListManager_BatchesListFiltered(object sender, EventArgs e)
        {
            UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ItemDeleteBatch);
        }


        private void NewDocument_Click()
        {
            try
            {
                // Unlike NewBatch_Click, only the message is logged on failure, not the stack
                // trace.
                JobsManager.NewDocument();
            }
            catch (Galtarix.Eclipse.CommonException.EclipseException ex)
            {
                LogManager.Log(this, ex.Message);
                EclipseMessageBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing without a current batch; with one, selected documents take precedence and
        /// pages are deleted only when no document is selected.
        /// </summary>
        private void Delete_Click()
        {
            if (null != JobsManager.CurrentBatch)
            {
                if (JobsManager.CurrentBatch.SelectedDocumentCount > 0)
                {
                    // Document deletion is not wrapped, so its exceptions reach the caller
                    // unchanged.
                    JobsManager.DeleteSelectedDocuments();
                }
                else
                {
                    try
                    {
                        JobsManager.DeleteSelectedPages();
                    }
                    catch (EclipseCommonException ex)
                    {
                        // Two page-deletion error codes are expected user errors: each is logged
                        // at error level and shown in a message box.
                        if (ex.ErrorCode == (int)ImageExceptionEnum.DeleteLastPageNotAllowed)
                        {
                            LogManager.Log(this, ex.Message, LogLevel2.Error);
                            EclipseMessageBox.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, Array.Empty<object>());
                        }
                        else if (ex.ErrorCode == (int)ImageExceptionEnum.ErrorInDeletingBatchPageNode)
                        {
                            LogManager.Log(this, ex.Message, LogLevel2.Error);
                            EclipseMessageBox.ShowError(ex.Message);
                        }
                        else
                        {
                            // Any other error code is rethrown for the caller to handle.
                            throw ex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The split, merge, delete-end, copy and cut handlers below delegate straight to
        /// JobsManager and catch nothing.
        /// </summary>
        private void SplitDocument_Click()
        {
            JobsManager.SplitFromSelectedPages();
        }

        private void MergeWithPrevDocument_Click()
        {
            JobsManager.MergeWithPreviousDocument();
        }

        private void MergeWithNextDocument_Click()
        {
            JobsManager.MergeWithNextDocument();
        }

        private void MergeDocuments_Click()
        {
            JobsManager.MergeSelectedDocuments();
        }

        private void DeleteEndOfDocument_Click()
        {
            JobsManager.DeleteEndOfDocuments();
        }

        private void Copy_Click()
        {
            JobsManager.Copy();
        }

        private void Cut_Click()
        {
            JobsManager.Cut();
        }
        private void Paste_Click()
        {
            try
            {
                // A paste that partly fails raises ErrorPasting with its details in the
                // exception's Data dictionary.
                JobsManager.Paste();
            }
            catch (EclipseCommonException ex)
            {
                if (ex.ErrorCode == (int)ImageExceptionEnum.ErrorPasting)
                {
                    ImportedFilesForm dlg = new ImportedFilesForm();
                    // The Data entries are keyed by the names of ImageExceptionParamEnum values:
                    // two sorted string maps plus text listing the files that failed to import,
                    // all shown in the imported-files dialog.
                    dlg.Show((SortedList<string, string>)ex.Data[(ImageExceptionParamEnum.PartialIDPartMap).ToString()], (SortedList<string, string>)ex.Data[(ImageExceptionParamEnum.PartialIDDocDescMap).ToString()], ex.Data[(ImageExceptionParamEnum.FailedToImportFiles).ToString()].ToString());
                }
                else
                {
                    // Any other error code is rethrown.
                    throw ex;
                }
            }
        }

        private void About_Click()
        {
            // The dialog shows the version text built by GetVRSVersionInfo together with the
            // reserved scanner name.
            OEMAboutDialog.ShowDialog(GetVRSVersionInfo(), EclipseScanManager.ReservedScannerName);
        }
        /// <summary>
        /// Shows the Options Dialog, then refreshes the connectors and the quick access toolbar.
        /// </summary>
        public void EclipseOptions_Click()
        {
            AppOptionsDialogManager.ShowDialog();

            object oldComboVal = RibbonForm.ComboBox_GetSelectedItem(EclipseRibbonItemID.ID_PG_EXPORT_STEP_RELEASESCRIPT);
            string oldSelectedItem = (null == oldComboVal) ? string.Empty : oldComboVal.ToString();

            // Connectors are refreshed after the dialog so option changes take effect, and the
            // quick access toolbar is then rebuilt.
            KCECRegManager.Instance.RefreshConnectors();

            UpdateUI_QAT();
        }

        public string GetVRSVersionInfo()
        {
            // The builder starts with a capacity of 256 characters and is handed to
            // KAdminServics_GetVersionInfo to fill; whatever it writes is returned.
            StringBuilder sbVersionInfo = new StringBuilder(string.Empty, 256);
            KAdminServics_GetVersionInfo(sbVersionInfo);

            return (sbVersionInfo.ToString());
        }

        // check whether the ribbon is button is one of the default buttons added to the quick access toolbar
        public static bool IsDefaultButtonInQAT(EclipseRibbonItemID ribbonItemID)
        {
            // check if the passed in ribbon sub item id is one of the default items
            foreach (EclipseRibbonItemID itemIDInQAT in toolsAvailableOnQuickAccessToolbar)
            {
                // Linear scan of the static default QAT list; an empty list yields false.
                if (ribbonItemID == itemIDInQAT)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a name, as written in the configuration XML, to the enum member whose ToString
        /// matches it exactly, returning UnknownId when none matches.
        /// </summary>
        public EclipseRibbonItemID GetRibbonItemIDBy(string strItemID)
        {
            EclipseRibbonItemID eRibbonItemID = EclipseRibbonItemID.UnknownId;

            // Getting EclipseRibbonItemID by the item name in the configure xml files
            for (int i = 1; i < (int)EclipseRibbonItemID.End; i++)
            {
                // Only integer values from 1 up to End minus 1 are tried, so a member valued 0 or
                // End itself can never be returned; if several values share the name, the last
                // match wins.
                if (strItemID == ((EclipseRibbonItemID)i).ToString())
                {
                    eRibbonItemID = (EclipseRibbonItemID)i;
                }
            }
            return eRibbonItemID;
        }

        #region undo / redo handlers
        /// <summary>
        /// A new action goes onto the undo menu and clears the redo menu, so Undo is enabled and
        /// Redo disabled.
        /// </summary>
        private void undoRedoManager_ActionsDone(object sender, UndoRedoManager.ActionsEventArgs e)
        {
            RibbonForm.GetUndoRedoMenu(true).Add(e.Actions);
            RibbonForm.GetUndoRedoMenu(false).Empty();
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessUndo, true);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessRedo, false);
        }
        private void undoRedoManager_ActionsUndone(object sender, UndoRedoManager.ActionsEventArgs e)
        {
            // The undone actions move from the undo menu to the redo menu: Remove takes the count
            // off the undo list and Add puts the actions on the redo list.
            RibbonForm.GetUndoRedoMenu(true).Remove(e.Actions.Count);
            RibbonForm.GetUndoRedoMenu(false).Add(e.Actions);
            // Undo stays enabled only if the manager still holds undoable actions, e.g. undoing 3
            // of 3 actions disables it.
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessUndo, ((UndoRedoManager)sender).IsUndoable);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessRedo, true);
        }
        private void undoRedoManager_ActionsRedone(object sender, UndoRedoManager.ActionsEventArgs e)
        {
            // Mirror of the undone case: redone actions return to the undo menu and are removed
            // from the redo menu.
            RibbonForm.GetUndoRedoMenu(true).Add(e.Actions);
            RibbonForm.GetUndoRedoMenu(false).Remove(e.Actions.Count);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessUndo, true);
            // Redo stays enabled only while the manager still reports redoable actions.
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessRedo, ((UndoRedoManager)sender).IsRedoable);
        }
        private void undoRedoManager_ActionsCleared(object sender, System.EventArgs e)
        {
            // Clearing empties both menus and disables both quick access buttons.
            RibbonForm.GetUndoRedoMenu(true).Empty();
            RibbonForm.GetUndoRedoMenu(false).Empty();
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessUndo, false);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessRedo, false);
        }

        /// <summary>
        /// Clicking the menu's label just closes the undo popup; no action is run.
        /// </summary>
        private void undoMenu_LabelClicked(object sender, System.EventArgs e)
        {
            RibbonForm.GetPopupControlContainer(EclipsePopupID.UndoPopupControl).HidePopup();
        }
        private void redoMenu_LabelClicked(object sender, System.EventArgs e)
        {
            RibbonForm.GetPopupControlContainer(EclipsePopupID.RedoPopupControl).HidePopup();
        }
        private void undoMenu_ItemsSelected(object sender, UndoRedoMenu.UndoRedoMenuActionArgs e)
        {
            // The popup is hidden first and DoEvents lets it close and repaint before the undo
            // work is queued.
            RibbonForm.GetPopupControlContainer(EclipsePopupID.UndoPopupControl).HidePopup();
            Application.DoEvents();
            try
            {
                // The label describes the chosen number of actions and travels with the work item.
                string label = RibbonForm.GetUndoRedoLabel(true, e.ItemCount);
                // Undo runs as a queued work item against the current batch rather than inline;
                // e.ItemCount actions are undone together.
                JobsManager.QueueUncountableTask(new JobsManager.UndoActionsWorkItem(JobsManager.CurrentBatch, UndoRedoManager, e.ItemCount, label));
            }
            catch (PendingActionException ex)
            {
                // A PendingActionException from queuing is logged and shown, and nothing is
                // undone.
                LogManager.Log(this, ex.Message);
                EclipseMessageBox.ShowError(ex.Message);
            }
        }
        private void redoMenu_ItemsSelected(object sender, UndoRedoMenu.UndoRedoMenuActionArgs e)
        {
            // Same sequence as the undo selection, but for the redo popup and a
            // RedoActionsWorkItem.
            RibbonForm.GetPopupControlContainer(EclipsePopupID.RedoPopupControl).HidePopup();
            Application.DoEvents();
            try
            {
                string label = RibbonForm.GetUndoRedoLabel(false, e.ItemCount);
                JobsManager.QueueUncountableTask(new JobsManager.RedoActionsWorkItem(JobsManager.CurrentBatch, UndoRedoManager, e.ItemCount, label));
            }
            catch (PendingActionException ex)
            {
                LogManager.Log(this, ex.Message);
                EclipseMessageBox.ShowError(ex.Message);
            }
        }
        private void undoMenu_HeightChanged(object sender, UndoRedoMenu.UndoRedoListHeightArgs e)
        {
            // The popup is resized to the menu's recommended height and to the width of its
            // longest text.
            RibbonForm.GetPopupControlContainer(EclipsePopupID.UndoPopupControl).Height = e.RecommendedHeight;
            RibbonForm.GetPopupControlContainer(EclipsePopupID.UndoPopupControl).Width = e.MaxTextWidth;
        }
        private void redoMenu_HeightChanged(object sender, UndoRedoMenu.UndoRedoListHeightArgs e)
        {
            int itemHeight = RibbonForm.GetUndoRedoMenu(false).ItemHeight;
            RibbonForm.GetPopupControlContainer(EclipsePopupID.RedoPopupControl).Height = e.RecommendedHeight;
            RibbonForm.GetPopupControlContainer(EclipsePopupID.RedoPopupControl).Width = e.MaxTextWidth;
        }

        #endregion undo / redo handlers

        #region clipboard handlers
        private void clipboardManager_ClipboardChanged(object sender, System.EventArgs e)
        {
            // Paste is offered only when the jobs manager can paste, the viewers are in viewing
            // mode, and the current viewer is not the index setup viewer; all three must hold.
            bool available = JobsManager.CanPaste() &&
                ViewersManager.WorkingMode == EclipseWorkingMode.Viewing &&
                ViewersManager.CurrentImageViewerID != EclipseImageViewerID.IndexSetupViewerId;
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemPaste, available);
        }
        #endregion clipboard handlers

        #endregion Private event handling, including the raising of events

        #region UpdateUI
        /// <summary>
        /// Enables or disables the page-only group and the shared docs-or-pages group from the
        /// current page selection.
        /// </summary>
        private void UpdateUI_BasedOnPagesSelected()
        {
            // With one or more pages selected, both the shared group and the page-only group are
            // switched on.
            if (JobsManager.SelectedPages().Count > 0) //<<== hard-codes "at least one"
            {
                //Enable all the tools available when pages are selected
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfDocsOrPagesSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, true);
                }
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfPagesSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, true);
                }
            }
            else //...this will be all the pages in a document
            {
                //Disable all the tools only available when pages are selected.
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfPagesSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, false);
                }
                //If documents are not selected, disable things that would be what docs share.
                if (JobsManager.SelectedDocuments().Count == 0)
                {
                    //Disable all the tools only available when pages OR documents are selected.
                    foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfDocsOrPagesSelected)
                    {
                        UpdateUI_SetAvailableForRibbonItem(item, false);
                    }
                }
            }
            // Split is set through SetEnable from CanSplit on every call, independent of both
            // branches.
            RibbonForm.SetEnable(EclipseRibbonItemID.ItemSplitDocument, JobsManager.CanSplit());
        }

        /// <summary>
        /// Counterpart of the page method: the document-only group follows the document selection
        /// and the shared group is turned off only when pages are also unselected.
        /// </summary>
        private void UpdateUI_BasedOnDocumentsSelected()
        {
            if (JobsManager.SelectedDocuments().Count > 0)//<<== hard-codes "at least one"
            {
                //Enable all the tools available when documents are selected
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfDocsOrPagesSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, true);
                }
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfDocumentsSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, true);
                }
                //    Merges
                bool bAllTrue, bPrevTrue, bNextTrue;
                // AvailableMerges reports three flags: merge-all for the selected documents, merge
                // with previous, and merge with next.
                JobsManager.AvailableMerges(out bAllTrue, out bPrevTrue, out bNextTrue);
                // Each merge button gets its own flag, so e.g. a first document selected alone can
                // have Previous off while Next is on.
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemMergeWithPrevious, bPrevTrue);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemMergeWithNext, bNextTrue);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ItemMergeDocuments, bAllTrue);
            }
            else //............this will be all pages in a batch
            {
                //Disable all the tools only available when documents are selected.
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfDocumentsSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, false);
                }
                //If pages are not selected, disable things that would be what pages share.
                if (JobsManager.SelectedPages().Count == 0)
                {
                    //Disable all the tools only available when docs or pages are selected.
                    foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfDocsOrPagesSelected)
                    {
                        UpdateUI_SetAvailableForRibbonItem(item, false);
                    }
                }
            }
        }

        /// <summary>
        /// Switches the batch-dependent group on or off from whether a current batch exists.
        /// </summary>
        private void UpdateUI_BasedOnBatchesSelected()
        {
            if (null != JobsManager.CurrentBatch)
            {
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfBatchesSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, true);
                }
                // With a batch open, the batch list manager is told the current batch and job
                // names so it can update its selection.
                this.BatchesListManager.UpdateInvalidSelection(JobsManager.CurrentJob.CurrentBatchName, JobsManager.CurrentJob.Name);
            }
            else
            {
                foreach (EclipseRibbonItemID item in this.toolsAlsoAvailableIfBatchesSelected)
                {
                    UpdateUI_SetAvailableForRibbonItem(item, false);
                }
            }
            // The batch list and delete-batch items are re-evaluated from context in both
            // branches.
            UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.BarSubItemBatchListId);
            UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ItemDeleteBatch);
        }

        /// <summary>
        /// Indicates whether UpdateBasedOnPagesSelected should ignore UpdateUI_IndexSetupPageGroup()
        /// </summary>
        /// <remarks>
        /// Needed because 'Missing' index fields will apply to selected pages
        /// And PageSelectionChangeUpdate doesn't have caret position information for
        /// the selected page.
        /// </remarks>
        public bool InUpdateUI_IndexSetupPageGroup
        {
            get { return m_bInUpdateUI_IndexSetupPageGroup; }
            set { m_bInUpdateUI_IndexSetupPageGroup = value; }
        }
        #endregion UpdateUI

        #region index field event-handling
        /// <summary>
        /// Handles the user selecting an item (representing a format element) from the index field
        /// format setup list.
        /// </summary>
        private void barSubItemIndexFieldFormatSetup_SubItemClick(Object sender, ItemClickEventArgs e)
        {
            // The clicked item's Tag holds the format sample to apply.
            string formatText = e.Item.Tag.ToString();
            // The Clear sample empties the format text instead of being appended.
            if (formatText == FormatString.Clear.Sample)
            {
                formatText = string.Empty;
            }
            else
            {
                // Any other sample is always appended to the end of the current format text, never
                // inserted at the caret.
                formatText = RibbonForm.GetText(EclipseRibbonItemID.EditIndexFieldFormat) + formatText;
            }
            //format it if not valid
            RibbonForm.SetEditForeColor(EclipseRibbonItemID.EditIndexFieldFormat, FormatColor(formatText));

            RibbonForm.SetText(EclipseRibbonItemID.EditIndexFieldFormat, formatText);

        }

        /// <summary>
        /// Handles the "Clear" menu item to clear the index field value text box.
        /// Also handles when the user selects an item representing a DefaultIndexValue.
        /// </summary>
        private void RibbonBar_IndexFieldDefaultValuesMenu_ItemClick(Object sender, ItemClickEventArgs e)
        {
            // The tag is passed as a string, or as null when it is not one.
            OnIndexFieldDefaultValuesMenuItemClick(e.Item.Tag as string);
        }

        /// <summary>
        /// Returns the in-place TextEdit of a ribbon edit item, or null when no usable editor is
        /// open.
        /// </summary>
        private TextEdit GetTextEdit(EclipseRibbonItemID eclipseRibbonItemID)
        {
            BarItem item = RibbonForm.GetRibbonItem(eclipseRibbonItemID);
            TextEdit textEdit = null;
            // A direct cast, so an item that is not a BarEditItem throws InvalidCastException.
            BarEditItem edit = (BarEditItem)item;

            foreach (BarEditItemLink link in edit.Links)
            {
                // ShowEditor opens the in-place editor so ActiveEditor can be read; the loop stops
                // at the first link that has an active editor.
                link.ShowEditor();
                if (link.ActiveEditor != null)
                {
                    // A null edit value on either the editor or the link returns null rather than
                    // the editor.
                    if (link.ActiveEditor.EditValue == null || link.EditValue == null)
                    {
                        break;
                    }
                    // The cast with as gives null when the active editor is not a TextEdit.
                    textEdit = link.ActiveEditor as TextEdit;
                    break;
                }
            }
            return textEdit;
        }

        private void barEditItemIndexSetupEntryDefault_MouseUp(object sender, MouseEventArgs e)
        {
            TextEdit barEditItemIndexSetupEntryDefault =
                GetTextEdit(EclipseRibbonItemID.EditIndexFieldDefaultValue);
            // The stored caret is reset to 0 first, so a click with no editor available leaves
            // insertion at the start.
            _lastCaretPosIndexEntryDefault = 0;
            if (barEditItemIndexSetupEntryDefault != null)
            {
                // Records where the click placed the caret, for the default-values menu to insert
                // at.
                _lastCaretPosIndexEntryDefault = barEditItemIndexSetupEntryDefault.SelectionStart;
            }

        }

        private void repositoryItemTextEdit_EntryDefault_KeyUp(object sender, KeyEventArgs e)
        {
            TextEdit barEditItemIndexSetupEntryDefault =
                GetTextEdit(EclipseRibbonItemID.EditIndexFieldDefaultValue);
            // Unlike the mouse handler, a missing editor keeps the previously stored position.
            if (barEditItemIndexSetupEntryDefault != null)
            {
                _lastCaretPosIndexEntryDefault = barEditItemIndexSetupEntryDefault.SelectionStart;
            }
        }

        private void repositoryItemTextEdit_EntryDefault_KeyDown(object sender, KeyEventArgs e)
        {
            // Left arrow: if the caret is at 1, the stored position becomes 0, e.g. text "AB" with
            // caret 1 records 0.
            if (e.KeyCode == Keys.Left)
            {
                TextEdit entryDefault = GetTextEdit(EclipseRibbonItemID.EditIndexFieldDefaultValue);
                if (entryDefault != null)
                {
                    if (entryDefault.SelectionStart == 1)
                        _lastCaretPosIndexEntryDefault = 0;

                    // Only when the main form is in the Normal window state does the handler move
                    // the caret one step left itself, clamped at 0.
                    if (RibbonForm.GetMainForm().
                        WindowState == FormWindowState.Normal)
                        entryDefault.SelectionStart = entryDefault.SelectionStart > 0 ?
                            entryDefault.SelectionStart - 1 : 0;
                }
            }
            if (e.KeyCode == Keys.Right)
            {
                TextEdit entryDefault =
                                    GetTextEdit(EclipseRibbonItemID.EditIndexFieldDefaultValue);
                if (entryDefault != null)
                {
                    // Right arrow: a caret one before the end stores the text length, e.g. "AB"
                    // with caret 1 stores 2.
                    if (entryDefault.SelectionStart == (entryDefault.Text.Length - 1))
                        _lastCaretPosIndexEntryDefault = entryDefault.Text.Length;

                    // Only in the Normal window state does the handler move the caret one step
                    // right, clamped at the text length.
                    if (RibbonForm.GetMainForm().
                        WindowState == FormWindowState.Normal)
                        entryDefault.SelectionStart =
                            entryDefault.SelectionStart < entryDefault.Text.Length ?
                            entryDefault.SelectionStart + 1 : entryDefault.Text.Length;
                }
            }
        }

        /// <summary>
        /// Builds the new default value from the menu tag, the current text and the stored caret,
        /// then sets text, colour and caret.
        /// </summary>
        private void OnIndexFieldDefaultValuesMenuItemClick(string strTag)
        {
            string defaultValue = RibbonForm.GetText(EclipseRibbonItemID.EditIndexFieldDefaultValue);
            TextEdit entryDefault = GetTextEdit(EclipseRibbonItemID.EditIndexFieldDefaultValue);

            // The Clear tag empties the value whatever the field type.
            if (strTag == DefaultIndexValue.Clear.Tag)
            {
                defaultValue = string.Empty;
            }
            else if (JobsManager.CurrentIndexField.FieldType == IndexFieldInfo.Type.ChoiceList)
            {
                // A choice-list field takes the tag as its whole value, replacing any existing
                // text.
                defaultValue = strTag;
            }
            else
            {
                // Inserts at the remembered caret only when that position lies strictly inside the
                // text. An empty text, no caret remembered yet (-1) or a caret at or past the end
                // appends instead, so Insert never receives an index outside the text.
                if (!string.IsNullOrEmpty(defaultValue) && _lastCaretPosIndexEntryDefault >= 0 && _lastCaretPosIndexEntryDefault <
                    defaultValue.Length)
                {
                    // E.g. text "AB" with stored caret 1 and tag "X" gives "AXB"; a stored caret
                    // of 2 would fall to the append branch and give "ABX".
                    defaultValue = defaultValue.Insert(_lastCaretPosIndexEntryDefault, strTag);
                }
                else
                {
                    defaultValue = defaultValue + strTag;
                }
            }
            // The colour is computed from the value shown.
            RibbonForm.SetEditForeColor(EclipseRibbonItemID.EditIndexFieldDefaultValue,
                                   IndexSetupDefaultValueColor(defaultValue));
            // The text is set after the colour, both computed from the same final value.
            RibbonForm.SetText(EclipseRibbonItemID.EditIndexFieldDefaultValue, defaultValue);
            if (defaultValue != null && entryDefault != null)
            {
                // The caret is moved to the end and the stored position updated, so a following
                // insertion appends after the text just added.
                entryDefault.SelectionStart = defaultValue.Length;
                _lastCaretPosIndexEntryDefault = defaultValue.Length;
            }
        }

        /// <summary>
        /// Only choice-list fields are validated: a value ValidateValue accepts gets Color.Empty,
        /// and any exception it throws turns the text red.
        /// </summary>
        private Color IndexSetupDefaultValueColor(string value)
        {
            Color letterColor;

            if (JobsManager.CurrentJob.CurrentIndexField.FieldType == IndexFieldInfo.Type.ChoiceList)
            {
                try
                {
                    JobsManager.CurrentJob.CurrentIndexField.ValidateValue(value);
                    letterColor = Color.Empty;
                }
                catch (System.Exception)
                {
                    letterColor = Color.Red;
                }
            }
            else
            {
                // Other field types are not validated here and always use the skin's text colour.
                return RibbonForm.GetSkinTextColor();
            }

            return letterColor;
        }

        /// <summary>
        /// Red marks a format FormatString rejects; a valid one uses the skin's text colour.
        /// </summary>
        private Color FormatColor(string value)
        {
            if (!FormatString.IsValid(value))
            {
                return Color.Red;
            }

            return RibbonForm.GetSkinTextColor();
        }
        #endregion index field event-handling


    }
    #endregion Class RibbonBarManager
}

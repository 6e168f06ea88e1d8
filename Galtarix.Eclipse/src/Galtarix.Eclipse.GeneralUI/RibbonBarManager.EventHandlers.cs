/*
 * Connects this ribbon manager to the rest of the application: Initialize_EventHandler subscribes
 * handlers to events from the scan, job, viewer, release, undo/redo, clipboard and indexing
 * managers, and to ribbon controls it looks up by ID. Handlers that can be raised off the UI
 * thread first test the main form's InvokeRequired and, if needed, re-dispatch themselves through
 * Invoke (caller waits) or BeginInvoke (caller continues). On the UI thread they update ribbon
 * enablement, the status-bar progress bar or the task status text. Batch loading and closing start
 * a progress bar if none is running, and batch loaded and closed end it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseTools.Events;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.ImagesViewers;
using Galtarix.Eclipse.BatchThumbnailViewer;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.GeneralUI.Events;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.IOCR;

namespace Galtarix.Eclipse.GeneralUI
{
    partial class RibbonBarManager : IUndoableManager
    {
        /// <summary>
        /// Subscribes every handler with +=, so calling this a second time would attach each
        /// handler again and it would run twice per event. Items fetched from RibbonForm are cast
        /// straight to specific DevExpress types, so an item of another type at an ID throws
        /// InvalidCastException here, during setup rather than later.
        /// </summary>
        private void Initialize_EventHandler()
        {
            // The release form manager is reached through its GetInstance accessor, while the
            // other managers are used through properties of this class.
            ReleaseFormManager.GetInstance().ReleaseFormClosed += new EventHandler(ReleaseFormManager_ReleaseFormClosed);
            SingleImageViewerManager.SingleImageViewerMouseUp += new EventHandler(SingleImageViewerManager_SingleImageViewerMouseUp);
            SingleImageViewerManager.ViewModeChanged += new EclipseImageViewersManager.ViewModeChangedEvent(SIVManager_ViewModeChanged);
            AppSettingsManager.ApplicationSettingsChanged += new EventHandler(AppSettingsManager_ApplicationSettingsChanged);

            // Handle the scanning events
            EclipseScanManager.ScanStatusChanged += new EventHandler<ScanStatusChangedEventArgs>(EclipseScanManager_ScanStatusChanged);
            EclipseScanManager.ScanError += new EventHandler<ScanErrorArgs>(EclipseScanManager_ScanError);

            // Controller Changed
            EScanSettingsManager.ControllerChanged += new EventHandler<ChangedEventArgs>(EScanSettingsManager_ControllerChanged);
            ECorrectionsManager.ControllerChanged += new EventHandler<ChangedEventArgs>(ECorrectionsManager_ControllerChanged);
            EclipseScanManager.CurrentScanSettingsModeChanged += new EventHandler(EclipseScanManager_CurrentScanSettingsModeChanged);
            EclipseScanManager.VrsSettingsSessionStatusChanged += new EventHandler<VrsSettingsSessionStatusChangedEventArgs>(EclipseScanManager_VrsSettingsSessionStatusChanged);

            // Scan Profile
            EScanSettingsManager.ScanProfilesListChanged += new EventHandler(EScanSettingsManager_ScanProfilesListChanged);
            EScanSettingsManager.CurrentScanProfileChanged += new EventHandler(EScanSettingsManager_CurrentScanProfileChanged);

            // Multifeed
            EScanSettingsManager.IsNotMatchChanged += new EventHandler(EScanSettingsManager_IsNotMatchChanged);

            // Job events cover templates, jobs, batches, documents, pages, index fields, scripts,
            // thumbnails, batch load/save and OCR. The load and save pairs below drive the
            // progress bar and status text.
            JobsManager.JobTemplatesListChanged += new EventHandler(jobsManager_JobTemplatesListChanged);
            JobsManager.JobsListChanged += new EventHandler<JobsListChangedEventArgs>(jobsManager_JobsListChanged);
            JobsManager.CurrentJobChanged += new EventHandler(jobsManager_CurrentJobChanged);

            JobsManager.CurrentJobClosing += new EventHandler(jobsManager_CurrentJobClosing);
            
            JobsManager.CurrentReleaseScriptChanged += new EventHandler(jobsManager_CurrentReleaseScriptChanged);
            JobsManager.BatchesListChanged += new EventHandler<BatchesListChangedEventArgs>(jobsManager_BatchesListChanged);
            JobsManager.CurrentBatchChanged += new EventHandler(jobsManager_CurrentBatchChanged);
            JobsManager.CurrentDocumentChanged += new EventHandler<CurrentDocumentChangedEventArgs>(jobsManager_CurrentDocumentChanged);
            JobsManager.CurrentPageChanged += new EventHandler(jobsManager_CurrentPageChanged);
            JobsManager.NextBatchNameChanged += new EventHandler(jobsManager_NextBatchNameChanged);
            JobsManager.ScanningDocumentNumberChanged += new EventHandler(jobsManager_ScanningDocumentNumberChanged);
            JobsManager.BatchSelectedDocumentCountChanged += new EventHandler<BatchDocumentCountChangedEventArgs>(jobsManager_BatchSelectedDocumentCountChanged);
            JobsManager.BatchSelectedPageCountChanged += new EventHandler<BatchPageCountChangedEventArgs>(jobsManager_BatchSelectedPageCountChanged);
            JobsManager.CurrentIndexFieldChanged += new EventHandler(jobsManager_CurrentIndexFieldChanged);
            JobsManager.CurrentIndexFieldSettingsChanged += new EventHandler<IndexFieldSettingChangedEventArgs>(jobsManager_CurrentIndexFieldSettingsChanged);
            JobsManager.CurrentJobSettingsChanged += new EventHandler(jobsManager_CurrentJobSettingsChanged);
            JobsManager.IndexFieldsListChanged += new EventHandler(jobsManager_IndexFieldsListChanged);
            JobsManager.BatchDocumentCountChanged += new EventHandler<BatchDocumentCountChangedEventArgs>(jobsManager_BatchDocumentCountChanged);
            JobsManager.BatchPageCountChanged += new EventHandler<BatchPageCountChangedEventArgs>(jobsManager_BatchPageCountChanged);
            JobsManager.ValidationScriptsChanged += new EventHandler(JobsManager_ValidationScriptsChanged);
            JobsManager.DocumentThumbnailImagesLoaded += new EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs>(JobsManager_DocumentThumbnailImagesLoaded);
            JobsManager.DocumentThumbnailImagesSaved += new EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs>(JobsManager_DocumentThumbnailImagesSaved);
            JobsManager.BatchLoaded += new EventHandler(JobsManager_BatchLoaded);
            JobsManager.BatchClosed += new EventHandler<BatchClosedEventArgs>(JobsManager_BatchClosed);
            JobsManager.BatchLoading += new EventHandler<BatchLoadingEventArgs>(JobsManager_BatchLoading);
            JobsManager.BatchClosing += new EventHandler<BatchClosingEventArgs>(JobsManager_BatchClosing);
            JobsManager.OcrStarted += new EventHandler<OcrEventArgs>(jobsManager_OcrStarted);
            JobsManager.OcrCompleted += new EventHandler<OcrEventArgs>(jobsManager_OcrCompleted);
            // The event carries OCRSetupFormEventArgs, but the handler's parameter is typed
            // EventArgs; delegate contravariance allows this subscription, and the handler casts
            // back.
            JobsManager.OcrSetupStarted += new EventHandler<OCRSetupFormEventArgs>(jobsManager_OCRSetupFormStarted);

            // set working mode/view mode options
            ViewersManager.WorkingModeChanged += new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged);
            ViewersManager.ImageViewerChanged += new EventHandler<EclipseImageViewerChangedEventArgs>(ViewersManager_ImageViewerChanged);
            ViewersManager.RibbonTabChanged += new EventHandler<EclipseRibbonTabChangedEventArgs>(ViewersManager_RibbonTabChanged);

            RibbonForm.RibbonItemClick += new EventHandler<ItemClickEventArgs>(RibbonForm_RibbonItemClick);
            RibbonForm.RibbonItemDownChanged += new EventHandler<ItemClickEventArgs>(RibbonForm_RibbonItemDownChanged);

            RibbonForm.RibbonEditItemEditValueChanged += new EventHandler<EventArgs>(RibbonForm_RibbonEditItemEditValueChanged);
            RibbonForm.RibbonEditItemEditValueChanging += new EventHandler<DevExpress.XtraEditors.Controls.ChangingEventArgs>(RibbonForm_RibbonEditItemEditValueChanging);

            RibbonForm.BarEditItemMouseUp += new MouseEventHandler(RibbonForm_RibbonEditItemMouseUp);

            RibbonForm.SelectedRibbonTabChanged += new EventHandler<EventArgs>(RibbonForm_SelectedRibbonTabChanged);

            // Subscribes to double-click on the status item registered under TbrCtrlFeederType.
            BarItem barStaticItemScannerName = RibbonForm.GetRibbonItem(EclipseRibbonItemID.TbrCtrlFeederType);
            barStaticItemScannerName.ItemDoubleClick += new ItemClickEventHandler(barStaticItemScannerName_ItemDoubleClick);

            // The blank-sheet separation setting is a BarSubItem, and both its Popup and CloseUp
            // events are handled.
            BarSubItem subItemDocumentSeparationBlankSheetSettings = (BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.FeederDocSepTypeBlankSetting);
            subItemDocumentSeparationBlankSheetSettings.Popup += DocumentSeparationBlankSheetSettings_Popup;
            subItemDocumentSeparationBlankSheetSettings.CloseUp += DocumentSeparationBlankSheetSettings_CloseUp;

            // This menu comes from GetControl with a control ID, not GetRibbonItem, because it is
            // a PopupMenu rather than a bar item.
            PopupMenu menuVRSScanSettingsDeleteBlank = (PopupMenu)RibbonForm.GetControl(EclipseControlID.VRSScanSettingsDeleteBlankPageSetting);
            menuVRSScanSettingsDeleteBlank.Popup += menuVRSScanSettingsDeleteBlank_Popup;
            menuVRSScanSettingsDeleteBlank.CloseUp += menuVRSScanSettingsDeleteBlank_CloseUp;

            // The drag list is fetched through EclipseToolsManager.RibbonForm rather than this
            // class's RibbonForm property. Both selection changes and completed drops are handled.
            DragDropList dragDropList = (DragDropList)EclipseToolsManager.RibbonForm.GetControl(EclipseControlID.LayoutSetup_IndexField_DragList);
            dragDropList.SelectedIndexChanged += dragDropList_SelectedIndexChanged;
            dragDropList.DragItemDropped += dragDropList_DragItemDropped;

            BarEditItem barItemIndexSetupFields = (BarEditItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.IndexSetupFieldsText);
            // The events are attached to the repository item, not to the bar item. Every editor
            // the bar item creates from this repository shares these handlers. QueryDisplayText
            // supplies the text shown in the edit box, and QueryResultValue supplies the edit
            // value when the popup closes.
            RepositoryItemPopupContainerEdit repositoryItemPopupContainerEditIndexSetupFields = (RepositoryItemPopupContainerEdit)barItemIndexSetupFields.Edit;
            repositoryItemPopupContainerEditIndexSetupFields.QueryDisplayText += repositoryItemPopupContainerEditIndexSetupFields_QueryDisplayText;
            repositoryItemPopupContainerEditIndexSetupFields.QueryResultValue += repositoryItemPopupContainerEditIndexSetupFields_QueryResultValue;
            repositoryItemPopupContainerEditIndexSetupFields.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(repositoryItemPopupContainerEditIndexSetupFields_CloseUp);
            repositoryItemPopupContainerEditIndexSetupFields.QueryPopUp += repositoryItemPopupContainerEditIndexSetupFields_QueryPopUp;

            BarEditItem barItemCurrentScanProfile = (BarEditItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.ID_MN_JOB_PROFILE);

            // The scan-profile combo's Closed event fires when its dropdown closes, whether by
            // picking a value or by cancelling.
            RepositoryItemComboBox repositoryItemComboBoxCurrentScanProfile = (RepositoryItemComboBox)barItemCurrentScanProfile.Edit;
            repositoryItemComboBoxCurrentScanProfile.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(repositoryItemComboBoxCurrentScanProfile_Closed);

            BarSubItem subItemDocSepBarcodeType = (BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.BarcodeType);
            subItemDocSepBarcodeType.Popup += barSubItemDocumentSeperationBarcodeType_Popup;
            subItemDocSepBarcodeType.CloseUp += barSubItemDocumentSeperationBarcodeType_CloseUp;

            BarButtonItem menuIndexFieldDefaultValues = (BarButtonItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.Index_Set_Up_Default_Value_Choice_List);
            // The default-value button's dropdown is a PopupControlContainer whose first child
            // control is taken to be the choice-list GridControl. Its MainView is cast to a
            // GridView to hook unbound-column data, click and key-up.
            PopupControlContainer popupChoiceListDefaultMenu = (PopupControlContainer)menuIndexFieldDefaultValues.DropDownControl;
            popupChoiceListDefaultMenu.Enter += popupChoiceListDefaultMenu_Enter;
            GridControl gridControlChoiceListDefaultMenu = (GridControl)popupChoiceListDefaultMenu.Controls[0];
            DevExpress.XtraGrid.Views.Grid.GridView gridView= (DevExpress.XtraGrid.Views.Grid.GridView)gridControlChoiceListDefaultMenu.MainView;
            gridView.CustomUnboundColumnData += gridViewChoiceListDefaultMenu_CustomUnboundColumnData;
            gridView.Click += gridViewChoiceListDefaultMenu_Click;
            gridView.KeyUp += gridViewChoiceListDefaultMenu_KeyUp;

            // Menu commands
            UndoRedoManager.ActionsCleared += new EventHandler(undoRedoManager_ActionsCleared);
            UndoRedoManager.ActionsRedone += new EventHandler<UndoRedoManager.ActionsEventArgs>(undoRedoManager_ActionsRedone);
            UndoRedoManager.ActionsUndone += new EventHandler<UndoRedoManager.ActionsEventArgs>(undoRedoManager_ActionsUndone);
            UndoRedoManager.ActionsDone += new EventHandler<UndoRedoManager.ActionsEventArgs>(undoRedoManager_ActionsDone);

            // The boolean argument selects the menu, with true for undo and false for redo. Each
            // menu reports item selection, label clicks and list height changes separately.
            UndoRedoMenu undoMenu = RibbonForm.GetUndoRedoMenu(true);
            UndoRedoMenu redoMenu = RibbonForm.GetUndoRedoMenu(false);
            undoMenu.ItemsSelected += new EventHandler<UndoRedoMenu.UndoRedoMenuActionArgs>(undoMenu_ItemsSelected);
            redoMenu.ItemsSelected += new EventHandler<UndoRedoMenu.UndoRedoMenuActionArgs>(redoMenu_ItemsSelected);
            undoMenu.LabelClicked += new EventHandler(undoMenu_LabelClicked);
            redoMenu.LabelClicked += new EventHandler(redoMenu_LabelClicked);
            undoMenu.HeightChanged += new EventHandler<UndoRedoMenu.UndoRedoListHeightArgs>(undoMenu_HeightChanged);
            redoMenu.HeightChanged += new EventHandler<UndoRedoMenu.UndoRedoListHeightArgs>(redoMenu_HeightChanged);

            ClipboardManager.ClipboardChanged += new EventHandler(clipboardManager_ClipboardChanged);

            // Listen to the queue events
            ReleaseManager.BatchQueued += new EventHandler<ReleaseManager.ReleaseEventArgs>(ReleaseManager_BatchQueued);
            ReleaseManager.ReleaseBatchStopped += new EventHandler<ReleaseManager.ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped);

            // Each of the three multifeed settings raises ChangePropagated on its own, so
            // sensitivity, action and detection each have a handler.
            EScanSettingsManager.MultiFeedSensitivityRange.ChangePropagated += new EventHandler<ChangedEventArgs>(MultifeedSensitivity_ActionInvoked);
            EScanSettingsManager.MultiFeedAction.ChangePropagated += new EventHandler<ChangedEventArgs>(MultifeedAction_ActionInvoked);
            EScanSettingsManager.MultiFeedDetect.ChangePropagated += new EventHandler<ChangedEventArgs>(MultifeedDetect_ActionInvoked);
            EclipseScanManager.LicenseUpdatedEvent += new EventHandler<ChangedEventArgs>(EclipseScanManager_LicenseUpdated);
            // m_batchesListManager is a field of this class, so it must already be assigned when
            // this runs.
            m_batchesListManager.BatchesListFiltered += new EventHandler(m_batchesListManager_BatchesListFiltered);
            KeyFromImageManager.IndexingStatusChanged += new EventHandler<IndexingStatusChangedEventArgs>(KeyFromImageManager_IndexingStatusChanged);
            // Uses method-group syntax, which is equivalent to the explicit delegate construction
            // used above.
            KCECRegManager.Instance.ConnectorsRefreshed += KCECRegManager_ConnectorsRefreshed;

        }

        /// <summary>
        /// When raised on a worker thread, Invoke re-runs this same method on the UI thread and the
        /// caller blocks until it finishes; the early return stops the body from also running on
        /// the worker thread. The release script list is rebuilt before the selected script is
        /// refreshed.
        /// </summary>
        private void KCECRegManager_ConnectorsRefreshed(object sender, EventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(KCECRegManager_ConnectorsRefreshed), new object[] { sender, e });
                return;
            }
            UpdateUI_ReleaseScriptsList();
            UpdateUI_SelectedReleaseScript();
        }

        /// <summary>
        /// Uses the same marshaling pattern as the connector handler: the synchronous Invoke
        /// re-enters this method on the UI thread, so the page-group update runs only there.
        /// </summary>
        private void JobsManager_ValidationScriptsChanged(object sender, EventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(JobsManager_ValidationScriptsChanged), new object[] { sender, e });
                return;
            }

            UpdateUI_ValidationScriptPageGroupItems();
        }

        #region OCR setup form
        /// <summary>
        /// The cast cannot fail through the subscription in Initialize_EventHandler, which only
        /// delivers OCRSetupFormEventArgs. The dialog is shown modally, owned by the main form, and
        /// the using block disposes it once ShowDialog returns.
        /// </summary>
        private void jobsManager_OCRSetupFormStarted(object sender, EventArgs e)
        {
            var ev = (OCRSetupFormEventArgs)e;
            bool callFromMiniToolbar = ev.callFromMiniToolbar;

            
            using (ZonalOCROptionsForm zonalOCRFormDlg = new ZonalOCROptionsForm(callFromMiniToolbar, ShortcutKeysManager))
            {
                zonalOCRFormDlg.ShowDialog(RibbonForm.GetMainForm());
            }
        }
        #endregion

        /// <summary>
        /// The flag is kept in _isIndexingCompleted for later use, and also sets the log buttons
        /// now: true enables LogValuesIn and LogValuesOut, and false disables both.
        /// </summary>
        private void KeyFromImageManager_IndexingStatusChanged(object sender, IndexingStatusChangedEventArgs e)
        {
            _isIndexingCompleted = e.IsIndexingCompleted;
            UpdateUI_IndexingCompleted(_isIndexingCompleted);
        }

        protected void UpdateUI_IndexingCompleted(bool isIndexingConpleted)
        {
            RibbonForm.SetEnable(EclipseRibbonItemID.LogValuesIn, isIndexingConpleted);
            RibbonForm.SetEnable(EclipseRibbonItemID.LogValuesOut, isIndexingConpleted);
        }

        /// <summary>
        /// SendKeys.Send queues a Tab keystroke to the active control, so focus moves one control
        /// forward as soon as the popup is entered.
        /// </summary>
        private void popupLanguage_Enter(object sender, EventArgs e)
        {
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Focuses the first column, then tries to put the current default value's row in focus. It
        /// takes the item equal to the default value, or the first item starting with the default
        /// value followed by ';'. Example: items "A;Alpha", "B;Beta" with default "B" give index 1,
        /// and that row is focused. If nothing matches, FindIndex returns -1 and focus is left as
        /// it was. The list index is used as the row handle, which matches while the view shows
        /// rows in data-source order. A null default text becomes ";" after concatenation, so only
        /// items starting with ';' could match. The final Tab moves focus on, as in the language
        /// popup.
        /// </summary>
        private void popupChoiceListDefaultMenu_Enter(object sender, EventArgs e)
        {
            PopupControlContainer pcc = (PopupControlContainer)sender;
            DevExpress.XtraGrid.GridControl gcMain = (DevExpress.XtraGrid.GridControl)pcc.Controls[0];
            DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)gcMain.MainView;
            gridView.FocusedColumn = gridView.Columns[0];

            List<String> choiceItemList = (List<String>)gcMain.DataSource;
            string defaultValue = RibbonForm.GetText(EclipseRibbonItemID.EditIndexFieldDefaultValue);
            int selectedRowHandle = choiceItemList.FindIndex(item => item.StartsWith(defaultValue + ";") || item == defaultValue);
            if (selectedRowHandle >= 0)
            {
                gridView.FocusedRowHandle = selectedRowHandle;
            }
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Acts when the Enter key is released. Negative row handles, such as no focused row, are
        /// skipped. The first column's text is passed on as the chosen default value, just as a
        /// menu click would do.
        /// </summary>
        private void gridViewChoiceListDefaultMenu_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                if (gridView.FocusedRowHandle >= 0)
                {
                    string defaultValue = gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.Columns[0]).ToString();
                    OnIndexFieldDefaultValuesMenuItemClick(defaultValue);
                }
            }
        }

        #region Methods:Event handlers
        /// <summary>
        /// BeginInvoke posts the call to the UI thread and returns at once, so the thread closing
        /// the batch is not held up. Calls posted from one thread run on the UI thread in the order
        /// they were posted.
        /// </summary>
        private void JobsManager_BatchClosing(object sender, BatchClosingEventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new EventHandler<BatchClosingEventArgs>(JobsManager_BatchClosing), new object[] { sender, e });
                return;
            }

            #region Start the progress bar if it's not already started by saving document profile
            // A progress bar that is already running, for example one started for the document
            // profile save, keeps its own increment and is not restarted.
            if (StatusBarManager.TaskProgressID == TaskProgressID.None)
            {
                // Integer division gives one increment per 200 images, never below 1. For example,
                // 1000 images give 5, and 150 images give 0, which is raised to 1.
                int increment = Math.Max(1, (e.Images / 200));
                StatusBarManager.LoadSaveProgress_Start(increment);
            }
            #endregion

            // The status text is sent as a task event rather than written to a control directly.
            // Refresh repaints the form at once, so the message shows even while the UI thread
            // stays busy with the save.
            string msg = String.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.SavingDocumentProfile, e.BatchName);
            TaskEvents.TaskStatusTextEventArgs message = new TaskEvents.TaskStatusTextEventArgs(msg);
            TaskEvents.FireTaskStatusTextEvent(this, message);
            mainForm.Refresh();
        }
        /// <summary>
        /// Mirrors the closing handler, with its own status text and a smaller divisor.
        /// </summary>
        private void JobsManager_BatchLoading(object sender, BatchLoadingEventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new EventHandler<BatchLoadingEventArgs>(JobsManager_BatchLoading), new object[] { sender, e });
                return;
            }

            #region Start the progress bar if it's not already started by opening the batch
            if (StatusBarManager.TaskProgressID == TaskProgressID.None)
            {
                // One increment per 100 images, with a minimum of 1. For example, 1000 images give
                // 10, and 50 images give 0, which becomes 1.
                int increment = Math.Max(1, (e.Images / 100));
                StatusBarManager.LoadSaveProgress_Start(increment);
            }
            #endregion

            string msg = String.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.LoadingDocumentProfile, e.BatchName);

            TaskEvents.TaskStatusTextEventArgs message = new TaskEvents.TaskStatusTextEventArgs(msg);
            TaskEvents.FireTaskStatusTextEvent(this, message);
            mainForm.Refresh();
        }

        /// <summary>
        /// Ends the progress bar started by the closing handler, once the batch is fully closed.
        /// </summary>
        private void JobsManager_BatchClosed(object sender, BatchClosedEventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new EventHandler<BatchClosedEventArgs>(JobsManager_BatchClosed), new object[] { sender, e });
                return;
            }

            StatusBarManager.LoadSaveProgress_End();
        }

        /// <summary>
        /// Ends the progress bar started by the loading handler. Because it is posted with
        /// BeginInvoke, it runs after any earlier-posted loading call from the same thread.
        /// </summary>
        private void JobsManager_BatchLoaded(object sender, EventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new EventHandler(JobsManager_BatchLoaded), new object[] { sender, e });
                return;
            }

            StatusBarManager.LoadSaveProgress_End();
        }

        /// <summary>
        /// Only updates the status text to show that thumbnails are being saved; the progress bar
        /// is left as it is.
        /// </summary>
        private void JobsManager_DocumentThumbnailImagesSaved(object sender, DocumentThumbnailImagesLoadedSavedEventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs>(JobsManager_DocumentThumbnailImagesSaved), new object[] { sender, e });
                return;
            }
            string msg = String.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.SavingThumbnailImages, e.BatchName);
            TaskEvents.TaskStatusTextEventArgs message = new TaskEvents.TaskStatusTextEventArgs(msg);
            TaskEvents.FireTaskStatusTextEvent(this, message);
            mainForm.Refresh();
   
        }

        /// <summary>
        /// Loading counterpart of the thumbnail-saved handler: it posts a status message and
        /// repaints, and leaves the progress bar alone.
        /// </summary>
        private void JobsManager_DocumentThumbnailImagesLoaded(object sender, DocumentThumbnailImagesLoadedSavedEventArgs e)
        {
                var mainForm = RibbonForm.GetMainForm();
                if (mainForm.InvokeRequired)
                {
                    mainForm.BeginInvoke(new EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs>(JobsManager_DocumentThumbnailImagesLoaded), new object[] { sender, e });
                    return;
                }
                string msg = String.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.LoadingThumbnailImages, e.BatchName);
                TaskEvents.TaskStatusTextEventArgs message = new TaskEvents.TaskStatusTextEventArgs(msg);
                TaskEvents.FireTaskStatusTextEvent(this, message);
                mainForm.Refresh();
          

        }




        /// <summary>
        /// Uses synchronous Invoke so the ribbon is enabled again before the raising thread
        /// continues. The main form is cast to a DevExpress RibbonForm to reach its Ribbon control.
        /// </summary>
        private void JobsManager_WaitingDialogClosed(object sender, EventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(JobsManager_WaitingDialogClosed), new object[] { sender, e });
                return;
            }

            /* Restore after import */
            LogManager.GetInstance().Log(this, "Enabled the ribbon", LogLevel2.Info);
            (mainForm as DevExpress.XtraBars.Ribbon.RibbonForm).Ribbon.Enabled = true;



        }

        /// <summary>
        /// Disables the entire ribbon while the waiting dialog is shown. The closed handler turns
        /// it back on, and each change is logged at Info level.
        /// </summary>
        private void JobsManager_WaitingDialogShowing(object sender, EventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(JobsManager_WaitingDialogShowing), new object[] { sender, e });
                return;
            }
            /* Disable ribbon to prevent batch access during an import */
            LogManager.GetInstance().Log(this, "Disabled the ribbon", LogLevel2.Info);
            (mainForm as DevExpress.XtraBars.Ribbon.RibbonForm).Ribbon.Enabled = false;

        }
        #endregion

        /// <summary>
        /// A mouse-up in the single image viewer hands focus back to key-from-image indexing.
        /// </summary>
        private void SingleImageViewerManager_SingleImageViewerMouseUp(object sender, EventArgs e)
        {
            UpdateUI_SetFocusToKFI();
        }

        /// <summary>
        /// Does nothing outside Indexing mode. IsFocusing is set to true only for the duration of
        /// the focus call, so code running inside it can tell that focus is being set on purpose.
        /// </summary>
        private void UpdateUI_SetFocusToKFI()
        {
            if (ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
            {
                KeyFromImageManager.IsFocusing = true;
                KeyFromImageManager.UpdateUI_SetFocus();
                KeyFromImageManager.IsFocusing = false;
            }
        }

        /// <summary>
        /// Paste is enabled only when all three conditions hold: something can be pasted, the
        /// working mode is Scanning, and the current viewer is not the Keyboard viewer. For
        /// example, in Indexing mode Paste is disabled even with clipboard content.
        /// </summary>
        private void ViewersManager_ImageViewerChanged(object sender, EclipseImageViewerChangedEventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler<EclipseImageViewerChangedEventArgs>(ViewersManager_ImageViewerChanged), new object[] { sender, e });
                return;
            }

            bool hasClipboard = JobsManager.CanPaste();
            bool isEnabled = hasClipboard && ViewersManager.WorkingMode == EclipseWorkingMode.Scanning &&
                ViewersManager.CurrentImageViewerID != EclipseImageViewerID.Keyboard;
            RibbonForm.SetEnable(EclipseRibbonItemID.ItemPaste, isEnabled);
        }

        #region ReleaseManager Event Handlers

        /// <summary>
        /// Posted with BeginInvoke, so the release thread does not wait for the UI update.
        /// </summary>
        private void ReleaseManager_ReleaseBatchStopped(object sender, ReleaseManager.ReleaseStopEventArgs e)
        {
            var mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new ReleaseBatchStoppedEventHandler(ReleaseManager_ReleaseBatchStopped),
                                     new object[] { sender, e });
                return;
            }

            // Only in Batch mode we update the UI. 
            if (EclipseScanManager.CurrentScanMode == ScanMode.Batch)
            {
                // Job functions are turned back on only once no batch is still exporting or
                // queued. For example, if two batches are queued and one stops, one is still
                // queued, so the UI stays as it is.
                bool isExportingOrQueued = JobsManager.IsExportingOrQueued();
                if (!isExportingOrQueued)
                {
                    UpdateUIJobFunctionsByExportStatus(true);
                }
            }
        }

        #endregion
    }


}

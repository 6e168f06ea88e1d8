/*
 * Part of RibbonBarManager that keeps the ribbon in step with events raised by the release,
 * scanning, licensing, scan-settings and jobs managers. Handlers that can be raised on worker
 * threads first check the main form's InvokeRequired and re-post themselves to the UI thread, so
 * the ribbon is only touched from that thread. Other handlers refresh groups of ribbon items,
 * record undo data when a VRS settings session changes, and open the scanner setup dialog. The
 * index-field popup editor rebuilds and resizes its drag-and-drop list each time it opens, and
 * moves fields when an item is dropped. Exit detaches every subscription by passing
 * UnInitializeEventHandler the same handler methods that were attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;

using Galtarix.Eclipse;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.ImagesViewers;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.Tools;

using ButtonController = Galtarix.Eclipse.Toolkit.Controllers.ButtonController;
using GroupController = Galtarix.Eclipse.Toolkit.Controllers.GroupController;


using DWORD = System.UInt32;

namespace Galtarix.Eclipse.GeneralUI
{
    // Adaptor supporing design
    public partial class RibbonBarManager : IUndoableManager
    {
        //---------------------------------------------------------------------
        //	EclipseToolsManager Callback Methods
        //---------------------------------------------------------------------
        #region EclipseToolsManager Callback Methods

        #region - Processing Functions

        /// <summary>
        /// Note: this event handler is running on thread of ReleaseManager
        /// </summary>
        private void ReleaseManager_BatchQueued(object sender, ReleaseManager.ReleaseEventArgs e)
        {
            // Invoke to the main thread
            Form mainForm = RibbonForm.GetMainForm();
            // ReleaseManager raises this on its own thread, so when called off the UI thread the
            // handler schedules itself on the main form and returns; the second pass runs on the
            // UI thread, where InvokeRequired is false.
            if (mainForm.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the release thread does not
                // wait for the ribbon update to finish.
                mainForm.BeginInvoke(new ReleaseEventHandler(ReleaseManager_BatchQueued), new object[] { sender, e });
                return;
            }

            // Note: At this point, it is not possible to determine if the possibility of the batch being released
            // (because its disk count may be negative at this point), therefore, the job functions are updated
            // by the export status only.
            if (EclipseScanManager.CurrentScanMode == ScanMode.Capture)
            {
                // Create buttons are enabled only when no export is running or queued; outside
                // Capture scan mode the ribbon is left as it is.
                UpdateUIJobFunctionsByExportStatus(!JobsManager.IsExportingOrQueued());
            }

        }//ReleaseManager_BatchQueued

        /// <summary>
        /// Note: This function is running on the main thread.
        /// </summary>
        private void UpdateUIJobFunctionsByExportStatus(bool enabled)
        {
            // The same Create command sits on several pages and menus, and each copy is set
            // separately so they all agree on the export state.
            RibbonForm.SetEnable(EclipseRibbonItemID.ApplicationMenu_Create, enabled);
            RibbonForm.SetEnable(EclipseRibbonItemID.FileMenu_Create, enabled);
            RibbonForm.SetEnable(EclipseRibbonItemID.ScanPage_Batches_Create, enabled);
            RibbonForm.SetEnable(EclipseRibbonItemID.PreparePage_Batches_Create, enabled);
            RibbonForm.SetEnable(EclipseRibbonItemID.JobPage_Batch_Create, enabled);
            RibbonForm.SetEnable(EclipseRibbonItemID.VerifyPage_Batches_Create, enabled);
            RibbonForm.SetEnable(EclipseRibbonItemID.ViewPage_Document_Create, enabled);
            // Items in toolsNotAvailableDuringReleasing are also gated by IsRibbonItemAvailable,
            // so the end of a release does not enable an item that is unavailable for another
            // reason.
            foreach (EclipseRibbonItemID ribbonItemID in toolsNotAvailableDuringReleasing)
            {
                // With enabled true an item becomes enabled only if it is also available; with
                // enabled false it is disabled whatever its availability.
                RibbonForm.SetEnable(ribbonItemID, enabled && IsRibbonItemAvailable(ribbonItemID));
            }
        }

        /// <summary>
        /// Note: this event handler is running on thread of ReleaseForm - ProcessingForm
        /// </summary>
        private void ReleaseFormManager_ReleaseFormClosed(object sender, EventArgs e)
        {
            // Same marshalling pattern as ReleaseManager_BatchQueued, but Invoke blocks the
            // ProcessingForm thread until the UI thread has run this handler.
            Form mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(ReleaseFormManager_ReleaseFormClosed), new object[] { sender, e });
                return;
            }

            // Auto export is switched off only when all three conditions hold: Sorter app mode, an
            // Operator role, and a visible CheckAutoExport item.
            if (Storage.AppMode == AppMode.Sorter && AppSettingsManager.RoleType == RoleType.Operator && RibbonForm.IsVisible(EclipseRibbonItemID.CheckAutoExport))
            {
                // The ribbon check, the in-memory setting and the saved settings are all updated
                // together, so the unchecked state is still there after a restart.
                RibbonForm.SetCheck(EclipseRibbonItemID.CheckAutoExport, false);
                AppSettingsManager.AutoExport = false;
                AppSettingsManager.SaveSettings();
            }

        }//ReleaseFormManager_ReleaseFormClosed

        #endregion - Processing Functions

        #region - License Update Functions

        /// <summary>
        /// The event argument carries the license button identifier in its Control field, which is
        /// cast to LicenseButtonID before the button's ribbon item is refreshed.
        /// </summary>
        private void EclipseScanManager_LicenseUpdated(object sender, ChangedEventArgs e)
        {
            // An unrecognised value reaches the default case of UpdateUI_LicenseButton and changes
            // nothing.
            UpdateUI_LicenseButton((LicenseButtonID)e.Control);
        }//EclipseScanManager_LicenseUpdated

        // Deal with License Button
        private void UpdateUI_LicenseButton(LicenseButtonID licenseButtonID)
        {
            // The toolkit controller supplies the visibility (from Enabled), the supertip and the
            // caption for the matching ribbon item.
            ButtonController controller = EclipseScanManager.License_GetToolkitController(licenseButtonID);

            // Each known license button maps to one ribbon item; the controller's Enabled flag
            // sets that item's visibility rather than its enabled state.
            switch (licenseButtonID)
            {
                case LicenseButtonID.AddOnID:
                    RibbonForm.SetVisible(EclipseRibbonItemID.Special_Licensing_AddOnID, controller.Enabled);
                    RibbonForm.SetSupertipContents(EclipseRibbonItemID.Special_Licensing_AddOnID, controller.Tooltip);
                    RibbonForm.SetText(EclipseRibbonItemID.Special_Licensing_AddOnID, controller.Name);
                    break;
                case LicenseButtonID.FullFeatureVersionID:
                    // The FullFeatureVersion state also sets the AddOn button's size: small with
                    // text when the full-feature button is shown, so both fit, and large when it
                    // is hidden.
                    if (controller.Enabled)
                    {
                        RibbonForm.GetRibbonItem(EclipseRibbonItemID.Special_Licensing_AddOnID).RibbonStyle =
                            RibbonItemStyles.SmallWithText;
                    }
                    else
                    {
                        RibbonForm.GetRibbonItem(EclipseRibbonItemID.Special_Licensing_AddOnID).RibbonStyle =
                            RibbonItemStyles.Large;
                    }
                    RibbonForm.SetVisible(EclipseRibbonItemID.Special_Licensing_FullFeatureVersionID, controller.Enabled);
                    RibbonForm.SetSupertipContents(EclipseRibbonItemID.Special_Licensing_FullFeatureVersionID, controller.Tooltip);
                    RibbonForm.SetText(EclipseRibbonItemID.Special_Licensing_FullFeatureVersionID, controller.Name);
                    break;
                case LicenseButtonID.UpgradeID:
                    RibbonForm.SetVisible(EclipseRibbonItemID.Special_Licensing_UpgradeID, controller.Enabled);
                    RibbonForm.SetSupertipContents(EclipseRibbonItemID.Special_Licensing_UpgradeID, controller.Tooltip);
                    RibbonForm.SetText(EclipseRibbonItemID.Special_Licensing_UpgradeID, controller.Name);
                    break;
                // Values outside the three known buttons return without touching the ribbon, and
                // the controller fetched above goes unused.
                default:
                    return;
            }

        }//UpdateUI_LicenseButton

        // Deal with License Group
        private void UpdateUI_LicenseGroup()
        {
            // AddOn is refreshed before FullFeatureVersion, so the AddOn style set in the
            // FullFeatureVersion branch is the one that remains.
            UpdateUI_LicenseButton(LicenseButtonID.AddOnID);
            UpdateUI_LicenseButton(LicenseButtonID.FullFeatureVersionID);
            UpdateUI_LicenseButton(LicenseButtonID.UpgradeID);
        }

        #endregion - License Update Functions

        #endregion EclipseToolsManager Callback Methods
        //---------------------------------------------------------------------
        //	Controller Callback Methods
        //---------------------------------------------------------------------
        #region Controller Callback Methods

        #region - PopupMenu Functions

        private void menuVRSScanSettingsDeleteBlank_CloseUp(object sender, EventArgs e)
        {
            // Cleared when the delete-blank popup menu closes and set when it opens, so other code
            // can tell whether that menu is currently shown.
            m_bMenuVRSScanSettingsDeleteBlankPopup = false;
        }//menuVRSScanSettingsDeleteBlank_CloseUp

        private void menuVRSScanSettingsDeleteBlank_Popup(object sender, EventArgs e)
        {
            m_bMenuVRSScanSettingsDeleteBlankPopup = true;
        }//menuVRSScanSettingsDeleteBlank_Popup

        /// <summary>
        /// Same open/closed tracking as above, for the document-separation blank-sheet settings
        /// popup.
        /// </summary>
        private void DocumentSeparationBlankSheetSettings_CloseUp(object sender, EventArgs e)
        {
            m_bDSBlankSheetSettingsPopup = false;
        }

        private void DocumentSeparationBlankSheetSettings_Popup(object sender, EventArgs e)
        {
            m_bDSBlankSheetSettingsPopup = true;
        }

        #endregion - PopupMenu Functions

        /// <summary>
        /// A profile change can alter many scan settings, so the whole scan-profile part of the
        /// ribbon is refreshed.
        /// </summary>
        private void EScanSettingsManager_CurrentScanProfileChanged(object sender, EventArgs e)
        {
            UpdateUI_ScanProfile();

        }//EScanSettingsManager_CurrentScanProfileChanged

        #endregion Controller Callback Methods
        //---------------------------------------------------------------------
        //	Methods
        //---------------------------------------------------------------------
        #region Methods

        public void Exit()
        {
            // Exit only detaches event handlers; it must run before the managers outlive this
            // object, so they no longer call back into it.
            UnInitializeEventHandler();

        }//Exit

        /// <summary>
        /// Removing handlers with new delegate instances works because delegates compare equal when
        /// target and method match, so every line here must name the same method that was attached.
        /// </summary>
        private void UnInitializeEventHandler()
        {
            // UnRegister Ribbon event handler
            RibbonForm.RibbonItemClick -= new EventHandler<ItemClickEventArgs>(RibbonForm_RibbonItemClick);
            // Ribbon UI events come first, then manager events, then the undo/redo menus and the
            // choice-list popup controls.
            RibbonForm.RibbonItemDownChanged -= new EventHandler<ItemClickEventArgs>(RibbonForm_RibbonItemDownChanged);
            RibbonForm.RibbonEditItemEditValueChanged -= new EventHandler<EventArgs>(RibbonForm_RibbonEditItemEditValueChanged);
            RibbonForm.RibbonEditItemEditValueChanging -= new EventHandler<ChangingEventArgs>(RibbonForm_RibbonEditItemEditValueChanging);
            RibbonForm.BarEditItemMouseUp -= new MouseEventHandler(RibbonForm_RibbonEditItemMouseUp);
            RibbonForm.SelectedRibbonTabChanged -= new EventHandler<EventArgs>(RibbonForm_SelectedRibbonTabChanged);


            // UnRegister JobsManager event handler
            JobsManager.JobTemplatesListChanged -= new EventHandler(jobsManager_JobTemplatesListChanged);
            // Job, batch, document, page, index-field, OCR and thumbnail notifications from
            // JobsManager are all detached.
            JobsManager.JobsListChanged -= new EventHandler<JobsListChangedEventArgs>(jobsManager_JobsListChanged);
            JobsManager.CurrentJobChanged -= new EventHandler(jobsManager_CurrentJobChanged);
            JobsManager.CurrentJobClosing -= new EventHandler(jobsManager_CurrentJobClosing);
            JobsManager.CurrentReleaseScriptChanged -= new EventHandler(jobsManager_CurrentReleaseScriptChanged);

            JobsManager.BatchesListChanged -= new EventHandler<BatchesListChangedEventArgs>(jobsManager_BatchesListChanged);
            JobsManager.CurrentBatchChanged -= new EventHandler(jobsManager_CurrentBatchChanged);
            JobsManager.CurrentDocumentChanged -= new EventHandler<CurrentDocumentChangedEventArgs>(jobsManager_CurrentDocumentChanged);
            JobsManager.CurrentPageChanged -= new EventHandler(jobsManager_CurrentPageChanged);
            JobsManager.NextBatchNameChanged -= new EventHandler(jobsManager_NextBatchNameChanged);
            JobsManager.ScanningDocumentNumberChanged -= new EventHandler(jobsManager_ScanningDocumentNumberChanged);
            JobsManager.BatchSelectedDocumentCountChanged -= new EventHandler<BatchDocumentCountChangedEventArgs>(jobsManager_BatchSelectedDocumentCountChanged);
            JobsManager.BatchSelectedPageCountChanged -= new EventHandler<BatchPageCountChangedEventArgs>(jobsManager_BatchSelectedPageCountChanged);

            JobsManager.CurrentIndexFieldChanged -= new EventHandler(jobsManager_CurrentIndexFieldChanged);
            JobsManager.CurrentIndexFieldSettingsChanged -= new EventHandler<IndexFieldSettingChangedEventArgs>(jobsManager_CurrentIndexFieldSettingsChanged);
            JobsManager.CurrentJobSettingsChanged -= new EventHandler(jobsManager_CurrentJobSettingsChanged);
            JobsManager.IndexFieldsListChanged -= new EventHandler(jobsManager_IndexFieldsListChanged);
            JobsManager.BatchDocumentCountChanged -= new EventHandler<BatchDocumentCountChangedEventArgs>(jobsManager_BatchDocumentCountChanged);
            JobsManager.BatchPageCountChanged -= new EventHandler<BatchPageCountChangedEventArgs>(jobsManager_BatchPageCountChanged);
            JobsManager.OcrStarted -= new EventHandler<OcrEventArgs>(jobsManager_OcrStarted);
            JobsManager.OcrCompleted -= new EventHandler<OcrEventArgs>(jobsManager_OcrCompleted);
            JobsManager.OcrSetupStarted -= new EventHandler<OCRSetupFormEventArgs>(jobsManager_OCRSetupFormStarted);
            JobsManager.ValidationScriptsChanged -= new EventHandler(JobsManager_ValidationScriptsChanged);
            JobsManager.DocumentThumbnailImagesLoaded -= new EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs>(JobsManager_DocumentThumbnailImagesLoaded);
            JobsManager.DocumentThumbnailImagesSaved -= new EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs>(JobsManager_DocumentThumbnailImagesSaved);

            // Batch load and close lifecycle events.
            JobsManager.BatchLoaded -= new EventHandler(JobsManager_BatchLoaded);
            JobsManager.BatchClosed -= new EventHandler<BatchClosedEventArgs>(JobsManager_BatchClosed);
            JobsManager.BatchLoading -= new EventHandler<BatchLoadingEventArgs>(JobsManager_BatchLoading);
            JobsManager.BatchClosing -= new EventHandler<BatchClosingEventArgs>(JobsManager_BatchClosing);
            // UnRegister ReleaseManager event handler
            ReleaseManager.BatchQueued -= new EventHandler<ReleaseManager.ReleaseEventArgs>(ReleaseManager_BatchQueued);
            // Release, scan-error, scan-mode, license and VRS session events, along with the
            // scan-settings and corrections controller-change events.
            ReleaseManager.ReleaseBatchStopped -= new EventHandler<ReleaseManager.ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped);
            EclipseScanManager.ScanError -= new EventHandler<ScanErrorArgs>(EclipseScanManager_ScanError);
            EclipseScanManager.CurrentScanSettingsModeChanged -= new EventHandler(EclipseScanManager_CurrentScanSettingsModeChanged);
            EclipseScanManager.LicenseUpdatedEvent -= new EventHandler<ChangedEventArgs>(EclipseScanManager_LicenseUpdated);
            EclipseScanManager.VrsSettingsSessionStatusChanged -= new EventHandler<VrsSettingsSessionStatusChangedEventArgs>(EclipseScanManager_VrsSettingsSessionStatusChanged);
            EScanSettingsManager.ControllerChanged -= new EventHandler<ChangedEventArgs>(EScanSettingsManager_ControllerChanged);
            ECorrectionsManager.ControllerChanged -= new EventHandler<ChangedEventArgs>(ECorrectionsManager_ControllerChanged);
            // The multifeed handlers are attached to individual setting objects, not to
            // EScanSettingsManager itself, so each one is detached from its own setting.
            EScanSettingsManager.MultiFeedSensitivityRange.ChangePropagated -= new EventHandler<ChangedEventArgs>(MultifeedSensitivity_ActionInvoked);
            EScanSettingsManager.MultiFeedAction.ChangePropagated -= new EventHandler<ChangedEventArgs>(MultifeedAction_ActionInvoked);
            EScanSettingsManager.MultiFeedDetect.ChangePropagated -= new EventHandler<ChangedEventArgs>(MultifeedDetect_ActionInvoked);
            m_batchesListManager.BatchesListFiltered -= new EventHandler(m_batchesListManager_BatchesListFiltered);
            KeyFromImageManager.IndexingStatusChanged -= new EventHandler<IndexingStatusChangedEventArgs>(KeyFromImageManager_IndexingStatusChanged);
            // Detached with a method-group conversion, which matches the same way as an explicit
            // new delegate.
            Galtarix.Eclipse.JobsManagement.KCECRelease.KCECRegManager.Instance.ConnectorsRefreshed -= KCECRegManager_ConnectorsRefreshed;

            // UnRegister SingleImageViewerManager event handler
            SingleImageViewerManager.SingleImageViewerMouseUp -= new EventHandler(SingleImageViewerManager_SingleImageViewerMouseUp);
            // The view-mode handler uses the viewer manager's own delegate type, so the removal
            // has to use that type as well.
            SingleImageViewerManager.ViewModeChanged -= new EclipseImageViewersManager.ViewModeChangedEvent(SIVManager_ViewModeChanged);

            // UnRegister ViewersManager event handler
            ViewersManager.WorkingModeChanged -= new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged);
            // Working-mode, image-viewer and ribbon-tab change notifications from ViewersManager.
            ViewersManager.ImageViewerChanged -= new EventHandler<EclipseImageViewerChangedEventArgs>(ViewersManager_ImageViewerChanged);
            ViewersManager.RibbonTabChanged -= new EventHandler<EclipseRibbonTabChangedEventArgs>(ViewersManager_RibbonTabChanged);

            // UnRegister ClipboardManager event handler
            ClipboardManager.ClipboardChanged -= new EventHandler(clipboardManager_ClipboardChanged);

            // UnRegister AppSettingsManager event handler
            AppSettingsManager.ApplicationSettingsChanged -= new EventHandler(AppSettingsManager_ApplicationSettingsChanged);

            // UnRegister EclipseScanManager event handler
            EclipseScanManager.ScanStatusChanged -= new EventHandler<ScanStatusChangedEventArgs>(EclipseScanManager_ScanStatusChanged);

            // UnRegister EScanSettingsManager event handler
            EScanSettingsManager.ScanProfilesListChanged -= new EventHandler(EScanSettingsManager_ScanProfilesListChanged);
            // The profile-change handler defined above is detached here together with the
            // profile-list and mismatch handlers.
            EScanSettingsManager.CurrentScanProfileChanged -= new EventHandler(EScanSettingsManager_CurrentScanProfileChanged);
            EScanSettingsManager.IsNotMatchChanged -= new EventHandler(EScanSettingsManager_IsNotMatchChanged);

            // UnRegister UndoRedoManager event handler
            UndoRedoManager.ActionsCleared -= new EventHandler(undoRedoManager_ActionsCleared);
            // Done, undone and redone actions each have their own handler, besides the cleared
            // event.
            UndoRedoManager.ActionsRedone -= new EventHandler<UndoRedoManager.ActionsEventArgs>(undoRedoManager_ActionsRedone);
            UndoRedoManager.ActionsUndone -= new EventHandler<UndoRedoManager.ActionsEventArgs>(undoRedoManager_ActionsUndone);
            UndoRedoManager.ActionsDone -= new EventHandler<UndoRedoManager.ActionsEventArgs>(undoRedoManager_ActionsDone);

            // UnRegister UndoRedoMenu event handler
            UndoRedoMenu undoMenu = RibbonForm.GetUndoRedoMenu(true);
            // GetUndoRedoMenu(true) returns the undo menu and GetUndoRedoMenu(false) the redo
            // menu.
            UndoRedoMenu redoMenu = RibbonForm.GetUndoRedoMenu(false);
            undoMenu.ItemsSelected -= new EventHandler<UndoRedoMenu.UndoRedoMenuActionArgs>(undoMenu_ItemsSelected);
            undoMenu.ItemsSelected -= new EventHandler<UndoRedoMenu.UndoRedoMenuActionArgs>(redoMenu_ItemsSelected);
            undoMenu.LabelClicked -= new EventHandler(undoMenu_LabelClicked);
            redoMenu.LabelClicked -= new EventHandler(redoMenu_LabelClicked);
            // Each menu's height-change handler is detached from that same menu.
            undoMenu.HeightChanged -= new EventHandler<UndoRedoMenu.UndoRedoListHeightArgs>(undoMenu_HeightChanged);
            redoMenu.HeightChanged -= new EventHandler<UndoRedoMenu.UndoRedoListHeightArgs>(redoMenu_HeightChanged);

            // UnRegister ChoiceListDefaultMenu event handler
            BarButtonItem barChoiceListDefaultMenu = (BarButtonItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.Index_Set_Up_Default_Value_Choice_List);
            // The choice-list button's drop-down must be a PopupControlContainer whose first child
            // is a GridControl with a GridView as main view; any other layout makes these casts
            // throw InvalidCastException.
            PopupControlContainer popupChoiceListDefaultMenu = (PopupControlContainer)barChoiceListDefaultMenu.DropDownControl;
            popupChoiceListDefaultMenu.Enter -= new EventHandler(popupChoiceListDefaultMenu_Enter);
            GridControl gridControlChoiceListDefaultMenu = (GridControl)popupChoiceListDefaultMenu.Controls[0];
            GridView gridViewChoiceListDefaultMenu = (GridView)gridControlChoiceListDefaultMenu.MainView;
            // Grid-view handlers for unbound column data, click and key-up are detached from the
            // view itself, not from the grid control.
            gridViewChoiceListDefaultMenu.CustomUnboundColumnData -= new CustomColumnDataEventHandler(gridViewChoiceListDefaultMenu_CustomUnboundColumnData);
            gridViewChoiceListDefaultMenu.Click -= new EventHandler(gridViewChoiceListDefaultMenu_Click);
            gridViewChoiceListDefaultMenu.KeyUp -= new KeyEventHandler(gridViewChoiceListDefaultMenu_KeyUp);

            // unregister shared releaseformmanager
            ReleaseFormManager.GetInstance().ReleaseFormClosed -= new EventHandler(ReleaseFormManager_ReleaseFormClosed);
        }//UnInitializeEventHandler

        private void EclipseScanManager_VrsSettingsSessionStatusChanged(object sender, VrsSettingsSessionStatusChangedEventArgs e)
        {
            // The current batch state is captured before the undo data is built, so both branches
            // store the same snapshot.
            JobsManager.BatchState batchState = new JobsManager.BatchState(JobsManager.CurrentBatch);

            // For the single image viewer the undo data also stores zoom mode, zoom scale and view
            // offset so the view can be put back; other viewers store only the ribbon tab, viewer
            // ID and batch state.
            if (ViewersManager.CurrentImageViewerID == EclipseImageViewerID.SingleImageViewer)
            {
                // The as cast gives null if the manager is not a SingleImageViewerManager, and the
                // reads of ZoomMode below would then throw.
                SingleImageViewerManager SIVManager = StatusBarManager.GetImageViewersManager(ViewersManager.CurrentImageViewerID) as SingleImageViewerManager;
                VrsCorrectionWrapperSIVUndoData undoData = new VrsCorrectionWrapperSIVUndoData(
                    String.Empty,
                    RibbonForm.GetSelectedRibbonTab(),
                    ViewersManager.CurrentImageViewerID,
                    SIVManager.ZoomMode,
                    SIVManager.ZoomScale,
                    SIVManager.GetViewOffset(),
                    batchState);

                // The entry is added to the undo session carried in the event arguments, with this
                // manager as its owner.
                e.UndoSession.Add(this, undoData, false);
            }
            else
            {
                VrsCorrectionWrapperBTVUndoData undoData = new VrsCorrectionWrapperBTVUndoData(
                    String.Empty,
                    RibbonForm.GetSelectedRibbonTab(),
                    ViewersManager.CurrentImageViewerID,
                    batchState);

                e.UndoSession.Add(this, undoData, false);
            }

        }//EclipseScanManager_VrsSettingsSessionStatusChanged

        private void barStaticItemScannerName_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
            // Double-clicking the scanner name in the status bar opens the same setup dialog as
            // the ribbon command.
            ScannerDriverSetup_Click();

        }//barStaticItemScannerName_ItemDoubleClick

        private void ScannerDriverSetup_Click()
        {
            // The driver setup dialog is offered only in Capture scan mode; in any other mode the
            // call does nothing.
            if (EclipseScanManager.CurrentScanMode != ScanMode.Capture)
            {
                return;
            }

            // A named scanner that is not already the reserved one is reserved before its setup
            // dialog opens; an empty or null name skips this step.
            if (!string.IsNullOrEmpty(EclipseScanManager.CurrentScannerName) &&
                EclipseScanManager.CurrentScannerName != EclipseScanManager.ReservedScannerName)
            {
                EclipseScanManager.ReserveScanner(EclipseScanManager.CurrentScannerName);
            }

            // Pushing the source-setup controller opens the scanner driver's setup dialog through
            // the scan-settings manager.
            EScanSettingsManager.PushController(ScanSettingsID.SourceProperties_SourceSetupDialog);

        }//ScannerDriverSetup_Click

        // Related to "Scan to" settings

        private void EclipseScanManager_CurrentScanSettingsModeChanged(object sender, EventArgs e)
        {
            // A change of scan settings mode can change which sides are scanned, so the Sides
            // controls are refreshed.
            UpdateUI_Sides();

        }//EclipseScanManager_CurrentScanSettingsModeChanged


        // Related to "Patch and Barcode" settings

        private void RibbonForm_RibbonItemDownChanged(object sender, ItemClickEventArgs e)
        {
            // Only items tagged with an EclipseRibbonItemID are handled; items with no tag or a
            // tag of another type are ignored.
            if (e.Item.Tag == null || !(e.Item.Tag is EclipseRibbonItemID))
            {
                return;
            }

            EclipseRibbonItemID itemID = (EclipseRibbonItemID)e.Item.Tag;
            try
            {
                // Every barcode-type toggle, the VRS one and the fourteen document-separation
                // ones, rebuilds the separation barcode types from the current UI state rather
                // than handling one item by itself.
                switch (itemID)
                {
                    case EclipseRibbonItemID.VRS_Barcode_BarcodeType:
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
                        Vrs_SetDocumentSeperationBarcodeTypeFromUI();
                        break;

                    // The patch-type toggles likewise rebuild the separation patch-code types from
                    // the UI.
                    case EclipseRibbonItemID.VRS_Patch_Type:
                    case EclipseRibbonItemID.VRS_Patch_Code2Of5Types:
                        Vrs_SetDocumentSeperationPatchcodeTypeFromUI();
                        break;
                    default:
                        break;
                }
            }
            catch (EclipseException ex)
            {
                // Only EclipseException is caught, logged and shown to the user; other exception
                // types leave this handler.
                LogManager.Log(this, ex, LogLevel2.Error);
                EclipseMessageBox.ShowException(this, ex);
            }

        }//RibbonForm_RibbonItemDownChanged

        #endregion Methods
        //---------------------------------------------------------------------
        //	Callback Methods
        //---------------------------------------------------------------------
        #region Callback Methods

        #region - Common Functions

        private void repositoryItemComboBoxCurrentScanProfile_Closed(object sender, ClosedEventArgs e)
        {
        }//repositoryItemComboBoxCurrentScanProfile_Closed

        /// <summary>
        /// Page and document count changes can arrive off the UI thread, so each handler re-invokes
        /// itself on the main form before refreshing the key-from-image button.
        /// </summary>
        private void jobsManager_BatchPageCountChanged(object sender, BatchPageCountChangedEventArgs e)
        {
            Form mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler<BatchPageCountChangedEventArgs>(jobsManager_BatchPageCountChanged), new object[] { sender, e });
                return;
            }
            UpdateUI_KFIButton();
        }//jobsManager_BatchPageCountChanged

        /// <summary>
        /// Same pattern as the page-count handler; Invoke blocks the raising thread until the
        /// refresh finishes.
        /// </summary>
        private void jobsManager_BatchDocumentCountChanged(object sender, BatchDocumentCountChangedEventArgs e)
        {
            Form mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler<BatchDocumentCountChangedEventArgs>(jobsManager_BatchDocumentCountChanged), new object[] { sender, e });
                return;
            }
            UpdateUI_KFIButton();
        }//jobsManager_BatchDocumentCountChanged

        #endregion - Common Functions

        #region PopupContainerEdit Callback Functions

        /// <summary>
        /// The field list is rebuilt each time the popup is about to open, so it always matches the
        /// current job's index fields.
        /// </summary>
        private void repositoryItemPopupContainerEditIndexSetupFields_QueryPopUp(object sender, CancelEventArgs e)
        {
            UpdateUI_IndexFieldDragDropList();
        }//repositoryItemPopupContainerEditIndexSetupFields_QueryPopUp

        /// <summary>
        /// Fills the drag list with the labels of the current job's index fields in their stored
        /// order and selects the current field; with no job the list is emptied and the selection
        /// set to -1.
        /// </summary>
        private void UpdateUI_IndexFieldDragDropList()
        {
            // Stays -1 when there is no current job.
            int currentIndex = -1;

            DiskJob job = JobsManager.CurrentJob;
            if (job != null)
            {
                int length = job.IndexFields.Length;
                currentIndex = job.CurrentIndexFieldPosition;

                String[] items = new String[length];
                for (int i = 0; i < length; i++)
                {
                    // Labels are copied in index order, so list position i matches
                    // job.IndexFields[i].
                    items[i] = job.IndexFields[i].Label;
                }
                DragDropList dragDropList = (DragDropList)EclipseToolsManager.RibbonForm.GetControl(EclipseControlID.LayoutSetup_IndexField_DragList);
                dragDropList.SetItems(items);
                // The selection is set after SetItems so it refers to the new items.
                dragDropList.SelectedIndex = currentIndex;
            }
            else
            {
                string[] items = new string[0];
                DragDropList dragDropList = (DragDropList)EclipseToolsManager.RibbonForm.GetControl(EclipseControlID.LayoutSetup_IndexField_DragList);
                dragDropList.SetItems(items);
                dragDropList.SelectedIndex = currentIndex;
            }


            // Try to expand DragDropList size
            UpdateUI_ExpandDragDropListSize();
        }//UpdateUI_IndexFieldDragDropList

        /// <summary>
        /// Sizes the index-field popup to fit its longest label and every row; for example labels
        /// 80 and 120 pixels wide give 124, and an ItemHeight of 16 with 3 fields gives a height of
        /// 16 * 4 + 6 = 70.
        /// </summary>
        private void UpdateUI_ExpandDragDropListSize()
        {
            DiskJob job = JobsManager.CurrentJob;
            if (job != null)
            {
                int fieldCount = job.IndexFields.Length; ///current nunber of item in the DragDropList

                DragDropList dragDropList = (DragDropList)EclipseToolsManager.RibbonForm.GetControl(EclipseControlID.LayoutSetup_IndexField_DragList);

                // The width limit is the primary screen's working area less 10 pixels; the height
                // has no limit.
                int maxWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 10;
                int newControlWidth = 0;

                //determin the max width among string
                for (int i = 0; i < fieldCount; i++)
                {
                    // Label widths are measured with the list box's own font and window handle, so
                    // they match the text as it is drawn.
                    int currentWidth = Utilities.GetStringWidth(dragDropList.imageListBoxControl.Handle, job.IndexFields[i].Label, dragDropList.imageListBoxControl.Font);

                    if (currentWidth > newControlWidth)
                    {
                        newControlWidth = currentWidth;
                    }
                }

                //add padding
                int padding = 4;
                // Four pixels of padding are added after the widest label has been found.
                newControlWidth += padding;


                // Restrict drag droplist size not greater than screen size
                if (newControlWidth > maxWidth)
                {
                    // A label wider than the screen limit is cut to the limit rather than making
                    // the popup wider than the screen.
                    newControlWidth = maxWidth;
                }

                // fieldCount + 1 rows leaves room for one row beyond the fields, and 6 pixels are
                // added for the frame.
                Size newSize = new Size(newControlWidth, dragDropList.imageListBoxControl.ItemHeight * (fieldCount + 1) + 6);

                // The size is applied to the popup container, not to the drag list, so the list
                // fills whatever space the container gives it.
                RibbonForm.GetPopupContainerControlIndexFields().Size = newSize;
            }
        }//UpdateUI_ExpandDragDropListSize


        /// <summary>
        /// The editor's value is the current index field's label, or an empty string when there is
        /// no job or no current field.
        /// </summary>
        private void repositoryItemPopupContainerEditIndexSetupFields_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            e.Value = String.Empty;
            if (JobsManager.CurrentJob != null && JobsManager.CurrentJob.CurrentIndexField != null)
            {
                e.Value = JobsManager.CurrentJob.CurrentIndexField.Label;
            }
        }//repositoryItemPopupContainerEditIndexSetupFields_QueryResultValue

        /// <summary>
        /// The display text follows the same rule as the value, so both show the same label.
        /// </summary>
        private void repositoryItemPopupContainerEditIndexSetupFields_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
        {
            e.DisplayText = String.Empty;
            if (JobsManager.CurrentJob != null && JobsManager.CurrentJob.CurrentIndexField != null)
            {
                e.DisplayText = JobsManager.CurrentJob.CurrentIndexField.Label;
            }
        }//repositoryItemPopupContainerEditIndexSetupFields_QueryDisplayText

        /// <summary>
        /// The dragged field is first made current and then moved, because MoveCurrentIndexFieldTo
        /// acts on whichever field is current; reversing the two calls would move the wrong field.
        /// </summary>
        private void dragDropList_DragItemDropped(object sender, EventArgs e)
        {
            DragDropList dragDropList = (DragDropList)sender;

            JobsManager.SetCurrentIndexFieldPosition(dragDropList.DragIndex);
            JobsManager.MoveCurrentIndexFieldTo(dragDropList.DropIndex);

        }//dragDropList_DragItemDropped

        /// <summary>
        /// On close the editor takes the label of whichever field is now current, which after a
        /// drop is the moved field.
        /// </summary>
        private void repositoryItemPopupContainerEditIndexSetupFields_CloseUp(object sender, CloseUpEventArgs e)
        {
            e.Value = String.Empty;
            if (JobsManager.CurrentJob != null && JobsManager.CurrentJob.CurrentIndexField != null)
            {
                e.Value = JobsManager.CurrentJob.CurrentIndexField.Label;
            }

            // The value is always accepted, including the empty string when there is no job.
            e.AcceptValue = true;
        }//repositoryItemPopupContainerEditIndexSetupFields_CloseUp

        #endregion PopupContainerEdit Callback Functions


        /// <summary>
        /// User-cancel errors and no-more-files errors from any scanner other than FolderScan only
        /// show a balloon tip; no-more-files from FolderScan shows nothing; every other code opens
        /// an error box showing the code and the message.
        /// </summary>
        private void EclipseScanManager_ScanError(object sender, ScanErrorArgs e)
        {
            //In case the KERR code is #312 (user canceled) OR the KERR code is #37 and it's in Folder Scan mode, we will just ignore the
            //message dialog about scan error. Simply show the balloon tooltip message in this case.
            if (e.KerrCode == ScanErrorArgs.KerrNoMoreFiles || e.KerrCode == ScanErrorArgs.KerrUserCanceled)
            {
                // Reached only for those two codes; the condition fails only for no-more-files
                // when the current scanner is named FolderScan.
                if (e.KerrCode != ScanErrorArgs.KerrNoMoreFiles || EclipseScanManager.CurrentScannerName != "FolderScan")
                {
                    EclipseToolsManager.RibbonForm.ShowBalloonEx(e.Message, ToolTipLocation.TopCenter);
                    return;
                }
            }
            else
            {
                // The error box is owned by the main form so it stays in front of the application.
                EclipseMessageBox.ShowMessage(RibbonForm.GetMainForm(), e.KerrCode + " " + e.Message, Resources.ScanningErrorCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }//EclipseScanManager_ScanError

        private void UpdateUI_BlankPageIgnoreHoles()
        {
            // The ribbon check mirrors the stored ignore-holes value, then the item's disabled
            // message is refreshed from the toolkit.
            EclipseRibbonItemID ribbonItemID = EclipseRibbonItemID.VRS_BlankSheet_IgnoreHoles;
            RibbonForm.SetCheck(ribbonItemID, EScanSettingsManager.BlankPageIgnoreHoles.Value);

            CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
        }//UpdateUI_BlankPageIgnoreHoles

        private void UpdateUI_DeleteBlankPage()
        {
            EScanSettingsManager eScanSettingsManager = EScanSettingsManager;
            // The check reflects the stored delete-blank value, while availability comes from the
            // BlankSheet_DeleteBlank controller's Enabled flag.
            EclipseRibbonItemID ribbonItemID = EclipseRibbonItemID.Delete_BlankPage_ScanSettingsOption;

            RibbonForm.SetCheck(ribbonItemID, eScanSettingsManager.DeleteBlankPage.Value);

            Controller controller = eScanSettingsManager.GetController(ScanSettingsID.BlankSheet_DeleteBlank);

            UpdateUI_SetAvailableForRibbonItem(ribbonItemID, controller.Enabled);
        }//UpdateUI_DeleteBlankPage

        // Support UpdateUI_ZonalOCRPageGroup and UpdateUI_IndexFieldsPageGroup
        private void jobsManager_IndexFieldsListChanged(object sender, EventArgs e)
        {
            // A change to the index-field list can arrive off the UI thread; after marshalling,
            // the zonal OCR, validation script and index setup groups and the key-from-image
            // button are all refreshed, since each depends on the field list.
            Form mainForm = RibbonForm.GetMainForm();
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new EventHandler(jobsManager_IndexFieldsListChanged), new object[] { sender, e });
                return;
            }
            UpdateUI_ZonalOCRPageGroup();
            UpdateUI_ValidationScriptPageGroup();
            UpdateUI_IndexSetupPageGroup();
            UpdateUI_KFIButton();
        }//jobsManager_IndexFieldsListChanged

        #endregion Callback Methods
    }
}

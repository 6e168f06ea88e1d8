/*
 * Keeps ribbon controls in step with scanner toolkit settings and reacts to some of their edits.
 * Update methods read a setting's range, value, capability and enabled state, fit slider or
 * spin-edit bounds, push the value, then set visibility, availability and disabled messages.
 * Multifeed event handlers turn detection on after a sensitivity or action edit, and pick a usable
 * action once detection is on. A separate check enables or disables all scan settings from the
 * scan and working mode. The undo hooks restore batch state, ribbon tab and viewer on the main
 * form's thread, and static helpers tell which ribbon item IDs belong to the VRS scan set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.ImagesViewers;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using static Galtarix.Eclipse.Toolkit.ScannerSetting;

using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common;


namespace Galtarix.Eclipse.GeneralUI
{
    public partial class RibbonBarManager : IUndoableManager
    {
        #region Update UI

        #region OCR Specific

        #region Multifeed Sensitivity
        /// <summary>
        /// Fits the multifeed slider to the toolkit range and pushes the current value. It then
        /// sets visibility and availability and finally decides whether the multifeed action bar is
        /// usable. Bounds are written minimum first, so both a rising and a falling range work: a
        /// slider at 10..20 moved to 0..5 gets Minimum 0 and then Maximum 5.
        /// </summary>
        void UpdateUI_MultiFeedSensitivity()
        {
            EclipseRibbonItemID ribItemID = EclipseRibbonItemID.ScanSettings_MultifeedSensitivity;
            RangeSetting multiFeedSensitivity = EScanSettingsManager.MultiFeedSensitivityRange;
            int minVal = multiFeedSensitivity.Range.Min;
            int maxVal = multiFeedSensitivity.Range.Max;
            int curVal = multiFeedSensitivity.Value;

            BarEditItem multiFeedTrackBar = (BarEditItem)RibbonForm.GetRibbonItem(ribItemID);
            RepositoryItemTrackBar trackBar = (RepositoryItemTrackBar)multiFeedTrackBar.Edit;

            // Set the trackbar range
            if (trackBar.Minimum != minVal)
            {
                // Example: the slider is at 0..5 and the new range is 10..20. Maximum 5 is not
                // above 10, so Maximum becomes 11, then Minimum 10, then Maximum 20 in the next
                // block.
                if (trackBar.Maximum <= minVal)
                {
                    trackBar.Maximum = minVal + 1; // Guard against crash on RepositoryItemTrackBar.Minimum set if Max is <= minimum
                }
                trackBar.Minimum = minVal;
            }
            // Runs after the minimum step, so the new maximum is always set against an up-to-date
            // minimum.
            if (trackBar.Maximum != maxVal)
            {
                trackBar.Maximum = maxVal;
            }

            // Assign current value only if it has changed.
            // If trackBar is within something that gets resized constantly
            // then continuously setting the value will cause problems in the UI
            object oldVal = RibbonForm.GetValue(ribItemID);
            // A null means the item holds no value yet. Otherwise the stored object is unboxed as
            // an int to compare with the toolkit value, and a non-int value would throw here.
            if (oldVal == null || (int)oldVal != curVal)
            {
                RibbonForm.SetValue(ribItemID, curVal);
            }

            oldVal = RibbonForm.GetValue(ribItemID);

            // The slider is shown only if the device supports the setting and the range has more
            // than one position. A range like 5..5 hides it even when it is capable.
            RibbonForm.SetVisible(ribItemID, multiFeedSensitivity.Capable && (minVal != maxVal));
            // Availability is set apart from visibility, so a hidden slider can still be marked
            // available or not by the manager's enabled state.
            UpdateUI_SetAvailableForRibbonItem(ribItemID, EScanSettingsManager.Enabled && multiFeedSensitivity.Capable);
            CheckToUpdateDisabledMessageFromToolkit(ribItemID);

            // Action will be available if either buttons are shown regardless of whether the
            // Multifeed control is shown
            bool disableAction = !multiFeedSensitivity.Capable && !RibbonForm.IsVisible(EclipseRibbonItemID.MultifeedActionMenu)
                                                               && !RibbonForm.IsVisible(EclipseRibbonItemID.MultifeedActionButton);
            // Example: the setting is not capable, the action menu is visible and the button is
            // hidden. disableAction is then false, so the bar stays available.
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.MultifeedActionBar, !disableAction);
        }
        /// <summary>
        /// Returns early unless the edit changed a value. Detection is written only when it is
        /// currently off, so an edit with detection already on issues no extra SetValue.
        /// </summary>
        private void MultifeedSensitivity_ActionInvoked(object sender, ChangedEventArgs e)
        {
            if (!e.Changes.ValueChanged)
            {
                return;
            }

            // If we are setting multifeed detect value setting, then the other settings should be enabled and set to default value
            if (RibbonForm.IsRibbonItemShownEditor(EclipseRibbonItemID.ScanSettings_MultifeedSensitivity))
            {
                if (!EScanSettingsManager.MultiFeedDetect.Value)
                {
                    EScanSettingsManager.SetValue(ScanSettingsID.ScanMultiFeedDetect, true);
                }
            }
        }
        #endregion

        #region MultifeedAction
        /// <summary>
        /// The switch depends on ClickedRibbonItemID, not on sender. Edits from any ribbon item
        /// other than the action menu or action button change nothing.
        /// </summary>
        private void MultifeedAction_ActionInvoked(object sender, ChangedEventArgs e)
        {
            if (!e.Changes.ValueChanged)
            {
                return;
            }

            // If we are setting multifeed action setting, then the other settings should be enabled and set to default value
            switch (ClickedRibbonItemID)
            {
                case EclipseRibbonItemID.MultifeedActionMenu:
                case EclipseRibbonItemID.MultifeedActionButton:
                    {
                        if (!EScanSettingsManager.MultiFeedDetect.Value)
                        {
                            EScanSettingsManager.SetValue(ScanSettingsID.ScanMultiFeedDetect, true);
                        }
                    } break;
            }
        }
        #endregion

        #region MultifeedDetect
        /// <summary>
        /// Has no ValueChanged check, so each invocation re-checks the rule. When detection is on,
        /// an action other than continue or stop is replaced, with continue chosen first if the
        /// device accepts it. If neither value is accepted, the action stays unchanged.
        /// </summary>
        private void MultifeedDetect_ActionInvoked(object sender, ChangedEventArgs e)
        {
            // If multifeed detection is enabled, Action must be set
            if (EScanSettingsManager.MultiFeedDetect.Value == true)
            {
                DiscreteSetting<ErrorAction> multiFeedAction = EScanSettingsManager.MultiFeedAction;
                ErrorAction val = EScanSettingsManager.MultiFeedAction.Value;

                // If the existing action is not valid, change it to a valid one
                if (val != ErrorAction.ERROR_ACTION_CONTINUE && val != ErrorAction.ERROR_ACTION_STOP)
                {
                    if (multiFeedAction.ValueCapable(ErrorAction.ERROR_ACTION_CONTINUE))
                    {
                        EScanSettingsManager.SetValue(ScanSettingsID.ScanMultiFeedAction, ErrorAction.ERROR_ACTION_CONTINUE);
                    }
                    else if (multiFeedAction.ValueCapable(ErrorAction.ERROR_ACTION_STOP))
                    {
                        EScanSettingsManager.SetValue(ScanSettingsID.ScanMultiFeedAction, ErrorAction.ERROR_ACTION_STOP);
                    }
                }
            }
        }
        #endregion

        #region KTM 

        /// <summary>
        /// Availability follows the controller's Enabled flag. The disabled message is refreshed
        /// after that, the same order as the other toolkit update methods.
        /// </summary>
        private void UpdateUI_OnToolkitButtonControllerChanged(EclipseRibbonItemID ribbonItemID, Controller controller, ChangedEventArgs e)
        {
            UpdateUI_SetAvailableForRibbonItem(ribbonItemID, controller.Enabled);
            // Set Controller disable message
            CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
        }

        /// <summary>
        /// The check state mirrors the toggle value even when the toggle is disabled, so a greyed
        /// item still shows the current setting.
        /// </summary>
        private void UpdateUI_OnToolkitToggleSettingChanged(EclipseRibbonItemID ribbonItemID, ToggleSetting toggleSetting, ChangedEventArgs e)
        {
            RibbonForm.SetCheck(ribbonItemID, toggleSetting.Value);
            UpdateUI_SetAvailableForRibbonItem(ribbonItemID, toggleSetting.Enabled);
            // Set Toggle disable message
            CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
        }

        /// <summary>
        /// Updates a ribbon item that shows a range setting. An out-of-range value leaves the
        /// control untouched: range 0..100 with value 150 returns before any bounds or value are
        /// written. Slider and spin editors get their bounds fitted. Any other editor type, or an
        /// item that is not an edit item, gets only the value.
        /// </summary>
        private void UpdateUI_OnToolkitRangeSettingChanged(EclipseRibbonItemID ribbonItemID, RangeSetting rangeSetting, ChangedEventArgs e)
        {
            if (rangeSetting.Value < rangeSetting.Range.Min || rangeSetting.Value > rangeSetting.Range.Max)
            {
                return;
            }

            // Update trackbar range
            BarItem barItem = RibbonForm.GetRibbonItem(ribbonItemID);
            // A null item or a non-edit item fails this test, so only the value and availability
            // steps below run for it.
            if (barItem is BarEditItem)
            {
                BarEditItem barEditItem = (BarEditItem)barItem;
                if (barEditItem.Edit is RepositoryItemTrackBar)
                {
                    RepositoryItemTrackBar trackBarForRange = (RepositoryItemTrackBar)barEditItem.Edit;

                    // Same minimum-first order as the multifeed slider. The maximum is raised past
                    // the new minimum only when needed, then written unconditionally below.
                    if (trackBarForRange.Minimum != rangeSetting.Range.Min)
                    {
                        if (trackBarForRange.Maximum <= rangeSetting.Range.Min)
                        {
                            trackBarForRange.Maximum = rangeSetting.Range.Min + 1; // Guard against crash on RepositoryItemTrackBar.Minimum set if Max is <= minimum
                        }
                        trackBarForRange.Minimum = rangeSetting.Range.Min;
                    }
                    // Always reset Max in case the ranges are the same as those set in the design
                    // This is a design time control and the range values could match those set in the designer
                    trackBarForRange.Maximum = rangeSetting.Range.Max;
                }
                else if (barEditItem.Edit is RepositoryItemSpinEdit)
                {
                    RepositoryItemSpinEdit spinEditForRange = (RepositoryItemSpinEdit)barEditItem.Edit;

                    // Mirrors the slider branch for spin editors, using MinValue and MaxValue in
                    // place of Minimum and Maximum.
                    if (spinEditForRange.MinValue != rangeSetting.Range.Min)
                    {
                        if (spinEditForRange.MaxValue <= rangeSetting.Range.Min)
                        {
                            spinEditForRange.MaxValue = rangeSetting.Range.Min + 1; // Guard against crash on RepositoryItemSpinEdit.MinimumValue set if Max is <= minimum
                        }
                        spinEditForRange.MinValue = rangeSetting.Range.Min;
                    }
                    // Always reset Max in case the ranges are the same as those set in the design
                    // This is a design time control and the range values could match those set in the designer
                    spinEditForRange.MaxValue = rangeSetting.Range.Max;
                }
            }
            // Written after the bounds, and the early return has ensured the value lies within
            // Min..Max, so it fits the control's new range.
            RibbonForm.SetValue(ribbonItemID, rangeSetting.Value);

            // The two rotation items ignore the setting's Enabled flag and do not refresh the
            // disabled message. Their availability depends only on whether a job is open.
            if (ribbonItemID == EclipseRibbonItemID.ImageRotationAngle || ribbonItemID == EclipseRibbonItemID.ImageRotationToggleButton)
            {
                // only available while a job is open
                UpdateUI_SetAvailableForRibbonItem(ribbonItemID, (JobsManager.CurrentJob != null));
            }
            else
            {
                UpdateUI_SetAvailableForRibbonItem(ribbonItemID, rangeSetting.Enabled);
                CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
            }
        }
        
        #endregion

        #region ScannerDriverSetup
        /// <summary>
        /// Updates the scanner driver setup item. In the KfiEditBatch working mode the item is
        /// hidden and the method returns, so availability and tooltip keep their last values. In
        /// other modes it is visible only with an open job, and its availability follows the
        /// driver-dialog controller.
        /// </summary>
        private void UpdateUI_ScannerDriverSetup()
        {
            if (ViewersManager.WorkingMode == EclipseWorkingMode.KfiEditBatch)
            {
                RibbonForm.SetVisible(EclipseRibbonItemID.ScanSettings_ScannerDriverSetup, false);
                return;
            }

            RibbonForm.SetVisible(EclipseRibbonItemID.ScanSettings_ScannerDriverSetup, (JobsManager.CurrentJob != null));

            Controller displayDriverDialog = EScanSettingsManager.DisplayDriverDialog;

            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ScanSettings_ScannerDriverSetup, displayDriverDialog.Enabled);

            string contents;
            string tooltipDisabledMessage;

            // The toolkit tooltip is used only when a reserved scanner name is set; otherwise the
            // resource text is shown. Both branches assign contents, which C# requires before it
            // is passed on.
            if (!String.IsNullOrEmpty(EclipseScanManager.ReservedScannerName))
            {
                GetTooltipFromToolkit(EclipseRibbonItemID.ScanSettings_ScannerDriverSetup, out contents, out tooltipDisabledMessage);
            }
            else
            {
                contents = Properties.Resources.RibbonBarManager_ScannerDriverSetupTooltip;
            }

            RibbonForm.SetSupertipContents(EclipseRibbonItemID.ScanSettings_ScannerDriverSetup, contents);

            CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.ScanSettings_ScannerDriverSetup);
        }
        #endregion

        #region BTV Hybrid Tools
        /// <summary>
        /// With no open job, any item is made unavailable. With a job, only dsBlankPage and
        /// DeleteBlankPage go to their own update methods, and every other ID is made unavailable.
        /// </summary>
        private void UpdateUI_ForHybridTools(EclipseRibbonItemID ribbonItemID, bool bJobOpen)
        {
            if (bJobOpen == false)
            {
                UpdateUI_SetAvailableForRibbonItem(ribbonItemID, false);
                return;
            }
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.dsBlankPage:
                    UpdateUI_DocumentSeparationBlankSheet();
                    break;

                case EclipseRibbonItemID.DeleteBlankPage:
                    UpdateUI_DeleteBlankPage();
                    break;

                default:
                    UpdateUI_SetAvailableForRibbonItem(ribbonItemID, false);
                    break;
            }
        }
        #endregion

        #region ScanSettings_ChecktoEnableScanSettings
        /// <summary>
        /// Checks the conditions in priority order, and the first match sets both the flag and the
        /// message. For example, scanning with no job open reports the scanning message, because
        /// scanning is tested first. Releasing mode is the one case that enables the settings while
        /// still passing a message. The fully enabled path passes an empty message.
        /// </summary>
        public void ScanSettings_ChecktoEnableScanSettings()
        {
            bool bEnable = false;
            string sError = string.Empty;

            if (EclipseScanManager.CurrentScanMode != ScanMode.NotScanning)
            {
                sError = Properties.Resources.RibbonBarManager_NotAvailableDuringScanning;
            }
            else if (ViewersManager.WorkingMode == EclipseWorkingMode.ReleasingBatchOnly)
            {
                bEnable = true;
                sError = Properties.Resources.RibbonBarManager_NotAvailableDuringReleasing;
            }
            else if (ViewersManager.WorkingMode == EclipseWorkingMode.KfiEditBatch)
            {
                sError = Properties.Resources.RibbonBarManager_NotAvailableDuringKFI;
            }
            else if (JobsManager.CurrentJob == null)
            {
                sError = Properties.Resources.RibbonBarManager_NoCurrentJob;
            }
            else
            {
                bEnable = true;
            }

            EScanSettingsManager.SetEnable(bEnable, sError);
        }
        #endregion

        /// <summary>
        /// Maps each of four auto-resolve setting IDs to a ribbon check item and returns null for
        /// any other ID. The 'as' casts also yield null if the stored item is not a BarCheckItem,
        /// so callers must handle null.
        /// </summary>
        private BarCheckItem GetAutoResolveUIControl(ScanSettingsID autoResolveType)
        {
            BarCheckItem ribbonItem;

            switch (autoResolveType)
            {
                case ScanSettingsID.ScanAutoResizeHeavyWeightDivert:
                    ribbonItem = this.RibbonForm.GetRibbonItem(EclipseRibbonItemID.PageAnalysisLandscapeRotationStat) as BarCheckItem;
                    break;

                case ScanSettingsID.ScanAutoResizeLightWeightDivert:
                    ribbonItem = this.RibbonForm.GetRibbonItem(EclipseRibbonItemID.PageAnalysisPortraitRotationStat) as BarCheckItem;
                    break;

                case ScanSettingsID.ScanAutoResizeSizeDivert:
                    ribbonItem = this.RibbonForm.GetRibbonItem(EclipseRibbonItemID.PageAnalysisOversizedDetectionStat) as BarCheckItem;
                    break;

                case ScanSettingsID.ScanAutoResizeSplitPhotos:
                    ribbonItem = this.RibbonForm.GetRibbonItem(EclipseRibbonItemID.ImageEnhancementDivertPhotos) as BarCheckItem;
                    break;

                default:
                    ribbonItem = null;
                    break;
            }
            return ribbonItem;
        }

        public void Test()
        {
        }
        /// <summary>
        /// The direct cast throws if the control is of another type. A null result is passed
        /// through unchanged.
        /// </summary>
        public DragDropList Test_GetIndexFieldDragDropList()
        {
            return (DragDropList)EclipseToolsManager.RibbonForm.GetControl(EclipseControlID.LayoutSetup_IndexField_DragList);
        }
        /// <summary>
        /// Walks a menu two levels deep to read an item's Tag. If the first index points to a
        /// submenu, the second index selects within it; if it points to a button, that button's Tag
        /// is used and the second index is ignored. Example: indexes (1, 0) with link 1 a submenu
        /// return the Tag text of that submenu's first link. Any failed type or index check returns
        /// an empty string.
        /// </summary>
        private string Test_GetIDValueOfDynamicBarSubItem(BarItem barItemMenu, int intMenuItemIndex, int intSubMenuItemIndex)
        {
            string tagText = string.Empty;

            if (barItemMenu is BarSubItem)
            {
                BarSubItem oBarSubItemParent = (BarSubItem)barItemMenu;

                // The same as 0 <= index < Count, so an empty menu fails the check for every
                // index.
                if (0 <= intMenuItemIndex && intMenuItemIndex <= oBarSubItemParent.ItemLinks.Count - 1)
                {
                    if (oBarSubItemParent.ItemLinks[intMenuItemIndex].Item is BarSubItem)
                    {
                        BarSubItem oBarSubItemChild = (BarSubItem)oBarSubItemParent.ItemLinks[intMenuItemIndex].Item;

                        if ((0 <= intSubMenuItemIndex && intSubMenuItemIndex <= oBarSubItemChild.ItemLinks.Count - 1) &&
                             oBarSubItemChild.ItemLinks[intSubMenuItemIndex].Item != null)
                        {
                            BarItem oBarItemLevel3 = oBarSubItemChild.ItemLinks[intSubMenuItemIndex].Item;
                            tagText = oBarItemLevel3.Tag.ToString();
                        }
                    }
                    else if (oBarSubItemParent.ItemLinks[intMenuItemIndex].Item is BarButtonItem)
                    {
                        BarItem oBarSubItemLevel2 = oBarSubItemParent.ItemLinks[intMenuItemIndex].Item;
                        tagText = oBarSubItemLevel2.Tag.ToString();
                    }
                }
            }
            return tagText;
        }
        #endregion
        #endregion

        #region IUndoableManager Members

        /// <summary>
        /// Dispatches on the action's runtime type, and action types not listed here are ignored.
        /// State is restored both here and in EndRedo, so both undo and redo put back the saved
        /// batch state and view.
        /// </summary>
        public void StartUndo(CompleteUndoableAction action)
        {
            if (action is VrsCorrectionWrapperSIVUndoData)
            {
                this.UndoRedoForVrsCorrectionWrapperSIVUndoData(action);
            }
            else if (action is VrsCorrectionWrapperBTVUndoData)
            {
                this.UndoRedoForVrsCorrectionWrapperBTVUndoData(action);
            }
        }

        public void EndUndo(UndoableAction action)
        {

        }

        public void StartRedo(UndoableAction action)
        {

        }

        /// <summary>
        /// Uses the same dispatch as StartUndo, so a redo restores through the same two routines.
        /// </summary>
        public void EndRedo(CompleteUndoableAction action)
        {
            if (action is VrsCorrectionWrapperSIVUndoData)
            {
                this.UndoRedoForVrsCorrectionWrapperSIVUndoData(action);
            }
            else if (action is VrsCorrectionWrapperBTVUndoData)
            {
                this.UndoRedoForVrsCorrectionWrapperBTVUndoData(action);
            }
        }

        public void StartCleanup(CompleteUndoableAction action, bool done)
        {

        }

        public void EndCleanup(UndoableAction action, bool done)
        {

        }

        #endregion

        #region IUndoableManager implement function
        /// <summary>
        /// If called off the main form's thread, it re-enters itself through Invoke with the same
        /// action and does nothing else on the calling thread. Invoke blocks until the main thread
        /// finishes. On the main thread it restores batch state first, then the ribbon tab, then
        /// the current viewer.
        /// </summary>
        private void UndoRedoForVrsCorrectionWrapperBTVUndoData(CompleteUndoableAction action)
        {
            if (this.RibbonForm.GetMainForm().InvokeRequired)
            {
                this.RibbonForm.GetMainForm().Invoke(new CompleteUndoableActionCallback(UndoRedoForVrsCorrectionWrapperBTVUndoData), new object[] { action });
            }
            else
            {
                // Checked only on the main thread, after marshaling, so a null action is still
                // marshaled once before being ignored.
                if (action == null)
                {
                    return;
                }

                if (action is VrsCorrectionWrapperBTVUndoData)
                {
                    VrsCorrectionWrapperBTVUndoData undoData = (VrsCorrectionWrapperBTVUndoData)action;

                    this.JobsManager.RestoreBatchState(undoData.BatchState);
                    this.RibbonForm.SetSelectedRibbonTab(undoData.SelectedRibbonTabID);
                    this.ViewersManager.SetCurrentImageViewer(undoData.ViewerMode);
                }
            }
        }

        /// <summary>
        /// Follows the same thread and null handling as the other restore routine. It also fetches
        /// the viewer manager for the saved mode and applies the saved zoom mode, scale and view
        /// point before that viewer becomes current. The final PageUpdated call comes after the
        /// batch state and viewer are restored.
        /// </summary>
        private void UndoRedoForVrsCorrectionWrapperSIVUndoData(CompleteUndoableAction action)
        {
            //if needed invoke main UI
            if (this.RibbonForm.GetMainForm().InvokeRequired)
            {
                this.RibbonForm.GetMainForm().Invoke(new CompleteUndoableActionCallback(UndoRedoForVrsCorrectionWrapperSIVUndoData), new object[] { action });
            }
            else
            {
                if (action == null)
                {
                    return;
                }

                if (action is VrsCorrectionWrapperSIVUndoData)
                {
                    // The type test just above ensures this 'as' conversion never yields null
                    // here.
                    VrsCorrectionWrapperSIVUndoData undoData = action as VrsCorrectionWrapperSIVUndoData;

                    this.JobsManager.RestoreBatchState(undoData.BatchState);
                    this.RibbonForm.SetSelectedRibbonTab(undoData.SelectedRibbonTabID);

                    // A direct cast, so the manager returned for the saved mode must be a
                    // SingleImageViewerManager or this line throws.
                    SingleImageViewerManager sivManager = (SingleImageViewerManager)this.StatusBarManager.GetImageViewersManager(undoData.ViewerMode);

                    sivManager.SetViewPreferences(undoData.SivZoomMode, undoData.SivZoomScale, undoData.SivViewPoint, Point.Empty);
                    this.ViewersManager.SetCurrentImageViewer(undoData.ViewerMode);

                    this.ECorrectionsManager.VrsImageManager.PageUpdated();
                }
            }
        }
        #endregion

        #region Check KFI command is Vrs
        /// <summary>
        /// Combines the scan list below with the corrections check. The scan list is tested first,
        /// and a match there skips the corrections check.
        /// </summary>
        public static bool Vrs_IsVrsRibbonItem(EclipseRibbonItemID ribbonItemID)
        {
            return Vrs_IsVrsScanRibbonItem(ribbonItemID) || Vrs_IsVrsCorrectionsRibbonItem(ribbonItemID);
        }
        #endregion
        /// <summary>
        /// Returns true only for the IDs listed in the cases below, and false for all others. A new
        /// VRS scan setting item is not recognized until its ID is added here. Several settings
        /// appear as both a menu ID and a plain ID, and both forms must be listed.
        /// </summary>
        public static bool Vrs_IsVrsScanRibbonItem(EclipseRibbonItemID ribbonItemID)
        {
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VrsLoadOriginalScanSettings:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_0:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_AUTO:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_90:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_180:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_0:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_AUTO:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_90:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_180:
                case EclipseRibbonItemID.VrsScanSettingsColor:
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPage:
                case EclipseRibbonItemID.VrsScanSettingsSmoothing:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCodabar:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode32:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode128:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode39:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode93:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableEan128:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableEan13:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableEan8:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableExt39:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableExt93:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableI2of5:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableIsbn13:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnableMsi:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeEnablePdf417:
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
                case EclipseRibbonItemID.enableDocSeparation:
                case EclipseRibbonItemID.dsBlankPage:
                case EclipseRibbonItemID.treatAllBlankAsSeparator:
                case EclipseRibbonItemID.VrsScanSettingsEnableUncSharePathSupport:
                case EclipseRibbonItemID.VrsSuppressCredentialDialogUnc:
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageThreshold:
                case EclipseRibbonItemID.VrsScanSettingsFeedeMode:
                case EclipseRibbonItemID.VrsScanSettingsSingleMode:
                case EclipseRibbonItemID.VrsScanSettingsSideSingle:
                case EclipseRibbonItemID.VrsScanSettingsSideDuplex:
                case EclipseRibbonItemID.VrsScanSettingsFastMode:
                case EclipseRibbonItemID.VrsScanSettingsRescanMode:
                case EclipseRibbonItemID.VrsScanSettingsRescanAll:
                case EclipseRibbonItemID.VrsScanSettingsRescanBlankImages:
                case EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModeByValue:
                case EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModebyEditor:
                case EclipseRibbonItemID.VrsScanSettingsReprocessMode:
                case EclipseRibbonItemID.VrsMenuScanSettingsRotateDuplexBackSide:
                case EclipseRibbonItemID.VrsMenuScanSettingsRescanRejected:
                case EclipseRibbonItemID.VrsMenuScanSettingsDocumentSeparationDiscardSeparationBarcode:
                case EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToFront:
                case EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToRear:
                case EclipseRibbonItemID.VrsScanSettingsRotateDuplexBackSide:
                case EclipseRibbonItemID.VrsScanSettingsRescanRejected:
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationDiscardSeparationBarcode:
                case EclipseRibbonItemID.VrsScanSettingsKeepTransformation:
                case EclipseRibbonItemID.VrsScanSettingsBlankPageMinImageSize:
                case EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkPixels:
                case EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkRunLength:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeNumber:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeTimeout:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeMaximumError:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionStart:
                case EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionEnd:
                case EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeNumber:
                case EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeTimeout:
                case EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeMaximumError:
                case EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionStart:
                case EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionEnd:
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeCompareValue:
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeFirstDistance:
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeSecondDistance:
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationSheetFeederStep:
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageMethod:
                case EclipseRibbonItemID.VrsScanSettingsDocSepBlankPageDetection:
                    return true;
            }
            return false;
        }
    }
}

/*
 * Keeps the VRS corrections ribbon controls and the scan settings in step, in both directions. The
 * update methods read values and enabled flags from EScanSettingsManager and set check state,
 * availability and tooltip tails on RibbonForm items. The click and "FromUI" methods read which
 * ribbon items are checked and write the result back through EScanSettingsManager.SetValue.
 * Vrs_ChecktoEnableVrsCorrections decides whether ECorrectionsManager is enabled and supplies a
 * message explaining why not. The paper orientation handler may move the current page in
 * JobsManager before it stores the rotation, so that the current page matches the side being
 * rotated.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using Galtarix.VRS.UI.Common.Tools;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.ImagesViewers;
using DevExpress.Utils;


namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// class to handle operations on the ribbon buttons
    /// </summary>    
    public partial class RibbonBarManager : IUndoableManager
    {
        /// <summary>
        /// All four front rotation items share the RotateFront setting's Enabled flag, and the one
        /// matching its value is checked. If the value matches none of the four cases,
        /// rotateFrontItem stays NONE and NONE is passed to SetCheck and
        /// SetImageAndTextFromRibbonItem.
        /// </summary>
        private void UpdateUI_RotateFront()
        {
            bool enabled = this.EScanSettingsManager.RotateFront.Enabled;
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VRS_ROTATE_FRONT_AUTO, enabled);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VRS_ROTATE_FRONT_0, enabled);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VRS_ROTATE_FRONT_90, enabled);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VRS_ROTATE_FRONT_180, enabled);
            EclipseRibbonItemID rotateFrontItem = EclipseRibbonItemID.NONE;
            switch (this.EScanSettingsManager.RotateFront.Value)
            {
                case Rotation.AUTO:
                    rotateFrontItem = EclipseRibbonItemID.VRS_ROTATE_FRONT_AUTO;
                    break;

                case Rotation.NONE:
                    rotateFrontItem = EclipseRibbonItemID.VRS_ROTATE_FRONT_0;
                    break;

                case Rotation.RIGHT:
                    rotateFrontItem = EclipseRibbonItemID.VRS_ROTATE_FRONT_90;
                    break;

                case Rotation.UPSIDE_DOWN:
                    rotateFrontItem = EclipseRibbonItemID.VRS_ROTATE_FRONT_180;
                    break;
            }
            // Only the matching item is set to checked; this method never unchecks any item.
            this.RibbonForm.SetCheck(rotateFrontItem, true);

            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_FRONT, enabled);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_BACK, enabled);
            // Both paper orientation buttons show the image and text of the front rotation item.
            // The two calls differ only in their final flag.
            this.RibbonForm.SetImageAndTextFromRibbonItem(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_FRONT, rotateFrontItem, true, true);
            this.RibbonForm.SetImageAndTextFromRibbonItem(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_BACK, rotateFrontItem, true, false);
            // Only the back orientation button has its disabled message refreshed here.
            CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_BACK);
        }

        /// <summary>
        /// Update UI of a ribbon item based on a Toolkit discrete setting value.
        /// </summary>
        private void UpdateUI_OnToolkitVrsDiscreteSettingChanged(EclipseRibbonItemID ribbonItemID, Setting setting, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            // Only the smoothing item and the three color mode items are handled; any other ID
            // leaves the ribbon unchanged.
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VrsScanSettingsSmoothing:
                    SmoothingColor smoothingColor = ((DiscreteSetting<SmoothingColor>)setting).Value;
                    // The item is checked only for BROWN; any other smoothing color unchecks it.
                    this.RibbonForm.SetCheck(ribbonItemID, smoothingColor == SmoothingColor.BROWN);
                    CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
                    UpdateUI_SetAvailableForRibbonItem(ribbonItemID, setting.Enabled);
                    return;

                case EclipseRibbonItemID.VRS_COLOR_MODE_COLOR:
                case EclipseRibbonItemID.VRS_COLOR_MODE_GRAY:
                case EclipseRibbonItemID.VRS_COLOR_MODE_BINARY:
                    // The three color items share one ColorMode setting, and wantedColorMode is
                    // the mode each item stands for. For example, for the GRAY item with the
                    // setting at COLOR, the item is unchecked, and its availability and super tip
                    // tail come from ValueEnabled(GRAY) and ValueDisabledMessage(GRAY). This lets
                    // single modes be disabled while the setting as a whole stays enabled.
                    DiscreteSetting<ColorMode> colorSetting = (DiscreteSetting<ColorMode>)setting;
                    ColorMode colorMode = colorSetting.Value;
                    ColorMode wantedColorMode = ColorMode.NONE;
                    switch (ribbonItemID)
                    {
                        case EclipseRibbonItemID.VRS_COLOR_MODE_COLOR:
                            wantedColorMode = ColorMode.COLOR;
                            break;

                        case EclipseRibbonItemID.VRS_COLOR_MODE_GRAY:
                            wantedColorMode = ColorMode.GRAY;
                            break;

                        case EclipseRibbonItemID.VRS_COLOR_MODE_BINARY:
                            wantedColorMode = ColorMode.BINARY;
                            break;
                    }
                    this.RibbonForm.SetCheck(ribbonItemID, colorMode == wantedColorMode);
                    UpdateUI_SetAvailableForRibbonItem(ribbonItemID, colorSetting.ValueEnabled(wantedColorMode));
                    string disabledMessageForWantedColorMode = colorSetting.ValueDisabledMessage(wantedColorMode);
                    this.RibbonForm.SetSuperTipTail(ribbonItemID, disabledMessageForWantedColorMode);
                    return;
            }
        }

        #region Vrs corrections
        /// <summary>
        /// Checks are made in this order: an active scan, then a missing current page, then a view
        /// mode other than VRS_VIEW. Corrections are enabled only when all three pass, and then the
        /// message stays empty.
        /// </summary>
        public void Vrs_ChecktoEnableVrsCorrections()
        {
            bool doEnable = false;
            string disableMessage = string.Empty;
            EclipseWorkingMode ewm = this.ViewersManager.WorkingMode;
            if (this.EclipseScanManager.CurrentScanMode != ScanMode.NONE)
            {
                doEnable = false;
                disableMessage = Resources.RibbonBarManager_NotAvailableDuringScanning;
            }
            else
            {
                doEnable = false;
                if (this.JobsManager.CurrentPage != null)
                {
                    if (this.EclipseToolsManager.VrsViewMode == EclipseVrsViewMode.VRS_VIEW)
                    {
                        doEnable = true;                        
                    }
                    else
                    {
                        // The message names the VRS corrections tab by the text the ribbon
                        // currently shows for it.
                        RibbonPage tab = this.RibbonForm.GetRibbonTab(EclipseRibbonTabID.VrsCorrections);
                        disableMessage = string.Format(Resources.RibbonBarManager_OnlyAvailableInTabFormat, tab.Text);
                    }
                }
                else
                {
                    disableMessage = Resources.RibbonBarManager_NoCurrentImage;
                }

            }

            this.ECorrectionsManager.SetEnable(doEnable, disableMessage);
        }

        private void Vrs_OnPaperOrientationRibbonItemClick(EclipseRibbonItemID ribbonItemID, ItemClickEventArgs e)
        {
            // Front and back items map to the same Rotation values. An ID matched by no case keeps
            // AUTO.
            Rotation rotate = Rotation.AUTO;
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_AUTO:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_AUTO:
                    rotate = Rotation.AUTO;
                    break;

                case EclipseRibbonItemID.VRS_ROTATE_FRONT_0:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_0:
                    rotate = Rotation.NONE;
                    break;

                case EclipseRibbonItemID.VRS_ROTATE_FRONT_90:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_90:
                    rotate = Rotation.RIGHT;
                    break;

                case EclipseRibbonItemID.VRS_ROTATE_FRONT_180:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_180:
                    rotate = Rotation.UPSIDE_DOWN;
                    break;
            }
            // The id is compared below with ROTATE_FRONT and ROTATE_BACK to decide whether to
            // navigate.
            ScanSettingsID id = this.Vrs_GetVrsScanSettingsID(ribbonItemID);
            Page.Type actualPageType;
            // Navigation happens only when there is a current batch and CalcPageSideInfo returns 0
            // for the current page. Otherwise the setting is stored without moving.
            if ((this.JobsManager.CurrentBatch != null) && (this.JobsManager.CurrentBatch.CalcPageSideInfo(this.JobsManager.CurrentBatch.CurrentDocumentNumber, this.JobsManager.CurrentBatch.CurrentPageNumber, out actualPageType) == 0))
            {
                // A front rotation chosen while on a non-front page steps back one page.
                if ((id == ScanSettingsID.ROTATE_FRONT) && (actualPageType != Page.Type.FRONT))
                {
                    this.JobsManager.MoveToPrevPage(false);
                }
                if (id == ScanSettingsID.ROTATE_BACK)
                {
                    // With UseHVRS on, a back rotation never navigates. Instead, the ORIGINAL
                    // viewer's tooltip initial delay is set to 5000 for one time, and a balloon
                    // says that no back side preview is available.
                    if (this.EScanSettingsManager.UseHVRS.Value)
                    {
                        SingleImageViewerManager originalViewerManager = (SingleImageViewerManager)this.StatusBarManager.GetImageViewersManager(EclipseImageViewerID.ORIGINAL);
                        originalViewerManager.SetTooltipInitialDelayOneTime(5000);
                        RibbonForm.ShowBalloon(Resources.RibbonBarManager_NoBackSidePreviewAvailable, ToolTipLocation.BottomCenter, BalloonDisplayLocation, ribbonItemID);
                    }
                    else if (actualPageType == Page.Type.FRONT)
                    {
                        Page.Type nextPageType;
                        // On a front page, the handler moves forward only if the next page number
                        // resolves (a return of 0) and is a BACK page. Otherwise it shows the same
                        // balloon as the HVRS case.
                        if (((this.JobsManager.CurrentBatch.CalcPageSideInfo(this.JobsManager.CurrentBatch.CurrentDocumentNumber, this.JobsManager.CurrentBatch.CurrentPageNumber + 1, out nextPageType) == 0) && (nextPageType == Page.Type.BACK)))
                        {
                            this.JobsManager.MoveToNextPage(false);
                        }
                        else
                        {                      
                            SingleImageViewerManager originalViewerManager = (SingleImageViewerManager)this.StatusBarManager.GetImageViewersManager(EclipseImageViewerID.ORIGINAL);
                            originalViewerManager.SetTooltipInitialDelayOneTime(5000);
                            RibbonForm.ShowBalloon(Resources.RibbonBarManager_NoBackSidePreviewAvailable, ToolTipLocation.BottomCenter, BalloonDisplayLocation, ribbonItemID);
                        }
                    }
                }
            }
            // The rotation is written in every case, whether the page moved, a balloon was shown,
            // or page info was unavailable.
            this.EScanSettingsManager.SetValue(id, rotate, true);

        }


        /// <summary>
        /// Does nothing without a current job. It ORs the flag of every checked item in
        /// BarcodeTypeRibbonItemIDArray, so checking no items yields 0. Unlike the document
        /// separation variant, it writes the value even if it is unchanged.
        /// </summary>
        public void Vrs_SetIndexFieldsBarcodeTypeFromUI()
        {
            DiskJob job = JobsManager.CurrentJob;

            if (job == null)
                return;

            BarcodeTypeFlags barcodeTypeFlags = 0;

            foreach (EclipseRibbonItemID item in BarcodeTypeRibbonItemIDArray)
            {
                if (RibbonForm.IsChecked(item))
                {
                    barcodeTypeFlags |= Vrs_GetBarcodeType(item);
                }
            }

            EScanSettingsManager.SetValue(ScanSettingsID.BARCODE_BARCODE_TYPE_FLAGS, barcodeTypeFlags);
            // Keep VrsImageManager settings in sync
            this.ECorrectionsManager.VrsImageManager.VrsCmdSettings.BarType = (int)barcodeTypeFlags;
        }

        /// <summary>
        /// Builds the flags like the index fields method, but from BarcodeTypeRibbonItemIDArrayDS,
        /// and returns early when there is no current job.
        /// </summary>
        public void Vrs_SetDocumentSeperationBarcodeTypeFromUI()
        {
            DiskJob job = JobsManager.CurrentJob;

            if (job == null)
                return;

            BarcodeTypeFlags barcodeTypeFlags = 0;

            foreach (EclipseRibbonItemID item in BarcodeTypeRibbonItemIDArrayDS)
            {
                if (RibbonForm.IsChecked(item))
                {
                    barcodeTypeFlags |= Vrs_GetBarcodeType(item);
                }
            }

            // The setting is written only when the combined flags differ from the stored value, so
            // re-applying an unchanged selection triggers no SetValue call.
            if (barcodeTypeFlags != EScanSettingsManager.DocumentSeparationBarcodeTypeFlags.Value)
            {
                EScanSettingsManager.SetValue(ScanSettingsID.DOCUMENT_SEPARATION_BARCODE_TYPE_FLAGS, barcodeTypeFlags);                
            }
        }

        /// <summary>
        /// This method has no current job check. The first checked item wins, in the order Single,
        /// SinglePlus, Multiple, so if several are checked, the earlier one takes precedence.
        /// </summary>
        private void Vrs_SetDocumentSeperationPatchcodeTypeFromUI()
        {
            PatchCodeType patchCodeType;

            if (RibbonForm.IsChecked(EclipseRibbonItemID.setDocSepPatchcodeSingle))
            {
                patchCodeType = PatchCodeType.PATCH_T;
            }
            else if (RibbonForm.IsChecked(EclipseRibbonItemID.setDocSepPatchcodeSinglePlus))
            {
                patchCodeType = PatchCodeType.PATCH_E;
            }
            else if (RibbonForm.IsChecked(EclipseRibbonItemID.setDocSepPatchcodeMultiple))
            {
                patchCodeType = PatchCodeType.PATCH_3;
            }
            else
            {
                // When none of the three items is checked, patch code separation is turned off.
                patchCodeType = PatchCodeType.PATCH_OFF;
            }

            EScanSettingsManager.SetValue(ScanSettingsID.DOCUMENT_SEPARATION_PATCH_CODE_TYPE, patchCodeType);
        }

        #endregion
    }
}

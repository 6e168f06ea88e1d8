/*
 * Turns ribbon clicks and editor value changes into scan and corrections setting changes, and
 * pushes toolkit setting changes back into the ribbon's check marks, availability and visibility.
 * On the way in, each handler switches on EclipseRibbonItemID, maps the item to a ScanSettingsID
 * or CorrectionsSettingsID, and writes the ribbon state into EScanSettingsManager or
 * ECorrectionsManager, or hands off to a helper. On the way back,
 * ECorrectionsManager_ControllerChanged and the UpdateUI_ methods read setting values and Enabled
 * flags and set the matching ribbon items. The fields m_bMenuVRSScanSettingsDeleteBlankPopup and
 * m_bDSBlankSheetSettingsPopup are shared state. They decide whether a blank-page change is
 * written directly, or is written together with companion settings and recorded as one undo entry.
 * In the click and value-changed handlers, an item ID without its own case ends in
 * EclipseToolsManager.FeatureNotAvailable.
 */
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using static Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.CommonException;

using System;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;



namespace Galtarix.Eclipse.GeneralUI
{
#pragma warning disable 1591
    public partial class RibbonBarManager : IUndoableManager
    {
        #region get scan settings changes from ribbon ui

        /// <summary>
        /// Handles a click on a scan ribbon item. It either stores what RibbonForm.IsChecked
        /// reports for the item in EScanSettingsManager, or delegates to a helper for orientation,
        /// barcode-type and document-separation items. For example, clicking
        /// VrsScanSettingsFastMode stores its current check state under whatever ID
        /// Vrs_GetVrsScanSettingsID returns for it.
        /// </summary>
        private void Vrs_ScanRibbonItem_Click(
            EclipseRibbonItemID ribbonItemID,
            ItemClickEventArgs e)
        {
            // Declared once for the whole switch because several sections assign it; every section
            // that reads it assigns it first through Vrs_GetVrsScanSettingsID.
            ScanSettingsID scanSettingsId;
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VrsLoadOriginalScanSettings:
                    EScanSettingsManager.LoadOriginalScanSettings(true);
                    break;
                // All eight front and back rotation items share one handler, which also receives
                // the click arguments.
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_0:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_AUTO:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_90:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_180:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_0:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_AUTO:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_90:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_180:
                    Vrs_OnPaperOrientationRibbonItemClick(ribbonItemID, e);
                    break;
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

                    // These toggles map one item to one scan setting: the check state is stored as
                    // a bool with true as the third argument, unlike the grouped delete-blank path
                    // below, which passes false.
                    bool bSelected = RibbonForm.IsChecked(ribbonItemID);
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);
                    EScanSettingsManager.SetValue(scanSettingsId, bSelected, true);
                    break;
                case EclipseRibbonItemID.VrsScanSettingsColor:
                    bool bValueColor = RibbonForm.IsChecked(ribbonItemID);
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);
                    EScanSettingsManager.SetValue(scanSettingsId, bValueColor, true);
                    // The setting is already stored before this test, so the balloon only informs
                    // and does not undo the change; it appears only when the item is checked and
                    // the raw image color mode is BlackAndWhite.
                    if (bValueColor)
                    {
                        if (EScanSettingsManager.ERawImageColorMode.Value == ColorMode.BlackAndWhite)
                        {
                            // The message is a resource format filled with one argument, the
                            // display name of the EDetectColor setting.
                            string message = String.Format(Properties.Resources.RibbonBarManager_DetectColorInformationBalloonMessageFormat,
                                                           EScanSettingsManager.GetSettingsName(ScanSettingsID.EDetectColor));

                            EclipseToolsManager.RibbonForm.ShowBalloonEx(
                                message,
                                ToolTipLocation.TopCenter,
                                Galtarix.VRS.UI.Common.Tools.PlaceID.MainForm_1);
                        }
                    }
                    break;
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPage:

                    bool deleteBlankPage = RibbonForm.IsChecked(ribbonItemID);
                    // The stored value is read before any write, so wasDeleteBlankPage is the delete-blank state as
                    // it was before this click. The popup path with an undo entry is taken only
                    // when that earlier state was off; every other case goes through the plain
                    // assignment below.
                    bool wasDeleteBlankPage = EScanSettingsManager.DeleteBlankPage.Value;

                    if ((m_bMenuVRSScanSettingsDeleteBlankPopup) && (!wasDeleteBlankPage))
                    {
                        // The category is snapshotted before and after the two writes, so the undo
                        // entry added below spans both of them; the writes must stay between the
                        // two GetControllerStates calls or the after-state will not contain them.
                        ControllerStates<ScanSettingsID> transactionBeforeToolkitUpdate =
                            EScanSettingsManager.GetControllerStates(ScanSettingsCategoryID.CategoryDeleteBlankPage);

                        // first assign a new value and afterwards a new setting source to the setting with Value-Flag = false
                        EScanSettingsManager.SetValue(ScanSettingsID.EDeleteBlankPage, deleteBlankPage, false);
                        // The grouped path also sets
                        // ECheckOscDetectionModeCategoryConfigurationDontAsk to true, so this
                        // companion setting is captured in the same before/after pair.
                        EScanSettingsManager.SetValue(ScanSettingsID.ECheckOscDetectionModeCategoryConfigurationDontAsk, true, false);

                        ControllerStates<ScanSettingsID> transactionAfterToolkitUpdate =
                            EScanSettingsManager.GetControllerStates(ScanSettingsCategoryID.CategoryDeleteBlankPage);

                        // One undo entry is added for both writes, described by the delete-blank
                        // setting and its new value.
                        EScanSettingsManager.AddToUndoList(
                            transactionBeforeToolkitUpdate,
                            transactionAfterToolkitUpdate,
                            EScanSettingsManager.CreateUndoDescription(ScanSettingsID.EDeleteBlankPage, deleteBlankPage));
                    }
                    else // every other change of setting will be assigned
                    {
                        // This path passes true as the third argument and builds no snapshot or
                        // undo entry in this method.
                        EScanSettingsManager.SetValue(ScanSettingsID.EDeleteBlankPage, deleteBlankPage, true);
                    }
                    break;
                // Smoothing is stored as a SmoothingColor enum rather than a bool: checked gives
                // Active, unchecked gives InActive.
                case EclipseRibbonItemID.VrsScanSettingsSmoothing:
                {
                    SmoothingColor newValue;

                    if (RibbonForm.IsChecked(ribbonItemID))
                    {
                        newValue = SmoothingColor.Active;
                    }
                    else
                    {
                        newValue = SmoothingColor.InActive;
                    }
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);
                    EScanSettingsManager.SetValue(scanSettingsId, newValue, true);
                    break;
                }
                // Each of these fourteen index-field barcode toggles triggers the same refresh;
                // the clicked ID is not passed on, so the helper works out the whole barcode
                // selection from the ribbon state.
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
                {
                    // update barcode type in settings from ribbon ui
                    Vrs_SetIndexFieldsBarcodeTypeFromUI();

                    break;
                }
                // For document-separation barcode types, the stored barcode type is refreshed from
                // the ribbon first, and the shared document-separation handling then runs with the
                // clicked ID, after that type has been stored.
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
                {
                    // update document separation barcode type in settings from ribbon ui
                    Vrs_SetDocumentSeperationBarcodeTypeFromUI();
                    DocumentSeparationItem_Click(ribbonItemID);

                    break;
                }

                // These three document-separation items skip the barcode-type refresh and go
                // straight to the shared handler.
                case EclipseRibbonItemID.enableDocSeparation:
                case EclipseRibbonItemID.dsBlankPage:
                case EclipseRibbonItemID.treatAllBlankAsSeparator:
                {
                    DocumentSeparationItem_Click(ribbonItemID);

                    break;
                }
                case EclipseRibbonItemID.VrsScanSettingsEnableUncSharePathSupport:
                {
                    // The two UNC items call SetValue with two arguments only, unlike the toggles
                    // above, and read the check state through their fixed IDs, which equal the
                    // clicked ID in these sections.
                    EScanSettingsManager.SetValue(ScanSettingsID.EEnableUncShareWithSeparateAuthentication,
                                                  RibbonForm.IsChecked(EclipseRibbonItemID.VrsScanSettingsEnableUncSharePathSupport));

                    break;
                }
                case EclipseRibbonItemID.VrsSuppressCredentialDialogUnc:
                {
                    EScanSettingsManager.SetValue(ScanSettingsID.ESuppressCredentialDialogUnc,
                                                  RibbonForm.IsChecked(EclipseRibbonItemID.VrsSuppressCredentialDialogUnc));

                    break;
                }
                // A scan item ID without a case here produces the feature-not-available notice
                // instead of being silently ignored.
                default:
                    EclipseToolsManager.FeatureNotAvailable();
                    break;
            }
        }

        #endregion

        #region get corrections settings changes from ribbon ui

        /// <summary>
        /// Handles clicks on corrections ribbon items by storing their state in
        /// ECorrectionsManager, pushing a controller for the mapped setting, or rotating or
        /// flipping the current page.
        /// </summary>
        private void Vrs_CorrectionsRibbonItem_Clicked(EclipseRibbonItemID ribbonItemID, ItemClickEventArgs e)
        {
            CorrectionsSettingsID vrsCorrectionsSettingsId;
            // bValue starts as false, but only the cut-margin and pad-margin sections read it, and
            // both overwrite it first.
            bool bValue = false;

            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VrsCorrectionsDeskew:
                case EclipseRibbonItemID.VrsCorrectionsDespeckle:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalTop:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalBottom:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalLeft:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalRight:
                case EclipseRibbonItemID.VrsCorrectionsBlackHolePunchRemoval:
                case EclipseRibbonItemID.VrsCorrectionsDropoutColor:
                case EclipseRibbonItemID.VrsCorrectionsAutoOrientation:
                case EclipseRibbonItemID.VrsCorrectionsFixedTransformation:
                case EclipseRibbonItemID.VrsCorrectionsReverseTransformation:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemoval:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleThreshold:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScale:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleRange:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleDynamicThreshold:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleAdaptiveBinarization:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleCustomLookupTable:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteDynamicDithering:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteDynamicDitheringGrey:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteOtsuAutomaticThreshold:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteOtsuAutomaticThresholdGrey:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteOrdinaryDithering:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteOrdinaryDitheringGrey:
                case EclipseRibbonItemID.ConvertBW:
                case EclipseRibbonItemID.CorrectionsRemovePunchesShrink:
                case EclipseRibbonItemID.Whiteframecorrection:
                case EclipseRibbonItemID.CorrectionsDeNoise:
                case EclipseRibbonItemID.CorrectionsScanlineSpotNoiseRemoval:
                case EclipseRibbonItemID.CorrectionsScanlineSpotNoiseRemovalGrey:
                case EclipseRibbonItemID.CorrectionsDfp:
                case EclipseRibbonItemID.CorrectionsDfpGrey:
                case EclipseRibbonItemID.CorrectionsDeNoiseRemoveLines:
                case EclipseRibbonItemID.CorrectionsDeNoiseRemoveSpots:
                case EclipseRibbonItemID.CorrectionsDeNoiseRemoveShapes:
                case EclipseRibbonItemID.ShadowRemoval:
                case EclipseRibbonItemID.Stretchdistortioncorrection:
                case EclipseRibbonItemID.CorrectionsBorderRemovalFindWhiteBorders:
                case EclipseRibbonItemID.CorrectionsBorderRemovalFindBlackBorders:
                {
                    // Each of these corrections toggles maps through
                    // Vrs_GetVrsCorrectionsSettingsType to one CorrectionsSettingsID and stores
                    // its check state as a bool with true as the third argument.
                    bool correctionSettingChecked = RibbonForm.IsChecked(ribbonItemID);
                    vrsCorrectionsSettingsId = Vrs_GetVrsCorrectionsSettingsType(ribbonItemID);
                    ECorrectionsManager.SetValue(vrsCorrectionsSettingsId, correctionSettingChecked, true);

                    break;
                }

                case EclipseRibbonItemID.VrsCorrectionsDeskewSettings:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalSettings:
                case EclipseRibbonItemID.VrsCorrectionsHolePunchRemovalSettings:
                case EclipseRibbonItemID.VrsCorrectionsRgbDropoutSettings:
                case EclipseRibbonItemID.VrsCorrectionsAutoOrientationSettings:
                {
                    // The settings items change no value here; they pass the mapped ID to
                    // PushController with true.
                    ECorrectionsManager.PushController(
                        Vrs_GetVrsCorrectionsSettingsType(ribbonItemID),
                        true);

                    break;
                }

                case EclipseRibbonItemID.VrsCorrectionsColorWhite:
                case EclipseRibbonItemID.VrsCorrectionsColorBlack:
                case EclipseRibbonItemID.VrsCorrectionsColorDetectionRemoval:
                {
                    ColorMode newValue;
                    // The color value comes from the group's check states in a fixed priority, not
                    // from which item was clicked: White first, then DetectionRemoval as
                    // Unspecified, then Black, and BlackAndWhite when none is checked. For
                    // example, clicking Black while White still reports checked stores White. The
                    // target setting ID is still mapped from the clicked item.
                    if (RibbonForm.IsChecked(EclipseRibbonItemID.VrsCorrectionsColorWhite))
                    {
                        newValue = ColorMode.White;
                    }
                    else if (RibbonForm.IsChecked(EclipseRibbonItemID.VrsCorrectionsColorDetectionRemoval))
                    {
                        newValue = ColorMode.Unspecified;
                    }
                    else if (RibbonForm.IsChecked(EclipseRibbonItemID.VrsCorrectionsColorBlack))
                    {
                        newValue = ColorMode.Black;
                    }
                    else
                    {
                        newValue = ColorMode.BlackAndWhite;
                    }

                    // update corrections settings type from ribbon ui
                    vrsCorrectionsSettingsId = Vrs_GetVrsCorrectionsSettingsType(ribbonItemID);
                    ECorrectionsManager.SetValue(vrsCorrectionsSettingsId, newValue, true);

                    break;
                }
                
                case EclipseRibbonItemID.VrsCorrectionsColorSmoothing:
                {
                    // Same Active/InActive mapping as scan smoothing, but written to the
                    // corrections manager.
                    SmoothingColor newValue;

                    if (RibbonForm.IsChecked(ribbonItemID))
                    {
                        newValue = SmoothingColor.Active;
                    }
                    else
                    {
                        newValue = SmoothingColor.InActive;
                    }

                    vrsCorrectionsSettingsId = Vrs_GetVrsCorrectionsSettingsType(ribbonItemID);
                    ECorrectionsManager.SetValue(vrsCorrectionsSettingsId, newValue, true);
                    break; 
                }

                case EclipseRibbonItemID.VrsCorrectionsSetUnSetTransformation:
                {
                    // Set/unset transformation uses a fixed settings ID instead of the mapping
                    // helper.
                    ECorrectionsManager.PushController(
                        CorrectionsSettingsID.ESetUnSetTransformation,
                        true);

                    break;
                }
                case EclipseRibbonItemID.VrsCorrectionsCutMargin:
                {
                    // Cut margin and pad margin use fixed setting IDs and store the check state of
                    // their own item with true as the third argument.
                    bValue = RibbonForm.IsChecked(EclipseRibbonItemID.VrsCorrectionsCutMargin);
                    ECorrectionsManager.SetValue(CorrectionsSettingsID.ECutMargin, bValue, true);
                    break;
                }
                case EclipseRibbonItemID.VrsCorrectionsPadMargin:
                {
                    bValue = RibbonForm.IsChecked(EclipseRibbonItemID.VrsCorrectionsPadMargin);
                    ECorrectionsManager.SetValue(CorrectionsSettingsID.EPadMargin, bValue, true);
                    break;
                }
                case EclipseRibbonItemID.Rotate90:
                case EclipseRibbonItemID.Rotate180:
                case EclipseRibbonItemID.Rotate270:
                case EclipseRibbonItemID.FlipRotatedPageHorizontal:
                    // Rotation and flip items act on the current page through
                    // Vrs_RotateFlipCurrentPage and store no setting here.
                    Vrs_RotateFlipCurrentPage(ribbonItemID);
                    break;

                default:
                    EclipseToolsManager.FeatureNotAvailable();
                    break;
            }
        }

        #endregion

        #region value changed in range editor or combo edit of scan ribbon items

        /// <summary>
        /// Converts the boxed EditValue of a scan ribbon editor to the type each setting expects
        /// and stores it. Most sections pass, as the third argument, whether RibbonForm reports the
        /// item as shown in an editor.
        /// </summary>
        private void Vrs_ScanRibbonItem_ValueChanged(EclipseRibbonItemID ribbonItemID, BarEditItem barEditItem)
        {
            // Bool sections unbox EditValue directly, so it must hold a bool: null throws
            // NullReferenceException and any other type throws InvalidCastException. Int sections
            // use Convert.ToInt32, which turns null into 0 and rounds a double such as 2.5 to 2.
            object newValue = barEditItem.EditValue;
            ScanSettingsID scanSettingsId;

            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VrsScanSettingsRotateDuplexBackSide:
                case EclipseRibbonItemID.VrsScanSettingsRescanRejected:
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationDiscardSeparationBarcode:
                case EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModebyEditor:
                    bool bNewValue = (bool)newValue;
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);
                    // Because the third argument follows IsRibbonItemShownEditor, the same setting
                    // can be written with true or with false depending on where the item is shown.
                    EScanSettingsManager.SetValue(scanSettingsId, bNewValue, RibbonForm.IsRibbonItemShownEditor(ribbonItemID));
                    break;
                case EclipseRibbonItemID.VrsScanSettingsKeepTransformation:
                    bool keepTransformation = (bool)newValue;
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);
                    // Keep-transformation passes false no matter where the editor is shown.
                    EScanSettingsManager.SetValue(scanSettingsId, keepTransformation, false);
                    break;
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
                    // Numeric blank-page, barcode and patch-code values share one path: convert,
                    // map the ID, and store with the editor-shown flag.
                    int nNewValue = Convert.ToInt32(newValue);
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);
                    EScanSettingsManager.SetValue(scanSettingsId, nNewValue, RibbonForm.IsRibbonItemShownEditor(ribbonItemID));
                    break;
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageThreshold:
                    int threshold = Convert.ToInt32(newValue);
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);
                    // The delete-blank threshold, like keep-transformation, is written with false.
                    EScanSettingsManager.SetValue(scanSettingsId, threshold, false);
                    break;
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageMethod:
                case EclipseRibbonItemID.VrsScanSettingsDocSepBlankPageDetection:
                    // For the two blank-page method items, the new value is compared with the
                    // stored one. If they are equal the handler returns, so choosing the current
                    // method again writes nothing and adds no undo entry.
                    int newMethod = Convert.ToInt32(newValue);
                    scanSettingsId = Vrs_GetVrsScanSettingsID(ribbonItemID);

                    // GetValue returns an object that is unboxed to Int32 here, so the value
                    // stored for these IDs must be a boxed int.
                    int currentMethod = (Int32)EScanSettingsManager.GetValue(scanSettingsId);

                    if (newMethod == currentMethod)
                    {
                        return;
                    }

                    // The document-separation popup flag is tested first, so it wins when both
                    // popup flags are set. In this branch the method is stored, document
                    // separation is set to OFF, and ECheckDocumentSeparationSettings is set to
                    // true; the last two calls use the two-argument SetValue, and no undo entry is
                    // built here.
                    if (m_bDSBlankSheetSettingsPopup)
                    {
                        EScanSettingsManager.SetValue(scanSettingsId, newMethod, RibbonForm.IsRibbonItemShownEditor(ribbonItemID));

                        EScanSettingsManager.SetValue(
                            ScanSettingsID.EDocumentSeparation,
                            DocumentSeparationMode.OFF);

                        EScanSettingsManager.SetValue(
                            ScanSettingsID.ECheckDocumentSeparationSettings,
                            true);
                    }
                    else if (m_bMenuVRSScanSettingsDeleteBlankPopup)
                    {
                        // Mirrors the grouped delete-blank click path. The method and
                        // ECheckOscDetectionModeCategoryConfigurationDontAsk are written with
                        // false between two category snapshots, and one undo entry is described by
                        // the method setting and its new value.
                        ControllerStates<ScanSettingsID> transactionBeforeToolkitUpdate =
                            EScanSettingsManager.GetControllerStates(ScanSettingsCategoryID.CategoryDeleteBlankPage);

                        EScanSettingsManager.SetValue(scanSettingsId, newMethod, false);
                        EScanSettingsManager.SetValue(ScanSettingsID.ECheckOscDetectionModeCategoryConfigurationDontAsk, true, false);

                        ControllerStates<ScanSettingsID> transactionAfterToolkitUpdate =
                            EScanSettingsManager.GetControllerStates(ScanSettingsCategoryID.CategoryDeleteBlankPage);

                        EScanSettingsManager.AddToUndoList(
                            transactionBeforeToolkitUpdate,
                            transactionAfterToolkitUpdate,
                            EScanSettingsManager.CreateUndoDescription(scanSettingsId, newMethod));
                    }
                    // If neither popup flag is set, control reaches this break without storing the
                    // new method.
                    break;
                default:
                    EclipseToolsManager.FeatureNotAvailable();
                    break;
            }
        }

        /// <summary>
        /// Converts corrections editor values and stores them under the mapped ID, passing the
        /// editor-shown flag as the third argument. The two transformation flags are unboxed as
        /// bool; deskew, despeckle and compression values go through Convert.ToInt32.
        /// </summary>
        private void Vrs_CorrectionsRibbonItem_ValueChanged(EclipseRibbonItemID ribbonItemID, BarEditItem barEditItem)
        {
            object newValue = barEditItem.EditValue;
            CorrectionsSettingsID vrsCorrectionsSettingsId;

            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VrsCorrectionsReverseTransformation:
                case EclipseRibbonItemID.VrsCorrectionsFixedTransformation:
                    bool bNewValue = (bool)newValue;
                    vrsCorrectionsSettingsId = Vrs_GetVrsCorrectionsSettingsType(ribbonItemID);
                    ECorrectionsManager.SetValue(vrsCorrectionsSettingsId, bNewValue, RibbonForm.IsRibbonItemShownEditor(ribbonItemID));
                    break;
                case EclipseRibbonItemID.VrsCorrectionsDeskewMode:
                case EclipseRibbonItemID.VrsCorrectionsDeskewDirection:
                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginTop:
                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginRight:
                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginBottom:
                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginLeft:
                case EclipseRibbonItemID.VrsCorrectionsDeskewBlackLevel:
                case EclipseRibbonItemID.VrsCorrectionsDeskewRange:
                case EclipseRibbonItemID.VrsCorrectionsDespeckleMode:
                case EclipseRibbonItemID.VrsCorrectionsDespeckleMinSize:
                case EclipseRibbonItemID.VrsCorrectionsDespeckleMaxSize:
                case EclipseRibbonItemID.VrsCorrectionsDeskewRejectAngle:
                case EclipseRibbonItemID.VrsCorrectionsCompressionHeight:
                    // As in the scan handler, a null EditValue becomes 0 here rather than
                    // throwing.
                    int nNewValue = Convert.ToInt32(newValue);
                    vrsCorrectionsSettingsId = Vrs_GetVrsCorrectionsSettingsType(ribbonItemID);
                    ECorrectionsManager.SetValue(vrsCorrectionsSettingsId, nNewValue, RibbonForm.IsRibbonItemShownEditor(ribbonItemID));
                    break;
                default:
                    EclipseToolsManager.FeatureNotAvailable();
                    break;
            }
        }

        #endregion

        #region value of corrections or scan settings changed in toolkit

        /// <summary>
        /// Handles the reverse direction: when the toolkit changes a corrections controller, every
        /// ribbon item linked to its settings type is refreshed by a routine chosen from the
        /// controller type.
        /// </summary>
        private void ECorrectionsManager_ControllerChanged(object sender, ChangedEventArgs e)
        {
            // get corrections setting type
            var settingsType = ((EclipseController<CorrectionsSettingsID>) e.Control).SettingsType;
            // e.Control must be an EclipseController<CorrectionsSettingsID>, or the cast above
            // throws InvalidCastException. Its SettingsType drives both the controller-type lookup
            // and the list of ribbon IDs to refresh.
            var controllerType = ECorrectionsManager.GetControllerType(settingsType);
            var eclipseRibbonItemIdList = Vrs_GetVrsCorrectionsSettingsRibbonItemIdList(settingsType);

            // Below, this controller is cast to the class its controller type implies
            // (ToggleSetting, RangeSetting or Setting). If GetControllerType disagrees with the
            // actual object, that cast throws.
            Controller controller = e.Controller;

            // "detect color" is the only corrections setting with BRG or color value
            if (settingsType == CorrectionsSettingsID.EColorLevelCount)
            {
                // BRG or color detection ribbon item changed
                foreach (var id in eclipseRibbonItemIdList)
                {
                    // color detection ribbon items
                    UpdateUI_OnToolkitToggleSettingChanged(id, (ToggleSetting) controller, e);
                }

                // buttons in colorimagedetection setting bar
                bool isSettingAvailable = ((Setting<bool>) controller).Value && controller.Enabled;
                // The train button is available only when the detect-color value is true and its
                // controller is enabled; a value of true with a disabled controller gives false.
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VrsCorrectionsSettingBarTrainCCD, isSettingAvailable);
            }
            else
            {
                // action for disaplying corrections and performance settings in ribbon UI
                switch (controllerType)
                {
                    // Button controllers are passed uncast; the toggle, range and discrete
                    // branches cast to their matching setting classes.
                    case ToolkitControllerType.ButtonController:
                    {
                        foreach (var id in eclipseRibbonItemIdList) // do, for every corrections ribbon item type
                        {
                            // corrections button ribbon items
                            UpdateUI_OnToolkitButtonControllerChanged(id, controller, e);
                        }

                        break;
                    }

                    case ToolkitControllerType.ToggleController:
                    {
                        foreach (var id in eclipseRibbonItemIdList)
                        {
                            // corrections ribbon items
                            UpdateUI_OnToolkitToggleSettingChanged(id, (ToggleSetting) controller, e);
                        }

                        break;
                    }

                    case ToolkitControllerType.RangeController:
                    {
                        foreach (var id in eclipseRibbonItemIdList)
                        {
                            // corrections ribbon items
                            UpdateUI_OnToolkitRangeSettingChanged(id, (RangeSetting) controller, e);
                        }

                        break;
                    }

                    // Discrete controllers are passed as a plain Setting. A controller type other
                    // than these four cases leaves the switch with no ribbon update.
                    case ToolkitControllerType.DiscreteController:
                    {
                        foreach (var id in eclipseRibbonItemIdList)
                        {
                            // corrections ribbon items
                            UpdateUI_OnToolkitVrsDiscreteSettingChanged(id, (Setting) controller, e);
                        }
                        break;
                    }
                }
            }
        }

        #endregion

        #region toolkit vrs detect color setting changed

        /// <summary>
        /// Refreshes the scan color-detection item from EScanSettingsManager.EColorDetect. Its
        /// value sets the check mark and its Enabled flag sets availability. The popup menu's
        /// disabled message is re-checked last, after availability is set.
        /// </summary>
        private void UpdateUI_DetectColor()
        {
            RibbonForm.SetCheck(
                EclipseRibbonItemID.VrsScanSettingsColor,
                EScanSettingsManager.EColorDetect.Value);

            // update availability of color detection
            UpdateUI_SetAvailableForRibbonItem(
                EclipseRibbonItemID.VrsScanSettingsColor,
                EScanSettingsManager.EColorDetect.Enabled);

            // update information in pop-up form menu bar
            CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.VrsScanSettingsColor);
        }

        #endregion

        #region toolkit vrs rotate back setting changed

        /// <summary>
        /// Refreshes the back-side rotation items from the RotateBack and Sides settings. The four
        /// buttons are available only when RotateBack is enabled and Sides is Duplex, so on a
        /// simplex device they are unavailable even when RotateBack itself is enabled.
        /// </summary>
        private void UpdateUI_RotateBack()
        {
            // get availabilty of rotate back in enterprise studio or other scanner devices.
            bool isRotateBackAvailable =  EScanSettingsManager.RotateBack.Enabled;

            // check has scanner duplex setting
            bool isDuplex = EScanSettingsManager.Sides.Value == Sides.Duplex;

            // update availability of backside rotate buttons
            UpdateUI_SetAvailableForRibbonItem(
                EclipseRibbonItemID.VRS_ROTATE_BACK_0, isRotateBackAvailable & isDuplex);
            UpdateUI_SetAvailableForRibbonItem(
                EclipseRibbonItemID.VRS_ROTATE_BACK_AUTO, isRotateBackAvailable & isDuplex);
            UpdateUI_SetAvailableForRibbonItem(
                EclipseRibbonItemID.VRS_ROTATE_BACK_90, isRotateBackAvailable & isDuplex);
            UpdateUI_SetAvailableForRibbonItem(
                EclipseRibbonItemID.VRS_ROTATE_BACK_180, isRotateBackAvailable & isDuplex);

            // update visibility of rotate backside in ui
            RibbonForm.SetVisible(EclipseRibbonItemID.VRS_ROTATE_BACK_0, isDuplex);
            // Visibility depends only on duplex. On a duplex device with RotateBack disabled, the
            // buttons are therefore visible but unavailable.
            RibbonForm.SetVisible(EclipseRibbonItemID.VRS_ROTATE_BACK_AUTO, isDuplex);
            RibbonForm.SetVisible(EclipseRibbonItemID.VRS_ROTATE_BACK_90, isDuplex);
            RibbonForm.SetVisible(EclipseRibbonItemID.VRS_ROTATE_BACK_180, isDuplex);

            // update visibility of rotate backside in configurator combobox
            RibbonForm.SetVisible(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_BACK, isDuplex);
            // The to-do item uses the inverse condition, so exactly one of it and the back
            // orientation combobox is made visible.
            RibbonForm.SetVisible(
                EclipseRibbonItemID.VrsToDoListScanSideRotateBackDisabled, !isDuplex);

            // set rotate back to default
            EclipseRibbonItemID eclipseRibbonItemId = EclipseRibbonItemID.NotEclipseRibbonItemID;
            // Maps the stored rotation to one back item: None to 0, Counterclockwise to AUTO,
            // Clockwise to 90, Flip to 180. Any other value leaves NotEclipseRibbonItemID, which
            // is then passed unchanged to SetCheck and to the combobox update.
            switch (EScanSettingsManager.RotateBack.Value)
            {
                case Rotation.None:
                    eclipseRibbonItemId = EclipseRibbonItemID.VRS_ROTATE_BACK_0;
                    break;
                case Rotation.Counterclockwise:
                    eclipseRibbonItemId = EclipseRibbonItemID.VRS_ROTATE_BACK_AUTO;
                    break;
                case Rotation.Clockwise:
                    eclipseRibbonItemId = EclipseRibbonItemID.VRS_ROTATE_BACK_90;
                    break;
                case Rotation.Flip:
                    eclipseRibbonItemId = EclipseRibbonItemID.VRS_ROTATE_BACK_180;
                    break;
                default:
                    break;
            }

            // Only the mapped item is checked here. For example, RotateBack Clockwise checks
            // VRS_ROTATE_BACK_90, and its image and text are then copied to the back orientation
            // combobox.
            RibbonForm.SetCheck(eclipseRibbonItemId, true);
            // The combobox's availability uses only RotateBack's Enabled flag, not the duplex
            // test; in simplex mode the SetVisible call above hides it anyway.
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_BACK, isRotateBackAvailable);

            // update configurator combobox item
            RibbonForm.SetImageAndTextFromRibbonItem(
                EclipseRibbonItemID.VRS_PAPER_ORIENTATION_BACK, eclipseRibbonItemId, true, false);

            // update information in pop-up form menu bar
            CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.VRS_PAPER_ORIENTATION_BACK);
        }

        #endregion
    }
}
#pragma warning restore 1591

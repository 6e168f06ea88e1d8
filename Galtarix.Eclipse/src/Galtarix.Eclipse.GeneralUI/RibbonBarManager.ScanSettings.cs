/*
 * Turns the scan-setting ribbon commands into writes on EScanSettingsManager, and turns that
 * manager's ControllerChanged notifications back into ribbon refreshes. Clicks and edit-value
 * changes go in through the two ribbon handlers. These pick the ScanSettingsID and the value to
 * store, often by reading the ribbon's current checked state instead of relying only on which item
 * was clicked. When a setting changes, EScanSettingsManager_ControllerChanged maps the changed
 * setting either to a dedicated UpdateUI_ method or to a generic refresh chosen by the
 * controller's type. After some writes, the click handler also shows a warning or information
 * balloon, based on the output color mode and the color dropout settings read back from the
 * manager.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraBars;
    using Galtarix.VRS.UI.Common.Tools;

    using Galtarix.Eclipse.Tools;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.EclipseScanManagement;

    public partial class RibbonBarManager : IUndoableManager
    {
        /// <summary>
        /// Dispatches one ribbon click by item ID. IDs not named in the switch fall out of it
        /// without writing anything, because there is no default case. Most writes pass true as a
        /// third argument to SetValue. The raw image color items and the advanced background,
        /// deskew and grayscale check items use the two-argument overload instead, so changing a
        /// case from one group to the other changes which overload runs.
        /// </summary>
        private void ScanSettings_RibbonItem_Clicked(EclipseRibbonItemID ribbonItemID, ItemClickEventArgs e)
        {
            switch (ribbonItemID)
            {
                // Of the three raw image color items, only Color asks for the color dropout
                // warning check. Gray and Mixed only store the mode.
                case EclipseRibbonItemID.RawImageColor_Color:
                    EScanSettingsManager.SetValue(ScanSettingsID.RawImageColorMode, ColorMode.Color);
                    CheckToShowColorDropOutWarningBalloonMessage();
                    break;
                case EclipseRibbonItemID.RawImageColor_Gray:
                    EScanSettingsManager.SetValue(ScanSettingsID.RawImageColorMode, ColorMode.Gray);
                    break;
                case EclipseRibbonItemID.RawImageColor_Mixed:
                    EScanSettingsManager.SetValue(ScanSettingsID.RawImageColorMode, ColorMode.Mixed);
                    break;
                case EclipseRibbonItemID.ScanSettings_ScannerDriverSetup:
                    ScannerDriverSetup_Click();
                    break;
                // Feeder and CurrentFeeder are separate settings, each with its own pair of
                // Automatic and Flatbed items. They raise different ControllerChanged IDs, but
                // both are refreshed by UpdateUI_Feeder.
                case EclipseRibbonItemID.ScanSettings_Feeder_Automatic:
                    EScanSettingsManager.SetValue(ScanSettingsID.Feeder, ScannerSetting.Feeder.Automatic, true);
                    break;
                case EclipseRibbonItemID.ScanSettings_Feeder_Flatbed:
                    EScanSettingsManager.SetValue(ScanSettingsID.Feeder, ScannerSetting.Feeder.Flatbed, true);
                    break;
                case EclipseRibbonItemID.ScanSettings_CurrentFeeder_Automatic:
                    EScanSettingsManager.SetValue(ScanSettingsID.CurrentFeeder, ScannerSetting.Feeder.Automatic, true);
                    break;
                case EclipseRibbonItemID.ScanSettings_CurrentFeeder_Flatbed:
                    EScanSettingsManager.SetValue(ScanSettingsID.CurrentFeeder, ScannerSetting.Feeder.Flatbed, true);
                    break;
                // Only the Slow speed item is handled here; the Fast item has its own case further
                // down the switch.
                case EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow:
                    EScanSettingsManager.SetValue(ScanSettingsID.FeederSpeed, ScannerSetting.FeederSpeed.Slow, true);
                    break;
                // Both orientation items run the same code. The stored value comes from which item
                // the ribbon now shows as checked, not from the item clicked. Landscape is tested
                // first, so it wins if both are checked, and nothing is written if neither is.
                // Example: a click on Portrait that leaves Portrait checked and Landscape
                // unchecked stores Portriat.
                case EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape:
                    if (RibbonForm.IsChecked(EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape))
                    {
                        EScanSettingsManager.SetValue(ScanSettingsID.PaperOrientation, ScannerSetting.PaperOrientation.Landscape, true);
                    }
                    else if (RibbonForm.IsChecked(EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait))
                    {
                        EScanSettingsManager.SetValue(ScanSettingsID.PaperOrientation, ScannerSetting.PaperOrientation.Portriat, true);
                    }
                    break;
                // Mirrors the Landscape case line for line. The result therefore depends only on
                // the checked states, whichever of the two items raised the click.
                case EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait:
                    if (RibbonForm.IsChecked(EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape))
                    {
                        EScanSettingsManager.SetValue(ScanSettingsID.PaperOrientation, ScannerSetting.PaperOrientation.Landscape, true);
                    }
                    else if (RibbonForm.IsChecked(EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait))
                    {
                        EScanSettingsManager.SetValue(ScanSettingsID.PaperOrientation, ScannerSetting.PaperOrientation.Portriat, true);
                    }
                    break;
                case EclipseRibbonItemID.ScanSettings_Sides_Duplex:
                    EScanSettingsManager.SetValue(ScanSettingsID.Sides, ScannerSetting.Sides.Duplex, true);
                    break;
                case EclipseRibbonItemID.ScanSettings_Sides_Simplex:
                    EScanSettingsManager.SetValue(ScanSettingsID.Sides, ScannerSetting.Sides.Simplex, true);
                    break;
                // The warning check runs only when the black-and-white dropout setting, read after
                // the mode is stored, is something other than None. Choosing BlackWhite with
                // dropout None shows no warning.
                case EclipseRibbonItemID.ColorMode_BlackWhite:
                    EScanSettingsManager.SetValue(ScanSettingsID.OutputColorMode, ColorMode.BlackWhite, true);

                    if (EScanSettingsManager.BWColorDropout.Value != ScannerSetting.ColorDropout.None)
                    {
                        CheckToShowColorDropOutWarningBalloonMessage();
                    }
                    break;
                // Same pattern as BlackWhite, except the condition reads GrayColorDropout.
                case EclipseRibbonItemID.ColorMode_Gray:
                    EScanSettingsManager.SetValue(ScanSettingsID.OutputColorMode, ColorMode.Gray, true);

                    if (EScanSettingsManager.GrayColorDropout.Value != ScannerSetting.ColorDropout.None)
                    {
                        CheckToShowColorDropOutWarningBalloonMessage();
                    }
                    break;
                // Choosing Color output while the raw image color mode is not Color shows an
                // information balloon at the top center of the main form. This is a direct
                // ShowBalloonEx call, not the dropout warning check. The output mode is still
                // stored either way.
                case EclipseRibbonItemID.ColorMode_Color:
                    EScanSettingsManager.SetValue(ScanSettingsID.OutputColorMode, ColorMode.Color, true);
                    if (EScanSettingsManager.ERawImageColorMode.Value != ColorMode.Color)
                    {
                        EclipseToolsManager.RibbonForm.ShowBalloonEx(Galtarix.Eclipse.GeneralUI.Properties.Resources.RibbonBarManager_SetOutputColorToColorInformationBalloonMessage, DevExpress.Utils.ToolTipLocation.TopCenter, PlaceID.MainForm);
                    }
                    break;                     
                // The stored boolean is the item's checked state as the ribbon reports it after
                // the click, so the setting follows the toggle.
                case EclipseRibbonItemID.MultiFeedDetection_Checked:
                    EScanSettingsManager.SetValue(ScanSettingsID.DetectMultifeed, RibbonForm.IsChecked(ribbonItemID), true);                   
                    break;
                // The two multifeed action items map to ErrorAction values whose names differ from
                // the item names: StopPrinterLight stores MultiSheet, and
                // StopPrinterLightAndMessage stores DoubleFed.
                case EclipseRibbonItemID.MultiFeedActions_StopPrinterLight:
                    EScanSettingsManager.SetValue(ScanSettingsID.MultifeedAction, ScannerSetting.ErrorAction.MultiSheet, true);
                    break;
                case EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage:
                    EScanSettingsManager.SetValue(ScanSettingsID.MultifeedAction, ScannerSetting.ErrorAction.DoubleFed, true);
                    break;
                case EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast:
                    EScanSettingsManager.SetValue(ScanSettingsID.FeederSpeed, ScannerSetting.FeederSpeed.Fast, true);
                    break;
                // All four dropout color items share one block. The value comes from the first
                // checked item in the order None, Red, Green, Blue. If none is checked, the
                // initial None is kept.
                case EclipseRibbonItemID.ColorDropoutColor_None:
                case EclipseRibbonItemID.ColorDropoutColor_Red:
                case EclipseRibbonItemID.ColorDropoutColor_Green:
                case EclipseRibbonItemID.ColorDropoutColor_Blue:
                    {
                        var colorDropOutColor = ScannerSetting.ColorDropout.None;

                        if (RibbonForm.IsChecked(EclipseRibbonItemID.ColorDropoutColor_None))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.None;
                        }
                        else if (RibbonForm.IsChecked(EclipseRibbonItemID.ColorDropoutColor_Red))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.Red;
                        }
                        else if (RibbonForm.IsChecked(EclipseRibbonItemID.ColorDropoutColor_Green))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.Green;
                        }
                        else if (RibbonForm.IsChecked(EclipseRibbonItemID.ColorDropoutColor_Blue))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.Blue;
                        }

                        // The result is written to ScanSettingsID.ColorDropout. The Gray output
                        // case above, however, reads GrayColorDropout when it decides whether to
                        // warn.
                        EScanSettingsManager.SetValue(ScanSettingsID.ColorDropout, colorDropOutColor, true);

                        // The warning test uses the clicked item ID, not the value derived from
                        // the checked states, and it applies only while the output color mode is
                        // Gray. Example: clicking Red with Gray output stores Red and runs the
                        // warning check. Clicking None never runs it.
                        if (ribbonItemID != EclipseRibbonItemID.ColorDropoutColor_None && EScanSettingsManager.OutputColorMode.Value == ColorMode.Gray)
                        {
                            CheckToShowColorDropOutWarningBalloonMessage();
                        }
                    }
                    break;

                // Same selection logic as the color dropout block above, but for the
                // black-and-white dropout items. The result goes to BWColorDropout.
                case EclipseRibbonItemID.BWDropoutColor_None:
                case EclipseRibbonItemID.BWDropoutColor_Red:
                case EclipseRibbonItemID.BWDropoutColor_Green:
                case EclipseRibbonItemID.BWDropoutColor_Blue:
                    {
                        var colorDropOutColor = ScannerSetting.ColorDropout.None;

                        if (RibbonForm.IsChecked(EclipseRibbonItemID.BWDropoutColor_None))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.None;
                        }
                        else if (RibbonForm.IsChecked(EclipseRibbonItemID.BWDropoutColor_Red))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.Red;
                        }
                        else if (RibbonForm.IsChecked(EclipseRibbonItemID.BWDropoutColor_Green))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.Green;
                        }
                        else if (RibbonForm.IsChecked(EclipseRibbonItemID.BWDropoutColor_Blue))
                        {
                            colorDropOutColor = ScannerSetting.ColorDropout.Blue;
                        }

                        EScanSettingsManager.SetValue(ScanSettingsID.BWColorDropout, colorDropOutColor, true);

                        // The warning check runs only when the clicked item is not None and the
                        // output color mode is BlackWhite. This pairs with the BlackWhite output
                        // case, which reads BWColorDropout.
                        if (ribbonItemID != EclipseRibbonItemID.BWDropoutColor_None && EScanSettingsManager.OutputColorMode.Value == ColorMode.BlackWhite)
                        {
                            CheckToShowColorDropOutWarningBalloonMessage();
                        }
                    }
                    break;

                // These four advanced items read Checked from the event's own item cast to
                // BarCheckItem. If that item is some other type, the cast throws
                // InvalidCastException.
                case EclipseRibbonItemID.AdvancedScanSettings_EnableBackgroundCorrection:
                    EScanSettingsManager.SetValue(ScanSettingsID.BackgroundRemoval, ((BarCheckItem)e.Item).Checked);
                    break;

                // The crop background correction item writes the DetectBlankSheet setting,
                // whatever its label suggests.
                case EclipseRibbonItemID.AdvancedScanSettings_EnableCropBackgroundCorrection:
                    EScanSettingsManager.SetValue(ScanSettingsID.DetectBlankSheet, ((BarCheckItem)e.Item).Checked);
                    break;

                case EclipseRibbonItemID.AdvancedScanSettings_EnableDeskew:
                    EScanSettingsManager.SetValue(ScanSettingsID.Deskew, ((BarCheckItem)e.Item).Checked);
                    break;

                case EclipseRibbonItemID.AdvancedScanSettings_EnableGrayscaleConversion:
                    EScanSettingsManager.SetValue(ScanSettingsID.ConvertToGrayscale, ((BarCheckItem)e.Item).Checked);
                    break;

                // Unlike the advanced items above, the value here comes from RibbonForm.IsChecked,
                // and the three-argument overload is used.
                case EclipseRibbonItemID.ScanSettings_IgnoreBlankSheet:
                    EScanSettingsManager.SetValue(ScanSettingsID.IgnoreBlankSheet, RibbonForm.IsChecked(ribbonItemID), true);                
                    break;
            }
        }

        /// <summary>
        /// Handles value changes in ribbon editors. Only the multifeed sensitivity, DPI and paper
        /// size editors are mapped to a ScanSettingsID. Any other item returns before anything is
        /// written.
        /// </summary>
        private void ScanSettings_RibbonEditItemEditValue_Changed(EclipseRibbonItemID ribbonItemID, BarEditItem barEditItem)
        {
            // The raw edit value is read before the switch, so every mapped case can use it; only
            // paper size replaces it.
            var value = barEditItem.EditValue;

            ScanSettingsID settingId;
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.ScanSettings_MultifeedSensitivity:
                    settingId = ScanSettingsID.MultifeedSensitivity;
                    break;
                case EclipseRibbonItemID.ScanSettings_DPI:
                    settingId = ScanSettingsID.DPI;
                    break;
                case EclipseRibbonItemID.ScanSettings_PaperSize:
                    // The paper size combo holds ComboBoxItem wrappers, so the stored value is the
                    // wrapper's Value. If the edit value is not a ComboBoxItem, the cast throws
                    // InvalidCastException.
                    value = ((ComboBoxItem)value).Value;
                    settingId = ScanSettingsID.PaperSize;
                    break;
                default:
                    return;
            }
            // The third argument is whether the ribbon currently shows an editor for this item, so
            // the same change can reach SetValue with true or with false.
            EScanSettingsManager.SetValue(settingId, value, RibbonForm.IsRibbonItemShownEditor(ribbonItemID));
        }

        /// <summary>
        /// Refreshes the ribbon after a setting changes in EScanSettingsManager. The changed
        /// ScanSettingsID is read from the event's control. Some IDs do nothing, some call one or
        /// more dedicated UpdateUI_ methods, and the rest fall into a generic refresh driven by the
        /// controller type the manager reports for that ID.
        /// </summary>
        private void EScanSettingsManager_ControllerChanged(object sender, ChangedEventArgs e)
        {
            var controller = e.Controller;
            // If e.Control is not an EclipseController<ScanSettingsID>, this cast throws
            // InvalidCastException before any refresh happens.
            var controlID = ((EclipseController<ScanSettingsID>)e.Control).SettingsType; 
            // The controller type is looked up before the switch, but only the generic branch at
            // the end reads it.
            var controllerType = EScanSettingsManager.GetControllerType(controlID);

            List<EclipseRibbonItemID> ribbonItemIdList;
            switch (controlID)
            {
                // No ribbon refresh happens here for any of these settings.
                case ScanSettingsID.PaperSizePredefined:
                case ScanSettingsID.ClearOverscans:
                case ScanSettingsID.MultifeedThreshold:
                case ScanSettingsID.MultiFeedAutoStop:
                case ScanSettingsID.SwpExtension:
                case ScanSettingsID.Focal:
                case ScanSettingsID.Zoom:
                case ScanSettingsID.EnableExceptionDetection:
                case ScanSettingsID.TrackLongPaper:
                case ScanSettingsID.OverScan:
                case ScanSettingsID.PageLength:
                case ScanSettingsID.PagePatchCode:
                case ScanSettingsID.AdvancedDuplex:
                case ScanSettingsID.JobSetup:
                    break;
                case ScanSettingsID.IgnoreBlankSheetWithHoles:
                    UpdateUI_BlankPageIgnoreHoles();
                    break;
                case ScanSettingsID.DeleteBlankPageStrictness:
                    UpdateUI_DeleteBlankPage();
                    break;
                case ScanSettingsID.Feeder:
                case ScanSettingsID.CurrentFeeder:
                    UpdateUI_Feeder();
                    break;
                // AllBarcodesOn and IndexSetup_BarcodePageGroup share the same barcode page group
                // refresh.
                case ScanSettingsID.AllBarcodesOn:
                    this.UpdateUI_IndexSetupDefineBarCodePageGroup();
                    break;            
                // All the barcode length and reader-setting IDs below that lead to
                // UpdateUI_JobSetup use the same single refresh, even though they sit in separate
                // cases.
                case ScanSettingsID.BarcodeMinLength_Recognition:
                case ScanSettingsID.BarcodeMaxLength_Recognition:
                    this.UpdateUI_JobSetup();
                    break;

                case ScanSettingsID.ReaderSettings_Barcode_Code128AI:
                case ScanSettingsID.ReaderSettings_Barcode_GS1_128:
                case ScanSettingsID.ReaderSettings_Barcode_GS1_DataBar:
                case ScanSettingsID.ReaderSettings_Barcode_GS1_DataBarExpanded:
                    this.UpdateUI_JobSetup();
                    break;                            
                case ScanSettingsID.ReaderSettings_Barcode_GS1_128_limitStructure:
                    this.UpdateUI_JobSetup();
                    break;
                case ScanSettingsID.IndexSetup_BarcodePageGroup:
                    this.UpdateUI_IndexSetupDefineBarCodePageGroup();
                    break;
                // A DeleteBlankPage change refreshes three barcode-related UI parts: the page
                // group, the index field barcode type and the document separation barcode type.
                case ScanSettingsID.DeleteBlankPage:
                    this.UpdateUI_IndexSetupDefineBarCodePageGroup();
                    this.UpdateUI_IndexFieldsBarcodeType();
                    this.UpdateUI_DocumentSeperationBarcodeType();
                    break;
                case ScanSettingsID.PagePatchMinLength:
                    break;
                case ScanSettingsID.ReaderSettings_UPC_Numsystemdigit:
                    this.UpdateUI_JobSetup();
                    break;
                case ScanSettingsID.RawImageColorMode:
                    this.UpdateUI_RawImageColor();
                    break;
                case ScanSettingsID.Driver:
                    this.UpdateUI_ScannerDriverSetup();
                    break;
                // The multifeed action change refreshes both the action items and the detection
                // items.
                case ScanSettingsID.MultifeedAction:
                    this.UpdateUI_MultiFeedAction();
                    this.UpdateUI_MultifeedDetect();
                    break;
                // A Sides change also refreshes the back-side rotation items, along with the Sides
                // items themselves.
                case ScanSettingsID.Sides:
                    this.UpdateUI_Sides();
                    this.UpdateUI_RotateBack();
                    break;
                case ScanSettingsID.PaperOrientation:
                    this.UpdateUI_PaperOrientation();
                    break;
                // ColorMode and OutputColorMode both refresh the output color items. The front and
                // back color modes below refresh the raw image color items instead.
                case ScanSettingsID.ColorMode:
                case ScanSettingsID.OutputColorMode:
                    this.UpdateUI_OutputColor();
                    break;
                case ScanSettingsID.ColorMode_FrontSide:
                case ScanSettingsID.ColorMode_BackSide:
                    this.UpdateUI_RawImageColor();
                    break;
                case ScanSettingsID.DPI:
                    this.UpdateUI_DPI();
                    break;
                case ScanSettingsID.PaperSize:
                    this.UpdateUI_PaperSize();
                    break;
                case ScanSettingsID.MultifeedSensitivity:
                    this.UpdateUI_MultiFeedSensitivity();
                    break;
                case ScanSettingsID.PagePatchCodeUsage:
                    this.UpdateUI_PatchCode();
                    break;
                // A GrayColorDropout change refreshes the detect color items and the output color
                // items.
                case ScanSettingsID.GrayColorDropout:
                    this.UpdateUI_DetectColor();
                    this.UpdateUI_OutputColor();
                    break;
                // DeleteBlankSheet refreshes both the blank page deletion items and the blank
                // sheet document separation items.
                case ScanSettingsID.DeleteBlankSheet:
                    this.UpdateUI_DeleteBlankPage();
                    this.UpdateUI_DocumentSeparationBlankSheet();
                    break;
                case ScanSettingsID.InspectDradeVioJobInfo:
                    break;
                case ScanSettingsID.RawImageRotations_Front:
                    this.UpdateUI_RotateFront();
                    break;
                case ScanSettingsID.RawImageRotations_Back:
                    this.UpdateUI_RotateBack();
                    break;
                case ScanSettingsID.BarcodeMinLength_IndexFields:
                    this.UpdateUI_IndexFieldsBarcodeType();
                    this.UpdateUI_DocumentSeperationBarcodeType();
                    break;
                case ScanSettingsID.BarcodeManager_ErrorCorrectionLevel:
                    UpdateUI_BarcodeMinLength();
                    break;
                // This setting is handled as a toggle without checking controllerType, so its
                // controller must be a ToggleSetting or the cast throws. After the normal toggle
                // refresh, JobSetupAutoRun is made available only when the toggle is both on and
                // enabled. Example: Value true with Enabled false leaves auto-run unavailable.
                case ScanSettingsID.Driver_Feeder_Automatic:
                    ribbonItemIdList = this.ScanSettings_GetRibbonItemIdList(controlID);
                    foreach (var ribbonItemIdx in ribbonItemIdList)
                    {
                        this.UpdateUI_OnToolkitToggleSettingChanged(ribbonItemIdx, (ToggleSetting)controller, e);
                    }

                    var toggleSetting = (ToggleSetting)controller;
                    var enabled = toggleSetting.Value && toggleSetting.Enabled;
                    this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ScanSettings_JobSetupAutoRun, enabled);
                    break;
                // These named IDs share the default branch, so listing them behaves the same as
                // leaving them out.
                case ScanSettingsID.DetectSensorOnFlatbed:
                case ScanSettingsID.DetectPagesInFlatbedExtendMode:
                case ScanSettingsID.InkJetning:
                case ScanSettingsID.InspectPrinterLight:
                case ScanSettingsID.EjectPageOnMultifeed:
                case ScanSettingsID.EjectPageOnPatchCode:
                case ScanSettingsID.AllowFeederSpeedSetting:
                case ScanSettingsID.FeederSpeedSetting:
                case ScanSettingsID.ScanToPrintSysID:
                case ScanSettingsID.BackgroundRemoval:
                case ScanSettingsID.BackgroundRemovalSensitivity:
                case ScanSettingsID.ConvertToGrayscale:
                case ScanSettingsID.Deskew:
                case ScanSettingsID.DetectBlankSheet:
                case ScanSettingsID.BlankSheetSensitivity:
                case ScanSettingsID.DetectNoise:
                case ScanSettingsID.RetryLimit:
                case ScanSettingsID.LightOnTime:
                case ScanSettingsID.FeederSpeed:
                case ScanSettingsID.FeederTimeOut:
                case ScanSettingsID.FeedingShiftCorrection:
                case ScanSettingsID.ErrorAction:
                case ScanSettingsID.EnableErrorHandling:
                case ScanSettingsID.MultifeedTimeoutThreshold:
                case ScanSettingsID.MultifeedRecoveryWait:
                case ScanSettingsID.EjectPageOnExceptionRecovery:
                case ScanSettingsID.LockFeederWhenError:
                case ScanSettingsID.ReaderSettings_BatchID:
                case ScanSettingsID.ReaderSettings_BatchIDProfile:
                case ScanSettingsID.CurrentJobInfoCnt:
                case ScanSettingsID.JobInfos:
                case ScanSettingsID.DisableCommandsOnEclipseRunning:
                default:
                    // Each setting can drive several ribbon items. Each item in the list gets the
                    // refresh that matches the controller type.
                    ribbonItemIdList = this.ScanSettings_GetRibbonItemIdList(controlID);
                    switch (controllerType)
                    {
                        // Button refreshes receive the controller uncast.
                        case ToolkitControllerType.Button:
                            foreach (var ribbonItemIdx in ribbonItemIdList)
                            {
                                UpdateUI_OnToolkitButtonControllerChanged(ribbonItemIdx, e.Controller, e);
                            }
                            break;
                        case ToolkitControllerType.Toggle:
                            foreach (var ribbonItemIdx in ribbonItemIdList)
                            {
                                this.UpdateUI_OnToolkitToggleSettingChanged(ribbonItemIdx, (ToggleSetting)controller, e);
                            }
                            break;
                        case ToolkitControllerType.DiscreteSet:
                            foreach (var ribbonItemIdx in ribbonItemIdList)
                            {
                                this.UpdateUI_OnToolkitScanSettingsDiscreteSettingChanged(ribbonItemIdx, (Setting)controller, e);
                            }
                            break;
                        // The range controller is cast once, before the loop, and then reused for
                        // every item.
                        case ToolkitControllerType.Range:
                            var rangeController = (RangeSetting)e.Controller;
                            foreach (var ribbonItemIdx in ribbonItemIdList)
                            {
                                this.UpdateUI_OnToolkitRangeSettingChanged(ribbonItemIdx, rangeController, e);
                            }
                            break;
                        // No refresh happens for None. Any controller type not named in this
                        // switch also leaves the ribbon unchanged, because there is no default
                        // case.
                        case ToolkitControllerType.None:
                            break;
                    }
                    break;
            }
        }
    }
}

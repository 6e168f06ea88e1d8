using System.Collections.Generic;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
	#region Ribbon bar manager

	/// <summary>
	/// Ribbon bar manager
	/// </summary>
	public partial class RibbonBarManager:
		IUndoableManager
	{
		#region Class static methods
		/// <summary>
		/// Converts a ribbon button into the boxed scanner value it stands for. The result may be a
		/// Feeder, PaperOrientation, Sides, ColorMode, ErrorAction, FeederSpeed or ColorDropout
		/// value, or null. Callers must cast to the type that belongs to the setting the button
		/// came from.
		/// </summary>
		public static object ScanSettings_MapRibbonItemToSettingsValue(EclipseRibbonItemID ribbonItemID)
		{
			object value;

			switch (ribbonItemID)
			{
				// Front and rear are the only feeder buttons. Any other button, including the
				// power-saving ones, falls through to null, so callers must treat null as "no
				// scanner value for this button" and not as a valid setting.
				case EclipseRibbonItemID.ScanSettings_Feeder_Front:
					value = ScannerSetting.Feeder.Front;
					break;

				case EclipseRibbonItemID.ScanSettings_Feeder_Rear:
					value = ScannerSetting.Feeder.Rear;
					break;

				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait:
					value = ScannerSetting.PaperOrientation.Portrait;
					break;

				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape:
					value = ScannerSetting.PaperOrientation.Landscape;
					break;

				case EclipseRibbonItemID.ScanSettings_Sides_Simplex:
					value = ScannerSetting.Sides.Simplex;
					break;

				case EclipseRibbonItemID.ScanSettings_Sides_Duplex:
					value = ScannerSetting.Sides.Duplex;
					break;

				case EclipseRibbonItemID.ColorMode_Gray:
					value = ColorMode.GrayScale;
					break;

				// The normal and plane scan-mode buttons both yield Color256. Because the mapping
				// is many-to-one, the ribbon button cannot be recovered from the returned value
				// alone.
				case EclipseRibbonItemID.ColorMode_Color:
				case EclipseRibbonItemID.ScanSettings_PlaneScanMode:
					value = ColorMode.Color256;
					break;

				// The black-and-white and micro scan-mode buttons share Bitonal. If one of them is
				// given its own colour mode, the ScanMode and ColorMode groups in
				// ScanSettings_GetRibbonItemIdList keep listing both buttons, so both places need
				// to change together.
				case EclipseRibbonItemID.ColorMode_BlackWhite:
				case EclipseRibbonItemID.ScanSettings_MicroScanMode:
					value = ColorMode.Bitonal;
					break;

				case EclipseRibbonItemID.ScanSettings_IdealScanMode:
					value = ColorMode.AutoDetectColor;
					break;

				case EclipseRibbonItemID.ScanSettings_ErrorAction_Stop:
					value = ScannerSetting.ErrorAction.Stop;
					break;

				case EclipseRibbonItemID.ScanSettings_ErrorAction_Pause:
					value = ScannerSetting.ErrorAction.Pause;
					break;

				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast:
					value = ScannerSetting.FeederSpeed.Fast;
					break;

				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow:
					value = ScannerSetting.FeederSpeed.Slow;
					break;

				// Each ColorDropout_Remove_* button maps to the same dropout value as a plain
				// ColorDropout button: Normal to Default, Plane to Red, Micro to Green and Ideal
				// to Blue. Changing one side of a pair without the other makes the two ribbon
				// groups disagree about what is applied.
				case EclipseRibbonItemID.ColorDropoutColor_None:
				case EclipseRibbonItemID.BWDropoutColor_None:
					value = ScannerSetting.ColorDropout.Default;
					break;

				case EclipseRibbonItemID.ColorDropoutColor_Red:
				case EclipseRibbonItemID.BWDropoutColor_Red:
					value = ScannerSetting.ColorDropout.Red;
					break;

				case EclipseRibbonItemID.ColorDropoutColor_Green:
				case EclipseRibbonItemID.BWDropoutColor_Green:
					value = ScannerSetting.ColorDropout.Green;
					break;

				case EclipseRibbonItemID.ColorDropoutColor_Blue:
				case EclipseRibbonItemID.BWDropoutColor_Blue:
					value = ScannerSetting.ColorDropout.Blue;
					break;
				// The power-saving buttons return null, which is the same result as the default
				// branch. Listing them here keeps them out of the default case, so a value can be
				// added for them later without touching other buttons.
				case EclipseRibbonItemID.ScanSettings_PowerSaving_Time:
				case EclipseRibbonItemID.ScanSettings_PowerSaving_Level:
					value = null;
					break;

				// Every button not listed above returns null. That includes buttons that
				// ScanSettings_GetRibbonItemIdList does return, such as the thresholding, VRS, PID
				// and package buttons, so their values have to be read by some other means.
				default:
					value = null;
					break;
			}
			return value;
		}
		#endregion
		
		#region Class private methods
		/// <summary>
		/// Returns the ribbon buttons that belong to one scan setting, in the order they are added.
		/// The list is always a new instance, so callers may change it freely. A setting with no
		/// case returns an empty list, never null.
		/// </summary>
		private List<EclipseRibbonItemID> ScanSettings_GetRibbonItemIdList(ScanSettingsID scanSettingsType)
		{
			List<EclipseRibbonItemID> id = new List<EclipseRibbonItemID>();
			switch (scanSettingsType)
			{
				case ScanSettingsID.Brightness:
					{
						id.Add(EclipseRibbonItemID.Brightness);
						break;
					}
				case ScanSettingsID.Orientation:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait);
						id.Add(EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape);
						break;
					}
				case ScanSettingsID.SystemSide:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Sides_Simplex);
						id.Add(EclipseRibbonItemID.ScanSettings_Sides_Duplex);
						break;
					}
				case ScanSettingsID.Thresholding:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Thresholding_Packkage);
						break;
					}
				case ScanSettingsID.Despeckling:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Despeckling_Package);
						break;
					}
				// ScanMode and ScanModeAlternate share one button set, so the same three buttons
				// are returned for either setting.
				case ScanSettingsID.ScanMode:
				case ScanSettingsID.ScanModeAlternate:
					{
						id.Add(EclipseRibbonItemID.ColorMode_Gray);
						id.Add(EclipseRibbonItemID.ScanSettings_PlaneScanMode);
						id.Add(EclipseRibbonItemID.ScanSettings_MicroScanMode);
						break;
					}
				// ColorMode and ColorModeAlternate share one button set. It is the
				// black-and-white, normal and ideal trio, which is separate from the scan-mode
				// trio above.
				case ScanSettingsID.ColorMode:
				case ScanSettingsID.ColorModeAlternate:
					{
						id.Add(EclipseRibbonItemID.ColorMode_BlackWhite);
						id.Add(EclipseRibbonItemID.ColorMode_Color);
						id.Add(EclipseRibbonItemID.ScanSettings_IdealScanMode);
						break;
					}
				case ScanSettingsID.IdRunProfiles:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Profiles_Normal);
						break;
					}
				// This group returns three buttons: the IDRUN clear-settings button ahead of the
				// fast and slow buttons.
				case ScanSettingsID.FeedSpeed:
					{
						id.Add(EclipseRibbonItemID.Settings_DropDownButton);
						id.Add(EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast);
						id.Add(EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow);
						break;
					}
				case ScanSettingsID.ErrorAction:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Package);
						break;
					}
				// The options group ends with the error-action package button, which is the single
				// button the ErrorAction group returns. A lookup by button can therefore find that
				// button under either setting.
				case ScanSettingsID.ErrorActionOptions:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Stop);
						id.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Pause);
						id.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Continue);
						id.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Package);
						break;
					}
				case ScanSettingsID.ColorDropout:
					{
						id.Add(EclipseRibbonItemID.ColorDropoutColor_None);
						id.Add(EclipseRibbonItemID.ColorDropoutColor_Red);
						id.Add(EclipseRibbonItemID.ColorDropoutColor_Green);
						id.Add(EclipseRibbonItemID.ColorDropoutColor_Blue);
						break;
					}
				case ScanSettingsID.ColorDropoutRemove:
					{
						id.Add(EclipseRibbonItemID.BWDropoutColor_None);
						id.Add(EclipseRibbonItemID.BWDropoutColor_Red);
						id.Add(EclipseRibbonItemID.BWDropoutColor_Green);
						id.Add(EclipseRibbonItemID.BWDropoutColor_Blue);
						break;
					}
				// Only the time button is listed for power saving. The level button is not
				// returned for any setting here.
				case ScanSettingsID.PowerSaving:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PowerSaving_Time);
						break;
					}
				case ScanSettingsID.AutoPageSeparation:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_KeepAll);
						id.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_RemoveBlankPages);
						id.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_RemoveMultifeedPages);
						id.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_RemoveBlankAndMultifeedPages);
						break;
					}
				case ScanSettingsID.ColorDropoutStrong:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Normal);
						id.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Plane);
						id.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Micro);
						id.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Ideal);
						break;
					}
				case ScanSettingsID.IdRunOperationHigh:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Operation_High);
						break;
					}
				case ScanSettingsID.IdRunOperationStandard:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Operation_Standard);
						break;
					}
				case ScanSettingsID.VrsAutoDeskew:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_VRS_AutoDeskew);
						break;
					}
				case ScanSettingsID.VrsAutoOrientation:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_VRS_AutoOrientation);
						break;
					}
				case ScanSettingsID.PidPrefix:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PID_Prefix);
						break;
					}
				case ScanSettingsID.PidSuffix:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PID_Suffix);
						break;
					}
				case ScanSettingsID.Smoothing:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Smoothing);
						id.Add(EclipseRibbonItemID.ScanSettings_Smoothing_Package);
						break;
					}
				case ScanSettingsID.PaperSize:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PaperSize);
						break;
					}
				case ScanSettingsID.Resolution:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Resolution);
						break;
					}
				case ScanSettingsID.PidCounter:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PID_Counter);
						break;
					}
				case ScanSettingsID.Contrast:
					{
						id.Add(EclipseRibbonItemID.Contrast);
						break;
					}
				// For Gamma, Sharpness and Rotation the package button is added before the plain
				// button. For Smoothing the plain button comes first. Code that indexes into the
				// list relies on this order per setting.
				case ScanSettingsID.Gamma:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Gamma_Package);
						id.Add(EclipseRibbonItemID.ScanSettings_Gamma);
						break;
					}
				case ScanSettingsID.Sharpness:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Sharpness_Package);
						id.Add(EclipseRibbonItemID.ScanSettings_Sharpness);
						break;
					}
				case ScanSettingsID.Rotation:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Rotation_Package);
						id.Add(EclipseRibbonItemID.ScanSettings_Rotation);
						break;
					}
				case ScanSettingsID.ThreeGOperationNormal:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_3GOPERATION_Normal);
						break;
					}
				case ScanSettingsID.ThreeGOperationMicrofilm:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_3GOPERATION_Microfilm);
						break;
					}
				case ScanSettingsID.ImageAdjust:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_ImageAdjust_ImageAdjust);
						break;
					}
				case ScanSettingsID.BooleanDetectionIBmulti:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_BooleanDetection_IBmulti);
						break;
					}
				case ScanSettingsID.BooleanDetectionOD:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_BooleanDetection_OD);
						break;
					}
				case ScanSettingsID.BackgroundSmoothing:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_BackgroundSmoothing_Package);
						break;
					}
				case ScanSettingsID.Emphasis:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Emphasis_Package);
						break;
					}
				case ScanSettingsID.DispPid:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_DispPID);
						break;
					}
				case ScanSettingsID.PidPosition:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PID_Position);
						break;
					}
				case ScanSettingsID.IdRunProfilesMicrofilm:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Profiles_Microfilm);
						break;
					}
				case ScanSettingsID.EdgeCleanup:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_EdgeCleanup_Package);
						id.Add(EclipseRibbonItemID.ScanSettings_EdgeCleanup);
						break;
					}
				case ScanSettingsID.HoleFilling:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_HoleFilling_Package);
						id.Add(EclipseRibbonItemID.ScanSettings_HoleFilling);
						break;
					}
				case ScanSettingsID.PidDirection:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PID_Direction);
						break;
					}
				// Scan1 carries the fast-processing package button, while Scan2 returns only its
				// own button.
				case ScanSettingsID.FastProcessingScan1:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_FastProcessing_Package);
						id.Add(EclipseRibbonItemID.ScanSettings_FastProcessing_Scan1);
						break;
					}
				case ScanSettingsID.FastProcessingScan2:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_FastProcessing_Scan2);
						break;
					}
				case ScanSettingsID.PidNameToLobFile:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PID_NameToLOBFile);
						break;
					}
				case ScanSettingsID.Vrs:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_VRS_Normal);
						id.Add(EclipseRibbonItemID.ScanSettings_VRS_None);
						id.Add(EclipseRibbonItemID.ScanSettings_VRS_Light);
						break;
					}
				// The extraction buttons are added in ascending suffix order. The numbering is not
				// contiguous, so a list position does not equal the number in the button name.
				case ScanSettingsID.VrsExtraction:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X1);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X4);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X8);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X10);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X13);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X15);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X19);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X24);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X31);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X33);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X35);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X39);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X40);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X42);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X44);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X46);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X49);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X51);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X53);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X55);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X56);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X57);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X58);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X60);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X64);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X65);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X66);
						id.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X67);
						break;
					}
				case ScanSettingsID.VrsZoneThresholdLevel:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_VRSZoneThreshholdLevel);
						break;
					}
				case ScanSettingsID.VrsImageAdjust:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_VRSImageAdjust);
						break;
					}
				case ScanSettingsID.PidContents:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_PID_Contents);
						break;
					}
				case ScanSettingsID.JobKeepFolderFilter:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_JobKeepFolderFilter);
						break;
					}
				case ScanSettingsID.ROIImageAdjust:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_ROIImageAdjust_Package);
						id.Add(EclipseRibbonItemID.ScanSettings_ROIImageAdjust);
						break;
					}
				case ScanSettingsID.Saturation:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Saturation_Package);
						break;
					}
				case ScanSettingsID.Hue:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Hue_Package);
						break;
					}
				case ScanSettingsID.Targeting:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Targeting_Package);
						break;
					}
				case ScanSettingsID.Spotcolor:
					{
						id.Add(EclipseRibbonItemID.ScanSettings_Spotcolor_Package);
						break;
					}
				case ScanSettingsID.FeedMode:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsFeedeMode);
						break;
					}
				case ScanSettingsID.SingleMode:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsSingleMode);
						break;
					}
				case ScanSettingsID.SideSingle:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsSideSingle);
						break;
					}
				case ScanSettingsID.SideDuplex:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsSideDuplex);
						break;
					}
				case ScanSettingsID.FastMode:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsFastMode);
						break;
					}
				case ScanSettingsID.RescanMode:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsRescanMode);
						break;
					}
				case ScanSettingsID.RescanAll:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsRescanAll);
						break;
					}
				case ScanSettingsID.RescanBlankImages:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsRescanBlankImages);
						break;
					}
				case ScanSettingsID.RescanRejected:
					{
						id.Add(EclipseRibbonItemID.VrsMenuScanSettingsRescanRejected);
						id.Add(EclipseRibbonItemID.VrsScanSettingsRescanRejected);
						break;
					}
				case ScanSettingsID.ForceBlankDetectionMode:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModeByValue);
						id.Add(EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModebyEditor);
						break;
					}
				case ScanSettingsID.ReprocessMode:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsReprocessMode);
						break;
					}
				case ScanSettingsID.RotateDuplexBackSide:
					{
						id.Add(EclipseRibbonItemID.VrsMenuScanSettingsRotateDuplexBackSide);
						id.Add(EclipseRibbonItemID.VrsScanSettingsRotateDuplexBackSide);
						break;
					}
				case ScanSettingsID.DiscardSeparationBarcode:
					{
						id.Add(EclipseRibbonItemID.VrsMenuScanSettingsDocumentSeparationDiscardSeparationBarcode);
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationDiscardSeparationBarcode);
						break;
					}
				case ScanSettingsID.IncompletePageStrategyMergeToFront:
					{
						id.Add(EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToFront);
						break;
					}
				case ScanSettingsID.IncompletePageStrategyMergeToRear:
					{
						id.Add(EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToRear);
						break;
					}
				case ScanSettingsID.KeepTransformation:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsKeepTransformation);
						break;
					}
				case ScanSettingsID.BlankPageMinImageSize:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBlankPageMinImageSize);
						break;
					}
				case ScanSettingsID.BlankPageMinDarkPixels:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkPixels);
						break;
					}
				case ScanSettingsID.BlankPageMinDarkRunLength:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkRunLength);
						break;
					}
				case ScanSettingsID.BarcodeNumber:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeNumber);
						break;
					}
				case ScanSettingsID.BarcodeTimeout:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeTimeout);
						break;
					}
				case ScanSettingsID.BarcodeMaximumError:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeMaximumError);
						break;
					}
				case ScanSettingsID.BarcodeDetectionDirectionStart:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionStart);
						break;
					}
				case ScanSettingsID.BarcodeDetectionDirectionEnd:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionEnd);
						break;
					}
				case ScanSettingsID.DocSepBarcodeNumber:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeNumber);
						break;
					}
				case ScanSettingsID.DocSepBarcodeTimeout:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeTimeout);
						break;
					}
				case ScanSettingsID.DocSepBarcodeMaximumError:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeMaximumError);
						break;
					}
				case ScanSettingsID.DocSepDetectionDirectionStart:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionStart);
						break;
					}
				case ScanSettingsID.DocSepDetectionDirectionEnd:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionEnd);
						break;
					}
				case ScanSettingsID.PatchCodeCompareValue:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeCompareValue);
						break;
					}
				case ScanSettingsID.PatchCodeFirstDistance:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeFirstDistance);
						break;
					}
				case ScanSettingsID.PatchCodeSecondDistance:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeSecondDistance);
						break;
					}
				case ScanSettingsID.SheetFeederStep:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationSheetFeederStep);
						break;
					}
				case ScanSettingsID.DeleteBlankPageMethod:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageMethod);
						break;
					}
				case ScanSettingsID.DocSepBlankPageDetection:
					{
						id.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBlankPageDetection);
						break;
					}
			}
			return id;
		}
		#endregion
	}
	#endregion
}

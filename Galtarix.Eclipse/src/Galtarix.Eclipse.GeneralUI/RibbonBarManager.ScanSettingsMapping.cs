/*
 * Translates between ribbon controls and scanner settings with two fixed switch tables. The static
 * method turns one ribbon item ID into the setting value it stands for, and the private method
 * turns a ScanSettingsID into the ribbon item IDs that show that setting. The value comes back
 * boxed as a ScannerSetting member, a ColorMode member, or null. The list is built fresh on each
 * call and can be empty. Neither method reads or writes instance state, so they can be called in
 * any order and any number of times.
 */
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
		/// Gets the setting value for one ribbon item by a switch with no lookups. The result is
		/// typed as object because the cases return members of several unrelated types, so the
		/// caller must know which type to cast or unbox to. For example, ScanSettings_Feeder_Rear
		/// gives ScannerSetting.Feeder.Rear and ColorMode_Gray gives ColorMode.GrayScale. Any ID
		/// without a value here gives null.
		/// </summary>
		public static object ScanSettings_MapRibbonItemToSettingsValue(EclipseRibbonItemID ribbonItemID)
		{
			// Every branch, default included, assigns this before the single return, so the
			// compiler's definite-assignment check holds.
			object value;

			// Several cases stack more than one ribbon ID onto one value. The mapping is therefore
			// many-to-one and cannot be inverted to find a unique ribbon item from a value.
			switch (ribbonItemID)
			{
				// The Feeder pair maps to its own two members, one ID to one value.
				case EclipseRibbonItemID.ScanSettings_Feeder_Front:
					value = ScannerSetting.Feeder.Front;
					break;

				case EclipseRibbonItemID.ScanSettings_Feeder_Rear:
					value = ScannerSetting.Feeder.Rear;
					break;

				// Portrait and Landscape map to the matching ScannerSetting.PaperOrientation
				// members.
				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait:
					value = ScannerSetting.PaperOrientation.Portrait;
					break;

				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape:
					value = ScannerSetting.PaperOrientation.Landscape;
					break;

				// Simplex and Duplex map to the matching ScannerSetting.Sides members.
				case EclipseRibbonItemID.ScanSettings_Sides_Simplex:
					value = ScannerSetting.Sides.Simplex;
					break;

				case EclipseRibbonItemID.ScanSettings_Sides_Duplex:
					value = ScannerSetting.Sides.Duplex;
					break;

				// From here the results are ColorMode values rather than ScannerSetting members,
				// so a caller that casts must handle both kinds.
				case EclipseRibbonItemID.ColorMode_Gray:
					value = ColorMode.GrayScale;
					break;

				// ColorMode_Color and ScanSettings_PlaneScanMode both produce ColorMode.Color256,
				// so either control yields the same stored value.
				case EclipseRibbonItemID.ColorMode_Color:
				case EclipseRibbonItemID.ScanSettings_PlaneScanMode:
					value = ColorMode.Color256;
					break;

				// ColorMode_BlackWhite and ScanSettings_MicroScanMode both produce
				// ColorMode.Bitonal.
				case EclipseRibbonItemID.ColorMode_BlackWhite:
				case EclipseRibbonItemID.ScanSettings_MicroScanMode:
					value = ColorMode.Bitonal;
					break;

				// ScanSettings_IdealScanMode is the only ID in this switch that gives
				// ColorMode.AutoDetectColor.
				case EclipseRibbonItemID.ScanSettings_IdealScanMode:
					value = ColorMode.AutoDetectColor;
					break;

				// Only Stop and Pause have values. ScanSettings_ErrorAction_Continue, which the
				// list builder below returns for ErrorActionOptions, has no case here and falls to
				// default, giving null.
				case EclipseRibbonItemID.ScanSettings_ErrorAction_Stop:
					value = ScannerSetting.ErrorAction.Stop;
					break;

				case EclipseRibbonItemID.ScanSettings_ErrorAction_Pause:
					value = ScannerSetting.ErrorAction.Pause;
					break;

				// Fast and Slow map to ScannerSetting.FeederSpeed members. The
				// Settings_DropDownButton listed alongside them below is not mapped and gives
				// null.
				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast:
					value = ScannerSetting.FeederSpeed.Fast;
					break;

				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow:
					value = ScannerSetting.FeederSpeed.Slow;
					break;

				// The ColorDropoutColor and BWDropoutColor families share one set of values. Each
				// None maps to ScannerSetting.ColorDropout.Default, not to a member named None.
				case EclipseRibbonItemID.ColorDropoutColor_None:
				case EclipseRibbonItemID.BWDropoutColor_None:
					value = ScannerSetting.ColorDropout.Default;
					break;

				// Red for either family gives ScannerSetting.ColorDropout.Red.
				case EclipseRibbonItemID.ColorDropoutColor_Red:
				case EclipseRibbonItemID.BWDropoutColor_Red:
					value = ScannerSetting.ColorDropout.Red;
					break;

				// Green for either family gives ScannerSetting.ColorDropout.Green.
				case EclipseRibbonItemID.ColorDropoutColor_Green:
				case EclipseRibbonItemID.BWDropoutColor_Green:
					value = ScannerSetting.ColorDropout.Green;
					break;

				// Blue for either family gives ScannerSetting.ColorDropout.Blue.
				case EclipseRibbonItemID.ColorDropoutColor_Blue:
				case EclipseRibbonItemID.BWDropoutColor_Blue:
					value = ScannerSetting.ColorDropout.Blue;
					break;
				// Both PowerSaving IDs are named explicitly yet return null, the same as default.
				// A null result therefore cannot tell these IDs apart from unmapped ones.
				case EclipseRibbonItemID.ScanSettings_PowerSaving_Time:
				case EclipseRibbonItemID.ScanSettings_PowerSaving_Level:
					value = null;
					break;

				// Every other ID returns null, including Brightness and the AutoPageSeparation,
				// VRS and PID items. Callers must check for null before unboxing.
				default:
					value = null;
					break;
			}
			return value;
		}
		#endregion
		
		#region Class private methods
		/// <summary>
		/// Collects, in Add order, the ribbon item IDs tied to one setting type. For example,
		/// Orientation gives [Portrait, Landscape] and Brightness gives [Brightness]. There is no
		/// default case, so a type that matches nothing gives an empty list, not null or an
		/// exception.
		/// </summary>
		private List<EclipseRibbonItemID> ScanSettings_GetRibbonItemIdList(ScanSettingsID scanSettingsType)
		{
			// A new list is made on every call, so a caller may add to or remove from it without
			// affecting later calls.
			List<EclipseRibbonItemID> ribbonItemIds = new List<EclipseRibbonItemID>();
			switch (scanSettingsType)
			{
				// Single-item cases like this one add just one ID; some of those IDs (Brightness,
				// Contrast and others) have no value in the static mapper.
				case ScanSettingsID.Brightness:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.Brightness);
						break;
					}
				// Both Orientation IDs here have values in the static mapper, so each element can
				// be turned into a ScannerSetting.PaperOrientation.
				case ScanSettingsID.Orientation:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape);
						break;
					}
				// Simplex then Duplex, both mapped by the static method to ScannerSetting.Sides
				// values.
				case ScanSettingsID.SystemSide:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Sides_Simplex);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Sides_Duplex);
						break;
					}
				case ScanSettingsID.Thresholding:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Thresholding_Packkage);
						break;
					}
				case ScanSettingsID.Despeckling:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Despeckling_Package);
						break;
					}
				// ScanMode and ScanModeAlternate share this list. Through the static mapper its
				// three items give GrayScale, Color256 and Bitonal, in that order.
				case ScanSettingsID.ScanMode:
				case ScanSettingsID.ScanModeAlternate:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ColorMode_Gray);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PlaneScanMode);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_MicroScanMode);
						break;
					}
				// ColorMode and ColorModeAlternate share this list, whose items map to Bitonal,
				// Color256 and AutoDetectColor. Color256 and Bitonal are reachable from both this
				// list and the ScanMode list.
				case ScanSettingsID.ColorMode:
				case ScanSettingsID.ColorModeAlternate:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ColorMode_BlackWhite);
						ribbonItemIds.Add(EclipseRibbonItemID.ColorMode_Color);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_IdealScanMode);
						break;
					}
				case ScanSettingsID.IdRunProfiles:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Profiles_Normal);
						break;
					}
				// The list starts with Settings_DropDownButton ahead of the two speed items. Code
				// that maps every element to a value will get null for that first entry.
				case ScanSettingsID.FeedSpeed:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.Settings_DropDownButton);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow);
						break;
					}
				// ScanSettings_ErrorAction_Package is returned here and also at the end of the
				// ErrorActionOptions list. The same ribbon ID can come back for two setting types.
				case ScanSettingsID.ErrorAction:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Package);
						break;
					}
				// Four IDs: Stop and Pause map to ScannerSetting.ErrorAction values, while
				// Continue and Package give null from the static mapper.
				case ScanSettingsID.ErrorActionOptions:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Stop);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Pause);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Continue);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ErrorAction_Package);
						break;
					}
				// The ColorDropoutColor family, in None, Red, Green, Blue order, maps to Default,
				// Red, Green, Blue.
				case ScanSettingsID.ColorDropout:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ColorDropoutColor_None);
						ribbonItemIds.Add(EclipseRibbonItemID.ColorDropoutColor_Red);
						ribbonItemIds.Add(EclipseRibbonItemID.ColorDropoutColor_Green);
						ribbonItemIds.Add(EclipseRibbonItemID.ColorDropoutColor_Blue);
						break;
					}
				// The BWDropoutColor family lists the same four colours in the same order and maps
				// to the same ColorDropout values as the ColorDropout case.
				case ScanSettingsID.ColorDropoutRemove:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.BWDropoutColor_None);
						ribbonItemIds.Add(EclipseRibbonItemID.BWDropoutColor_Red);
						ribbonItemIds.Add(EclipseRibbonItemID.BWDropoutColor_Green);
						ribbonItemIds.Add(EclipseRibbonItemID.BWDropoutColor_Blue);
						break;
					}
				// Only the Time item is listed. ScanSettings_PowerSaving_Level is named in the
				// static mapper but is never returned by this method.
				case ScanSettingsID.PowerSaving:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PowerSaving_Time);
						break;
					}
				// Four options, none of which the static mapper gives a value for.
				case ScanSettingsID.AutoPageSeparation:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_KeepAll);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_RemoveBlankPages);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_RemoveMultifeedPages);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_AutoPageSeparation_RemoveBlankAndMultifeedPages);
						break;
					}
				// Four items in Normal, Plane, Micro, Ideal order. This list contains no other IDs
				// used in the static mapper.
				case ScanSettingsID.ColorDropoutStrong:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Normal);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Plane);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Micro);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ColorDropoutStroing_Ideal);
						break;
					}
				case ScanSettingsID.IdRunOperationHigh:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Operation_High);
						break;
					}
				case ScanSettingsID.IdRunOperationStandard:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Operation_Standard);
						break;
					}
				case ScanSettingsID.VrsAutoDeskew:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRS_AutoDeskew);
						break;
					}
				case ScanSettingsID.VrsAutoOrientation:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRS_AutoOrientation);
						break;
					}
				case ScanSettingsID.PidPrefix:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PID_Prefix);
						break;
					}
				case ScanSettingsID.PidSuffix:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PID_Suffix);
						break;
					}
				// Smoothing lists the plain item before its Package. Gamma, Sharpness, Rotation
				// and HoleFilling list the Package first, so callers should not rely on a fixed
				// position for the Package item.
				case ScanSettingsID.Smoothing:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Smoothing);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Smoothing_Package);
						break;
					}
				case ScanSettingsID.PaperSize:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PaperSize);
						break;
					}
				case ScanSettingsID.Resolution:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Resolution);
						break;
					}
				case ScanSettingsID.PidCounter:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PID_Counter);
						break;
					}
				case ScanSettingsID.Contrast:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.Contrast);
						break;
					}
				// Package first, then the plain Gamma item.
				case ScanSettingsID.Gamma:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Gamma_Package);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Gamma);
						break;
					}
				case ScanSettingsID.Sharpness:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Sharpness_Package);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Sharpness);
						break;
					}
				case ScanSettingsID.Rotation:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Rotation_Package);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Rotation);
						break;
					}
				// The Normal and Microfilm variants of this operation are separate setting types,
				// each giving one item.
				case ScanSettingsID.ThreeGOperationNormal:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_3GOPERATION_Normal);
						break;
					}
				case ScanSettingsID.ThreeGOperationMicrofilm:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_3GOPERATION_Microfilm);
						break;
					}
				case ScanSettingsID.ImageAdjust:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ImageAdjust_ImageAdjust);
						break;
					}
				case ScanSettingsID.BooleanDetectionIBmulti:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_BooleanDetection_IBmulti);
						break;
					}
				case ScanSettingsID.BooleanDetectionOD:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_BooleanDetection_OD);
						break;
					}
				case ScanSettingsID.BackgroundSmoothing:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_BackgroundSmoothing_Package);
						break;
					}
				case ScanSettingsID.Emphasis:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Emphasis_Package);
						break;
					}
				case ScanSettingsID.DispPid:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_DispPID);
						break;
					}
				case ScanSettingsID.PidPosition:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PID_Position);
						break;
					}
				// Profiles are split the same way: IdRunProfiles gives the Normal item and this
				// case gives the Microfilm item.
				case ScanSettingsID.IdRunProfilesMicrofilm:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_IDRUN_Profiles_Microfilm);
						break;
					}
				// EdgeCleanup and HoleFilling each return their Package followed by the plain
				// item.
				case ScanSettingsID.EdgeCleanup:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_EdgeCleanup_Package);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_EdgeCleanup);
						break;
					}
				case ScanSettingsID.HoleFilling:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_HoleFilling_Package);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_HoleFilling);
						break;
					}
				case ScanSettingsID.PidDirection:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PID_Direction);
						break;
					}
				// Only Scan1 brings in ScanSettings_FastProcessing_Package. Scan2 below returns
				// its own item alone.
				case ScanSettingsID.FastProcessingScan1:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_FastProcessing_Package);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_FastProcessing_Scan1);
						break;
					}
				case ScanSettingsID.FastProcessingScan2:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_FastProcessing_Scan2);
						break;
					}
				case ScanSettingsID.PidNameToLobFile:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PID_NameToLOBFile);
						break;
					}
				// Three VRS items in Normal, None, Light order; none have values in the static
				// mapper.
				case ScanSettingsID.Vrs:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRS_Normal);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRS_None);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRS_Light);
						break;
					}
				// The largest list, 28 extraction IDs added in ascending order of their numeric
				// suffix.
				case ScanSettingsID.VrsExtraction:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X1);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X4);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X8);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X10);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X13);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X15);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X19);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X24);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X31);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X33);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X35);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X39);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X40);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X42);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X44);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X46);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X49);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X51);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X53);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X55);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X56);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X57);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X58);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X60);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X64);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X65);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X66);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSExtraction_X67);
						break;
					}
				case ScanSettingsID.VrsZoneThresholdLevel:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSZoneThreshholdLevel);
						break;
					}
				case ScanSettingsID.VrsImageAdjust:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_VRSImageAdjust);
						break;
					}
				case ScanSettingsID.PidContents:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_PID_Contents);
						break;
					}
				case ScanSettingsID.JobKeepFolderFilter:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_JobKeepFolderFilter);
						break;
					}
				// ROIImageAdjust gives its Package first, then the plain item. The Saturation,
				// Hue, Targeting and Spotcolor cases below return only a Package item.
				case ScanSettingsID.ROIImageAdjust:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ROIImageAdjust_Package);
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_ROIImageAdjust);
						break;
					}
				case ScanSettingsID.Saturation:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Saturation_Package);
						break;
					}
				case ScanSettingsID.Hue:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Hue_Package);
						break;
					}
				case ScanSettingsID.Targeting:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Targeting_Package);
						break;
					}
				case ScanSettingsID.Spotcolor:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.ScanSettings_Spotcolor_Package);
						break;
					}
				// From here the ribbon IDs carry a Vrs prefix that the ScanSettingsID names lack,
				// so the two sides cannot be matched by name.
				case ScanSettingsID.FeedMode:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsFeedeMode);
						break;
					}
				case ScanSettingsID.SingleMode:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsSingleMode);
						break;
					}
				case ScanSettingsID.SideSingle:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsSideSingle);
						break;
					}
				case ScanSettingsID.SideDuplex:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsSideDuplex);
						break;
					}
				case ScanSettingsID.FastMode:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsFastMode);
						break;
					}
				case ScanSettingsID.RescanMode:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsRescanMode);
						break;
					}
				case ScanSettingsID.RescanAll:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsRescanAll);
						break;
					}
				case ScanSettingsID.RescanBlankImages:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsRescanBlankImages);
						break;
					}
				// Two IDs: the VrsMenu item and the VrsScanSettings item for the same setting.
				// Both come back together, menu first.
				case ScanSettingsID.RescanRejected:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsMenuScanSettingsRescanRejected);
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsRescanRejected);
						break;
					}
				// ByValue then byEditor, as two separate ribbon IDs for one setting type.
				case ScanSettingsID.ForceBlankDetectionMode:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModeByValue);
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModebyEditor);
						break;
					}
				case ScanSettingsID.ReprocessMode:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsReprocessMode);
						break;
					}
				// Same menu-then-plain pair as RescanRejected.
				case ScanSettingsID.RotateDuplexBackSide:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsMenuScanSettingsRotateDuplexBackSide);
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsRotateDuplexBackSide);
						break;
					}
				// Same menu-then-plain pair for the discard-separation-barcode setting.
				case ScanSettingsID.DiscardSeparationBarcode:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsMenuScanSettingsDocumentSeparationDiscardSeparationBarcode);
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationDiscardSeparationBarcode);
						break;
					}
				// Each IncompletePageStrategy type gives only its VrsMenu item, with no plain
				// counterpart.
				case ScanSettingsID.IncompletePageStrategyMergeToFront:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToFront);
						break;
					}
				case ScanSettingsID.IncompletePageStrategyMergeToRear:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToRear);
						break;
					}
				case ScanSettingsID.KeepTransformation:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsKeepTransformation);
						break;
					}
				// The three BlankPage thresholds each map to one ribbon ID.
				case ScanSettingsID.BlankPageMinImageSize:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBlankPageMinImageSize);
						break;
					}
				case ScanSettingsID.BlankPageMinDarkPixels:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkPixels);
						break;
					}
				case ScanSettingsID.BlankPageMinDarkRunLength:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkRunLength);
						break;
					}
				// The Barcode cases and the DocSep cases after them form two parallel families of
				// the same five settings: Number, Timeout, MaximumError, DetectionDirectionStart
				// and DetectionDirectionEnd.
				case ScanSettingsID.BarcodeNumber:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeNumber);
						break;
					}
				case ScanSettingsID.BarcodeTimeout:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeTimeout);
						break;
					}
				case ScanSettingsID.BarcodeMaximumError:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeMaximumError);
						break;
					}
				case ScanSettingsID.BarcodeDetectionDirectionStart:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionStart);
						break;
					}
				case ScanSettingsID.BarcodeDetectionDirectionEnd:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionEnd);
						break;
					}
				case ScanSettingsID.DocSepBarcodeNumber:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeNumber);
						break;
					}
				case ScanSettingsID.DocSepBarcodeTimeout:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeTimeout);
						break;
					}
				case ScanSettingsID.DocSepBarcodeMaximumError:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeMaximumError);
						break;
					}
				case ScanSettingsID.DocSepDetectionDirectionStart:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionStart);
						break;
					}
				case ScanSettingsID.DocSepDetectionDirectionEnd:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionEnd);
						break;
					}
				// The three PatchCode settings and SheetFeederStep each give one
				// DocumentSeparation ribbon ID.
				case ScanSettingsID.PatchCodeCompareValue:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeCompareValue);
						break;
					}
				case ScanSettingsID.PatchCodeFirstDistance:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeFirstDistance);
						break;
					}
				case ScanSettingsID.PatchCodeSecondDistance:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeSecondDistance);
						break;
					}
				case ScanSettingsID.SheetFeederStep:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocumentSeparationSheetFeederStep);
						break;
					}
				case ScanSettingsID.DeleteBlankPageMethod:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageMethod);
						break;
					}
				// This is the last case. Any ScanSettingsID with no case, including values not
				// listed here, leaves the list empty.
				case ScanSettingsID.DocSepBlankPageDetection:
					{
						ribbonItemIds.Add(EclipseRibbonItemID.VrsScanSettingsDocSepBlankPageDetection);
						break;
					}
			}
			// Returns the list, which may be empty but is never null.
			return ribbonItemIds;
		}
		#endregion
	}
	#endregion
}

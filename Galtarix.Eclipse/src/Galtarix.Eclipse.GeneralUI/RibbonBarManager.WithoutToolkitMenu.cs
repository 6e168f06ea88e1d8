/*
 * Builds ribbon tooltip text from toolkit settings and sorts ribbon items into scan-settings items
 * and others. GetTooltipFromToolkit gets its text in one of two ways. Items that stand for one
 * value of a setting get value-specific text from that setting. Every other item gets the
 * Description and DisabledMessage of the controller it resolves to.
 * CheckToUpdateDisabledMessageFromToolkit runs that lookup only when IsUseToolkitTooltip approves
 * the item, and hands the disabled message to RibbonForm.SetSuperTipTail.
 * ScanSettings_IsScanSettingsRibbonItem is a static lookup that uses no instance state.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseScanManagement;

using Galtarix.Eclipse.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
    	public partial class RibbonBarManager : IUndoableManager
		{
			/// <summary>
			/// Returns a description and a disabled message for one ribbon item. Both out values
			/// are passed through Utilities.DoubleValue with "&amp;" before the method returns, on
			/// every path including the empty one.
			/// </summary>
			public void GetTooltipFromToolkit(EclipseRibbonItemID ribbonItemID, out string strDescription, out string strDisabledMessage)
			{
				// Out parameters must be assigned before the method returns, so both start empty;
				// an item no case handles keeps these empty values.
				strDescription = string.Empty;
				strDisabledMessage = string.Empty;

				// Together these two locals pick the source of the text after the switch:
				// bValueTooltip set means the text is already filled in, otherwise controller is
				// used if it is not null.
				Controller controller = null;
				bool bValueTooltip = false;

				switch (ribbonItemID)
				{
				// For value-style items, ScanSettings_MapRibbonItemToSettingsValue maps the item
				// to a number. That number is cast to the setting's own enum, and the setting
				// returns text for that one value rather than for the setting as a whole.
				case EclipseRibbonItemID.ScanSettings_Sides_Simplex:
				case EclipseRibbonItemID.ScanSettings_Sides_Duplex:
					{
						var sidesSetting = EScanSettingsManager.Sides;
						ScannerSetting.Sides sides = (ScannerSetting.Sides)ScanSettings_MapRibbonItemToSettingsValue(ribbonItemID);
						strDescription = sidesSetting.ValueTooltip(sides);
						strDisabledMessage = sidesSetting.ValueDisabledMessage(sides);
						bValueTooltip = true;
						break;
					}
				case EclipseRibbonItemID.ColorMode_BlackWhite:
				case EclipseRibbonItemID.ColorMode_Gray:
				case EclipseRibbonItemID.ColorMode_Color:
					{
						var outputColorModeSetting = EScanSettingsManager.EOutputColorMode;
						Toolkit.ColorMode colorMode = (Toolkit.ColorMode)ScanSettings_MapRibbonItemToSettingsValue(ribbonItemID);
						strDescription = outputColorModeSetting.ValueTooltip(colorMode);
						strDisabledMessage = outputColorModeSetting.ValueDisabledMessage(colorMode);
						bValueTooltip = true;
						break;
					}
				// The BWDropoutColor items read BWColorDropout. The ColorDropoutColor items in the
				// next case read GrayColorDropout. Both cast the mapped value to
				// ScannerSetting.ColorDropout.
				case EclipseRibbonItemID.BWDropoutColor_None:
				case EclipseRibbonItemID.BWDropoutColor_Red:
				case EclipseRibbonItemID.BWDropoutColor_Green:
				case EclipseRibbonItemID.BWDropoutColor_Blue:
					{
						var dropoutSetting = EScanSettingsManager.BWColorDropout;
						ScannerSetting.ColorDropout dropout = (ScannerSetting.ColorDropout)ScanSettings_MapRibbonItemToSettingsValue(ribbonItemID);
						strDescription = dropoutSetting.ValueTooltip(dropout);
						strDisabledMessage = dropoutSetting.ValueDisabledMessage(dropout);
						bValueTooltip = true;
						break;
					}
				case EclipseRibbonItemID.ColorDropoutColor_None:
				case EclipseRibbonItemID.ColorDropoutColor_Red:
				case EclipseRibbonItemID.ColorDropoutColor_Green:
				case EclipseRibbonItemID.ColorDropoutColor_Blue:
					{
						var dropoutSetting = EScanSettingsManager.GrayColorDropout;
						ScannerSetting.ColorDropout dropout = (ScannerSetting.ColorDropout)ScanSettings_MapRibbonItemToSettingsValue(ribbonItemID);
						strDescription = dropoutSetting.ValueTooltip(dropout);
						strDisabledMessage = dropoutSetting.ValueDisabledMessage(dropout);
						bValueTooltip = true;
						break;
					}
				// Orientation and feeder speed follow the same pattern: the item maps to an enum
				// value and the setting supplies value-specific text for it.
				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait:
				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape:
					{
						var orientationSetting = EScanSettingsManager.PaperOrientation;
						ScannerSetting.PaperOrientation orientation = (ScannerSetting.PaperOrientation)ScanSettings_MapRibbonItemToSettingsValue(ribbonItemID);
						strDescription = orientationSetting.ValueTooltip(orientation);
						strDisabledMessage = orientationSetting.ValueDisabledMessage(orientation);
						bValueTooltip = true;
						break;
					}
				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast:
				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow:
					{
						var feederSpeedSetting = EScanSettingsManager.FeederSpeed;
						ScannerSetting.FeederSpeed feederSpeed = (ScannerSetting.FeederSpeed)ScanSettings_MapRibbonItemToSettingsValue(ribbonItemID);
						strDescription = feederSpeedSetting.ValueTooltip(feederSpeed);
						strDisabledMessage = feederSpeedSetting.ValueDisabledMessage(feederSpeed);
						bValueTooltip = true;
						break;
					}
				// From here on, each case only picks a controller. The text is read from that
				// controller after the switch.
				case EclipseRibbonItemID.LongPaper:
					{
						controller = EScanSettingsManager.LongPaper;
						break;
					}
				case EclipseRibbonItemID.ScanSettings_DPI:
					{
						controller = EScanSettingsManager.ActiveDPI;
						break;
					}
				case EclipseRibbonItemID.ScanSettings_PaperSize:
					{
						controller = EScanSettingsManager.PaperSize;
						break;
					}
				case EclipseRibbonItemID.ScanSettings_MultifeedSensitivity:
					{
						controller = EScanSettingsManager.MultiFeedSensitivityRange;
						break;
					}
				case EclipseRibbonItemID.ScanSettings_ScannerDriverSetup:
					{
						controller = EScanSettingsManager.DisplayDriverDialog;
						break;
					}
				// These items have no dedicated property. Each one is first turned into a
				// ScanSettingsID by Vrs_GetVrsScanSettingsID, and that ID is then looked up with
				// EScanSettingsManager.GetController.
				case EclipseRibbonItemID.BlackAndWhiteContrast:
				case EclipseRibbonItemID.BlackAndWhiteBrightness:
				case EclipseRibbonItemID.BlackAndWhiteThreshold:
				case EclipseRibbonItemID.BlackAndWhiteIntensity:
				case EclipseRibbonItemID.GrayscaleContrast:
				case EclipseRibbonItemID.GrayscaleBrightness:
				case EclipseRibbonItemID.GrayscaleThreshold:
				case EclipseRibbonItemID.GrayscaleIntensity:
				case EclipseRibbonItemID.ColorContrast:
				case EclipseRibbonItemID.ColorBrightness:
				case EclipseRibbonItemID.ColorThreshold:
				case EclipseRibbonItemID.ColorIntensity:
				case EclipseRibbonItemID.ColorDropout:
				case EclipseRibbonItemID.FlipPages:
				case EclipseRibbonItemID.Backsides:
				case EclipseRibbonItemID.MultifeedThickness:
				case EclipseRibbonItemID.MultifeedLength:
				case EclipseRibbonItemID.MultifeedOverlap:
				case EclipseRibbonItemID.PatchType:
				case EclipseRibbonItemID.TransferToFile:
				case EclipseRibbonItemID.ScanMode:
				case EclipseRibbonItemID.ReverseTransfer:
				case EclipseRibbonItemID.DocumentSeparationAll:
				case EclipseRibbonItemID.PreloadingType:
				case EclipseRibbonItemID.StapleDetection:
				case EclipseRibbonItemID.ScanLength:
				case EclipseRibbonItemID.BlankPageDetection:
				case EclipseRibbonItemID.BlankPageThreshold:
				case EclipseRibbonItemID.EdgeCleanup:
				case EclipseRibbonItemID.ScanPageCount:
				case EclipseRibbonItemID.EdgeFillColor:
				case EclipseRibbonItemID.Gamma:
				case EclipseRibbonItemID.Sharpness:
				case EclipseRibbonItemID.Smoothing:
				case EclipseRibbonItemID.BackgroundSmoothing:
				case EclipseRibbonItemID.ColorBalance:
				case EclipseRibbonItemID.Hue:
				case EclipseRibbonItemID.Saturation:
				case EclipseRibbonItemID.AutoCrop:
				case EclipseRibbonItemID.Deskew:
				case EclipseRibbonItemID.ImageFormat:
					{
						ScanSettingsID scanSettingsID = Vrs_GetVrsScanSettingsID(ribbonItemID);
						controller = EScanSettingsManager.GetController(scanSettingsID);
						break;
					}
				// These items are looked up in ECorrectionsManager instead. Each is turned into a
				// CorrectionsSettingsID by Vrs_GetVrsCorrectionsSettingsType first.
				case EclipseRibbonItemID.PostThresholdContrast:
				case EclipseRibbonItemID.PostThresholdBrightness:
				case EclipseRibbonItemID.PostThresholdIntensity:
				case EclipseRibbonItemID.PostThresholdDropout:
				case EclipseRibbonItemID.PostThresholdFormat:
				case EclipseRibbonItemID.ScopeOfPostThresholdFilter:
				case EclipseRibbonItemID.PostDocumentsFilter:
				case EclipseRibbonItemID.Despeckle:
				case EclipseRibbonItemID.HolePunchRemoval:
				case EclipseRibbonItemID.LineRemoval:
				case EclipseRibbonItemID.BorderRemoval:
				case EclipseRibbonItemID.CharacterSmoothing:
				case EclipseRibbonItemID.ImageRotation:
				case EclipseRibbonItemID.ImageCrop:
				case EclipseRibbonItemID.BackgroundRemoval:
				case EclipseRibbonItemID.ColorToneCorrection:
				case EclipseRibbonItemID.ImageSharpen:
				case EclipseRibbonItemID.DeskewCorrection:
				case EclipseRibbonItemID.StreakRemoval:
				case EclipseRibbonItemID.NoiseRemoval:
				case EclipseRibbonItemID.GapFill:
				case EclipseRibbonItemID.DotRemoval:
				case EclipseRibbonItemID.InvertImage:
				case EclipseRibbonItemID.EdgeEnhancement:
				case EclipseRibbonItemID.CorrectionBrightness:
				case EclipseRibbonItemID.CorrectionContrast:
				case EclipseRibbonItemID.CorrectionGamma:
				case EclipseRibbonItemID.CorrectionHue:
				case EclipseRibbonItemID.CorrectionSaturation:
				case EclipseRibbonItemID.BlankPageRemoval:
					{
						CorrectionsSettingsID correctionsSettingsID = Vrs_GetVrsCorrectionsSettingsType(ribbonItemID);
						controller = ECorrectionsManager.GetController(correctionsSettingsID);
						break;
					}
				// These three items use a fixed ScanSettingsID directly, with no translation from
				// the ribbon item.
				case EclipseRibbonItemID.SeparatorSheet:
					{
						controller = EScanSettingsManager.GetController(ScanSettingsID.SeparatorSheet);
						break;
					}
				case EclipseRibbonItemID.ScanAhead:
					{
						controller = EScanSettingsManager.GetController(ScanSettingsID.ScanAhead);
						break;
					}
				case EclipseRibbonItemID.ManualFeedTimeout:
					{
						controller = EScanSettingsManager.GetController(ScanSettingsID.ManualFeedTimeout);
						break;
					}
				// Any item not listed above leaves controller null and bValueTooltip false. It
				// therefore ends with empty strings.
				default:
					{
						break;
					}
				}

				// Skipped when a value-specific case already filled both strings, so controller
				// text never overwrites them.
				if (bValueTooltip == false)
				{
					// controller can be null here in two cases: the default case left it unset, or
					// a GetController lookup returned null.
					if (controller != null)
					{
						strDescription = controller.Description;
						strDisabledMessage = controller.DisabledMessage;
					}
					else
					{
						strDescription = string.Empty;
						strDisabledMessage = string.Empty;
					}
				}

				// Runs after every path, so value text, controller text and empty strings are all
				// processed the same way.
				strDescription = Galtarix.VRS.UI.Common.Tools.Utilities.DoubleValue("&", strDescription);
				strDisabledMessage = Galtarix.VRS.UI.Common.Tools.Utilities.DoubleValue("&", strDisabledMessage);
			}

			/// <summary>
			/// Refreshes only the disabled-message tail of an item's super tip. The description
			/// that GetTooltipFromToolkit also returns is not used.
			/// </summary>
			public void CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID ribbonItemID)
			{
				// Items that IsUseToolkitTooltip rejects are left unchanged, and no toolkit lookup
				// is made for them.
				if (IsUseToolkitTooltip(ribbonItemID) == false)
					return;

				string strDescription;
				string strDisabledMessage;
				GetTooltipFromToolkit(ribbonItemID, out strDescription, out strDisabledMessage);
				// If the item fell through to the default case, strDisabledMessage is the empty
				// string after DoubleValue, and that is what gets passed on.
				RibbonForm.SetSuperTipTail(ribbonItemID, strDisabledMessage);
			}

			/// <summary>
			/// Returns true only for the item IDs listed here and false for all others. For
			/// example, ScanSettings_FeederSpeed_Fast gives true, while LongPaper gives false even
			/// though GetTooltipFromToolkit handles it. ScanSettings_DPI, ScanSettings_PaperSize,
			/// ScanSettings_MultifeedSensitivity and ScanSettings_ScannerDriverSetup appear both
			/// here and among the controller cases above.
			/// </summary>
			static public bool ScanSettings_IsScanSettingsRibbonItem(EclipseRibbonItemID ribbonItemID)
			{
				switch (ribbonItemID)
				{
				case EclipseRibbonItemID.RawImageColor_Color:
				case EclipseRibbonItemID.RawImageColor_Gray:
				case EclipseRibbonItemID.RawImageColor_Mixed:
				case EclipseRibbonItemID.ScanSettings_ScannerDriverSetup:
				case EclipseRibbonItemID.ScanSettings_Feeder_Automatic:
				case EclipseRibbonItemID.ScanSettings_Feeder_Flatbed:
				case EclipseRibbonItemID.ScanSettings_CurrentFeeder_Automatic:
				case EclipseRibbonItemID.ScanSettings_CurrentFeeder_Flatbed:
				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow:
				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Landscape:
				case EclipseRibbonItemID.ScanSettings_PaperOrientation_Portrait:
				case EclipseRibbonItemID.ScanSettings_Sides_Duplex:
				case EclipseRibbonItemID.ScanSettings_Sides_Simplex:
				case EclipseRibbonItemID.ColorMode_BlackWhite:
				case EclipseRibbonItemID.ColorMode_Gray:
				case EclipseRibbonItemID.ColorMode_Color:
				case EclipseRibbonItemID.MultiFeedDetection_Checked:
				case EclipseRibbonItemID.MultiFeedActions_StopPrinterLight:
				case EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage:
				case EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast:
				case EclipseRibbonItemID.ColorDropoutColor_None:
				case EclipseRibbonItemID.ColorDropoutColor_Red:
				case EclipseRibbonItemID.ColorDropoutColor_Green:
				case EclipseRibbonItemID.ColorDropoutColor_Blue:
				case EclipseRibbonItemID.BWDropoutColor_None:
				case EclipseRibbonItemID.BWDropoutColor_Red:
				case EclipseRibbonItemID.BWDropoutColor_Green:
				case EclipseRibbonItemID.BWDropoutColor_Blue:
				case EclipseRibbonItemID.AdvancedScanSettings_EnableBackgroundCorrection:
				case EclipseRibbonItemID.AdvancedScanSettings_EnableCropBackgroundCorrection:
				case EclipseRibbonItemID.AdvancedScanSettings_EnableDeskew:
				case EclipseRibbonItemID.AdvancedScanSettings_EnableGrayscaleConversion:
				case EclipseRibbonItemID.ScanSettings_IgnoreBlankSheet:
				case EclipseRibbonItemID.ScanSettings_MultifeedSensitivity:
				case EclipseRibbonItemID.ScanSettings_DPI:
				case EclipseRibbonItemID.ScanSettings_PaperSize:
					{
						return true;
					}
				// Every ID not named above, including all the image-processing and correction
				// items, gives false.
				default:
					{
						return false;
					}
				}
			}
		}
}

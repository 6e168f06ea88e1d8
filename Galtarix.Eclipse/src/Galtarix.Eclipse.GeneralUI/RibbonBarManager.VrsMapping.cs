/*
 * Translates ribbon command ids into the settings they edit, within the RibbonBarManager partial
 * class. Vrs_IsVrsCorrectionsRibbonItem sorts a command into the corrections family. Scan-setting
 * commands then go through Vrs_GetVrsScanSettingsID and correction commands through
 * Vrs_GetVrsCorrectionsSettingsType, and both throw ArgumentException on an id they do not handle.
 * Vrs_GetVrsCorrectionsSettingsRibbonItemIdList runs the corrections map backwards, returning
 * every command tied to one settings type, so those two corrections methods must be edited
 * together. All four are plain switches over enums and keep no state.
 */
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
    public partial class RibbonBarManager : IUndoableManager
    {
        /// <summary>
        /// Tells whether a ribbon command is an image correction or conversion rather than a
        /// scan-setting command. Ids not listed here return false, so a new correction command must
        /// be added here as well as to the mappings below.
        /// </summary>
        public static bool Vrs_IsVrsCorrectionsRibbonItem(EclipseRibbonItemID ribbonItemID)
        {
            // This is a membership test with no side effects. A true result does not promise a
            // corrections mapping: the rotate and flip ids, VrsCorrectionsSetUnSetTransformation,
            // VrsCorrectionsCutMargin and VrsCorrectionsPadMargin are listed here but have no case
            // in Vrs_GetVrsCorrectionsSettingsType, so passing them there throws.
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.VrsCorrectionsDeskew:
                case EclipseRibbonItemID.VrsCorrectionsDespeckle:
                case EclipseRibbonItemID.VrsCorrectionsBlackHolePunchRemoval:
                case EclipseRibbonItemID.VrsCorrectionsDropoutColor:
                case EclipseRibbonItemID.VrsCorrectionsAutoOrientation:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemoval:
                case EclipseRibbonItemID.VrsCorrectionsColorWhite:
                case EclipseRibbonItemID.VrsCorrectionsColorBlack:
                case EclipseRibbonItemID.VrsCorrectionsColorDetectionRemoval:
                case EclipseRibbonItemID.VrsCorrectionsSetUnSetTransformation:
                case EclipseRibbonItemID.VrsCorrectionsCutMargin:
                case EclipseRibbonItemID.VrsCorrectionsPadMargin:
                // FlipCurrentPageHorizontal lacks the Vrs prefix but still counts as a correction.
                // The same goes for the Rotate and FlipRotatedPageHorizontal ids further down.
                case EclipseRibbonItemID.FlipCurrentPageHorizontal:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalTop:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalBottom:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalLeft:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalRight:
                case EclipseRibbonItemID.VrsCorrectionsFixedTransformation:
                case EclipseRibbonItemID.VrsCorrectionsReverseTransformation:
                case EclipseRibbonItemID.VrsCorrectionsDeskewSettings:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalSettings:
                case EclipseRibbonItemID.VrsCorrectionsHolePunchRemovalSettings:
                case EclipseRibbonItemID.VrsCorrectionsRgbDropoutSettings:
                case EclipseRibbonItemID.VrsCorrectionsAutoOrientationSettings:
                case EclipseRibbonItemID.VrsCorrectionsColorSmoothing:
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
                // The ConvertTo… ids here belong to the corrections family. The similarly named
                // ConvertBlackAndWhite… ids, without "To", are separate enum members. They return
                // false here and are handled by Vrs_GetVrsScanSettingsID.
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
                // The three rotation commands are separate ids. The scan-side VRS_ROTATE_FRONT_…
                // and VRS_ROTATE_BACK_… ids are different members and return false here.
                case EclipseRibbonItemID.Rotate90:
                case EclipseRibbonItemID.Rotate180:
                case EclipseRibbonItemID.Rotate270:
                case EclipseRibbonItemID.FlipRotatedPageHorizontal:
                case EclipseRibbonItemID.CorrectionsBorderRemovalFindWhiteBorders:
                case EclipseRibbonItemID.CorrectionsBorderRemovalFindBlackBorders:
                // ConvertBW is in the corrections family and maps to
                // CorrectionsSettingsID.ConvertBW. The ConvertBlackAndWhite… commands stay with
                // the scan settings.
                case EclipseRibbonItemID.ConvertBW:
                    return true;
            }
            // Reached by every id not matched above, including all VrsScanSettings…,
            // VrsMenuScanSettings… and ConvertBlackAndWhite… commands.
            return false;
        }

        /// <summary>
        /// Maps a scan-setting ribbon command to the ScanSettingsID it edits. Several ids can share
        /// one target: resolution levels, quality levels, grey variants and the numbered presets
        /// all collapse onto a single settings type. Any id without a case throws ArgumentException
        /// with the id's name, so callers must only pass scan-setting commands.
        /// </summary>
        private ScanSettingsID Vrs_GetVrsScanSettingsID(EclipseRibbonItemID ribbonItemID)
        {
            // None of the corrections-family ids (those for which Vrs_IsVrsCorrectionsRibbonItem
            // returns true) has a case here, so passing one throws. Route a command by that test
            // first. When several ids share one return, keep the ribbon id alongside the result if
            // the variant matters.
            switch (ribbonItemID)
            {
                // The plain command maps to the plain BlackAndWhite type. Each variant below gets
                // its own type unless it is grouped under one return.
                case EclipseRibbonItemID.ConvertBlackAndWhite:
                    return ScanSettingsID.BlackAndWhite;
                // All four fax levels share one settings type, so the level is not carried in the
                // returned id.
                case EclipseRibbonItemID.ConvertBlackAndWhiteFuzzyThresholdFaxLow:
                case EclipseRibbonItemID.ConvertBlackAndWhiteFuzzyThresholdFaxMedium:
                case EclipseRibbonItemID.ConvertBlackAndWhiteFuzzyThresholdFaxHigh:
                case EclipseRibbonItemID.ConvertBlackAndWhiteFuzzyThresholdFaxVeryHigh:
                    return ScanSettingsID.BlackAndWhiteFuzzyThresholdFax;
                // The four resolution variants share one settings type in the same way.
                case EclipseRibbonItemID.ConvertBlackAndWhiteOrdinaryRegularLowResolution:
                case EclipseRibbonItemID.ConvertBlackAndWhiteOrdinaryRegularMediumResolution:
                case EclipseRibbonItemID.ConvertBlackAndWhiteOrdinaryRegularHighResolution:
                case EclipseRibbonItemID.ConvertBlackAndWhiteOrdinaryRegularHighestResolution:
                    return ScanSettingsID.BlackAndWhiteOrdinaryRegular;
                // The LowQuality command maps to BlackAndWhiteOrdinaryLow, a type distinct from
                // BlackAndWhiteOrdinaryRegular above. Quality and resolution variants therefore
                // never share settings.
                case EclipseRibbonItemID.ConvertBlackAndWhiteOrdinaryLowQuality:
                    return ScanSettingsID.BlackAndWhiteOrdinaryLow;
                // GrayTo16BW here and Convert16BWToBlackWhite further down go in opposite
                // directions and map to separate types. Ids spelled Gray and ids spelled Grey are
                // different enum members.
                case EclipseRibbonItemID.ConvertBlackAndWhiteGrayTo16BW:
                    return ScanSettingsID.BlackAndWhiteGrayTo16BW;
                case EclipseRibbonItemID.ConvertBlackAndWhiteGray:
                    return ScanSettingsID.BlackAndWhiteGray;
                // Fuzzy, FuzzyThreshold and the grouped FuzzyThresholdFax are three separate
                // types, so editing one of them leaves the other two untouched.
                case EclipseRibbonItemID.ConvertBlackAndWhiteFuzzy:
                    return ScanSettingsID.BlackAndWhiteFuzzy;
                // The Manual command has its own BlackAndWhiteManual type, separate from
                // XeroxAdaptiveBinarizationManual further down.
                case EclipseRibbonItemID.ConvertBlackAndWhiteManual:
                    return ScanSettingsID.BlackAndWhiteManual;
                case EclipseRibbonItemID.ConvertBlackAndWhiteFuzzyThreshold:
                    return ScanSettingsID.BlackAndWhiteFuzzyThreshold;
                // Plain Fax maps to BlackAndWhiteFax, which is a different type from the four
                // grouped fuzzy-threshold fax levels.
                case EclipseRibbonItemID.ConvertBlackAndWhiteFax:
                    return ScanSettingsID.BlackAndWhiteFax;
                // Here, and in the pairs below, the grey variant maps to the same settings type as
                // its non-grey command.
                case EclipseRibbonItemID.ConvertBlackAndWhiteDHHLineArt:
                case EclipseRibbonItemID.ConvertBlackAndWhiteDHHLineArtGrey:
                    return ScanSettingsID.BlackAndWhiteDHHLineArt;
                // The DHH line-art pair above shares one type. The ordinary dithering command and
                // its Grey variant further down do not: they map to BlackAndWhiteOrdinaryDithering
                // and BlackAndWhiteOrdinaryDitheringGrey. Dynamic dithering and Otsu follow the
                // same split. In Vrs_GetVrsCorrectionsSettingsType, by contrast, all three pairs
                // share a type.
                case EclipseRibbonItemID.ConvertBlackAndWhiteOrdinaryDithering:
                    return ScanSettingsID.BlackAndWhiteOrdinaryDithering;
                // ConvertBlackAndWhiteCustomScale has no settings type. It throws the same
                // ArgumentException as an unlisted id, rather than falling back to another type.
                case EclipseRibbonItemID.ConvertBlackAndWhiteCustomScale:
                    throw new ArgumentException(ribbonItemID.ToString());
                // These scan-side ScaleThreshold, Scale and Range ids each get their own type. The
                // corrections map folds the ConvertTo… trio onto one BlackAndWhiteScale type, so
                // the two maps group these commands differently.
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleThreshold:
                    return ScanSettingsID.BlackAndWhiteScaleThreshold;
                case EclipseRibbonItemID.ConvertBlackAndWhiteScale:
                    return ScanSettingsID.BlackAndWhiteScale;
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleRange:
                    return ScanSettingsID.BlackAndWhiteScaleRange;
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleDynamicThreshold:
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleDynamicThresholdGrey:
                    return ScanSettingsID.BlackAndWhiteScaleDynamicThreshold;
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleAdaptiveBinarization:
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleAdaptiveBinarizationGrey:
                    return ScanSettingsID.BlackAndWhiteScaleAdaptiveBinarization;
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleCustomLookupTable:
                case EclipseRibbonItemID.ConvertBlackAndWhiteScaleCustomLookupTableGrey:
                    return ScanSettingsID.BlackAndWhiteScaleCustomLookupTable;
                // Plain dynamic dithering. Its Grey counterpart returns
                // BlackAndWhiteDynamicDitheringGrey further down, so the pair does not share
                // settings.
                case EclipseRibbonItemID.ConvertBlackAndWhiteDynamicDithering:
                    return ScanSettingsID.BlackAndWhiteDynamicDithering;
                case EclipseRibbonItemID.ConvertBlackAndWhiteOtsuAutomaticThreshold:
                    // The returned names are spelled "Otu", unlike the "Otsu" ribbon ids. Match
                    // the enum as it stands when adding cases.
                    return ScanSettingsID.BlackAndWhiteOtuAutomaticThreshold;
                // These three Grey variants have types of their own, not shared with the non-grey
                // commands above.
                case EclipseRibbonItemID.ConvertBlackAndWhiteOrdinaryDitheringGrey:
                    return ScanSettingsID.BlackAndWhiteOrdinaryDitheringGrey;
                case EclipseRibbonItemID.ConvertBlackAndWhiteDynamicDitheringGrey:
                    return ScanSettingsID.BlackAndWhiteDynamicDitheringGrey;
                case EclipseRibbonItemID.ConvertBlackAndWhiteOtsuAutomaticThresholdGrey:
                    return ScanSettingsID.BlackAndWhiteOtuAutomaticThresholdGrey;
                // This is the reverse direction of ConvertBlackAndWhiteGrayTo16BW, and the two do
                // not share a type.
                case EclipseRibbonItemID.Convert16BWToBlackWhite:
                    return ScanSettingsID.BlackAndWhiteFrom16BW;
                // The Old command maps to BlackAndWhiteOld, a type separate from the plain
                // BlackAndWhite.
                case EclipseRibbonItemID.ConvertBlackAndWhiteOld:
                    return ScanSettingsID.BlackAndWhiteOld;
                // The base Xerox command has its own type. The Regular, Manual and Text commands
                // below each share a type with their Grey variant, which gives four Xerox types
                // from seven ids.
                case EclipseRibbonItemID.ConvertXeroxAdaptiveBinarization:
                    return ScanSettingsID.XeroxAdaptiveBinarization;
                case EclipseRibbonItemID.ConvertXeroxAdaptiveBinarizationRegular:
                case EclipseRibbonItemID.ConvertXeroxAdaptiveBinarizationRegularGrey:
                    return ScanSettingsID.XeroxAdaptiveBinarizationRegular;
                case EclipseRibbonItemID.ConvertXeroxAdaptiveBinarizationManual:
                case EclipseRibbonItemID.ConvertXeroxAdaptiveBinarizationManualGrey:
                    return ScanSettingsID.XeroxAdaptiveBinarizationManual;
                // Low, normal and high contrast each map to a separate type. They sit between the
                // Xerox cases rather than together, which does not change any result.
                case EclipseRibbonItemID.ConvertBlackAndWhiteLowContrast:
                    return ScanSettingsID.BlackAndWhiteLowContrast;
                case EclipseRibbonItemID.ConvertXeroxAdaptiveBinarizationText:
                case EclipseRibbonItemID.ConvertXeroxAdaptiveBinarizationTextGrey:
                    return ScanSettingsID.XeroxAdaptiveBinarizationText;
                case EclipseRibbonItemID.ConvertBlackAndWhiteNormalContrast:
                    return ScanSettingsID.BlackAndWhiteNormalContrast;
                case EclipseRibbonItemID.ConvertBlackAndWhiteHighContrast:
                    return ScanSettingsID.BlackAndWhiteHighContrast;
                // Enhanced and EdgeEnhanced are distinct types. Only EdgeEnhanced has a Grey
                // variant folded onto it.
                case EclipseRibbonItemID.ConvertBlackAndWhiteEnhanced:
                    return ScanSettingsID.BlackAndWhiteEnhanced;
                case EclipseRibbonItemID.ConvertBlackAndWhiteEdgeEnhanced:
                case EclipseRibbonItemID.ConvertBlackAndWhiteEdgeEnhancedGrey:
                    return ScanSettingsID.BlackAndWhiteEdgeEnhanced;
                // All 28 preset commands return BlackAndWhitePreset. Which preset was chosen is
                // not carried in the returned id, so it has to come from the ribbon id itself.
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset1:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset2:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset3:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset4:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset5:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset6:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset7:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset8:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset9:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset10:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset11:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset12:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset13:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset14:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset15:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset16:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset17:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset18:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset19:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset20:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset21:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset22:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset23:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset24:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset25:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset26:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset27:
                case EclipseRibbonItemID.ConvertBlackAndWhitePreset28:
                    return ScanSettingsID.BlackAndWhitePreset;
                // Custom and Auto are one-to-one mappings. ConvertBlackAndWhiteCustomScale, above,
                // throws instead of returning.
                case EclipseRibbonItemID.ConvertBlackAndWhiteCustom:
                    return ScanSettingsID.BlackAndWhiteCustom;
                case EclipseRibbonItemID.ConvertBlackAndWhiteAuto:
                    return ScanSettingsID.BlackAndWhiteAuto;
                // Unlisted ids throw instead of returning a default, so a missing mapping shows up
                // at once rather than editing the wrong settings.
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_AUTO:
                // For the front side, AUTO, 0, 90 and 180 all return ROTATE_FRONT. The chosen
                // angle or auto mode is not in the result and must be read from the ribbon id.
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_0:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_90:
                case EclipseRibbonItemID.VRS_ROTATE_FRONT_180:
                    return ScanSettingsID.ROTATE_FRONT;
                // The back-side group mirrors the front onto ROTATE_BACK. It is separate from
                // RotateDuplexBackSide further down, which has its own type.
                case EclipseRibbonItemID.VRS_ROTATE_BACK_AUTO:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_0:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_90:
                case EclipseRibbonItemID.VRS_ROTATE_BACK_180:
                    return ScanSettingsID.ROTATE_BACK;
                // Returned names need not match the ribbon ids: Color gives EDetectColor, and
                // DeleteBlankPageThreshold gives DeleteBlankPageStrictness.
                case EclipseRibbonItemID.VrsScanSettingsColor:
                    return ScanSettingsID.EDetectColor;
                case EclipseRibbonItemID.VrsScanSettingsSmoothing:
                    return ScanSettingsID.Smoothing;
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageThreshold:
                    return ScanSettingsID.DeleteBlankPageStrictness;
                case EclipseRibbonItemID.VrsScanSettingsFeedeMode:
                    return ScanSettingsID.FeedMode;
                // SingleMode, SideSingle and SideDuplex return three separate types, and nothing
                // in this mapping links them.
                case EclipseRibbonItemID.VrsScanSettingsSingleMode:
                    return ScanSettingsID.SingleMode;
                case EclipseRibbonItemID.VrsScanSettingsSideSingle:
                    return ScanSettingsID.SideSingle;
                case EclipseRibbonItemID.VrsScanSettingsSideDuplex:
                    return ScanSettingsID.SideDuplex;
                case EclipseRibbonItemID.VrsScanSettingsFastMode:
                    return ScanSettingsID.FastMode;
                // RescanMode and the three rescan targets (All, BlankImages, Rejected) are four
                // independent types.
                case EclipseRibbonItemID.VrsScanSettingsRescanMode:
                    return ScanSettingsID.RescanMode;
                case EclipseRibbonItemID.VrsScanSettingsRescanAll:
                    return ScanSettingsID.RescanAll;
                case EclipseRibbonItemID.VrsScanSettingsRescanBlankImages:
                    return ScanSettingsID.RescanBlankImages;
                // The VrsMenu… id and the VrsScanSettings… id for the same option return one type,
                // so a menu item and a ribbon button edit the same setting. The same pairing
                // recurs for RotateDuplexBackSide and DiscardSeparationBarcode.
                case EclipseRibbonItemID.VrsMenuScanSettingsRescanRejected:
                case EclipseRibbonItemID.VrsScanSettingsRescanRejected:
                    return ScanSettingsID.RescanRejected;
                // Forcing blank detection by value or by editor returns the same
                // ForceBlankDetectionMode, so the route taken is not in the result.
                case EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModeByValue:
                case EclipseRibbonItemID.VrsScanSettingsForceBlankDetectionModebyEditor:
                    return ScanSettingsID.ForceBlankDetectionMode;
                case EclipseRibbonItemID.VrsScanSettingsReprocessMode:
                    return ScanSettingsID.ReprocessMode;
                case EclipseRibbonItemID.VrsMenuScanSettingsRotateDuplexBackSide:
                case EclipseRibbonItemID.VrsScanSettingsRotateDuplexBackSide:
                    return ScanSettingsID.RotateDuplexBackSide;
                case EclipseRibbonItemID.VrsMenuScanSettingsDocumentSeparationDiscardSeparationBarcode:
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationDiscardSeparationBarcode:
                    return ScanSettingsID.DiscardSeparationBarcode;
                // The incomplete-page strategies exist here only as menu ids. They map to two
                // separate types, one per direction.
                case EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToFront:
                    return ScanSettingsID.IncompletePageStrategyMergeToFront;
                case EclipseRibbonItemID.VrsMenuScanSettingsIncompletePageStrategyMergeToRear:
                    return ScanSettingsID.IncompletePageStrategyMergeToRear;
                case EclipseRibbonItemID.VrsScanSettingsKeepTransformation:
                    return ScanSettingsID.KeepTransformation;
                // The three BlankPageMin… thresholds are separate types, distinct from
                // DeleteBlankPageStrictness, DeleteBlankPageMethod and DocSepBlankPageDetection.
                case EclipseRibbonItemID.VrsScanSettingsBlankPageMinImageSize:
                    return ScanSettingsID.BlankPageMinImageSize;
                case EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkPixels:
                    return ScanSettingsID.BlankPageMinDarkPixels;
                case EclipseRibbonItemID.VrsScanSettingsBlankPageMinDarkRunLength:
                    return ScanSettingsID.BlankPageMinDarkRunLength;
                // These are the general barcode settings. The DocSep… group below carries the same
                // five parameters (number, timeout, maximum error, direction start and end) under
                // separate types, so the two sets never overwrite each other.
                case EclipseRibbonItemID.VrsScanSettingsBarcodeNumber:
                    return ScanSettingsID.BarcodeNumber;
                case EclipseRibbonItemID.VrsScanSettingsBarcodeTimeout:
                    return ScanSettingsID.BarcodeTimeout;
                case EclipseRibbonItemID.VrsScanSettingsBarcodeMaximumError:
                    return ScanSettingsID.BarcodeMaximumError;
                case EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionStart:
                    return ScanSettingsID.BarcodeDetectionDirectionStart;
                case EclipseRibbonItemID.VrsScanSettingsBarcodeDetectionDirectionEnd:
                    return ScanSettingsID.BarcodeDetectionDirectionEnd;
                // These are the document-separation counterparts of the five barcode settings
                // above, each with its own DocSep… type.
                case EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeNumber:
                    return ScanSettingsID.DocSepBarcodeNumber;
                case EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeTimeout:
                    return ScanSettingsID.DocSepBarcodeTimeout;
                case EclipseRibbonItemID.VrsScanSettingsDocSepBarcodeMaximumError:
                    return ScanSettingsID.DocSepBarcodeMaximumError;
                case EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionStart:
                    return ScanSettingsID.DocSepDetectionDirectionStart;
                case EclipseRibbonItemID.VrsScanSettingsDocSepDetectionDirectionEnd:
                    return ScanSettingsID.DocSepDetectionDirectionEnd;
                // The returned names drop the DocumentSeparation prefix: PatchCodeCompareValue,
                // PatchCodeFirstDistance, PatchCodeSecondDistance and SheetFeederStep.
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeCompareValue:
                    return ScanSettingsID.PatchCodeCompareValue;
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeFirstDistance:
                    return ScanSettingsID.PatchCodeFirstDistance;
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationPatchCodeSecondDistance:
                    return ScanSettingsID.PatchCodeSecondDistance;
                case EclipseRibbonItemID.VrsScanSettingsDocumentSeparationSheetFeederStep:
                    return ScanSettingsID.SheetFeederStep;
                // DeleteBlankPageMethod and DocSepBlankPageDetection are separate types, one for
                // deleting blank pages and one for separating documents.
                case EclipseRibbonItemID.VrsScanSettingsDeleteBlankPageMethod:
                    return ScanSettingsID.DeleteBlankPageMethod;
                case EclipseRibbonItemID.VrsScanSettingsDocSepBlankPageDetection:
                    return ScanSettingsID.DocSepBlankPageDetection;
                // Every corrections-family id reaches this throw, as does any other id without a
                // case. The message is just the enum name, for example "Rotate90".
                default:
                    throw new ArgumentException(ribbonItemID.ToString());
            }
        }

        /// <summary>
        /// Maps a correction ribbon command to the CorrectionsSettingsID it edits. This is the
        /// forward half of Vrs_GetVrsCorrectionsSettingsRibbonItemIdList. When adding a case here,
        /// add the matching id there too, so both directions agree. Ids with no case throw
        /// ArgumentException.
        /// </summary>
        private CorrectionsSettingsID Vrs_GetVrsCorrectionsSettingsType(EclipseRibbonItemID ribbonItemID)
        {
            // Only the default case throws; there is no explicit throwing case as in the scan map.
            // A command and its …Settings companion, such as VrsCorrectionsDeskew and
            // VrsCorrectionsDeskewSettings, return the same type, so both edit the same settings.
            switch (ribbonItemID)
            {
                // Threshold, Scale and Range all edit one shared BlackAndWhiteScale settings type.
                // Changing it through any one of the three affects the other two.
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleThreshold:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScale:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleRange:
                    return CorrectionsSettingsID.BlackAndWhiteScale;

                // DynamicThreshold is kept apart from the Scale trio. It has no Grey variant here,
                // although the scan map folds ConvertBlackAndWhiteScaleDynamicThresholdGrey onto
                // its own type.
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleDynamicThreshold:
                    return CorrectionsSettingsID.BlackAndWhiteScaleDynamicThreshold;

                // ConvertToColor and ConvertToBW map to separate types, Color and BlackWhite.
                // BlackWhite is also distinct from BlackAndWhite below.
                case EclipseRibbonItemID.VrsCorrectionsColorWhite:
                    return CorrectionsSettingsID.Color;

                case EclipseRibbonItemID.VrsCorrectionsColorBlack:
                    return CorrectionsSettingsID.BlackWhite;

                // Colour detection removal returns BlackAndWhite. Together with the White and
                // Black colour commands above, each of the three colour commands has its own type.
                case EclipseRibbonItemID.VrsCorrectionsColorDetectionRemoval:
                    return CorrectionsSettingsID.BlackAndWhite;

                // AdaptiveBinarization and CustomLookupTable drop "Scale" from the returned names.
                // Unlike in the scan map, neither has a Grey variant here.
                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleAdaptiveBinarization:
                    return CorrectionsSettingsID.BlackAndWhiteAdaptiveBinarization;

                case EclipseRibbonItemID.ConvertToBlackAndWhiteScaleCustomLookupTable:
                    return CorrectionsSettingsID.BlackAndWhiteCustomLookupTable;

                // RemovePunchesShrink is a separate type from RemovePunches below, which the
                // hole-punch removal commands edit.
                case EclipseRibbonItemID.CorrectionsRemovePunchesShrink:
                    return CorrectionsSettingsID.RemovePunchesShrink;

                // Auto-orientation and its settings command share AutoOrient. The reverse list
                // returns both, command first.
                case EclipseRibbonItemID.VrsCorrectionsAutoOrientation:
                case EclipseRibbonItemID.VrsCorrectionsAutoOrientationSettings:
                    return CorrectionsSettingsID.AutoOrient;

                case EclipseRibbonItemID.VrsCorrectionsBlackHolePunchRemoval:
                case EclipseRibbonItemID.VrsCorrectionsHolePunchRemovalSettings:
                    return CorrectionsSettingsID.RemovePunches;

                // Black border removal and its settings command map to FindPages. They do not map
                // to the per-side BlackBorderRemovalTop, Bottom, Left and Right types further
                // down, each of which has its own single command.
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemoval:
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalSettings:
                    return CorrectionsSettingsID.FindPages;

                // White frame correction is one-to-one with its own type, unrelated to the
                // white-border finding type further down.
                case EclipseRibbonItemID.Whiteframecorrection:
                    return CorrectionsSettingsID.WhiteFrameCorrection;

                // Here, and in the later pairs, the grey command shares its non-grey command's
                // settings type.
                case EclipseRibbonItemID.ConvertToBlackAndWhiteDynamicDithering:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteDynamicDitheringGrey:
                    return CorrectionsSettingsID.BlackAndWhiteDynamicDithering;

                case EclipseRibbonItemID.ConvertToBlackAndWhiteOtsuAutomaticThreshold:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteOtsuAutomaticThresholdGrey:
                    return CorrectionsSettingsID.BlackAndWhiteOtsuAutomaticThreshold;

                // DeNoise and its RemoveLines, RemoveSpots and RemoveShapes variants are four
                // separate types, so each can be set on its own.
                case EclipseRibbonItemID.CorrectionsDeNoise:
                    return CorrectionsSettingsID.DeNoise;

                case EclipseRibbonItemID.CorrectionsScanlineSpotNoiseRemoval:
                case EclipseRibbonItemID.CorrectionsScanlineSpotNoiseRemovalGrey:
                    return CorrectionsSettingsID.ScanlineSpotNoiseRemoval;

                // Dfp and its Grey variant both return DynamicFilterProcessing. The reverse list
                // gives them back grey first.
                case EclipseRibbonItemID.CorrectionsDfp:
                case EclipseRibbonItemID.CorrectionsDfpGrey:
                    return CorrectionsSettingsID.DynamicFilterProcessing;

                // The dropout-colour command and its RGB settings command share ColorDrop.
                case EclipseRibbonItemID.VrsCorrectionsDropoutColor:
                case EclipseRibbonItemID.VrsCorrectionsRgbDropoutSettings:
                    return CorrectionsSettingsID.ColorDrop;

                // Despeckle returns ColorDespeckle. Its Mode, MinSize and MaxSize parameters
                // further down have their own types rather than sharing this one.
                case EclipseRibbonItemID.VrsCorrectionsDespeckle:
                    return CorrectionsSettingsID.ColorDespeckle;

                case EclipseRibbonItemID.CorrectionsDeNoiseRemoveLines:
                    return CorrectionsSettingsID.DeNoiseRemoveLines;

                case EclipseRibbonItemID.CorrectionsDeNoiseRemoveSpots:
                    return CorrectionsSettingsID.DeNoiseRemoveSpots;

                case EclipseRibbonItemID.CorrectionsDeNoiseRemoveShapes:
                    return CorrectionsSettingsID.DeNoiseRemoveShapes;

                // Shadow removal and stretch distortion correction further down are one-to-one
                // mappings, each with its own type.
                case EclipseRibbonItemID.ShadowRemoval:
                    return CorrectionsSettingsID.ShadowRemoval;

                // Ordinary dithering and its Grey variant share one type here, whereas the scan
                // map gives them two.
                case EclipseRibbonItemID.ConvertToBlackAndWhiteOrdinaryDithering:
                case EclipseRibbonItemID.ConvertToBlackAndWhiteOrdinaryDitheringGrey:
                    return CorrectionsSettingsID.BlackAndWhiteOrdinaryDithering;

                case EclipseRibbonItemID.Stretchdistortioncorrection:
                    return CorrectionsSettingsID.StretchDistortionCorrection;

                // Deskew and its settings command share Deskew. Each tuning value further down
                // (mode, direction, four margins, black level, range, reject angle) has its own
                // type, nine in all.
                case EclipseRibbonItemID.VrsCorrectionsDeskew:
                case EclipseRibbonItemID.VrsCorrectionsDeskewSettings:
                    return CorrectionsSettingsID.Deskew;

                // Each side's border removal gets its own type, independent of FindPages and of
                // the other three sides.
                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalTop:
                    return CorrectionsSettingsID.BlackBorderRemovalTop;

                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalBottom:
                    return CorrectionsSettingsID.BlackBorderRemovalBottom;

                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalLeft:
                    return CorrectionsSettingsID.BlackBorderRemovalLeft;

                case EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalRight:
                    return CorrectionsSettingsID.BlackBorderRemovalRight;

                // Fixed and reverse transformation map to separate types.
                // VrsCorrectionsSetUnSetTransformation has no case and reaches the default throw.
                case EclipseRibbonItemID.VrsCorrectionsFixedTransformation:
                    return CorrectionsSettingsID.FixedTransformation;

                case EclipseRibbonItemID.VrsCorrectionsReverseTransformation:
                    return CorrectionsSettingsID.ReverseTransformation;

                // Colour smoothing is one-to-one here. It is a different type from the scan-side
                // Smoothing returned by Vrs_GetVrsScanSettingsID.
                case EclipseRibbonItemID.VrsCorrectionsColorSmoothing:
                    return CorrectionsSettingsID.ColorSmoothing;

                // From here to the despeckle sizes, each ribbon id returns its own single-purpose
                // type. The reverse list likewise returns one id for each of them.
                case EclipseRibbonItemID.VrsCorrectionsDeskewMode:
                    return CorrectionsSettingsID.DeskewMode;

                case EclipseRibbonItemID.VrsCorrectionsDeskewDirection:
                    return CorrectionsSettingsID.DeskewDirection;

                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginTop:
                    return CorrectionsSettingsID.DeskewMarginTop;

                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginRight:
                    return CorrectionsSettingsID.DeskewMarginRight;

                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginBottom:
                    return CorrectionsSettingsID.DeskewMarginBottom;

                case EclipseRibbonItemID.VrsCorrectionsDeskewMarginLeft:
                    return CorrectionsSettingsID.DeskewMarginLeft;

                case EclipseRibbonItemID.VrsCorrectionsDeskewBlackLevel:
                    return CorrectionsSettingsID.DeskewBlackLevel;

                case EclipseRibbonItemID.VrsCorrectionsDeskewRange:
                    return CorrectionsSettingsID.DeskewRange;

                case EclipseRibbonItemID.VrsCorrectionsDeskewRejectAngle:
                    return CorrectionsSettingsID.DeskewRejectAngle;

                case EclipseRibbonItemID.VrsCorrectionsDespeckleMode:
                    return CorrectionsSettingsID.DespeckleMode;

                case EclipseRibbonItemID.VrsCorrectionsDespeckleMinSize:
                    return CorrectionsSettingsID.DespeckleMinSize;

                case EclipseRibbonItemID.VrsCorrectionsDespeckleMaxSize:
                    return CorrectionsSettingsID.DespeckleMaxSize;

                case EclipseRibbonItemID.VrsCorrectionsCompressionHeight:
                    return CorrectionsSettingsID.CompressionHeight;

                // White and black border finding are two types, distinct from both FindPages and
                // the per-side BlackBorderRemoval types.
                case EclipseRibbonItemID.CorrectionsBorderRemovalFindWhiteBorders:
                    return CorrectionsSettingsID.BorderRemovalFindWhiteBorders;

                case EclipseRibbonItemID.CorrectionsBorderRemovalFindBlackBorders:
                    return CorrectionsSettingsID.BorderRemovalFindBlackBorders;

                case EclipseRibbonItemID.ConvertBW:
                    return CorrectionsSettingsID.ConvertBW;

                // Correction ids with no case here also end up in this throw.
                default:
                    // For example, VrsCorrectionsCutMargin has no case above, so it throws here
                    // with that name as the message.
                    throw new ArgumentException(ribbonItemID.ToString());
            }
        }

        /// <summary>
        /// Reverse mapping: lists every ribbon command that edits the given corrections settings
        /// type. It is used to find all commands affected by one settings change. A new list is
        /// built on each call. None and unknown types give an empty list, never null and never an
        /// exception.
        /// </summary>
        private List<EclipseRibbonItemID> Vrs_GetVrsCorrectionsSettingsRibbonItemIdList(CorrectionsSettingsID vrsSettingsType)
        {
            // A fresh list is built on each call, so callers may add to it or clear it without
            // affecting later calls.
            List<EclipseRibbonItemID> result = new List<EclipseRibbonItemID>();
            // Each case must list exactly the ribbon ids that Vrs_GetVrsCorrectionsSettingsType
            // maps to that type. As the two methods stand, every type that method returns has a
            // case here.
            switch (vrsSettingsType)
            {
                // The command comes before its …Settings companion, here and for RemovePunches,
                // FindPages, ColorDrop and Deskew.
                case CorrectionsSettingsID.AutoOrient:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsAutoOrientation);
                    result.Add(EclipseRibbonItemID.VrsCorrectionsAutoOrientationSettings);
                    break;
                case CorrectionsSettingsID.RemovePunches:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsBlackHolePunchRemoval);
                    result.Add(EclipseRibbonItemID.VrsCorrectionsHolePunchRemovalSettings);
                    break;
                case CorrectionsSettingsID.FindPages:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsBlackBorderRemoval);
                    result.Add(EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalSettings);
                    break;
                // A type reached from a single command gives a one-element list.
                case CorrectionsSettingsID.WhiteFrameCorrection:
                    result.Add(EclipseRibbonItemID.Whiteframecorrection);
                    break;
                // Three commands share this type (see Vrs_GetVrsCorrectionsSettingsType). Items
                // appear in the order added, here Threshold, Range, Scale, and no sorting is
                // applied.
                case CorrectionsSettingsID.BlackAndWhiteScale:
                    // For example, a change to BlackAndWhiteScale yields three ids. Refreshing
                    // them updates all three ribbon items that edit that type.
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteScaleThreshold);
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteScaleRange);
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteScale);
                    break;
                case CorrectionsSettingsID.BlackAndWhiteScaleDynamicThreshold:
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteScaleDynamicThreshold);
                    break;
                // Color, BlackWhite and BlackAndWhite each list one of the three colour commands,
                // matching the forward map one-to-one.
                case CorrectionsSettingsID.Color:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsColorWhite);
                    break;
                case CorrectionsSettingsID.BlackWhite:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsColorBlack);
                    break;
                case CorrectionsSettingsID.BlackAndWhite:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsColorDetectionRemoval);
                    break;
                case CorrectionsSettingsID.BlackAndWhiteAdaptiveBinarization:
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteScaleAdaptiveBinarization);
                    break;
                case CorrectionsSettingsID.BlackAndWhiteCustomLookupTable:
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteScaleCustomLookupTable);
                    break;
                case CorrectionsSettingsID.RemovePunchesShrink:
                    result.Add(EclipseRibbonItemID.CorrectionsRemovePunchesShrink);
                    break;
                // For example, BlackAndWhiteDynamicDithering gives
                // [ConvertToBlackAndWhiteDynamicDithering,
                // ConvertToBlackAndWhiteDynamicDitheringGrey], a count of two with the non-grey id
                // first.
                case CorrectionsSettingsID.BlackAndWhiteDynamicDithering:
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteDynamicDithering);
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteDynamicDitheringGrey);
                    break;
                case CorrectionsSettingsID.BlackAndWhiteOtsuAutomaticThreshold:
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteOtsuAutomaticThreshold);
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteOtsuAutomaticThresholdGrey);
                    break;
                case CorrectionsSettingsID.DeNoise:
                    result.Add(EclipseRibbonItemID.CorrectionsDeNoise);
                    break;
                // Scanline spot removal also lists the non-grey id first.
                case CorrectionsSettingsID.ScanlineSpotNoiseRemoval:
                    result.Add(EclipseRibbonItemID.CorrectionsScanlineSpotNoiseRemoval);
                    result.Add(EclipseRibbonItemID.CorrectionsScanlineSpotNoiseRemovalGrey);
                    break;
                // The grey id is added before the non-grey one here, the reverse of the dithering
                // and Otsu pairs above. Any caller that takes the first element gets a different
                // variant for different types.
                case CorrectionsSettingsID.DynamicFilterProcessing:
                    result.Add(EclipseRibbonItemID.CorrectionsDfpGrey);
                    result.Add(EclipseRibbonItemID.CorrectionsDfp);
                    break;
                case CorrectionsSettingsID.ColorDrop:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDropoutColor);
                    result.Add(EclipseRibbonItemID.VrsCorrectionsRgbDropoutSettings);
                    break;
                case CorrectionsSettingsID.ColorDespeckle:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDespeckle);
                    break;
                case CorrectionsSettingsID.DeNoiseRemoveLines:
                    result.Add(EclipseRibbonItemID.CorrectionsDeNoiseRemoveLines);
                    break;
                // The case order does not follow the forward map; the border-finding types sit
                // between the DeNoise variants. The order of cases has no effect on the result.
                case CorrectionsSettingsID.BorderRemovalFindWhiteBorders:
                    result.Add(EclipseRibbonItemID.CorrectionsBorderRemovalFindWhiteBorders);
                    break;
                case CorrectionsSettingsID.BorderRemovalFindBlackBorders:
                    result.Add(EclipseRibbonItemID.CorrectionsBorderRemovalFindBlackBorders);
                    break;
                case CorrectionsSettingsID.DeNoiseRemoveSpots:
                    result.Add(EclipseRibbonItemID.CorrectionsDeNoiseRemoveSpots);
                    break;
                case CorrectionsSettingsID.DeNoiseRemoveShapes:
                    result.Add(EclipseRibbonItemID.CorrectionsDeNoiseRemoveShapes);
                    break;
                // Shadow removal, stretch distortion correction and ConvertBW each list only the
                // one command that maps to them.
                case CorrectionsSettingsID.ShadowRemoval:
                    result.Add(EclipseRibbonItemID.ShadowRemoval);
                    break;
                // As with DynamicFilterProcessing, the grey id comes first.
                case CorrectionsSettingsID.BlackAndWhiteOrdinaryDithering:
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteOrdinaryDitheringGrey);
                    result.Add(EclipseRibbonItemID.ConvertToBlackAndWhiteOrdinaryDithering);
                    break;
                case CorrectionsSettingsID.StretchDistortionCorrection:
                    result.Add(EclipseRibbonItemID.Stretchdistortioncorrection);
                    break;
                case CorrectionsSettingsID.ConvertBW:
                    result.Add(EclipseRibbonItemID.ConvertBW);
                    break;
                // Only the main command and its settings command are listed. DeskewMode, the
                // margins and the other tuning types have their own cases below, so a change to
                // Deskew does not report them.
                case CorrectionsSettingsID.Deskew:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskew);
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewSettings);
                    break;
                // None of the four side-specific border types includes
                // VrsCorrectionsBlackBorderRemoval, which belongs to FindPages.
                case CorrectionsSettingsID.BlackBorderRemovalTop:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalTop);
                    break;
                case CorrectionsSettingsID.BlackBorderRemovalBottom:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalBottom);
                    break;
                case CorrectionsSettingsID.BlackBorderRemovalLeft:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalLeft);
                    break;
                case CorrectionsSettingsID.BlackBorderRemovalRight:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalRight);
                    break;
                case CorrectionsSettingsID.FixedTransformation:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsFixedTransformation);
                    break;
                case CorrectionsSettingsID.ReverseTransformation:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsReverseTransformation);
                    break;
                case CorrectionsSettingsID.ColorSmoothing:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsColorSmoothing);
                    break;
                // Each deskew and despeckle tuning type lists only its own command, mirroring the
                // one-to-one forward cases.
                case CorrectionsSettingsID.DeskewMode:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewMode);
                    break;
                case CorrectionsSettingsID.DeskewDirection:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewDirection);
                    break;
                case CorrectionsSettingsID.DeskewMarginTop:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewMarginTop);
                    break;
                case CorrectionsSettingsID.DeskewMarginRight:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewMarginRight);
                    break;
                case CorrectionsSettingsID.DeskewMarginBottom:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewMarginBottom);
                    break;
                case CorrectionsSettingsID.DeskewMarginLeft:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewMarginLeft);
                    break;
                case CorrectionsSettingsID.DeskewBlackLevel:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewBlackLevel);
                    break;
                case CorrectionsSettingsID.DeskewRange:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewRange);
                    break;
                case CorrectionsSettingsID.DeskewRejectAngle:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDeskewRejectAngle);
                    break;
                case CorrectionsSettingsID.DespeckleMode:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDespeckleMode);
                    break;
                case CorrectionsSettingsID.DespeckleMinSize:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDespeckleMinSize);
                    break;
                case CorrectionsSettingsID.DespeckleMaxSize:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsDespeckleMaxSize);
                    break;
                case CorrectionsSettingsID.CompressionHeight:
                    result.Add(EclipseRibbonItemID.VrsCorrectionsCompressionHeight);
                    break;
                // None returns an empty list, the same as an unlisted type.
                case CorrectionsSettingsID.None:
                default:
                    break;
            }
            // The list is returned as built. Its order follows the Add calls, no case adds an id
            // twice, and it holds from zero to three ids, three being BlackAndWhiteScale.
            return result;
        }
    }
}

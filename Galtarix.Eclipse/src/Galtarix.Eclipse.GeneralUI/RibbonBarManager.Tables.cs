/*
 * Holds the lookup tables of a partial ribbon manager class: a flag array with one slot per ribbon
 * item, a store of bar shortcuts keyed by string, five groups of DefaultIndexValue entries, two
 * fourteen-entry barcode button ID arrays, and arrays of EclipseRibbonItemID values named after
 * states such as scanning, keying from an image, releasing or an open job. Field initializers
 * build every table, so each instance gets its own copies before its empty constructor body runs.
 * The flag array is sized from EclipseRibbonItemID.End, so indexing it with an ID above End throws
 * IndexOutOfRangeException.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using BarShortcut = DevExpress.XtraBars.BarShortcut;
using Cursor = System.Windows.Forms.Cursor;

namespace Galtarix.Eclipse.GeneralUI
{
    public partial class RibbonBarManager : IUndoableManager
    {
        /// <summary>
        /// One flag per ribbon item, indexed by the numeric value of its EclipseRibbonItemID, from
        /// None to End.
        /// </summary>
        readonly bool[] m_bIsRibbonItemAvailable = new bool[(int)EclipseRibbonItemID.End + 1];
        /// <summary>
        /// Maps a string key to a BarShortcut. The default comparer for string keys is ordinal and
        /// case-sensitive, so keys that differ only in case are separate entries. Dictionary.Add
        /// throws ArgumentException for a key already present, while the indexer setter replaces
        /// the stored shortcut. Reading a missing key through the indexer throws
        /// KeyNotFoundException, whereas TryGetValue returns false. The field is not readonly, so
        /// the dictionary reference can be swapped as well as its contents changed. Each new
        /// instance starts with an empty dictionary.
        /// </summary>
        Dictionary<string, BarShortcut> m_disabledBarShortcutKeys = new Dictionary<string, BarShortcut>();

        /// <summary>
        /// First of five DefaultIndexValue groups, with eight entries from Clear to EndorserString.
        /// The members are written fully qualified even though Galtarix.VRS.UI.Common.Tools is
        /// imported, so the short DefaultIndexValue.X form names the same values. Elements keep the
        /// order written: index 0 is Clear and index 7 is EndorserString. The field is neither
        /// readonly nor static, so each instance holds its own array, and the reference or any
        /// element can be replaced at runtime.
        /// </summary>
        private DefaultIndexValue[] defaultValueCommonGroup = new DefaultIndexValue[] { Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.Clear, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.JobName, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.BatchName, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.BatchProcessPath, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.ScanProfile, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.UserName, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.StationID, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.EndorserString};
        /// <summary>
        /// Two-entry group with DocumentNumber at index 0 and DocumentNumberP at index 1, the same
        /// plain-then-P shape as the page count group below.
        /// </summary>
        private DefaultIndexValue[] defaultValueDocumentNumbersGroup = new DefaultIndexValue[] { Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.DocumentNumber, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.DocumentNumberP };
        /// <summary>
        /// Two-entry group in the same shape as the document number group: PageCount at index 0 and
        /// PageCountP at index 1.
        /// </summary>
        private DefaultIndexValue[] defaultValuePageCountsGroup = new DefaultIndexValue[] { Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.PageCount, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.PageCountP };
        /// <summary>
        /// Twelve-entry group: ScanDate first, then the eleven members from DDMMYYYY to YYYY in the
        /// order written. A member added to DefaultIndexValue does not appear here on its own. It
        /// has to be listed by hand in whichever group it belongs to.
        /// </summary>
        private DefaultIndexValue[] defaultValueDatesGroup = new DefaultIndexValue[] { Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.ScanDate, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.DDMMYYYY, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.MMDDYYYY, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.YYYYMMDD, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.JJJ, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.YYJJJ, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.DD, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.DDD, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.MM, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.MMM, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.YY, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.YYYY};
        /// <summary>
        /// Eight-entry group: ScanTime first, then seven more members. HH and hh, like HHmmss and
        /// hhmmsstt, are distinct enum members. A search such as Array.IndexOf for one of them
        /// never matches the other.
        /// </summary>
        private DefaultIndexValue[] defaultValueTimesGroup = new DefaultIndexValue[] { Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.ScanTime, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.HHmmss, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.hhmmsstt, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.HH, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.hh, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.mm, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.ss, Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.tt };

        // Barcode Type Rebuild button IDs
        private readonly EclipseRibbonItemID[] m_ribbonItemIDArrayBarcodeType = new EclipseRibbonItemID[]{
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCodabar,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode32,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode128,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode39,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableCode93,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableEan128,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableEan13,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableEan8,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableExt39,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableExt93,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableI2of5,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableIsbn13,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnableMsi,
                                                                                      EclipseRibbonItemID.VrsScanSettingsBarcodeEnablePdf417 };

        // Duplicate Barcode Type Rebuild button IDs
        private readonly EclipseRibbonItemID[] m_ribbonItemIDArrayBarcodeTypeDS = new EclipseRibbonItemID[]{
                                                                                      EclipseRibbonItemID.dsBarcodeType1,
                                                                                      EclipseRibbonItemID.dsBarcodeType2,
                                                                                      EclipseRibbonItemID.dsBarcodeType3,
                                                                                      EclipseRibbonItemID.dsBarcodeType4,
                                                                                      EclipseRibbonItemID.dsBarcodeType5,
                                                                                      EclipseRibbonItemID.dsBarcodeType6,
                                                                                      EclipseRibbonItemID.dsBarcodeType7,
                                                                                      EclipseRibbonItemID.dsBarcodeType8,
                                                                                      EclipseRibbonItemID.dsBarcodeType9,
                                                                                      EclipseRibbonItemID.dsBarcodeType10,
                                                                                      EclipseRibbonItemID.dsBarcodeType11,
                                                                                      EclipseRibbonItemID.dsBarcodeType12,
                                                                                      EclipseRibbonItemID.dsBarcodeType13,
                                                                                      EclipseRibbonItemID.dsBarcodeType14 };

        /// <summary>
        /// Starts at Point.Empty, which is (0, 0). Point is a value type, so reading this field
        /// yields an independent copy, and changing that copy leaves the stored location unchanged.
        /// Point.IsEmpty is true for this initial value and also for any location later set to (0,
        /// 0), so that check alone cannot tell the two apart.
        /// </summary>
        private Point m_pointBalloonDisplayLocation = Point.Empty;
        /// <summary>
        /// Stores a reference to the Cursor returned by Cursors.Default when the instance is built.
        /// Assigning another cursor to this field changes only the field, not the cursor any
        /// control displays. The alias at the top binds Cursor to System.Windows.Forms.Cursor, so
        /// the type is unambiguous among the imported namespaces.
        /// </summary>
        private Cursor _currentCursor = System.Windows.Forms.Cursors.Default;

        /// <summary>
        /// Contains ItemStopScan and no other ID, under a name tied to scanning a page. Unlike its
        /// batch counterpart below, it is not readonly, so the array reference itself can be
        /// replaced. On the batch field, readonly fixes only the reference, and its elements can
        /// still be overwritten by index.
        /// </summary>
        private EclipseRibbonItemID[] toolsAvailableDuringScanningPage = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.ItemStopScan
                , EclipseRibbonItemID.ItemStopScan
            };

        /// <summary>
        /// Same content as the page-scanning list above, under a batch-scanning name. The two are
        /// separate array objects, so changing an element of one leaves the other as it was.
        /// </summary>
        private readonly EclipseRibbonItemID[] toolsAvailableDuringScanningBatch = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.ItemStopScan
                , EclipseRibbonItemID.ItemStopScan
            };

        /// <summary>
        /// IDs tied by name to keying from an image: CONTROL_BUTTON_ZOOMIN_OVERVIEW plus twenty-one
        /// numeric casts. C# accepts a cast from any int to an enum whether or not a member has
        /// that value, so the compiler cannot confirm these numbers name real ribbon items. If
        /// EclipseRibbonItemID is renumbered, (EclipseRibbonItemID)122 still means 122, whatever
        /// member then has it. IDs 77, 79, 80, 81, 84 to 86, 294, 295, 315 and 316 also appear in
        /// toolsAlwaysAvailable.
        /// </summary>
        private EclipseRibbonItemID[] toolsAvailableDuringKeyfromImage = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.CONTROL_BUTTON_ZOOMIN_OVERVIEW
                , (EclipseRibbonItemID)122
                , (EclipseRibbonItemID)296
                , (EclipseRibbonItemID)297
                , (EclipseRibbonItemID)299
                , (EclipseRibbonItemID)298
                , (EclipseRibbonItemID)300
                , (EclipseRibbonItemID)310
                , (EclipseRibbonItemID)311
                , (EclipseRibbonItemID)315
                , (EclipseRibbonItemID)316
                , (EclipseRibbonItemID)77
                , (EclipseRibbonItemID)79
                , (EclipseRibbonItemID)80
                , (EclipseRibbonItemID)81
                , (EclipseRibbonItemID)162
                , (EclipseRibbonItemID)294
                , (EclipseRibbonItemID)295
                , (EclipseRibbonItemID)84
                , (EclipseRibbonItemID)85
                , (EclipseRibbonItemID)86
                , (EclipseRibbonItemID)309
            };

        /// <summary>
        /// Mixes three named members, CONTROL_BUTTON_ZOOMIN_OVERVIEW, ItemStopScan and
        /// ID_MN_OPEN_JOB, with numeric casts. Checked one by one, every entry of
        /// toolsAvailableDuringBatchReleasing below is also here. Adding an ID only to this list
        /// leaves that list unchanged. ItemStopScan is the one ID this list shares with the two
        /// scanning lists above.
        /// </summary>
        private EclipseRibbonItemID[] toolsAlwaysAvailable = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.CONTROL_BUTTON_ZOOMIN_OVERVIEW
                , EclipseRibbonItemID.ItemStopScan
                , (EclipseRibbonItemID)77
                , (EclipseRibbonItemID)78
                , (EclipseRibbonItemID)79
                , (EclipseRibbonItemID)80
                , (EclipseRibbonItemID)143
                , (EclipseRibbonItemID)81
                , (EclipseRibbonItemID)339
                , (EclipseRibbonItemID)410
                , (EclipseRibbonItemID)456
                , (EclipseRibbonItemID)469
                , (EclipseRibbonItemID)410
                , (EclipseRibbonItemID)457
                , (EclipseRibbonItemID)291
                , (EclipseRibbonItemID)292
                , (EclipseRibbonItemID)293
                , (EclipseRibbonItemID)294
                , (EclipseRibbonItemID)295
                , (EclipseRibbonItemID)500
                , (EclipseRibbonItemID)84
                , (EclipseRibbonItemID)85
                , (EclipseRibbonItemID)86
                , (EclipseRibbonItemID)315
                , (EclipseRibbonItemID)316
                , EclipseRibbonItemID.ID_MN_OPEN_JOB
            };

        /// <summary>
        /// Eleven entries: CONTROL_BUTTON_ZOOMIN_OVERVIEW and ten numeric casts, 77 to 80, 410 and
        /// 291 to 295. Each of these values is also listed in toolsAlwaysAvailable, so no ID here
        /// is unique to this list. It also shares 291 to 295 and 410 with
        /// toolsAlsoAvailableIfJobOpened.
        /// </summary>
        private EclipseRibbonItemID[] toolsAvailableDuringBatchReleasing = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.CONTROL_BUTTON_ZOOMIN_OVERVIEW
                , (EclipseRibbonItemID)77
                , (EclipseRibbonItemID)78
                , (EclipseRibbonItemID)79
                , (EclipseRibbonItemID)80
                , (EclipseRibbonItemID)410
                , (EclipseRibbonItemID)291
                , (EclipseRibbonItemID)292
                , (EclipseRibbonItemID)293
                , (EclipseRibbonItemID)294
                , (EclipseRibbonItemID)295
            };

        /// <summary>
        /// Unlike the tables around it, its name describes tools that are not available, here
        /// during releasing. Many of its values also appear in toolsAlsoAvailableIfJobOpened, among
        /// them 332 to 334, 351 to 353 and 485 to 491. Membership here and membership in an allow
        /// list are therefore separate facts about an ID, and editing one table does not update the
        /// other.
        /// </summary>
        private EclipseRibbonItemID[] toolsNotAvailableDuringReleasing = new EclipseRibbonItemID[]
            {
                (EclipseRibbonItemID)290
                , (EclipseRibbonItemID)289
                , (EclipseRibbonItemID)130
                , (EclipseRibbonItemID)325
                , (EclipseRibbonItemID)467
                , (EclipseRibbonItemID)332
                , (EclipseRibbonItemID)333
                , (EclipseRibbonItemID)334
                , (EclipseRibbonItemID)484
                , (EclipseRibbonItemID)416
                , (EclipseRibbonItemID)351
                , (EclipseRibbonItemID)352
                , (EclipseRibbonItemID)353
                , (EclipseRibbonItemID)355
                , (EclipseRibbonItemID)356
                , (EclipseRibbonItemID)382
                , (EclipseRibbonItemID)409
                , (EclipseRibbonItemID)414
                , (EclipseRibbonItemID)415
                , (EclipseRibbonItemID)496
                , (EclipseRibbonItemID)354
                , (EclipseRibbonItemID)356
                , (EclipseRibbonItemID)357
                , (EclipseRibbonItemID)483
                , (EclipseRibbonItemID)312
                , (EclipseRibbonItemID)485
                , (EclipseRibbonItemID)486
                , (EclipseRibbonItemID)487
                , (EclipseRibbonItemID)488
                , (EclipseRibbonItemID)489
                , (EclipseRibbonItemID)490
                , (EclipseRibbonItemID)491
                , (EclipseRibbonItemID)482
                , (EclipseRibbonItemID)146
                , (EclipseRibbonItemID)43
                , (EclipseRibbonItemID)47
                , (EclipseRibbonItemID)131
                , (EclipseRibbonItemID)143
                , (EclipseRibbonItemID)166
                , (EclipseRibbonItemID)176
                , (EclipseRibbonItemID)177
                , (EclipseRibbonItemID)339
                , (EclipseRibbonItemID)358
                , (EclipseRibbonItemID)469
                , (EclipseRibbonItemID)410
            };

        /// <summary>
        /// Holds TOGGLE_MARKS_SHOWN and TOGGLE_NOTES_SHOWN as named members. Its name joins two
        /// conditions, an opened job and an enabled toolkit controller, but the array holds only
        /// the IDs, and nothing in this class body checks either condition.
        /// </summary>
        private EclipseRibbonItemID[] toolsAvailableIfJobOpenedAndToolkitControllerEnable = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.TOGGLE_MARKS_SHOWN
                , EclipseRibbonItemID.TOGGLE_NOTES_SHOWN
            };

        /// <summary>
        /// The largest table: a long run of numeric casts followed by named members from
        /// ID_PG_SCANSETTING_PROFILE to ScanSettingsBackSideRotation, covering menu, export, index
        /// set-up and scan-setting items. The values are not sorted, so testing whether an ID is
        /// present takes a linear scan such as Array.IndexOf, whose cost grows with the list
        /// length. The table overlaps others: 43 and 47 are also in
        /// toolsNotAvailableDuringReleasing, and 138 to 140 are also in
        /// toolsAlsoAvailableIfBatchesSelected.
        /// </summary>
        private EclipseRibbonItemID[] toolsAlsoAvailableIfJobOpened = new EclipseRibbonItemID[]
            {
                (EclipseRibbonItemID)429
                , (EclipseRibbonItemID)60
                , (EclipseRibbonItemID)61
                , (EclipseRibbonItemID)72
                , (EclipseRibbonItemID)73
                , (EclipseRibbonItemID)74
                , (EclipseRibbonItemID)9
                , (EclipseRibbonItemID)58
                , (EclipseRibbonItemID)63
                , (EclipseRibbonItemID)64
                , (EclipseRibbonItemID)59
                , (EclipseRibbonItemID)57
                , (EclipseRibbonItemID)58
                , (EclipseRibbonItemID)43
                , (EclipseRibbonItemID)47
                , (EclipseRibbonItemID)49
                , (EclipseRibbonItemID)492
                , (EclipseRibbonItemID)324
                , (EclipseRibbonItemID)147
                , (EclipseRibbonItemID)148
                , (EclipseRibbonItemID)149
                , (EclipseRibbonItemID)87
                , (EclipseRibbonItemID)88
                , (EclipseRibbonItemID)89
                , (EclipseRibbonItemID)90
                , (EclipseRibbonItemID)91
                , (EclipseRibbonItemID)92
                , (EclipseRibbonItemID)93
                , (EclipseRibbonItemID)94
                , (EclipseRibbonItemID)95
                , (EclipseRibbonItemID)96
                , (EclipseRibbonItemID)97
                , (EclipseRibbonItemID)98
                , (EclipseRibbonItemID)99
                , (EclipseRibbonItemID)100
                , (EclipseRibbonItemID)101
                , (EclipseRibbonItemID)102
                , (EclipseRibbonItemID)103
                , (EclipseRibbonItemID)104
                , (EclipseRibbonItemID)105
                , (EclipseRibbonItemID)106
                , (EclipseRibbonItemID)107
                , (EclipseRibbonItemID)108
                , (EclipseRibbonItemID)109
                , (EclipseRibbonItemID)110
                , (EclipseRibbonItemID)111
                , (EclipseRibbonItemID)112
                , (EclipseRibbonItemID)113
                , (EclipseRibbonItemID)114
                , (EclipseRibbonItemID)115
                , (EclipseRibbonItemID)116
                , (EclipseRibbonItemID)117
                , (EclipseRibbonItemID)118
                , (EclipseRibbonItemID)119
                , (EclipseRibbonItemID)120
                , (EclipseRibbonItemID)121
                , (EclipseRibbonItemID)122
                , (EclipseRibbonItemID)131
                , (EclipseRibbonItemID)132
                , (EclipseRibbonItemID)136
                , (EclipseRibbonItemID)137
                , (EclipseRibbonItemID)140
                , (EclipseRibbonItemID)139
                , (EclipseRibbonItemID)138
                , (EclipseRibbonItemID)141
                , (EclipseRibbonItemID)142
                , (EclipseRibbonItemID)144
                , (EclipseRibbonItemID)145
                , (EclipseRibbonItemID)153
                , (EclipseRibbonItemID)157
                , (EclipseRibbonItemID)159
                , (EclipseRibbonItemID)160
                , (EclipseRibbonItemID)164
                , (EclipseRibbonItemID)417
                , (EclipseRibbonItemID)418
                , (EclipseRibbonItemID)419
                , (EclipseRibbonItemID)420
                , (EclipseRibbonItemID)421
                , (EclipseRibbonItemID)165
                , (EclipseRibbonItemID)166
                , (EclipseRibbonItemID)167
                , (EclipseRibbonItemID)176
                , (EclipseRibbonItemID)177
                , (EclipseRibbonItemID)178
                , (EclipseRibbonItemID)180
                , (EclipseRibbonItemID)182
                , (EclipseRibbonItemID)184
                , (EclipseRibbonItemID)245
                , (EclipseRibbonItemID)256
                , (EclipseRibbonItemID)257
                , (EclipseRibbonItemID)258
                , (EclipseRibbonItemID)259
                , (EclipseRibbonItemID)285
                , (EclipseRibbonItemID)286
                , (EclipseRibbonItemID)288
                , (EclipseRibbonItemID)287
                , (EclipseRibbonItemID)291
                , (EclipseRibbonItemID)292
                , (EclipseRibbonItemID)293
                , (EclipseRibbonItemID)294
                , (EclipseRibbonItemID)295
                , (EclipseRibbonItemID)296
                , (EclipseRibbonItemID)297
                , (EclipseRibbonItemID)299
                , (EclipseRibbonItemID)298
                , (EclipseRibbonItemID)300
                , (EclipseRibbonItemID)309
                , (EclipseRibbonItemID)314
                , (EclipseRibbonItemID)313
                , (EclipseRibbonItemID)322
                , (EclipseRibbonItemID)367
                , (EclipseRibbonItemID)325
                , (EclipseRibbonItemID)326
                , (EclipseRibbonItemID)332
                , (EclipseRibbonItemID)333
                , (EclipseRibbonItemID)334
                , (EclipseRibbonItemID)484
                , (EclipseRibbonItemID)416
                , (EclipseRibbonItemID)335
                , (EclipseRibbonItemID)336
                , (EclipseRibbonItemID)337
                , (EclipseRibbonItemID)338
                , (EclipseRibbonItemID)340
                , (EclipseRibbonItemID)341
                , (EclipseRibbonItemID)423
                , (EclipseRibbonItemID)342
                , (EclipseRibbonItemID)343
                , (EclipseRibbonItemID)344
                , (EclipseRibbonItemID)345
                , (EclipseRibbonItemID)412
                , (EclipseRibbonItemID)346
                , (EclipseRibbonItemID)347
                , (EclipseRibbonItemID)348
                , (EclipseRibbonItemID)349
                , (EclipseRibbonItemID)351
                , (EclipseRibbonItemID)352
                , (EclipseRibbonItemID)353
                , (EclipseRibbonItemID)355
                , (EclipseRibbonItemID)413
                , (EclipseRibbonItemID)356
                , (EclipseRibbonItemID)357
                , (EclipseRibbonItemID)358
                , (EclipseRibbonItemID)359
                , (EclipseRibbonItemID)360
                , (EclipseRibbonItemID)163
                , (EclipseRibbonItemID)361
                , (EclipseRibbonItemID)434
                , (EclipseRibbonItemID)362
                , (EclipseRibbonItemID)363
                , (EclipseRibbonItemID)364
                , (EclipseRibbonItemID)365
                , (EclipseRibbonItemID)366
                , (EclipseRibbonItemID)210
                , (EclipseRibbonItemID)367
                , (EclipseRibbonItemID)384
                , (EclipseRibbonItemID)224
                , (EclipseRibbonItemID)382
                , (EclipseRibbonItemID)383
                , (EclipseRibbonItemID)385
                , (EclipseRibbonItemID)493
                , (EclipseRibbonItemID)494
                , (EclipseRibbonItemID)495
                , (EclipseRibbonItemID)409
                , (EclipseRibbonItemID)410
                , (EclipseRibbonItemID)414
                , (EclipseRibbonItemID)415
                , (EclipseRibbonItemID)496
                , (EclipseRibbonItemID)354
                , (EclipseRibbonItemID)356
                , (EclipseRibbonItemID)68
                , (EclipseRibbonItemID)454
                , (EclipseRibbonItemID)455
                , (EclipseRibbonItemID)458
                , (EclipseRibbonItemID)459
                , (EclipseRibbonItemID)460
                , (EclipseRibbonItemID)461
                , (EclipseRibbonItemID)462
                , (EclipseRibbonItemID)463
                , (EclipseRibbonItemID)464
                , (EclipseRibbonItemID)465
                , (EclipseRibbonItemID)466
                , (EclipseRibbonItemID)468
                , (EclipseRibbonItemID)470
                , (EclipseRibbonItemID)471
                , (EclipseRibbonItemID)472
                , (EclipseRibbonItemID)474
                , (EclipseRibbonItemID)475
                , (EclipseRibbonItemID)477
                , (EclipseRibbonItemID)478
                , (EclipseRibbonItemID)483
                , (EclipseRibbonItemID)312
                , (EclipseRibbonItemID)485
                , (EclipseRibbonItemID)486
                , (EclipseRibbonItemID)487
                , (EclipseRibbonItemID)488
                , (EclipseRibbonItemID)489
                , (EclipseRibbonItemID)490
                , (EclipseRibbonItemID)491
                , (EclipseRibbonItemID)482
                , (EclipseRibbonItemID)408
                , (EclipseRibbonItemID)481
                , (EclipseRibbonItemID)411
                , (EclipseRibbonItemID)412
                , EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE
                , EclipseRibbonItemID.ID_MN_JOB_PROFILE
                , EclipseRibbonItemID.ID_MN_NEXT_BATCH
                , EclipseRibbonItemID.ID_MN_JOB_RENAME
                , EclipseRibbonItemID.ID_MN_SCANNING_DOCUMENT
                , EclipseRibbonItemID.ID_MN_CURRENT_DOCUMENT
                , EclipseRibbonItemID.ID_MN_CURRENT_PAGE
                , EclipseRibbonItemID.ID_PG_EXPORT_STEP_RELEASESCRIPT
                , EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_PDFOPTION
                , EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_DELETE_BATCH_AFTER_EXPORT
                , EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_CREATE_NEW_BATCH_AFTER_EXPORT
                , EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_EXPORT_DOCS_IN_BACKGROUND
                , EclipseRibbonItemID.ID_PG_INDEX_FIELDS_CURRENT_FIELD_DELETE_FIRST_PAGE
                , EclipseRibbonItemID.ID_PG_RELEASE_XPORT_FIRST_PAGE
                , EclipseRibbonItemID.ID_PG_RELEASE_XPORT_BARCODE_WHEN_VALUE_CHANGES
                , EclipseRibbonItemID.InitialPagesToDelete
                , EclipseRibbonItemID.FinalPagesToDelete
                , EclipseRibbonItemID.EditJobsBatchesPath
                , EclipseRibbonItemID.IndexSetupFieldsText
                , EclipseRibbonItemID.EditIndexFieldLabel
                , EclipseRibbonItemID.EditIndexFieldDefaultValue
                , EclipseRibbonItemID.EditIndexFieldType
                , EclipseRibbonItemID.CheckDisplayIndexFieldInDocTitle
                , EclipseRibbonItemID.EditIndexSetupBarCodeFormat
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Sub_Menu
                , EclipseRibbonItemID.IndexSetupIndexFieldFormatSetupSubItem
                , EclipseRibbonItemID.SUBITEM_IndexSetupBarCodeFormat
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Common
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Page
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Date
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Time
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Lookup
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode_X
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType
                , EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType_X
                , EclipseRibbonItemID.IndexSetupIndexFieldFormatSetupDatesSubItem
                , EclipseRibbonItemID.IndexSetupIndexFieldFormatSetupTimesSubItem
                , EclipseRibbonItemID.SUBITEM_IndexSetupBarCodeFormat_Dates
                , EclipseRibbonItemID.SUBITEM_IndexSetupBarCodeFormat_Times
                , EclipseRibbonItemID.BarcodeType
                , EclipseRibbonItemID.FeederDocSepTypeBlankSetting
                , EclipseRibbonItemID.ScanSettingsBackSideRotation
            };

        /// <summary>
        /// Cut, Copy and BUTTON_COPY_TEMPLATE, named directly. The name ties them to documents or
        /// pages being selected, while the lists after it name page and document selection
        /// separately. The field is readonly, so only the reference is fixed and elements can still
        /// be reassigned.
        /// </summary>
        private readonly EclipseRibbonItemID[] toolsAlsoAvailableIfDocsOrPagesSelected = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.ItemCut
                , EclipseRibbonItemID.ItemCopy
                , EclipseRibbonItemID.BUTTON_COPY_TEMPLATE
            };

        /// <summary>
        /// Five numeric casts, 168, 169, 170, 52 and 56, tied by name to pages being selected. None
        /// of them appears in the document-selection list below, so the page and document lists
        /// share no ID.
        /// </summary>
        private EclipseRibbonItemID[] toolsAlsoAvailableIfPagesSelected = new EclipseRibbonItemID[]
            {
                (EclipseRibbonItemID)168
                , (EclipseRibbonItemID)169
                , (EclipseRibbonItemID)170
                , (EclipseRibbonItemID)52
                , (EclipseRibbonItemID)56
            };

        /// <summary>
        /// Four numeric casts, 53 to 55 and 11, tied by name to documents being selected. Together
        /// with 52 and 56 from the page list above, these cover every value from 52 to 56 with no
        /// overlap between the two lists.
        /// </summary>
        private EclipseRibbonItemID[] toolsAlsoAvailableIfDocumentsSelected = new EclipseRibbonItemID[]
            {
                (EclipseRibbonItemID)53
                , (EclipseRibbonItemID)54
                , (EclipseRibbonItemID)55
                , (EclipseRibbonItemID)11
            };

        /// <summary>
        /// Five numeric casts tied by name to batches being selected. 138 to 140 appear here in
        /// descending order and also in toolsAlsoAvailableIfJobOpened, and 162 also appears in
        /// toolsAvailableDuringKeyfromImage. Removing any of these IDs here does not remove it from
        /// those lists.
        /// </summary>
        private EclipseRibbonItemID[] toolsAlsoAvailableIfBatchesSelected = new EclipseRibbonItemID[]
            {
                (EclipseRibbonItemID)46
                , (EclipseRibbonItemID)162
                , (EclipseRibbonItemID)140
                , (EclipseRibbonItemID)139
                , (EclipseRibbonItemID)138
            };

        #region Constructors

        /// <summary>
        /// Empty parameterless constructor. C# runs the instance field initializers above, in
        /// textual order, before this body, so the tables, the flag array and the empty shortcut
        /// dictionary all exist once it returns. Each call builds fresh arrays and a fresh
        /// dictionary, so two RibbonBarManager instances never share them.
        /// </summary>
        public RibbonBarManager()
        {
        }

        #endregion
    }
}

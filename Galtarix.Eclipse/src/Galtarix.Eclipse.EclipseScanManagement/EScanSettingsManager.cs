namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The settings of the current scan profile, by ScanSettingsID, and the scan profiles: each
    /// profile is a file of the folder ScanProfiles in the data folder. A new data folder starts
    /// with the predefined profiles that the program ships in Data\ScanProfiles.
    /// </summary>
    public class EScanSettingsManager
    {
        #region Constants

        /// <summary>
        /// Folder of the scan profiles in the data folder, and of the predefined ones in the
        /// program's Data folder.
        /// </summary>
        public const string c_ScanProfilesFolderName = "ScanProfiles";

        /// <summary>
        /// Extension of a scan profile file.
        /// </summary>
        public const string c_ScanProfileExtension = ".xml";

        /// <summary>
        /// The predefined profile a new data folder starts with.
        /// </summary>
        public const string c_DefaultScanProfileName = "Default";

        #endregion

        #region Fields

        private static readonly Dictionary<ScanSettingsID, int[]> s_Ranges = new Dictionary<ScanSettingsID, int[]>
        {
            // The default value, the least and the greatest.
            { ScanSettingsID.BlankPageMinImageSize, new int[] { 0, 0, 100000 } },
            { ScanSettingsID.BlankPageMinDarkPixels, new int[] { 0, 0, 100000 } },
            { ScanSettingsID.BlankPageMinDarkRunLength, new int[] { 0, 0, 1000 } },
            { ScanSettingsID.BarcodeNumber, new int[] { 1, 1, 99 } },
            { ScanSettingsID.BarcodeTimeout, new int[] { 0, 0, 60000 } },
            { ScanSettingsID.BarcodeMaximumError, new int[] { 0, 0, 100 } },
            { ScanSettingsID.BarcodeDetectionDirectionStart, new int[] { 0, 0, 360 } },
            { ScanSettingsID.BarcodeDetectionDirectionEnd, new int[] { 360, 0, 360 } },
            { ScanSettingsID.DocSepBarcodeNumber, new int[] { 1, 1, 99 } },
            { ScanSettingsID.DocSepBarcodeTimeout, new int[] { 0, 0, 60000 } },
            { ScanSettingsID.DocSepBarcodeMaximumError, new int[] { 0, 0, 100 } },
            { ScanSettingsID.DocSepDetectionDirectionStart, new int[] { 0, 0, 360 } },
            { ScanSettingsID.DocSepDetectionDirectionEnd, new int[] { 360, 0, 360 } },
            { ScanSettingsID.PatchCodeCompareValue, new int[] { 0, 0, 100 } },
            { ScanSettingsID.PatchCodeFirstDistance, new int[] { 0, 0, 1000 } },
            { ScanSettingsID.PatchCodeSecondDistance, new int[] { 0, 0, 1000 } },
            { ScanSettingsID.SheetFeederStep, new int[] { 1, 1, 100 } },
            { ScanSettingsID.DeleteBlankPageMethod, new int[] { 0, 0, 2 } },
            { ScanSettingsID.DocSepBlankPageDetection, new int[] { 0, 0, 2 } },
        };

        private readonly Dictionary<ScanSettingsID, Controller> m_Controllers = new Dictionary<ScanSettingsID, Controller>();
        private List<string> m_ScanProfileNames = new List<string>();
        private ScanSettings m_CurrentScanSettings;
        private bool m_bEnabled = true;
        private bool m_bIsNotMatch;
        private bool m_bInSetCurrentScanProfile;

        private readonly DiscreteSetting<ScannerSetting.Sides> m_Sides;
        private readonly DiscreteSetting<ScannerSetting.PaperOrientation> m_PaperOrientation;
        private readonly DiscreteSetting<ScannerSetting.PaperSize> m_PaperSize;
        private readonly DiscreteSetting<int> m_ActiveDPI;
        private readonly DiscreteSetting<ColorMode> m_OutputColorMode;
        private readonly DiscreteSetting<ColorMode> m_RawImageColorMode;
        private readonly DiscreteSetting<Rotation> m_RotateFront;
        private readonly DiscreteSetting<Rotation> m_RotateBack;
        private readonly DiscreteSetting<ScannerSetting.Feeder> m_Feeder;
        private readonly DiscreteSetting<ScannerSetting.Feeder> m_RescanFeeder;
        private readonly DiscreteSetting<ScannerSetting.FeederSpeed> m_FeederSpeed;
        private readonly DiscreteSetting<ScannerSetting.ColorDropout> m_GrayColorDropout;
        private readonly DiscreteSetting<ScannerSetting.ColorDropout> m_BWColorDropout;
        private readonly DiscreteSetting<ScannerSetting.ErrorAction> m_MultiFeedAction;
        private readonly RangeSetting m_MultiFeedSensitivity;
        private readonly DiscreteSetting<DocumentSeparationMode> m_DocumentSeparationMode;
        private readonly RangeSetting m_DocumentSeparationSheetCount;
        private readonly Setting<BarcodeTypeFlags> m_DocumentSeparationBarcodeTypeFlags;
        private readonly Setting<string> m_BarcodeFormat;
        private readonly RangeSetting m_BarcodeMinLength;
        private readonly ButtonController m_DisplayDriverDialog;
        private readonly ToggleSetting m_UseHVRS = new ToggleSetting("Use hardware image processing", false);

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the settings with their default values; no profile is loaded yet.
        /// </summary>
        public EScanSettingsManager()
        {
            m_Sides = Add(ScanSettingsID.Sides, new DiscreteSetting<ScannerSetting.Sides>(GetSettingsName(ScanSettingsID.Sides),
                ScannerSetting.Sides.Simplex, ScannerSetting.Sides.Simplex, ScannerSetting.Sides.Duplex));
            m_PaperOrientation = Add(ScanSettingsID.PaperOrientation, new DiscreteSetting<ScannerSetting.PaperOrientation>(GetSettingsName(ScanSettingsID.PaperOrientation),
                ScannerSetting.PaperOrientation.Portrait, ScannerSetting.PaperOrientation.Portrait, ScannerSetting.PaperOrientation.Landscape));
            m_PaperSize = Add(ScanSettingsID.PaperSize, new DiscreteSetting<ScannerSetting.PaperSize>(GetSettingsName(ScanSettingsID.PaperSize),
                ScannerSetting.PaperSize.A4, (ScannerSetting.PaperSize[])Enum.GetValues(typeof(ScannerSetting.PaperSize))));
            m_ActiveDPI = Add(ScanSettingsID.Resolution, new DiscreteSetting<int>(GetSettingsName(ScanSettingsID.Resolution),
                300, 100, 150, 200, 240, 300, 400, 600));
            m_OutputColorMode = Add(ScanSettingsID.OutputColorMode, new DiscreteSetting<ColorMode>(GetSettingsName(ScanSettingsID.OutputColorMode),
                ColorMode.BlackAndWhite, ColorMode.BlackAndWhite, ColorMode.Grayscale, ColorMode.Color));
            m_RawImageColorMode = Add(ScanSettingsID.RawImageColorMode, new DiscreteSetting<ColorMode>(GetSettingsName(ScanSettingsID.RawImageColorMode),
                ColorMode.Color, ColorMode.BlackAndWhite, ColorMode.Grayscale, ColorMode.Color, ColorMode.Mixed));
            m_RotateFront = Add(ScanSettingsID.FrontSideRotation, new DiscreteSetting<Rotation>(GetSettingsName(ScanSettingsID.FrontSideRotation),
                Rotation.None, Rotation.None, Rotation.Clockwise, Rotation.Flip, Rotation.Counterclockwise, Rotation.AUTO));
            m_RotateBack = Add(ScanSettingsID.BackSideRotation, new DiscreteSetting<Rotation>(GetSettingsName(ScanSettingsID.BackSideRotation),
                Rotation.None, Rotation.None, Rotation.Clockwise, Rotation.Flip, Rotation.Counterclockwise, Rotation.AUTO));
            m_Feeder = Add(ScanSettingsID.Feeder, new DiscreteSetting<ScannerSetting.Feeder>(GetSettingsName(ScanSettingsID.Feeder),
                ScannerSetting.Feeder.Automatic, ScannerSetting.Feeder.Automatic, ScannerSetting.Feeder.Flatbed));
            m_RescanFeeder = Add(ScanSettingsID.CurrentFeeder, new DiscreteSetting<ScannerSetting.Feeder>(GetSettingsName(ScanSettingsID.CurrentFeeder),
                ScannerSetting.Feeder.Automatic, ScannerSetting.Feeder.Automatic, ScannerSetting.Feeder.Flatbed));
            m_FeederSpeed = Add(ScanSettingsID.FeederSpeed, new DiscreteSetting<ScannerSetting.FeederSpeed>(GetSettingsName(ScanSettingsID.FeederSpeed),
                ScannerSetting.FeederSpeed.Fast, ScannerSetting.FeederSpeed.Fast, ScannerSetting.FeederSpeed.Slow));
            m_GrayColorDropout = Add(ScanSettingsID.GrayColorDropout, new DiscreteSetting<ScannerSetting.ColorDropout>(GetSettingsName(ScanSettingsID.GrayColorDropout),
                ScannerSetting.ColorDropout.None, ScannerSetting.ColorDropout.None, ScannerSetting.ColorDropout.Red, ScannerSetting.ColorDropout.Green, ScannerSetting.ColorDropout.Blue));
            m_BWColorDropout = Add(ScanSettingsID.BWColorDropout, new DiscreteSetting<ScannerSetting.ColorDropout>(GetSettingsName(ScanSettingsID.BWColorDropout),
                ScannerSetting.ColorDropout.None, ScannerSetting.ColorDropout.None, ScannerSetting.ColorDropout.Red, ScannerSetting.ColorDropout.Green, ScannerSetting.ColorDropout.Blue));
            m_MultiFeedAction = Add(ScanSettingsID.MultifeedAction, new DiscreteSetting<ScannerSetting.ErrorAction>(GetSettingsName(ScanSettingsID.MultifeedAction),
                ScannerSetting.ErrorAction.Stop, ScannerSetting.ErrorAction.Stop, ScannerSetting.ErrorAction.ERROR_ACTION_CONTINUE));
            m_MultiFeedSensitivity = Add(ScanSettingsID.MultifeedSensitivity, new RangeSetting(GetSettingsName(ScanSettingsID.MultifeedSensitivity), 50, 0, 100));
            m_DocumentSeparationMode = Add(ScanSettingsID.DocumentSeparationMode, new DiscreteSetting<DocumentSeparationMode>(GetSettingsName(ScanSettingsID.DocumentSeparationMode),
                Toolkit.DocumentSeparationMode.NoSeparation, Toolkit.DocumentSeparationMode.NoSeparation, Toolkit.DocumentSeparationMode.BlankSheet,
                Toolkit.DocumentSeparationMode.PatchCode, Toolkit.DocumentSeparationMode.Barcode, Toolkit.DocumentSeparationMode.DSM_BANDS,
                Toolkit.DocumentSeparationMode.DSM_IMPRINTER));
            m_DocumentSeparationSheetCount = Add(ScanSettingsID.EIF_DOC_SEPARATION_IF_BANDS_SIZE, new RangeSetting(GetSettingsName(ScanSettingsID.EIF_DOC_SEPARATION_IF_BANDS_SIZE), 1, 1, 9999));
            m_DocumentSeparationBarcodeTypeFlags = Add(ScanSettingsID.DOCUMENT_SEPARATION_BARCODE_TYPE_FLAGS, new Setting<BarcodeTypeFlags>(GetSettingsName(ScanSettingsID.DOCUMENT_SEPARATION_BARCODE_TYPE_FLAGS),
                BarcodeTypeFlags.Code39 | BarcodeTypeFlags.Code128));
            Add(ScanSettingsID.BARCODE_BARCODE_TYPE_FLAGS, new Setting<BarcodeTypeFlags>(GetSettingsName(ScanSettingsID.BARCODE_BARCODE_TYPE_FLAGS), BarcodeTypeFlags.None));
            Add(ScanSettingsID.DOCUMENT_SEPARATION_PATCH_CODE_TYPE, new DiscreteSetting<PatchCodeType>(GetSettingsName(ScanSettingsID.DOCUMENT_SEPARATION_PATCH_CODE_TYPE),
                PatchCodeType.PATCH_OFF, PatchCodeType.PATCH_OFF, PatchCodeType.PATCH_T, PatchCodeType.PATCH_E, PatchCodeType.PATCH_3));
            m_BarcodeFormat = Add(ScanSettingsID.BarcodeFormat, new Setting<string>(GetSettingsName(ScanSettingsID.BarcodeFormat), string.Empty));
            m_BarcodeMinLength = Add(ScanSettingsID.BarcodeMinLength_IndexFields, new RangeSetting(GetSettingsName(ScanSettingsID.BarcodeMinLength_IndexFields), 1, 1, 99));
            Add(ScanSettingsID.Brightness, new RangeSetting(GetSettingsName(ScanSettingsID.Brightness), 0, -100, 100));
            Add(ScanSettingsID.Contrast, new RangeSetting(GetSettingsName(ScanSettingsID.Contrast), 0, -100, 100));
            Add(ScanSettingsID.DeleteBlankPageStrictness, new RangeSetting(GetSettingsName(ScanSettingsID.DeleteBlankPageStrictness), 5, 0, 1000));
            foreach (ScanSettingsID toggle in new ScanSettingsID[] {
                ScanSettingsID.DeleteBlankPage, ScanSettingsID.DeleteBlankSheet, ScanSettingsID.IgnoreBlankSheetWithHoles,
                ScanSettingsID.ECheckOscDetectionModeCategoryConfigurationDontAsk, ScanSettingsID.DetectMultifeed, ScanSettingsID.EDetectColor,
                ScanSettingsID.DocumentSeparationEnable, ScanSettingsID.EIF_DOC_SEPARATION_IF_IMPRINTER, ScanSettingsID.EIF_DOC_SEPARATION_DETECT_FIRST_SHEETS,
                ScanSettingsID.TreatFirstPageAsCover, ScanSettingsID.IndexSetup_BarcodePageGroup, ScanSettingsID.TrackLongPaper,
                ScanSettingsID.RescanBatch, ScanSettingsID.Deskew, ScanSettingsID.DetectBlankSheet, ScanSettingsID.IgnoreBlankSheet,
                ScanSettingsID.BackgroundRemoval, ScanSettingsID.ConvertToGrayscale, ScanSettingsID.ECheckDocumentSeparationSettings,
                ScanSettingsID.EEnableUncShareWithSeparateAuthentication, ScanSettingsID.ESuppressCredentialDialogUnc,
                ScanSettingsID.FeedMode, ScanSettingsID.SingleMode, ScanSettingsID.SideSingle, ScanSettingsID.SideDuplex, ScanSettingsID.FastMode,
                ScanSettingsID.RescanMode, ScanSettingsID.RescanAll, ScanSettingsID.RescanBlankImages, ScanSettingsID.RescanRejected,
                ScanSettingsID.ForceBlankDetectionMode, ScanSettingsID.ReprocessMode, ScanSettingsID.RotateDuplexBackSide,
                ScanSettingsID.DiscardSeparationBarcode, ScanSettingsID.IncompletePageStrategyMergeToFront,
                ScanSettingsID.IncompletePageStrategyMergeToRear, ScanSettingsID.KeepTransformation })
            {
                Add(toggle, new ToggleSetting(GetSettingsName(toggle), false));
            }
            foreach (KeyValuePair<ScanSettingsID, int[]> range in s_Ranges)
            {
                Add(range.Key, new RangeSetting(GetSettingsName(range.Key), range.Value[0], range.Value[1], range.Value[2]));
            }
            Add(ScanSettingsID.Smoothing, new DiscreteSetting<SmoothingColor>(GetSettingsName(ScanSettingsID.Smoothing),
                SmoothingColor.InActive, SmoothingColor.InActive, SmoothingColor.Active, SmoothingColor.COLOR, SmoothingColor.BROWN));
            m_DisplayDriverDialog = new ButtonController();
            m_DisplayDriverDialog.Name = GetSettingsName(ScanSettingsID.SourceProperties_SourceSetupDialog);
            Bind(ScanSettingsID.SourceProperties_SourceSetupDialog, m_DisplayDriverDialog);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when a setting changed; ChangedEventArgs.Control is the
        /// EclipseController&lt;ScanSettingsID&gt; of the setting.
        /// </summary>
        public event EventHandler<ChangedEventArgs> ControllerChanged;

        /// <summary>
        /// Raised when the list of scan profiles changed.
        /// </summary>
        public event EventHandler ScanProfilesListChanged;

        /// <summary>
        /// Raised when another scan profile became the current one.
        /// </summary>
        public event EventHandler CurrentScanProfileChanged;

        /// <summary>
        /// Raised when the settings of the current scan profile were loaded or saved, or another
        /// scanner was selected to scan with them.
        /// </summary>
        public event EventHandler CurrentScanSettingsChanged;

        /// <summary>
        /// Raised when IsNotMatch changed.
        /// </summary>
        public event EventHandler IsNotMatchChanged;

        #endregion

        #region Settings

        /// <summary>The sides scanned.</summary>
        public DiscreteSetting<ScannerSetting.Sides> Sides { get { return m_Sides; } }

        /// <summary>How the sheets lie in the feeder.</summary>
        public DiscreteSetting<ScannerSetting.PaperOrientation> PaperOrientation { get { return m_PaperOrientation; } }

        /// <summary>The size of the sheets.</summary>
        public DiscreteSetting<ScannerSetting.PaperSize> PaperSize { get { return m_PaperSize; } }

        /// <summary>The resolution the pages are scanned at.</summary>
        public DiscreteSetting<int> ActiveDPI { get { return m_ActiveDPI; } }

        /// <summary>The colour of the page images kept.</summary>
        public DiscreteSetting<ColorMode> OutputColorMode { get { return m_OutputColorMode; } }

        /// <summary>Same as OutputColorMode.</summary>
        public DiscreteSetting<ColorMode> EOutputColorMode { get { return m_OutputColorMode; } }

        /// <summary>The colour the scanner scans in.</summary>
        public DiscreteSetting<ColorMode> ERawImageColorMode { get { return m_RawImageColorMode; } }

        /// <summary>How the fronts are turned.</summary>
        public DiscreteSetting<Rotation> RotateFront { get { return m_RotateFront; } }

        /// <summary>How the backs are turned.</summary>
        public DiscreteSetting<Rotation> RotateBack { get { return m_RotateBack; } }

        /// <summary>Where the sheets are fed from when scanning.</summary>
        public DiscreteSetting<ScannerSetting.Feeder> Feeder { get { return m_Feeder; } }

        /// <summary>Where the sheets are fed from when scanning again.</summary>
        public DiscreteSetting<ScannerSetting.Feeder> RescanFeeder { get { return m_RescanFeeder; } }

        /// <summary>How fast the sheets are fed.</summary>
        public DiscreteSetting<ScannerSetting.FeederSpeed> FeederSpeed { get { return m_FeederSpeed; } }

        /// <summary>The colour left out of grey images.</summary>
        public DiscreteSetting<ScannerSetting.ColorDropout> GrayColorDropout { get { return m_GrayColorDropout; } }

        /// <summary>The colour left out of black-and-white images.</summary>
        public DiscreteSetting<ScannerSetting.ColorDropout> BWColorDropout { get { return m_BWColorDropout; } }

        /// <summary>What the scanner does with sheets fed together.</summary>
        public DiscreteSetting<ScannerSetting.ErrorAction> MultiFeedAction { get { return m_MultiFeedAction; } }

        /// <summary>How sensitive the detection of sheets fed together is.</summary>
        public RangeSetting MultiFeedSensitivityRange { get { return m_MultiFeedSensitivity; } }

        /// <summary>Whether sheets fed together are detected.</summary>
        public ToggleSetting MultiFeedDetect { get { return Toggle(ScanSettingsID.DetectMultifeed); } }

        /// <summary>Whether blank pages are left out.</summary>
        public ToggleSetting DeleteBlankPage { get { return Toggle(ScanSettingsID.DeleteBlankPage); } }

        /// <summary>Whether a blank page with punched holes still counts as blank.</summary>
        public ToggleSetting BlankPageIgnoreHoles { get { return Toggle(ScanSettingsID.IgnoreBlankSheetWithHoles); } }

        /// <summary>Whether each page's colour is detected.</summary>
        public ToggleSetting EColorDetect { get { return Toggle(ScanSettingsID.EDetectColor); } }

        /// <summary>Whether the scan is split into documents.</summary>
        public ToggleSetting DocumentSeparationEnable { get { return Toggle(ScanSettingsID.DocumentSeparationEnable); } }

        /// <summary>What starts a new document.</summary>
        public DiscreteSetting<DocumentSeparationMode> DocumentSeparationMode { get { return m_DocumentSeparationMode; } }

        /// <summary>The sheets of each document when a fixed number of sheets separates.</summary>
        public RangeSetting DocumentSeparationSheetCount { get { return m_DocumentSeparationSheetCount; } }

        /// <summary>Whether a change of barcode value starts a new document.</summary>
        public ToggleSetting DocumentSeparationBarcodeWhenValueChanges { get { return Toggle(ScanSettingsID.EIF_DOC_SEPARATION_IF_IMPRINTER); } }

        /// <summary>The barcode types that separate documents.</summary>
        public Setting<BarcodeTypeFlags> DocumentSeparationBarcodeTypeFlags { get { return m_DocumentSeparationBarcodeTypeFlags; } }

        /// <summary>Whether index fields are read from barcodes.</summary>
        public ToggleSetting IndexFieldsBarcodeEnable { get { return Toggle(ScanSettingsID.IndexSetup_BarcodePageGroup); } }

        /// <summary>The format of barcodes read into index fields.</summary>
        public Setting<string> BarcodeFormat { get { return m_BarcodeFormat; } }

        /// <summary>The least length of barcodes read into index fields.</summary>
        public RangeSetting BarcodeMinLength { get { return m_BarcodeMinLength; } }

        /// <summary>Whether pages are processed by the hardware image processing.</summary>
        public ToggleSetting UseHVRS { get { return m_UseHVRS; } }

        /// <summary>Whether sheets longer than the paper size are scanned.</summary>
        public ToggleSetting LongPaper { get { return Toggle(ScanSettingsID.TrackLongPaper); } }

        /// <summary>The button that shows the scanner's own setup dialog.</summary>
        public ButtonController DisplayDriverDialog { get { return m_DisplayDriverDialog; } }

        /// <summary>
        /// The colour the scanner really scans in: the raw image colour mode, raised to the output
        /// colour mode when that needs more; a mixed raw image is in colour.
        /// </summary>
        public ColorMode EffectiveRawImageColorMode
        {
            get
            {
                ColorMode raw = m_RawImageColorMode.Value == ColorMode.Mixed ? ColorMode.Color : m_RawImageColorMode.Value;
                return ColorRank(m_OutputColorMode.Value) > ColorRank(raw) ? m_OutputColorMode.Value : raw;
            }
        }

        /// <summary>
        /// The name of EffectiveRawImageColorMode.
        /// </summary>
        public static string EffectiveRawImageColorModeSettingsName
        {
            get { return GetSettingsName(ScanSettingsID.RawImageColorMode); }
        }

        /// <summary>
        /// Whether the settings can be changed now.
        /// </summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
        }

        #endregion

        #region Scan profiles

        /// <summary>
        /// The folder of the scan profiles in the data folder.
        /// </summary>
        public static string ScanProfilesPath
        {
            get { return Path.Combine(AppSettingsManager.DataPath, c_ScanProfilesFolderName); }
        }

        /// <summary>
        /// The names of the scan profiles, in name order, as RefreshScanProfilesList read them.
        /// </summary>
        public IList<string> ScanProfileNames
        {
            get { return m_ScanProfileNames.AsReadOnly(); }
        }

        /// <summary>
        /// The saved settings of the current scan profile; null when none is loaded.
        /// </summary>
        public ScanSettings CurrentScanSettings
        {
            get { return m_CurrentScanSettings; }
        }

        /// <summary>
        /// The name of the current scan profile; empty when none is loaded.
        /// </summary>
        public string CurrentScanProfileName
        {
            get { return m_CurrentScanSettings == null ? string.Empty : m_CurrentScanSettings.Name; }
        }

        /// <summary>
        /// True when the settings differ from the saved current scan profile.
        /// </summary>
        public bool IsNotMatch
        {
            get { return m_bIsNotMatch; }
        }

        /// <summary>
        /// True while a scan profile is being made the current one.
        /// </summary>
        public bool InSetCurrentScanProfile
        {
            get { return m_bInSetCurrentScanProfile; }
        }

        /// <summary>
        /// The scan profiles, in name order, with the times their files were last written.
        /// </summary>
        public List<ProfileInfo> GetScanProfileInfos()
        {
            return m_ScanProfileNames.Select(name => new ProfileInfo(name, File.GetLastWriteTime(GetScanProfileFile(name)))).ToList();
        }

        /// <summary>
        /// Reads the list of scan profiles afresh, first putting the predefined profiles into a
        /// data folder that has none; raises ScanProfilesListChanged when the list changed.
        /// </summary>
        public void RefreshScanProfilesList()
        {
            if (!Directory.Exists(ScanProfilesPath))
            {
                RestorePredefinedScanProfiles();
            }
            List<string> names = Directory.GetFiles(ScanProfilesPath, "*" + c_ScanProfileExtension)
                .Select(file => Path.GetFileNameWithoutExtension(file))
                .OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
            if (!names.SequenceEqual(m_ScanProfileNames))
            {
                m_ScanProfileNames = names;
                Raise(ScanProfilesListChanged);
            }
        }

        /// <summary>
        /// Copies the predefined scan profiles that the program ships into the data folder,
        /// replacing profiles of the same names.
        /// </summary>
        public static void RestorePredefinedScanProfiles()
        {
            Directory.CreateDirectory(ScanProfilesPath);
            string predefinedPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", c_ScanProfilesFolderName);
            if (Directory.Exists(predefinedPath))
            {
                foreach (string file in Directory.GetFiles(predefinedPath, "*" + c_ScanProfileExtension))
                {
                    File.Copy(file, Path.Combine(ScanProfilesPath, Path.GetFileName(file)), true);
                }
            }
        }

        /// <summary>
        /// Makes the named scan profile the current one: its saved values become the settings.
        /// </summary>
        /// <exception cref="EclipseCommonException">There is no such profile.</exception>
        public void LoadScanProfile(string name)
        {
            string file = GetScanProfileFile(name);
            if (!File.Exists(file))
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCAN_PROFILE_NOT_FOUND, name);
            }
            SetCurrentScanProfile(ScanSettings.Load(file));
        }

        /// <summary>
        /// Creates a scan profile with the default values and makes it the current one.
        /// </summary>
        /// <exception cref="EclipseCommonException">The name is not valid or is taken.</exception>
        public void NewScanProfile(string name)
        {
            CheckNewName(name);
            ScanSettings scanSettings = new ScanSettings(name, GetDefaultValues());
            scanSettings.Save(GetScanProfileFile(name));
            RefreshScanProfilesList();
            SetCurrentScanProfile(scanSettings);
        }

        /// <summary>
        /// Writes the settings into the current scan profile's file.
        /// </summary>
        public void SaveScanProfile()
        {
            if (m_CurrentScanSettings == null)
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCAN_PROFILE_NOT_FOUND, string.Empty);
            }
            SaveCurrentValuesAs(m_CurrentScanSettings.Name);
        }

        /// <summary>
        /// Writes the settings into a new scan profile, which becomes the current one.
        /// </summary>
        /// <exception cref="EclipseCommonException">The name is not valid or is taken.</exception>
        public void SaveScanProfileAs(string name)
        {
            CheckNewName(name);
            SaveCurrentValuesAs(name);
            RefreshScanProfilesList();
            Raise(CurrentScanProfileChanged);
        }

        /// <summary>
        /// Gives the current scan profile a new name; the settings stay as they are.
        /// </summary>
        /// <exception cref="EclipseCommonException">There is no current profile, or the name is
        /// not valid or is taken.</exception>
        public void RenameScanProfile(string newName)
        {
            if (m_CurrentScanSettings == null)
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCAN_PROFILE_NOT_FOUND, string.Empty);
            }
            CheckNewName(newName);
            string oldFile = GetScanProfileFile(m_CurrentScanSettings.Name);
            ScanSettings renamed = new ScanSettings(newName, m_CurrentScanSettings.Values);
            renamed.Save(GetScanProfileFile(newName));
            File.Delete(oldFile);
            m_CurrentScanSettings = renamed;
            RefreshScanProfilesList();
            Raise(CurrentScanProfileChanged);
        }

        /// <summary>
        /// Deletes a scan profile. When it was the current one, the settings stay but no profile is
        /// current any more.
        /// </summary>
        /// <exception cref="EclipseCommonException">There is no such profile.</exception>
        public void DeleteScanProfile(string name)
        {
            string file = GetScanProfileFile(name);
            if (!File.Exists(file))
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCAN_PROFILE_NOT_FOUND, name);
            }
            File.Delete(file);
            RefreshScanProfilesList();
            if (m_CurrentScanSettings != null && string.Equals(m_CurrentScanSettings.Name, name, StringComparison.CurrentCultureIgnoreCase))
            {
                m_CurrentScanSettings = null;
                Raise(CurrentScanProfileChanged);
                UpdateIsNotMatch();
            }
        }

        /// <summary>
        /// Saves the current scan profile and publishes it.
        /// </summary>
        public void PublishCurrentScanProfile()
        {
            SaveScanProfile();
            PublishScanProfiles(new string[] { m_CurrentScanSettings.Name });
        }

        /// <summary>
        /// Publishes scan profiles: copies their files into the folder of published profiles.
        /// </summary>
        public void PublishScanProfiles(IEnumerable<string> names)
        {
            string publishPath = PublishedScanProfilesPath;
            if (string.Equals(Path.GetFullPath(publishPath), Path.GetFullPath(ScanProfilesPath), StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Directory.CreateDirectory(publishPath);
            foreach (string name in names)
            {
                File.Copy(GetScanProfileFile(name), Path.Combine(publishPath, name + c_ScanProfileExtension), true);
            }
        }

        /// <summary>
        /// The folder that published scan profiles are copied to: the scan profiles folder of the
        /// storage, which in Standalone mode is the data folder's own.
        /// </summary>
        public static string PublishedScanProfilesPath
        {
            get { return Storage.StorageInfo == null ? ScanProfilesPath : Path.Combine(Storage.StorageInfo.RootPath, c_ScanProfilesFolderName); }
        }

        #endregion

        #region Values

        /// <summary>
        /// The setting of an id; null for an id that has no setting.
        /// </summary>
        public Controller GetController(ScanSettingsID id)
        {
            Controller controller;
            return m_Controllers.TryGetValue(id, out controller) ? controller : null;
        }

        /// <summary>
        /// The kind of controller of an id's setting; None for an id that has no setting.
        /// </summary>
        public ToolkitControllerType GetControllerType(ScanSettingsID id)
        {
            Controller controller = GetController(id);
            if (controller is Setting)
            {
                return ((Setting)controller).ControllerType;
            }
            return controller is ButtonController ? ToolkitControllerType.Button : ToolkitControllerType.None;
        }

        /// <summary>
        /// The value of an id's setting, boxed; null for an id that has no setting.
        /// </summary>
        public object GetValue(ScanSettingsID id)
        {
            Setting setting = GetController(id) as Setting;
            return setting == null ? null : setting.BoxedValue;
        }

        /// <summary>
        /// The text shown for a value of an id's setting.
        /// </summary>
        public string GetValueText(ScanSettingsID id, object value)
        {
            return SettingTexts.GetValueText(value);
        }

        /// <summary>
        /// The name shown for a setting.
        /// </summary>
        public static string GetSettingsName(ScanSettingsID id)
        {
            return SettingTexts.GetNameText(ScanSettings.GetSettingsIDName(id));
        }

        /// <summary>
        /// Sets the value of an id's setting, without an undo entry.
        /// </summary>
        public void SetValue(ScanSettingsID id, object value)
        {
            SetValue(id, value, false);
        }

        /// <summary>
        /// Sets the value of an id's setting. An id without a setting is left alone.
        /// </summary>
        /// <param name="id">The setting.</param>
        /// <param name="value">The value, of the setting's type or convertible to it.</param>
        /// <param name="bAddToUndoList">True records the change in the undo list.</param>
        /// <exception cref="EclipseCommonException">The setting is not capable of the value
        /// (ScanExceptionEnum.SETTING_VALUE_NOT_CAPABLE), barcodes would separate documents
        /// while index fields are read from barcodes (error 149), or a barcode format has a piece
        /// in braces that is no date or time (IndexFieldErrors.IndexSetupBarCodeFormatErr); nothing
        /// changes.</exception>
        public void SetValue(ScanSettingsID id, object value, bool bAddToUndoList)
        {
            Setting setting = GetController(id) as Setting;
            if (setting == null)
            {
                LogManager.GetInstance().Log(this, "No scan setting " + id + ".", LogLevel2.DEBUG_LOG_LEVEL);
                return;
            }
            CheckBarcodeConflict(id, value);
            if (id == ScanSettingsID.BarcodeFormat && !FormatString.IsValid(Convert.ToString(value)))
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.IndexSetupBarCodeFormatErr, value);
            }
            ControllerStates<ScanSettingsID> before = GetStates(new ScanSettingsID[] { id });
            setting.SetBoxedValue(value);
            if (bAddToUndoList)
            {
                AddToUndoList(before, GetStates(new ScanSettingsID[] { id }), CreateUndoDescription(id, value));
            }
        }

        /// <summary>
        /// Pushes the button of an id; an id without a button is left alone.
        /// </summary>
        public void PushController(ScanSettingsID id)
        {
            ButtonController button = GetController(id) as ButtonController;
            if (button != null)
            {
                button.Push();
            }
        }

        /// <summary>
        /// Enables or disables every setting, with the message that tells why.
        /// </summary>
        public void SetEnable(bool enable, string disabledMessage)
        {
            m_bEnabled = enable;
            foreach (Controller controller in m_Controllers.Values.Distinct())
            {
                controller.DisabledMessage = enable ? string.Empty : (disabledMessage ?? string.Empty);
                controller.Enabled = enable;
            }
        }

        /// <summary>
        /// The colour left out of the images of the output colour mode.
        /// </summary>
        public ScannerSetting.ColorDropout GetEffectiveDropoutColor()
        {
            switch (m_OutputColorMode.Value)
            {
                case ColorMode.BlackAndWhite:
                    return m_BWColorDropout.Value;
                case ColorMode.Grayscale:
                    return m_GrayColorDropout.Value;
                default:
                    return ScannerSetting.ColorDropout.None;
            }
        }

        /// <summary>
        /// Makes way for barcodes that separate documents: index fields are no longer read from
        /// barcodes.
        /// </summary>
        public void HandleDSBarcodeConflictWithIndexFieldsBarcode()
        {
            IndexFieldsBarcodeEnable.Value = false;
        }

        /// <summary>
        /// Sets the settings back to the saved values of the current scan profile.
        /// </summary>
        /// <param name="bAddToUndoList">True records the change in the undo list.</param>
        public void LoadOriginalScanSettings(bool bAddToUndoList)
        {
            if (m_CurrentScanSettings == null)
            {
                return;
            }
            ControllerStates<ScanSettingsID> before = GetStates(m_Controllers.Keys);
            ApplyValues(m_CurrentScanSettings.Values);
            if (bAddToUndoList)
            {
                AddToUndoList(before, GetStates(m_Controllers.Keys), m_CurrentScanSettings.Name);
            }
        }

        /// <summary>
        /// Tells that the current scan settings now scan with the scanner just selected.
        /// </summary>
        internal void OnScannerSelected()
        {
            Raise(CurrentScanSettingsChanged);
        }

        #endregion

        #region Undo

        /// <summary>
        /// The values of the settings of a category.
        /// </summary>
        public ControllerStates<ScanSettingsID> GetControllerStates(ScanSettingsCategoryID category)
        {
            switch (category)
            {
                case ScanSettingsCategoryID.CategoryDeleteBlankPage:
                    return GetStates(new ScanSettingsID[] { ScanSettingsID.DeleteBlankPage, ScanSettingsID.DeleteBlankPageStrictness,
                        ScanSettingsID.ECheckOscDetectionModeCategoryConfigurationDontAsk });
                default:
                    return new ControllerStates<ScanSettingsID>();
            }
        }

        /// <summary>
        /// Records a change, from the values before to the values after, in the undo list of the
        /// open batch; a change that left the values as they were is not recorded.
        /// </summary>
        public void AddToUndoList(ControllerStates<ScanSettingsID> before, ControllerStates<ScanSettingsID> after, string description)
        {
            if (before.Values.Any(value => !Equals(value.Value, after.Values[value.Key])))
            {
                EclipseScanManager.GetInstance().AddToUndoList(description, () => SetStates(before), () => SetStates(after));
            }
        }

        /// <summary>
        /// The text that names a change in the undo list: "setting: value".
        /// </summary>
        public string CreateUndoDescription(ScanSettingsID id, object value)
        {
            return string.Format("{0}: {1}", GetSettingsName(id), GetValueText(id, value));
        }

        #endregion

        #region Private methods

        private T Add<T>(ScanSettingsID id, T setting) where T : Controller
        {
            Bind(id, setting);
            return setting;
        }

        private void Bind(ScanSettingsID id, Controller controller)
        {
            m_Controllers[id] = controller;
            controller.AddControl(new EclipseController<ScanSettingsID>(id), OnControllerChanged);
        }

        private ToggleSetting Toggle(ScanSettingsID id)
        {
            return (ToggleSetting)m_Controllers[id];
        }

        private void OnControllerChanged(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged && !m_bInSetCurrentScanProfile)
            {
                UpdateIsNotMatch();
            }
            EventHandler<ChangedEventArgs> controllerChanged = ControllerChanged;
            if (controllerChanged != null)
            {
                controllerChanged(this, e);
            }
        }

        private void CheckBarcodeConflict(ScanSettingsID id, object value)
        {
            if (!IndexFieldsBarcodeEnable.Value)
            {
                return;
            }
            bool barcodeSeparates;
            switch (id)
            {
                case ScanSettingsID.DocumentSeparationMode:
                    barcodeSeparates = DocumentSeparationEnable.Value && IsBarcodeMode((DocumentSeparationMode)Enum.ToObject(typeof(DocumentSeparationMode), value));
                    break;
                case ScanSettingsID.DocumentSeparationEnable:
                    barcodeSeparates = Convert.ToBoolean(value) && IsBarcodeMode(m_DocumentSeparationMode.Value);
                    break;
                default:
                    barcodeSeparates = false;
                    break;
            }
            if (barcodeSeparates)
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.DS_BARCODE_CONFLICT_WITH_INDEX_FIELDS_BARCODE);
            }
        }

        private static bool IsBarcodeMode(DocumentSeparationMode mode)
        {
            return mode == Toolkit.DocumentSeparationMode.Barcode || mode == Toolkit.DocumentSeparationMode.DSM_IMPRINTER;
        }

        private static int ColorRank(ColorMode colorMode)
        {
            switch (colorMode)
            {
                case ColorMode.Color:
                    return 3;
                case ColorMode.Grayscale:
                    return 2;
                case ColorMode.BlackAndWhite:
                    return 1;
                default:
                    return 0;
            }
        }

        private ControllerStates<ScanSettingsID> GetStates(IEnumerable<ScanSettingsID> ids)
        {
            ControllerStates<ScanSettingsID> states = new ControllerStates<ScanSettingsID>();
            foreach (ScanSettingsID id in ids)
            {
                Setting setting = GetController(id) as Setting;
                if (setting != null)
                {
                    states.Values[id] = setting.BoxedValue;
                }
            }
            return states;
        }

        private void SetStates(ControllerStates<ScanSettingsID> states)
        {
            foreach (KeyValuePair<ScanSettingsID, object> value in states.Values)
            {
                ((Setting)GetController(value.Key)).SetBoxedValue(value.Value);
            }
        }

        private Dictionary<ScanSettingsID, string> GetCurrentValues()
        {
            Dictionary<ScanSettingsID, string> values = new Dictionary<ScanSettingsID, string>();
            foreach (KeyValuePair<ScanSettingsID, Controller> pair in m_Controllers)
            {
                Setting setting = pair.Value as Setting;
                if (setting != null)
                {
                    values[pair.Key] = TypeDescriptor.GetConverter(setting.ValueType).ConvertToInvariantString(setting.BoxedValue);
                }
            }
            return values;
        }

        private Dictionary<ScanSettingsID, string> GetDefaultValues()
        {
            Dictionary<ScanSettingsID, string> values = new Dictionary<ScanSettingsID, string>();
            foreach (KeyValuePair<ScanSettingsID, Controller> pair in m_Controllers)
            {
                Setting setting = pair.Value as Setting;
                if (setting != null)
                {
                    values[pair.Key] = TypeDescriptor.GetConverter(setting.ValueType).ConvertToInvariantString(setting.BoxedDefaultValue);
                }
            }
            return values;
        }

        private void ApplyValues(IDictionary<ScanSettingsID, string> values)
        {
            foreach (KeyValuePair<ScanSettingsID, Controller> pair in m_Controllers)
            {
                Setting setting = pair.Value as Setting;
                string value;
                if (setting == null)
                {
                    continue;
                }
                if (values.TryGetValue(pair.Key, out value))
                {
                    setting.SetBoxedValue(value);
                }
                else
                {
                    setting.ResetValue();
                }
            }
        }

        private void SetCurrentScanProfile(ScanSettings scanSettings)
        {
            m_bInSetCurrentScanProfile = true;
            try
            {
                m_CurrentScanSettings = scanSettings;
                ApplyValues(scanSettings.Values);
            }
            finally
            {
                m_bInSetCurrentScanProfile = false;
            }
            UpdateIsNotMatch();
            Raise(CurrentScanProfileChanged);
            Raise(CurrentScanSettingsChanged);
        }

        private void SaveCurrentValuesAs(string name)
        {
            Directory.CreateDirectory(ScanProfilesPath);
            ScanSettings scanSettings = new ScanSettings(name, GetCurrentValues());
            scanSettings.Save(GetScanProfileFile(name));
            m_CurrentScanSettings = scanSettings;
            UpdateIsNotMatch();
            Raise(CurrentScanSettingsChanged);
        }

        private void UpdateIsNotMatch()
        {
            bool isNotMatch = false;
            if (m_CurrentScanSettings != null)
            {
                Dictionary<ScanSettingsID, string> saved = GetDefaultValues();
                foreach (KeyValuePair<ScanSettingsID, string> value in m_CurrentScanSettings.Values)
                {
                    saved[value.Key] = value.Value;
                }
                isNotMatch = !GetCurrentValues().All(pair => NormalizeValue(pair.Key, saved[pair.Key]) == pair.Value);
            }
            if (isNotMatch != m_bIsNotMatch)
            {
                m_bIsNotMatch = isNotMatch;
                Raise(IsNotMatchChanged);
            }
        }

        private string NormalizeValue(ScanSettingsID id, string value)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(((Setting)m_Controllers[id]).ValueType);
            return converter.ConvertToInvariantString(converter.ConvertFromInvariantString(value));
        }

        private void CheckNewName(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCAN_PROFILE_NAME_INVALID, name);
            }
            if (File.Exists(GetScanProfileFile(name)))
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCAN_PROFILE_EXISTS, name);
            }
        }

        private static string GetScanProfileFile(string name)
        {
            return Path.Combine(ScanProfilesPath, name + c_ScanProfileExtension);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}

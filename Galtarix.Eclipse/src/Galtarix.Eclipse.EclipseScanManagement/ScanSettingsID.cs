namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The scan settings of a scan profile. Names that stand for one setting have its value.
    /// </summary>
    public enum ScanSettingsID
    {
        /// <summary>The setting "Advanced duplex".</summary>
        AdvancedDuplex = 0,
        /// <summary>The setting "All barcodes on".</summary>
        AllBarcodesOn = 1,
        /// <summary>The setting "Allow feeder speed setting".</summary>
        AllowFeederSpeedSetting = 2,
        /// <summary>The setting "Auto page separation".</summary>
        AutoPageSeparation = 3,
        /// <summary>The setting "BARCODE BARCODE TYPE FLAGS".</summary>
        BARCODE_BARCODE_TYPE_FLAGS = 4,
        /// <summary>The setting "BW color dropout".</summary>
        BWColorDropout = 5,
        /// <summary>The setting "Back side rotation".</summary>
        BackSideRotation = 6,
        /// <summary>Same as BackSideRotation.</summary>
        RawImageRotations_Back = BackSideRotation,
        /// <summary>Same as BackSideRotation.</summary>
        ROTATE_BACK = BackSideRotation,
        /// <summary>The setting "Background removal".</summary>
        BackgroundRemoval = 7,
        /// <summary>The setting "Background removal sensitivity".</summary>
        BackgroundRemovalSensitivity = 8,
        /// <summary>The setting "Background smoothing".</summary>
        BackgroundSmoothing = 9,
        /// <summary>The setting "Barcode format".</summary>
        BarcodeFormat = 10,
        /// <summary>The setting "Barcode manager error correction level".</summary>
        BarcodeManager_ErrorCorrectionLevel = 11,
        /// <summary>The setting "Barcode max length recognition".</summary>
        BarcodeMaxLength_Recognition = 12,
        /// <summary>The setting "Barcode min length index fields".</summary>
        BarcodeMinLength_IndexFields = 13,
        /// <summary>The setting "Barcode min length recognition".</summary>
        BarcodeMinLength_Recognition = 14,
        /// <summary>The setting "Black and white".</summary>
        BlackAndWhite = 15,
        /// <summary>The setting "Black and white auto".</summary>
        BlackAndWhiteAuto = 16,
        /// <summary>The setting "Black and white custom".</summary>
        BlackAndWhiteCustom = 17,
        /// <summary>The setting "Black and white DHH line art".</summary>
        BlackAndWhiteDHHLineArt = 18,
        /// <summary>The setting "Black and white dynamic dithering".</summary>
        BlackAndWhiteDynamicDithering = 19,
        /// <summary>The setting "Black and white dynamic dithering grey".</summary>
        BlackAndWhiteDynamicDitheringGrey = 20,
        /// <summary>The setting "Black and white edge enhanced".</summary>
        BlackAndWhiteEdgeEnhanced = 21,
        /// <summary>The setting "Black and white enhanced".</summary>
        BlackAndWhiteEnhanced = 22,
        /// <summary>The setting "Black and white fax".</summary>
        BlackAndWhiteFax = 23,
        /// <summary>The setting "Black and white from 16 BW".</summary>
        BlackAndWhiteFrom16BW = 24,
        /// <summary>The setting "Black and white fuzzy".</summary>
        BlackAndWhiteFuzzy = 25,
        /// <summary>The setting "Black and white fuzzy threshold".</summary>
        BlackAndWhiteFuzzyThreshold = 26,
        /// <summary>The setting "Black and white fuzzy threshold fax".</summary>
        BlackAndWhiteFuzzyThresholdFax = 27,
        /// <summary>The setting "Black and white gray".</summary>
        BlackAndWhiteGray = 28,
        /// <summary>The setting "Black and white gray to 16 BW".</summary>
        BlackAndWhiteGrayTo16BW = 29,
        /// <summary>The setting "Black and white high contrast".</summary>
        BlackAndWhiteHighContrast = 30,
        /// <summary>The setting "Black and white low contrast".</summary>
        BlackAndWhiteLowContrast = 31,
        /// <summary>The setting "Black and white manual".</summary>
        BlackAndWhiteManual = 32,
        /// <summary>The setting "Black and white normal contrast".</summary>
        BlackAndWhiteNormalContrast = 33,
        /// <summary>The setting "Black and white old".</summary>
        BlackAndWhiteOld = 34,
        /// <summary>The setting "Black and white ordinary dithering".</summary>
        BlackAndWhiteOrdinaryDithering = 35,
        /// <summary>The setting "Black and white ordinary dithering grey".</summary>
        BlackAndWhiteOrdinaryDitheringGrey = 36,
        /// <summary>The setting "Black and white ordinary low".</summary>
        BlackAndWhiteOrdinaryLow = 37,
        /// <summary>The setting "Black and white ordinary regular".</summary>
        BlackAndWhiteOrdinaryRegular = 38,
        /// <summary>The setting "Black and white otu automatic threshold".</summary>
        BlackAndWhiteOtuAutomaticThreshold = 39,
        /// <summary>The setting "Black and white otu automatic threshold grey".</summary>
        BlackAndWhiteOtuAutomaticThresholdGrey = 40,
        /// <summary>The setting "Black and white preset".</summary>
        BlackAndWhitePreset = 41,
        /// <summary>The setting "Black and white scale".</summary>
        BlackAndWhiteScale = 42,
        /// <summary>The setting "Black and white scale adaptive binarization".</summary>
        BlackAndWhiteScaleAdaptiveBinarization = 43,
        /// <summary>The setting "Black and white scale custom lookup table".</summary>
        BlackAndWhiteScaleCustomLookupTable = 44,
        /// <summary>The setting "Black and white scale dynamic threshold".</summary>
        BlackAndWhiteScaleDynamicThreshold = 45,
        /// <summary>The setting "Black and white scale range".</summary>
        BlackAndWhiteScaleRange = 46,
        /// <summary>The setting "Black and white scale threshold".</summary>
        BlackAndWhiteScaleThreshold = 47,
        /// <summary>The setting "Blank sheet sensitivity".</summary>
        BlankSheetSensitivity = 48,
        /// <summary>The setting "Boolean detection IB multi".</summary>
        BooleanDetectionIBmulti = 49,
        /// <summary>The setting "Boolean detection OD".</summary>
        BooleanDetectionOD = 50,
        /// <summary>The setting "Brightness".</summary>
        Brightness = 51,
        /// <summary>The setting "Clear overscans".</summary>
        ClearOverscans = 52,
        /// <summary>The setting "Color dropout remove".</summary>
        ColorDropoutRemove = 53,
        /// <summary>The setting "Color dropout strong".</summary>
        ColorDropoutStrong = 54,
        /// <summary>The setting "Color mode".</summary>
        ColorMode = 55,
        /// <summary>The setting "Color mode alternate".</summary>
        ColorModeAlternate = 56,
        /// <summary>The setting "Color mode back side".</summary>
        ColorMode_BackSide = 57,
        /// <summary>The setting "Color mode front side".</summary>
        ColorMode_FrontSide = 58,
        /// <summary>The setting "Contrast".</summary>
        Contrast = 59,
        /// <summary>The setting "Convert to grayscale".</summary>
        ConvertToGrayscale = 60,
        /// <summary>The setting "Current feeder".</summary>
        CurrentFeeder = 61,
        /// <summary>The setting "Current job info cnt".</summary>
        CurrentJobInfoCnt = 62,
        /// <summary>The setting "DOCUMENT SEPARATION BARCODE TYPE FLAGS".</summary>
        DOCUMENT_SEPARATION_BARCODE_TYPE_FLAGS = 63,
        /// <summary>The setting "DOCUMENT SEPARATION PATCH CODE TYPE".</summary>
        DOCUMENT_SEPARATION_PATCH_CODE_TYPE = 64,
        /// <summary>The setting "Delete blank page".</summary>
        DeleteBlankPage = 65,
        /// <summary>Same as DeleteBlankPage.</summary>
        EDeleteBlankPage = DeleteBlankPage,
        /// <summary>The setting "Delete blank page strictness".</summary>
        DeleteBlankPageStrictness = 66,
        /// <summary>The setting "Delete blank sheet".</summary>
        DeleteBlankSheet = 67,
        /// <summary>Same as DeleteBlankSheet.</summary>
        BlankSheet_DeleteBlank = DeleteBlankSheet,
        /// <summary>The setting "Deskew".</summary>
        Deskew = 68,
        /// <summary>The setting "Despeckling".</summary>
        Despeckling = 69,
        /// <summary>The setting "Detect blank sheet".</summary>
        DetectBlankSheet = 70,
        /// <summary>The setting "Detect multifeed".</summary>
        DetectMultifeed = 71,
        /// <summary>Same as DetectMultifeed.</summary>
        ScanMultiFeedDetect = DetectMultifeed,
        /// <summary>The setting "Detect noise".</summary>
        DetectNoise = 72,
        /// <summary>The setting "Detect pages in flatbed extend mode".</summary>
        DetectPagesInFlatbedExtendMode = 73,
        /// <summary>The setting "Detect sensor on flatbed".</summary>
        DetectSensorOnFlatbed = 74,
        /// <summary>The setting "Disable commands on eclipse running".</summary>
        DisableCommandsOnEclipseRunning = 75,
        /// <summary>The setting "Disp pid".</summary>
        DispPid = 76,
        /// <summary>The setting "Document separation enable".</summary>
        DocumentSeparationEnable = 77,
        /// <summary>The setting "Document separation mode".</summary>
        DocumentSeparationMode = 78,
        /// <summary>Same as DocumentSeparationMode.</summary>
        EDocumentSeparation = DocumentSeparationMode,
        /// <summary>Same as DocumentSeparationMode.</summary>
        EIF_DOC_SEPARATION_MODE = DocumentSeparationMode,
        /// <summary>The setting "Driver".</summary>
        Driver = 79,
        /// <summary>The setting "Driver feeder automatic".</summary>
        Driver_Feeder_Automatic = 80,
        /// <summary>The setting "EC heck document separation settings".</summary>
        ECheckDocumentSeparationSettings = 81,
        /// <summary>The setting "EC heck osc detection mode category configuration dont ask".</summary>
        ECheckOscDetectionModeCategoryConfigurationDontAsk = 82,
        /// <summary>The setting "ED etect color".</summary>
        EDetectColor = 83,
        /// <summary>Same as EDetectColor.</summary>
        ExtendedColorAuto = EDetectColor,
        /// <summary>The setting "EE nable unc share with separate authentication".</summary>
        EEnableUncShareWithSeparateAuthentication = 84,
        /// <summary>The setting "EIF DOC SEPARATION DETECT FIRST SHEETS".</summary>
        EIF_DOC_SEPARATION_DETECT_FIRST_SHEETS = 85,
        /// <summary>The setting "EIF DOC SEPARATION IF BANDS SIZE".</summary>
        EIF_DOC_SEPARATION_IF_BANDS_SIZE = 86,
        /// <summary>The setting "EIF DOC SEPARATION IF IMPRINTER".</summary>
        EIF_DOC_SEPARATION_IF_IMPRINTER = 87,
        /// <summary>The setting "ES uppress credential dialog unc".</summary>
        ESuppressCredentialDialogUnc = 88,
        /// <summary>The setting "Edge cleanup".</summary>
        EdgeCleanup = 89,
        /// <summary>The setting "Eject page on exception recovery".</summary>
        EjectPageOnExceptionRecovery = 90,
        /// <summary>The setting "Eject page on multifeed".</summary>
        EjectPageOnMultifeed = 91,
        /// <summary>The setting "Eject page on patch code".</summary>
        EjectPageOnPatchCode = 92,
        /// <summary>The setting "Emphasis".</summary>
        Emphasis = 93,
        /// <summary>The setting "Enable error handling".</summary>
        EnableErrorHandling = 94,
        /// <summary>The setting "Enable exception detection".</summary>
        EnableExceptionDetection = 95,
        /// <summary>The setting "Error action".</summary>
        ErrorAction = 96,
        /// <summary>The setting "Error action options".</summary>
        ErrorActionOptions = 97,
        /// <summary>The setting "Fast processing scan 1".</summary>
        FastProcessingScan1 = 98,
        /// <summary>The setting "Fast processing scan 2".</summary>
        FastProcessingScan2 = 99,
        /// <summary>The setting "Feeder".</summary>
        Feeder = 100,
        /// <summary>The setting "Feeder speed".</summary>
        FeederSpeed = 101,
        /// <summary>Same as FeederSpeed.</summary>
        FeedSpeed = FeederSpeed,
        /// <summary>The setting "Feeder speed setting".</summary>
        FeederSpeedSetting = 102,
        /// <summary>The setting "Feeder time out".</summary>
        FeederTimeOut = 103,
        /// <summary>The setting "Feeding shift correction".</summary>
        FeedingShiftCorrection = 104,
        /// <summary>The setting "Focal".</summary>
        Focal = 105,
        /// <summary>The setting "Front side rotation".</summary>
        FrontSideRotation = 106,
        /// <summary>Same as FrontSideRotation.</summary>
        RawImageRotations_Front = FrontSideRotation,
        /// <summary>Same as FrontSideRotation.</summary>
        ROTATE_FRONT = FrontSideRotation,
        /// <summary>The setting "Gamma".</summary>
        Gamma = 107,
        /// <summary>The setting "Gray color dropout".</summary>
        GrayColorDropout = 108,
        /// <summary>Same as GrayColorDropout.</summary>
        ColorDropout = GrayColorDropout,
        /// <summary>The setting "Hole filling".</summary>
        HoleFilling = 109,
        /// <summary>The setting "Hue".</summary>
        Hue = 110,
        /// <summary>The setting "Id run operation high".</summary>
        IdRunOperationHigh = 111,
        /// <summary>The setting "Id run operation standard".</summary>
        IdRunOperationStandard = 112,
        /// <summary>The setting "Id run profiles".</summary>
        IdRunProfiles = 113,
        /// <summary>The setting "Id run profiles microfilm".</summary>
        IdRunProfilesMicrofilm = 114,
        /// <summary>The setting "Ignore blank sheet".</summary>
        IgnoreBlankSheet = 115,
        /// <summary>The setting "Ignore blank sheet with holes".</summary>
        IgnoreBlankSheetWithHoles = 116,
        /// <summary>The setting "Image adjust".</summary>
        ImageAdjust = 117,
        /// <summary>The setting "Image color mode".</summary>
        ImageColorMode = 118,
        /// <summary>The setting "Index setup barcode page group".</summary>
        IndexSetup_BarcodePageGroup = 119,
        /// <summary>The setting "Ink jetning".</summary>
        InkJetning = 120,
        /// <summary>The setting "Inspect drade vio job info".</summary>
        InspectDradeVioJobInfo = 121,
        /// <summary>The setting "Inspect printer light".</summary>
        InspectPrinterLight = 122,
        /// <summary>The setting "Job infos".</summary>
        JobInfos = 123,
        /// <summary>The setting "Job keep folder filter".</summary>
        JobKeepFolderFilter = 124,
        /// <summary>The setting "Job setup".</summary>
        JobSetup = 125,
        /// <summary>The setting "Light on time".</summary>
        LightOnTime = 126,
        /// <summary>The setting "Lock feeder when error".</summary>
        LockFeederWhenError = 127,
        /// <summary>The setting "Manual feed timeout".</summary>
        ManualFeedTimeout = 128,
        /// <summary>The setting "Multi feed auto stop".</summary>
        MultiFeedAutoStop = 129,
        /// <summary>The setting "Multifeed action".</summary>
        MultifeedAction = 130,
        /// <summary>Same as MultifeedAction.</summary>
        ScanMultiFeedAction = MultifeedAction,
        /// <summary>The setting "Multifeed recovery wait".</summary>
        MultifeedRecoveryWait = 131,
        /// <summary>The setting "Multifeed sensitivity".</summary>
        MultifeedSensitivity = 132,
        /// <summary>The setting "Multifeed threshold".</summary>
        MultifeedThreshold = 133,
        /// <summary>The setting "Multifeed timeout threshold".</summary>
        MultifeedTimeoutThreshold = 134,
        /// <summary>The setting "Output color mode".</summary>
        OutputColorMode = 135,
        /// <summary>The setting "Over scan".</summary>
        OverScan = 136,
        /// <summary>The setting "Page length".</summary>
        PageLength = 137,
        /// <summary>The setting "Page patch code".</summary>
        PagePatchCode = 138,
        /// <summary>The setting "Page patch code usage".</summary>
        PagePatchCodeUsage = 139,
        /// <summary>The setting "Page patch min length".</summary>
        PagePatchMinLength = 140,
        /// <summary>The setting "Paper orientation".</summary>
        PaperOrientation = 141,
        /// <summary>Same as PaperOrientation.</summary>
        Orientation = PaperOrientation,
        /// <summary>The setting "Paper size".</summary>
        PaperSize = 142,
        /// <summary>Same as PaperSize.</summary>
        ScannerPaperSize = PaperSize,
        /// <summary>The setting "Paper size predefined".</summary>
        PaperSizePredefined = 143,
        /// <summary>The setting "Pid contents".</summary>
        PidContents = 144,
        /// <summary>The setting "Pid counter".</summary>
        PidCounter = 145,
        /// <summary>The setting "Pid direction".</summary>
        PidDirection = 146,
        /// <summary>The setting "Pid name to lob file".</summary>
        PidNameToLobFile = 147,
        /// <summary>The setting "Pid position".</summary>
        PidPosition = 148,
        /// <summary>The setting "Pid prefix".</summary>
        PidPrefix = 149,
        /// <summary>The setting "Pid suffix".</summary>
        PidSuffix = 150,
        /// <summary>The setting "Power saving".</summary>
        PowerSaving = 151,
        /// <summary>The setting "ROI image adjust".</summary>
        ROIImageAdjust = 152,
        /// <summary>The setting "Raw image color mode".</summary>
        RawImageColorMode = 153,
        /// <summary>Same as RawImageColorMode.</summary>
        ERawImageColorMode = RawImageColorMode,
        /// <summary>The setting "Reader settings barcode code 128 AI".</summary>
        ReaderSettings_Barcode_Code128AI = 154,
        /// <summary>The setting "Reader settings barcode GS 1 128".</summary>
        ReaderSettings_Barcode_GS1_128 = 155,
        /// <summary>The setting "Reader settings barcode GS 1 128 limit structure".</summary>
        ReaderSettings_Barcode_GS1_128_limitStructure = 156,
        /// <summary>The setting "Reader settings barcode GS 1 data bar".</summary>
        ReaderSettings_Barcode_GS1_DataBar = 157,
        /// <summary>The setting "Reader settings barcode GS 1 data bar expanded".</summary>
        ReaderSettings_Barcode_GS1_DataBarExpanded = 158,
        /// <summary>The setting "Reader settings batch ID".</summary>
        ReaderSettings_BatchID = 159,
        /// <summary>The setting "Reader settings batch ID profile".</summary>
        ReaderSettings_BatchIDProfile = 160,
        /// <summary>The setting "Reader settings UPC numsystemdigit".</summary>
        ReaderSettings_UPC_Numsystemdigit = 161,
        /// <summary>The setting "Rescan batch".</summary>
        RescanBatch = 162,
        /// <summary>The setting "Resolution".</summary>
        Resolution = 163,
        /// <summary>Same as Resolution.</summary>
        DPI = Resolution,
        /// <summary>The setting "Retry limit".</summary>
        RetryLimit = 164,
        /// <summary>The setting "Rotation".</summary>
        Rotation = 165,
        /// <summary>The setting "Saturation".</summary>
        Saturation = 166,
        /// <summary>The setting "Scan ahead".</summary>
        ScanAhead = 167,
        /// <summary>The setting "Scan auto resize heavy weight divert".</summary>
        ScanAutoResizeHeavyWeightDivert = 168,
        /// <summary>The setting "Scan auto resize light weight divert".</summary>
        ScanAutoResizeLightWeightDivert = 169,
        /// <summary>The setting "Scan auto resize size divert".</summary>
        ScanAutoResizeSizeDivert = 170,
        /// <summary>The setting "Scan auto resize split photos".</summary>
        ScanAutoResizeSplitPhotos = 171,
        /// <summary>The setting "Scan mode".</summary>
        ScanMode = 172,
        /// <summary>The setting "Scan mode alternate".</summary>
        ScanModeAlternate = 173,
        /// <summary>The setting "Scan to print sys ID".</summary>
        ScanToPrintSysID = 174,
        /// <summary>The setting "Separator sheet".</summary>
        SeparatorSheet = 175,
        /// <summary>The setting "Sharpness".</summary>
        Sharpness = 176,
        /// <summary>The setting "Sides".</summary>
        Sides = 177,
        /// <summary>Same as Sides.</summary>
        SystemSide = Sides,
        /// <summary>The setting "Smoothing".</summary>
        Smoothing = 178,
        /// <summary>The setting "Source properties source setup dialog".</summary>
        SourceProperties_SourceSetupDialog = 179,
        /// <summary>The setting "Spotcolor".</summary>
        Spotcolor = 180,
        /// <summary>The setting "Swp extension".</summary>
        SwpExtension = 181,
        /// <summary>The setting "Targeting".</summary>
        Targeting = 182,
        /// <summary>The setting "Three GO peration microfilm".</summary>
        ThreeGOperationMicrofilm = 183,
        /// <summary>The setting "Three GO peration normal".</summary>
        ThreeGOperationNormal = 184,
        /// <summary>The setting "Thresholding".</summary>
        Thresholding = 185,
        /// <summary>The setting "Track long paper".</summary>
        TrackLongPaper = 186,
        /// <summary>The setting "Treat first page as cover".</summary>
        TreatFirstPageAsCover = 187,
        /// <summary>The setting "Vrs".</summary>
        Vrs = 188,
        /// <summary>The setting "Vrs auto deskew".</summary>
        VrsAutoDeskew = 189,
        /// <summary>The setting "Vrs auto orientation".</summary>
        VrsAutoOrientation = 190,
        /// <summary>The setting "Vrs extraction".</summary>
        VrsExtraction = 191,
        /// <summary>The setting "Vrs image adjust".</summary>
        VrsImageAdjust = 192,
        /// <summary>The setting "Vrs zone threshold level".</summary>
        VrsZoneThresholdLevel = 193,
        /// <summary>The setting "Xerox adaptive binarization".</summary>
        XeroxAdaptiveBinarization = 194,
        /// <summary>The setting "Xerox adaptive binarization manual".</summary>
        XeroxAdaptiveBinarizationManual = 195,
        /// <summary>The setting "Xerox adaptive binarization regular".</summary>
        XeroxAdaptiveBinarizationRegular = 196,
        /// <summary>The setting "Xerox adaptive binarization text".</summary>
        XeroxAdaptiveBinarizationText = 197,
        /// <summary>The setting "Zoom".</summary>
        Zoom = 198,
        /// <summary>The setting "Feed mode".</summary>
        FeedMode = 199,
        /// <summary>The setting "Single mode".</summary>
        SingleMode = 200,
        /// <summary>The setting "Side single".</summary>
        SideSingle = 201,
        /// <summary>The setting "Side duplex".</summary>
        SideDuplex = 202,
        /// <summary>The setting "Fast mode".</summary>
        FastMode = 203,
        /// <summary>The setting "Rescan mode".</summary>
        RescanMode = 204,
        /// <summary>The setting "Rescan all".</summary>
        RescanAll = 205,
        /// <summary>The setting "Rescan blank images".</summary>
        RescanBlankImages = 206,
        /// <summary>The setting "Rescan rejected".</summary>
        RescanRejected = 207,
        /// <summary>The setting "Force blank detection mode".</summary>
        ForceBlankDetectionMode = 208,
        /// <summary>The setting "Reprocess mode".</summary>
        ReprocessMode = 209,
        /// <summary>The setting "Rotate duplex back side".</summary>
        RotateDuplexBackSide = 210,
        /// <summary>The setting "Discard separation barcode".</summary>
        DiscardSeparationBarcode = 211,
        /// <summary>The setting "Incomplete page strategy merge to front".</summary>
        IncompletePageStrategyMergeToFront = 212,
        /// <summary>The setting "Incomplete page strategy merge to rear".</summary>
        IncompletePageStrategyMergeToRear = 213,
        /// <summary>The setting "Keep transformation".</summary>
        KeepTransformation = 214,
        /// <summary>The setting "Blank page min image size".</summary>
        BlankPageMinImageSize = 215,
        /// <summary>The setting "Blank page min dark pixels".</summary>
        BlankPageMinDarkPixels = 216,
        /// <summary>The setting "Blank page min dark run length".</summary>
        BlankPageMinDarkRunLength = 217,
        /// <summary>The setting "Barcode number".</summary>
        BarcodeNumber = 218,
        /// <summary>The setting "Barcode timeout".</summary>
        BarcodeTimeout = 219,
        /// <summary>The setting "Barcode maximum error".</summary>
        BarcodeMaximumError = 220,
        /// <summary>The setting "Barcode detection direction start".</summary>
        BarcodeDetectionDirectionStart = 221,
        /// <summary>The setting "Barcode detection direction end".</summary>
        BarcodeDetectionDirectionEnd = 222,
        /// <summary>The setting "Doc sep barcode number".</summary>
        DocSepBarcodeNumber = 223,
        /// <summary>The setting "Doc sep barcode timeout".</summary>
        DocSepBarcodeTimeout = 224,
        /// <summary>The setting "Doc sep barcode maximum error".</summary>
        DocSepBarcodeMaximumError = 225,
        /// <summary>The setting "Doc sep detection direction start".</summary>
        DocSepDetectionDirectionStart = 226,
        /// <summary>The setting "Doc sep detection direction end".</summary>
        DocSepDetectionDirectionEnd = 227,
        /// <summary>The setting "Patch code compare value".</summary>
        PatchCodeCompareValue = 228,
        /// <summary>The setting "Patch code first distance".</summary>
        PatchCodeFirstDistance = 229,
        /// <summary>The setting "Patch code second distance".</summary>
        PatchCodeSecondDistance = 230,
        /// <summary>The setting "Sheet feeder step".</summary>
        SheetFeederStep = 231,
        /// <summary>The setting "Delete blank page method".</summary>
        DeleteBlankPageMethod = 232,
        /// <summary>The setting "Doc sep blank page detection".</summary>
        DocSepBlankPageDetection = 233,
    }
}

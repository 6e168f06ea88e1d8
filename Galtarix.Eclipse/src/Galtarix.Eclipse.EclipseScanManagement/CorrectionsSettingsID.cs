namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The image corrections that the corrections manager holds a setting for.
    /// </summary>
    public enum CorrectionsSettingsID
    {
        /// <summary>No correction.</summary>
        None = 0,
        /// <summary>The correction "Auto orient".</summary>
        AutoOrient = 1,
        /// <summary>The correction "Black and white".</summary>
        BlackAndWhite = 2,
        /// <summary>The correction "Black and white adaptive binarization".</summary>
        BlackAndWhiteAdaptiveBinarization = 3,
        /// <summary>The correction "Black and white custom lookup table".</summary>
        BlackAndWhiteCustomLookupTable = 4,
        /// <summary>The correction "Black and white dynamic dithering".</summary>
        BlackAndWhiteDynamicDithering = 5,
        /// <summary>The correction "Black and white ordinary dithering".</summary>
        BlackAndWhiteOrdinaryDithering = 6,
        /// <summary>The correction "Black and white otsu automatic threshold".</summary>
        BlackAndWhiteOtsuAutomaticThreshold = 7,
        /// <summary>The correction "Black and white scale".</summary>
        BlackAndWhiteScale = 8,
        /// <summary>The correction "Black and white scale dynamic threshold".</summary>
        BlackAndWhiteScaleDynamicThreshold = 9,
        /// <summary>Converting to black and white.</summary>
        BlackWhite = 10,
        /// <summary>The correction "Border removal find black borders".</summary>
        BorderRemovalFindBlackBorders = 11,
        /// <summary>The correction "Border removal find white borders".</summary>
        BorderRemovalFindWhiteBorders = 12,
        /// <summary>Converting to colour.</summary>
        Color = 13,
        /// <summary>The correction "Color despeckle".</summary>
        ColorDespeckle = 14,
        /// <summary>The correction "Color drop".</summary>
        ColorDrop = 15,
        /// <summary>Converting to black and white, as BlackWhite does.</summary>
        ConvertBW = 16,
        /// <summary>The correction "De noise".</summary>
        DeNoise = 17,
        /// <summary>The correction "De noise remove lines".</summary>
        DeNoiseRemoveLines = 18,
        /// <summary>The correction "De noise remove shapes".</summary>
        DeNoiseRemoveShapes = 19,
        /// <summary>The correction "De noise remove spots".</summary>
        DeNoiseRemoveSpots = 20,
        /// <summary>The correction "Deskew".</summary>
        Deskew = 21,
        /// <summary>The correction "Dynamic filter processing".</summary>
        DynamicFilterProcessing = 22,
        /// <summary>Detecting whether a page is in colour.</summary>
        EColorLevelCount = 23,
        /// <summary>Cutting the margin.</summary>
        ECutMargin = 24,
        /// <summary>Padding the margin.</summary>
        EPadMargin = 25,
        /// <summary>Setting or clearing the transformation.</summary>
        ESetUnSetTransformation = 26,
        /// <summary>Finding the page on the image and cropping to it.</summary>
        FindPages = 27,
        /// <summary>The correction "Remove punches".</summary>
        RemovePunches = 28,
        /// <summary>The correction "Remove punches shrink".</summary>
        RemovePunchesShrink = 29,
        /// <summary>The correction "Scanline spot noise removal".</summary>
        ScanlineSpotNoiseRemoval = 30,
        /// <summary>The correction "Shadow removal".</summary>
        ShadowRemoval = 31,
        /// <summary>The correction "Stretch distortion correction".</summary>
        StretchDistortionCorrection = 32,
        /// <summary>The correction "White frame correction".</summary>
        WhiteFrameCorrection = 33,
        /// <summary>The correction "Black border removal top".</summary>
        BlackBorderRemovalTop = 34,
        /// <summary>The correction "Black border removal bottom".</summary>
        BlackBorderRemovalBottom = 35,
        /// <summary>The correction "Black border removal left".</summary>
        BlackBorderRemovalLeft = 36,
        /// <summary>The correction "Black border removal right".</summary>
        BlackBorderRemovalRight = 37,
        /// <summary>The correction "Color smoothing".</summary>
        ColorSmoothing = 38,
        /// <summary>The correction "Fixed transformation".</summary>
        FixedTransformation = 39,
        /// <summary>The correction "Reverse transformation".</summary>
        ReverseTransformation = 40,
        /// <summary>The correction "Deskew mode".</summary>
        DeskewMode = 41,
        /// <summary>The correction "Deskew direction".</summary>
        DeskewDirection = 42,
        /// <summary>The correction "Deskew margin top".</summary>
        DeskewMarginTop = 43,
        /// <summary>The correction "Deskew margin right".</summary>
        DeskewMarginRight = 44,
        /// <summary>The correction "Deskew margin bottom".</summary>
        DeskewMarginBottom = 45,
        /// <summary>The correction "Deskew margin left".</summary>
        DeskewMarginLeft = 46,
        /// <summary>The correction "Deskew black level".</summary>
        DeskewBlackLevel = 47,
        /// <summary>The correction "Deskew range".</summary>
        DeskewRange = 48,
        /// <summary>The correction "Deskew reject angle".</summary>
        DeskewRejectAngle = 49,
        /// <summary>The correction "Despeckle mode".</summary>
        DespeckleMode = 50,
        /// <summary>The correction "Despeckle min size".</summary>
        DespeckleMinSize = 51,
        /// <summary>The correction "Despeckle max size".</summary>
        DespeckleMaxSize = 52,
        /// <summary>The correction "Compression height".</summary>
        CompressionHeight = 53,
    }
}

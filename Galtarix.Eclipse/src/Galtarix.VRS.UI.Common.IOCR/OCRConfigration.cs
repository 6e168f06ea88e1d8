namespace Galtarix.VRS.UI.Common.IOCR
{
    /// <summary>
    /// Describes a specific ICR language, including its multilanguage ID.
    /// </summary>
    public enum ICRLanguageIdEnum
    {
        /// <summary>
        /// The values are fixed numeric IDs and must stay as listed. Most match Windows locale IDs,
        /// such as 1033 for US English and 2057 for UK English. The historical variants use values
        /// above 32767 instead.
        /// </summary>
        LI_Bulgarian = 1026,
        LI_Croatian = 1050,
        LI_Czech = 1029,
        LI_DutchStandard = 1043,
        LI_DutchBelgian = 2067,
        LI_EnglishUnitedStates = 1033,
        LI_EnglishUnitedKingdom = 2057,
        LI_Estonian = 1061,
        LI_Finnish = 1035,
        LI_FrenchStandard = 1036,
        LI_OldFrench = 32780,
        LI_GermanStandard = 1031,
        LI_GermanNewSpelling = 32775,
        LI_OldGerman = 33799,
        LI_Greek = 1032,
        LI_Hungarian = 1038,
        LI_Indonesian = 1057,
        LI_ItalianStandard = 1040,
        LI_OldItalian = 32784,
        LI_Latvian = 1062,
        LI_Lithuanian = 1063,
        LI_Polish = 1045,
        LI_Romanian = 1048,
        LI_Russian = 1049,
        LI_Slovak = 1051,
        LI_Slovenian = 1060,
        LI_SpanishTraditionalSort = 1034,
        LI_OldSpanish = 32778,
        LI_Turkish = 1055,
        LI_Ukrainian = 1058
    }

    /// <summary>
    /// Describes the type of print, matrix printer, typewriter print, or normal.
    /// </summary>
    public enum PrintTypeEnum
    {
        /// <summary>
        /// Autodetect is 0, so an unset PrintTypeEnum field defaults to automatic detection.
        /// </summary>
        Autodetect = 0,
        Normal = 1,
        Typewriter = 2,
        DotMatrixPrinter = 3
    }



    /// <summary>
    /// OCR Content type of region
    /// </summary>
    public enum OCRContentType
    {
        /// <summary>
        /// Alphanumeric
        /// </summary>
        Alphanumeric = 0,

        /// <summary>
        /// Numeric
        /// </summary>
        Numeric,

        /// <summary>
        /// Alphabetic
        /// </summary>
        Alphabetic,

        /// <summary>
        /// Every character: the same as Alphanumeric
        /// </summary>
        CONTENTTYPE_ALL = Alphanumeric
    }


    /// <summary>
    /// Potential values for PDFVersion
    /// </summary>
    public enum PDFVersion
    {
        /// <summary>
        /// No member is 0, so default(PDFVersion) matches no named value. Each explicit version
        /// stores its minor number, e.g. Version14 = 4 for PDF 1.4, so values 3 to 7 cover PDF 1.3
        /// to 1.7.
        /// </summary>
        PDFVN_Auto = 1,
        PDFVN_Version13 = 3,
        PDFVN_Version14 = 4,
        PDFVN_Version15 = 5,
        PDFVN_Version16 = 6,
        PDFVN_Version17 = 7
    }
}

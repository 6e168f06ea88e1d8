// Stand-in for the OCR engine's COM library (FREngine), written from the calls of this program:
// the parameter objects and enums that the parameter builders of
// Galtarix.VRS.UI.Common.OCR.FR set. They hold their values; Engine.cs and Document.cs read the
// ones that tesseract can follow.
namespace FREngine
{
    using System.Collections.Generic;

    /// <summary>
    /// Tristate setting.
    /// </summary>
    public enum ThreeStatePropertyValueEnum { TSPV_Auto, TSPV_Yes, TSPV_No }

    /// <summary>
    /// Rotation applied to pages before recognition.
    /// </summary>
    public enum RotationTypeEnum { RT_UnknownRotation, RT_NoRotation }

    /// <summary>
    /// Skew correction modes, combined as bit flags.
    /// </summary>
    public enum CorrectSkewModeEnum { CSM_CorrectSkewHorizontal = 1, CSM_CorrectSkewVertical = 2 }

    /// <summary>
    /// Letter sets of a text language.
    /// </summary>
    public enum TextLanguageLetterSetEnum { TLLS_Letters }

    /// <summary>
    /// How hand print fields are marked on the form.
    /// </summary>
    public enum FieldMarkingTypeEnum { FMT_SimpleText }

    /// <summary>
    /// Picture formats of an export, as flags.
    /// </summary>
    public enum PictureFormatEnum { PF_Auto = 0, PF_Jpeg = 32 }

    /// <summary>
    /// PDF version written; PDF_VERSION_A is the archival PDF/A.
    /// </summary>
    public enum PDFVersionEnum { PDFVN_Auto = 1, PDF_VERSION_A = 2 }

    /// <summary>
    /// PDF/A conformance asked for.
    /// </summary>
    public enum PDFAComplianceModeEnum { PCM_None, PCM_PdfA }

    public enum WriteXmpMetadataModeEnum { WT_METADATA_AUTO, WT_METADATA_ON }

    public enum WriteTaggedPDFModeEnum { WT_TAGGED_PDF_AUTO, WT_TAGGED_PDF_ON, WT_TAGGED_PDF_OFF }

    public enum PaperSizeModeEnum { PS_ORIGINAL }

    public enum TextAndBackgroundColorModeEnum { TBC_ORIGINAL_COLORS }

    public enum FontEmbeddingModeEnum { FEM_EMBEDDING_AUTO, FEM_EMBEDDING_ON }

    public enum PDFResolutionTypeEnum { PDF_RESOLUTION_AUTO }

    /// <summary>
    /// Where the page image and its text stand in an exported PDF.
    /// </summary>
    public enum PDFExportModeEnum
    {
        PDF_TEXT_MODE_IMAGEOVERTEXT,
        PDF_TEXT_MODE_TEXTOVERIMAGE,
        PDF_TEXT_MODE_IMAGE_SELECTED_PAGES_OVER_TEXT
    }

    /// <summary>
    /// How a document's pages are recognized: one after another or at once.
    /// </summary>
    public enum MultiProcessingModeEnum { MPM_Sequential, MPM_Parallel }

    public class MultiProcessingParams
    {
        public MultiProcessingModeEnum MultiProcessingMode { get; set; }
    }

    public class PrepareImageMode
    {
        public bool CorrectSkew { get; set; }
        public int CorrectSkewMode { get; set; }
        public RotationTypeEnum Rotation { get; set; }
    }

    public class PagePreprocessingParams
    {
        /// <summary>
        /// True to read white text on black as well.
        /// </summary>
        public bool CorrectInvertedImage { get; set; }
    }

    public class TableAnalysisParams
    {
        public bool SingleLinePerCell { get; set; }
        public bool SplitOnlyBySeparators { get; set; }
    }

    public class PageAnalysisParams
    {
        public TableAnalysisParams TableAnalysisParams { get; set; }
        public bool DetectBarcodes { get; set; }
        public bool DetectPictures { get; set; }
        public bool DetectTables { get; set; }
        public bool ProhibitModelAnalysis { get; set; }
        public bool EnableTextExtractionMode { get; set; }
    }

    public class ObjectsExtractionParams
    {
    }

    public class FontFormattingDetectionParams
    {
        public bool DetectBold { get; set; }
        public bool DetectDropCaps { get; set; }
        public bool DetectFontSize { get; set; }
        public bool DetectItalic { get; set; }
        public bool DetectSerifs { get; set; }
        public bool DetectSmallCaps { get; set; }
        public bool DetectSubscriptsSuperscripts { get; set; }
        public bool DetectUnderlineStrikeout { get; set; }
    }

    public class SynthesisParamsForPage
    {
        public ThreeStatePropertyValueEnum DetectBackgroundColor { get; set; }
        public ThreeStatePropertyValueEnum DetectTextColor { get; set; }
        public bool DetectFontFormattingAtPageLevel { get; set; }

        public FontFormattingDetectionParams FontFormattingDetectionParams { get; set; } = new FontFormattingDetectionParams();
    }

    public class SynthesisParamsForDocument
    {
        public FontFormattingDetectionParams FontFormattingDetectionParams { get; set; } = new FontFormattingDetectionParams();
    }

    public class IntsCollection : List<int>
    {
    }

    /// <summary>
    /// Languages to read and letters added to them. A text language with no language reads only
    /// its letters.
    /// </summary>
    public class TextLanguage
    {
        private List<string> m_languages = new List<string>();
        private string m_strLetters = string.Empty;

        public List<string> Languages
        {
            get { return m_languages; }
        }

        public string Letters
        {
            get { return m_strLetters; }
        }

        public void CopyFrom(TextLanguage other)
        {
            m_languages = new List<string>(other.Languages);
            m_strLetters = other.Letters;
        }

        public void set_LetterSet(TextLanguageLetterSetEnum letterSet, string letters)
        {
            m_strLetters = letters;
        }
    }

    public class LanguageDatabase
    {
        public TextLanguage CreateTextLanguage()
        {
            return new TextLanguage();
        }
    }

    /// <summary>
    /// Recognition settings. TextTypes holds the kinds of print as flags.
    /// </summary>
    public class RecognizerParams
    {
        internal const string c_Digits = "Digits";

        private IList<string> m_availableLanguages;

        internal RecognizerParams(IList<string> availableLanguages)
        {
            m_availableLanguages = availableLanguages;
            TextLanguage = new TextLanguage();
        }

        public TextLanguage TextLanguage { get; set; }
        public bool ExactConfidenceCalculation { get; set; }
        public int TextTypes { get; set; }
        public FieldMarkingTypeEnum FieldMarkingType { get; set; }
        public int CellsCount { get; set; }
        public bool SaveCharacterRecognitionVariants { get; set; }
        public bool FastMode { get; set; }
        public bool BalancedMode { get; set; }
        public bool LowResolutionMode { get; set; }

        /// <summary>
        /// Sets the languages, named with commas between them, or "Digits" for digits alone. An
        /// unknown language throws.
        /// </summary>
        public void SetPredefinedTextLanguage(string languages)
        {
            TextLanguage textLanguage = new TextLanguage();
            if (languages == c_Digits)
            {
                textLanguage.set_LetterSet(TextLanguageLetterSetEnum.TLLS_Letters, "0123456789");
            }
            else
            {
                foreach (string language in languages.Split(','))
                {
                    string name = language.Trim();
                    if (!m_availableLanguages.Contains(name))
                    {
                        throw new System.ArgumentException(string.Format("Unknown language {0}.", name));
                    }
                    textLanguage.Languages.Add(name);
                }
            }
            TextLanguage = textLanguage;
        }
    }

    public class PageProcessingParams
    {
        public PageAnalysisParams PageAnalysisParams { get; set; }
        public RecognizerParams RecognizerParams { get; set; }
        public SynthesisParamsForPage SynthesisParamsForPage { get; set; }
        public ObjectsExtractionParams ObjectsExtractionParams { get; set; }
    }

    public class MRCParams
    {
        public int BackgroundDownSampling { get; set; }
        public bool MonochromeText { get; set; }
        public bool PicturesInBackground { get; set; } = true;
        public int BackgroundColor { get; set; }
    }

    public class PictureCompressionParams
    {
        public int JpegQuality { get; set; }
        public int ColorPictureFormats { get; set; }
        public int GrayPictureFormats { get; set; }
        public int BwPictureFormats { get; set; }
        public MRCParams MRCParams { get; } = new MRCParams();
    }

    public class PictureExportParams
    {
        public int ColorPictureFormats { get; set; }
        public int GrayPictureFormats { get; set; }
        public int Resolution { get; set; }
        public int JpegQuality { get; set; }
    }

    public class PaperSizeParams
    {
        public PaperSizeModeEnum PaperSizeMode { get; set; }
    }

    public class PDFFeatures
    {
        public PDFVersionEnum PDFVersion { get; set; } = PDFVersionEnum.PDFVN_Auto;
        public WriteXmpMetadataModeEnum WriteXmpMetadataMode { get; set; }
        public WriteTaggedPDFModeEnum WriteTaggedPDFMode { get; set; }
        public PaperSizeParams PaperSizeParams { get; } = new PaperSizeParams();
        public TextAndBackgroundColorModeEnum TextAndBackgroundColorMode { get; set; }
        public bool ReplaceUncertainWordsWithImage { get; set; }
        public FontEmbeddingModeEnum FontEmbeddingMode { get; set; }
        public bool WriteLinks { get; set; } = true;
    }

    public class PDFExportParams
    {
        public PDFAComplianceModeEnum PDFAComplianceMode { get; set; }
        public PDFFeatures PDFFeatures { get; } = new PDFFeatures();
        public PictureCompressionParams PictureCompressionParams { get; } = new PictureCompressionParams();
        public PDFResolutionTypeEnum ResolutionType { get; set; }
        public PDFExportModeEnum TextExportMode { get; set; }
    }

    public class PPTExportParams
    {
        public bool KeepLines { get; set; }
        public PictureExportParams PictureExportParams { get; } = new PictureExportParams();
    }

    public class XLExportParams
    {
        public bool ConvertStringsToNumbers { get; set; }
        public bool RemoveFormatting { get; set; }
        public bool TablesOnly { get; set; }
    }

    public class RTFExportParams
    {
    }
}

using System.Collections.Generic;
using Galtarix.VRS.UI.Common.IOCR;

namespace Galtarix.VRS.UI.Common.OCR
{
    /// <summary>
    /// Document level settings that the engine recognizes and exports with.
    /// </summary>
    public class DocumentProperties
    {
        #region Private Data
        List<OCRLanguage> m_Languages = new List<OCRLanguage>();
        List<int> m_KeepAsImagePages = new List<int>();
        bool m_bDoingZonalOCR;
        OCRContentType m_OCRContent = OCRContentType.Alphanumeric;
        PrintTypeEnum m_PrintType = PrintTypeEnum.Autodetect;
        bool m_bOCRAutoDetect;
        bool m_bICR;
        int m_nICRCellCount = 1;
        bool m_bMICR_CMC7;
        bool m_bMICR_E13B;
        bool m_bFastMode;
        bool m_bMaximizePerformance;
        bool m_bPDFCorrectSkew = true;
        string[] m_strPDFCorrectSkewModes = new string[] { };
        int m_nJpegQualityForExportPDF = 70;
        int m_nUseDefaultsOfFRVersion;
        bool m_bImageOverText;
        bool m_bImageUnderText;
        FREngine.FieldMarkingTypeEnum m_ICRFieldMarkingTypeEnum;
        FREngine.PDFAComplianceModeEnum m_Compliance = FREngine.PDFAComplianceModeEnum.PCM_None;
        FREngine.PDFVersionEnum m_Version = FREngine.PDFVersionEnum.PDFVN_Auto;
        FREngine.PictureFormatEnum m_ColorPictureFormat = FREngine.PictureFormatEnum.PF_Auto;
        FREngine.PictureFormatEnum m_GrayPictureFormat = FREngine.PictureFormatEnum.PF_Auto;
        FREngine.PictureFormatEnum m_BwPictureFormat = FREngine.PictureFormatEnum.PF_Auto;
        #endregion

        #region Recognition
        /// <summary>
        /// Languages to recognize. Empty leaves the engine's default language.
        /// </summary>
        public List<OCRLanguage> Languages
        {
            get { return m_Languages; }
        }

        /// <summary>
        /// Indexes of the pages that are exported as images, without text.
        /// </summary>
        public List<int> KeepAsImagePages
        {
            get { return m_KeepAsImagePages; }
        }

        /// <summary>
        /// True while zones of a page are recognized rather than whole pages.
        /// </summary>
        public bool DoingZonalOCR
        {
            get { return m_bDoingZonalOCR; }
            set { m_bDoingZonalOCR = value; }
        }

        /// <summary>
        /// Characters a zone holds.
        /// </summary>
        public OCRContentType OCRContent
        {
            get { return m_OCRContent; }
            set { m_OCRContent = value; }
        }

        /// <summary>
        /// Kind of print on the page.
        /// </summary>
        public PrintTypeEnum PrintType
        {
            get { return m_PrintType; }
            set { m_PrintType = value; }
        }

        /// <summary>
        /// True to let the engine detect the kind of print of a zone.
        /// </summary>
        public bool OCRAutoDetect
        {
            get { return m_bOCRAutoDetect; }
            set { m_bOCRAutoDetect = value; }
        }

        /// <summary>
        /// True to read zones as hand print.
        /// </summary>
        public bool ICR
        {
            get { return m_bICR; }
            set { m_bICR = value; }
        }

        /// <summary>
        /// Number of character cells of a hand print zone.
        /// </summary>
        public int ICRCellCount
        {
            get { return m_nICRCellCount; }
            set { m_nICRCellCount = value; }
        }

        /// <summary>
        /// How the character cells of a hand print zone are marked.
        /// </summary>
        public FREngine.FieldMarkingTypeEnum ICRFieldMarkingTypeEnum
        {
            get { return m_ICRFieldMarkingTypeEnum; }
            set { m_ICRFieldMarkingTypeEnum = value; }
        }

        /// <summary>
        /// True to read zones as CMC-7 magnetic ink.
        /// </summary>
        public bool MICR_CMC7
        {
            get { return m_bMICR_CMC7; }
            set { m_bMICR_CMC7 = value; }
        }

        /// <summary>
        /// True to read zones as E-13B magnetic ink.
        /// </summary>
        public bool MICR_E13B
        {
            get { return m_bMICR_E13B; }
            set { m_bMICR_E13B = value; }
        }

        /// <summary>
        /// True to recognize faster at some cost in accuracy.
        /// </summary>
        public bool FastMode
        {
            get { return m_bFastMode; }
            set { m_bFastMode = value; }
        }

        /// <summary>
        /// True to override the settings with the fastest ones.
        /// </summary>
        public bool MaximizePerformance
        {
            get { return m_bMaximizePerformance; }
            set { m_bMaximizePerformance = value; }
        }
        #endregion

        #region Export
        /// <summary>
        /// True to straighten skewed pages before recognition.
        /// </summary>
        public bool PDFCorrectSkew
        {
            get { return m_bPDFCorrectSkew; }
            set { m_bPDFCorrectSkew = value; }
        }

        /// <summary>
        /// Skew correction modes, each the end of a CorrectSkewModeEnum name.
        /// </summary>
        public string[] PDFCorrectSkewModes
        {
            get { return m_strPDFCorrectSkewModes; }
            set { m_strPDFCorrectSkewModes = value; }
        }

        /// <summary>
        /// PDF/A conformance of an exported PDF.
        /// </summary>
        public FREngine.PDFAComplianceModeEnum Compliance
        {
            get { return m_Compliance; }
            set { m_Compliance = value; }
        }

        /// <summary>
        /// Version of an exported PDF.
        /// </summary>
        public FREngine.PDFVersionEnum Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// Formats of the colour, gray and black-and-white pictures of an exported PDF.
        /// </summary>
        public FREngine.PictureFormatEnum ColorPictureFormat
        {
            get { return m_ColorPictureFormat; }
            set { m_ColorPictureFormat = value; }
        }

        public FREngine.PictureFormatEnum GrayPictureFormat
        {
            get { return m_GrayPictureFormat; }
            set { m_GrayPictureFormat = value; }
        }

        public FREngine.PictureFormatEnum BwPictureFormat
        {
            get { return m_BwPictureFormat; }
            set { m_BwPictureFormat = value; }
        }

        /// <summary>
        /// JPEG quality of the pictures of an exported PDF, 1 to 100.
        /// </summary>
        public int JpegQualityForExportPDF
        {
            get { return m_nJpegQualityForExportPDF; }
            set { m_nJpegQualityForExportPDF = value; }
        }

        /// <summary>
        /// Engine version whose defaults are used.
        /// </summary>
        public int UseDefaultsOfFRVersion
        {
            get { return m_nUseDefaultsOfFRVersion; }
            set { m_nUseDefaultsOfFRVersion = value; }
        }

        /// <summary>
        /// True to export the page image over its text.
        /// </summary>
        public bool ImageOverText
        {
            get { return m_bImageOverText; }
            set { m_bImageOverText = value; }
        }

        /// <summary>
        /// True to export the text over the page image, as a searchable PDF does.
        /// </summary>
        public bool ImageUnderText
        {
            get { return m_bImageUnderText; }
            set { m_bImageUnderText = value; }
        }
        #endregion
    }
}

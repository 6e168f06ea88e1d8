/*
 * Checks how GenericParamsCreator turns DocumentProperties into FREngine recognizer and export
 * parameters. Each case gets a creator from ParamsCreatorFactory for an export format and changes
 * its Settings. It then reads the parameters the creator builds from one engine object that all
 * tests share.
 */
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.OCR.Exceptions;
using Galtarix.VRS.UI.Common.OCR.FR;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class ParamsCreatorTests
    {
        /// <summary>
        /// Loaded once for the class; every parameter object below is created through it.
        /// </summary>
        private static readonly FREngine.IEngine s_engine = FREngine.EngineLoader.GetEngineObject(null, null, null, null);

        private static FREngine.RecognizerParams CreateRecognizerParams(GenericParamsCreator creator)
        {
            // Passed by reference as null; the tests read the language from the returned
            // parameters instead.
            FREngine.TextLanguage textLanguage = null;
            return creator.CreateRecognizerParams(s_engine, ref textLanguage);
        }

        [Fact]
        public void ZoneContentChoosesTheLanguageAndLetters()
        {
            GenericParamsCreator creator = ParamsCreatorFactory.GetParamsCreator(FileExportFormatType.TXT);
            creator.Settings.DoingZonalOCR = true;
            creator.Settings.Languages.Add(new OCRLanguage("eng", "English"));

            // With zonal OCR on, numeric content drops the languages and limits the letters to the
            // ten digits.
            creator.Settings.OCRContent = OCRContentType.Numeric;
            FREngine.TextLanguage numeric = CreateRecognizerParams(creator).TextLanguage;
            Assert.Empty(numeric.Languages);
            Assert.Equal("0123456789", numeric.Letters);

            // Alphabetic content keeps the chosen language and sets the letters to "1234567890".
            creator.Settings.OCRContent = OCRContentType.Alphabetic;
            FREngine.TextLanguage mixed = CreateRecognizerParams(creator).TextLanguage;
            Assert.Equal(new[] { "eng" }, mixed.Languages);
            Assert.Equal("1234567890", mixed.Letters);

            // Content of all types sets an empty letter restriction.
            creator.Settings.OCRContent = OCRContentType.CONTENTTYPE_ALL;
            Assert.Equal("", CreateRecognizerParams(creator).TextLanguage.Letters);
        }

        [Fact]
        public void PrintTypeChoosesTheTextTypes()
        {
            GenericParamsCreator creator = ParamsCreatorFactory.GetParamsCreator(FileExportFormatType.PDF);
            DocumentProperties settings = creator.Settings;
            // The value follows the settings, and later ones take over. ICR gives 16, and MICR
            // E13B gives 128 over ICR. Maximized performance gives 1 over both. With performance
            // back off, a dot-matrix print type gives 4 even while ICR and MICR are still set.
            Assert.Equal(103, CreateRecognizerParams(creator).TextTypes);

            settings.DoingZonalOCR = true;
            settings.ICR = true;
            Assert.Equal(16, CreateRecognizerParams(creator).TextTypes);
            settings.MICR_E13B = true;
            Assert.Equal(128, CreateRecognizerParams(creator).TextTypes);
            settings.MaximizePerformance = true;
            Assert.Equal(1, CreateRecognizerParams(creator).TextTypes);

            settings.MaximizePerformance = false;
            settings.PrintType = PrintTypeEnum.DotMatrixPrinter;
            Assert.Equal(4, CreateRecognizerParams(creator).TextTypes);
        }

        [Fact]
        public void UnknownLanguageIsRefused()
        {
            GenericParamsCreator creator = ParamsCreatorFactory.GetParamsCreator(FileExportFormatType.PDF);
            creator.Settings.Languages.Add(new OCRLanguage("xx_unknown", "Unknown"));

            // A language code the engine lacks makes building the recognizer parameters throw
            // InvalidRecognitionLangsException.
            Assert.Throws<InvalidRecognitionLangsException>(() => CreateRecognizerParams(creator));
        }

        [Fact]
        public void PdfAVersionAsksForMetadataAndTagsUnlessPerformanceIsMaximized()
        {
            // A PDFA creator with version A turns XMP metadata and tagged PDF on.
            GenericParamsCreator pdfA = ParamsCreatorFactory.GetParamsCreator(FileExportFormatType.PDFA);
            pdfA.Settings.Version = FREngine.PDFVersionEnum.PDF_VERSION_A;
            FREngine.PDFExportParams archival = (FREngine.PDFExportParams)pdfA.CreateExportParamsForDocument(s_engine);
            Assert.Equal(FREngine.WriteXmpMetadataModeEnum.WT_METADATA_ON, archival.PDFFeatures.WriteXmpMetadataMode);
            Assert.Equal(FREngine.WriteTaggedPDFModeEnum.WT_TAGGED_PDF_ON, archival.PDFFeatures.WriteTaggedPDFMode);

            GenericParamsCreator pdf = ParamsCreatorFactory.GetParamsCreator(FileExportFormatType.PDF);
            // Both creators now share one settings object, so maximizing performance here changes
            // pdfA's settings too.
            pdf.Settings = pdfA.Settings;
            pdf.Settings.MaximizePerformance = true;
            // With page 0 kept as an image and performance maximized, the output is untagged and
            // the selected pages are exported as image over text.
            pdf.Settings.KeepAsImagePages.Add(0);
            FREngine.PDFExportParams fast = (FREngine.PDFExportParams)pdf.CreateExportParamsForDocument(s_engine);
            Assert.Equal(FREngine.WriteTaggedPDFModeEnum.WT_TAGGED_PDF_OFF, fast.PDFFeatures.WriteTaggedPDFMode);
            Assert.Equal(FREngine.PDFExportModeEnum.PDF_TEXT_MODE_IMAGE_SELECTED_PAGES_OVER_TEXT, fast.TextExportMode);
        }
    }
}

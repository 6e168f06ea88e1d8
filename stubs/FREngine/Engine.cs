// Stand-in for the OCR engine's COM library (FREngine), written from the calls of this program.
// The engine hands recognition to Debian's tesseract (packages tesseract-ocr, tesseract-ocr-eng).
namespace FREngine
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// The engine: it creates parameter objects and documents.
    /// </summary>
    public interface IEngine
    {
        string[] PredefinedLanguages { get; }
        MultiProcessingParams MultiProcessingParams { get; }
        PrepareImageMode CreatePrepareImageMode();
        PagePreprocessingParams CreatePagePreprocessingParams();
        PageProcessingParams CreatePageProcessingParams();
        PageAnalysisParams CreatePageAnalysisParams();
        TableAnalysisParams CreateTableAnalysisParams();
        RecognizerParams CreateRecognizerParams();
        ObjectsExtractionParams CreateObjectsExtractionParams();
        SynthesisParamsForPage CreateSynthesisParamsForPage();
        SynthesisParamsForDocument CreateSynthesisParamsForDocument();
        LanguageDatabase CreateLanguageDatabase();
        PDFExportParams CreatePDFExportParams();
        PPTExportParams CreatePPTExportParams();
        XLExportParams CreateXLExportParams();
        RTFExportParams CreateRTFExportParams();
        FRDocument CreateFRDocument();
    }

    /// <summary>
    /// Loads the engine. The serial number, licence file and password are taken as given.
    /// </summary>
    public static class EngineLoader
    {
        public static IEngine GetEngineObject(string dllPath, string developerSN, string licenseFile, string licensePassword)
        {
            return new Engine();
        }
    }

    internal class Engine : IEngine
    {
        private readonly string[] m_languages;
        private readonly MultiProcessingParams m_multiProcessingParams = new MultiProcessingParams();

        /// <summary>
        /// Asks tesseract for its languages; throws when tesseract can't be run.
        /// </summary>
        internal Engine()
        {
            m_languages = Tesseract.Run("--list-langs").Split('\n').Skip(1)
                .Select(l => l.Trim()).Where(l => l.Length > 0 && l != "osd").ToArray();
        }

        public string[] PredefinedLanguages { get { return m_languages; } }
        public MultiProcessingParams MultiProcessingParams { get { return m_multiProcessingParams; } }
        public PrepareImageMode CreatePrepareImageMode() { return new PrepareImageMode(); }
        public PagePreprocessingParams CreatePagePreprocessingParams() { return new PagePreprocessingParams(); }
        public PageProcessingParams CreatePageProcessingParams() { return new PageProcessingParams(); }
        public PageAnalysisParams CreatePageAnalysisParams() { return new PageAnalysisParams(); }
        public TableAnalysisParams CreateTableAnalysisParams() { return new TableAnalysisParams(); }
        public RecognizerParams CreateRecognizerParams() { return new RecognizerParams(m_languages); }
        public ObjectsExtractionParams CreateObjectsExtractionParams() { return new ObjectsExtractionParams(); }
        public SynthesisParamsForPage CreateSynthesisParamsForPage() { return new SynthesisParamsForPage(); }
        public SynthesisParamsForDocument CreateSynthesisParamsForDocument() { return new SynthesisParamsForDocument(); }
        public LanguageDatabase CreateLanguageDatabase() { return new LanguageDatabase(); }
        public PDFExportParams CreatePDFExportParams() { return new PDFExportParams(); }
        public PPTExportParams CreatePPTExportParams() { return new PPTExportParams(); }
        public XLExportParams CreateXLExportParams() { return new XLExportParams(); }
        public RTFExportParams CreateRTFExportParams() { return new RTFExportParams(); }
        public FRDocument CreateFRDocument() { return new FRDocument(this); }
    }

    /// <summary>
    /// Runs the tesseract program.
    /// </summary>
    internal static class Tesseract
    {
        /// <summary>
        /// Runs tesseract with the arguments and returns what it printed; throws when it fails.
        /// </summary>
        internal static string Run(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("tesseract", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(string.Format("tesseract failed: {0}", error.Result.Trim()));
                }
                return output;
            }
        }

        /// <summary>
        /// The arguments that ask for the recognizer's languages and letters and the
        /// preprocessing's inversion.
        /// </summary>
        internal static string Options(RecognizerParams recognizerParams, PagePreprocessingParams preprocessing)
        {
            List<string> options = new List<string>();
            TextLanguage language = recognizerParams != null ? recognizerParams.TextLanguage : null;
            if (language != null && language.Languages.Count > 0)
            {
                options.Add("-l " + string.Join("+", language.Languages));
            }
            else if (language != null && language.Letters.Length > 0)
            {
                options.Add("-c tessedit_char_whitelist=" + language.Letters);
            }
            if (preprocessing != null && !preprocessing.CorrectInvertedImage)
            {
                options.Add("-c tessedit_do_invert=0");
            }
            return string.Join(" ", options);
        }
    }
}

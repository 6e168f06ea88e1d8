// Stand-in for the OCR engine's COM library (FREngine), written from the calls of this program.
// Pages are recognized by tesseract. Export writes what tesseract writes itself (a searchable
// PDF, for PDF/A too, and text); the other formats get the recognized text plainly.
namespace FREngine
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Formats a document is exported to.
    /// </summary>
    public enum FileExportFormatEnum { FEF_PDF, FEF_RTF, FEF_DOCX, FEF_XLSX, FEF_PPTX, FEF_TextUnicodeDefaults }

    /// <summary>
    /// Reports a page done; setting cancel stops the processing.
    /// </summary>
    public delegate void ProgressEventHandler(int percentage, ref bool cancel);

    /// <summary>
    /// A recognized word: its text, its confidence from 0 to 100 and where it stands.
    /// </summary>
    public class FRWord
    {
        public string Text { get; internal set; }
        public int Confidence { get; internal set; }
        public Rectangle Rect { get; internal set; }
        public int Line { get; internal set; }
    }

    /// <summary>
    /// A page image and, once recognized, its words.
    /// </summary>
    public class FRPage
    {
        private readonly FRDocument m_document;
        private List<FRWord> m_words;
        private PagePreprocessingParams m_preprocessing;
        private RecognizerParams m_recognizerParams;

        internal FRPage(FRDocument document, string imageFile, PagePreprocessingParams preprocessing)
        {
            m_document = document;
            ImageFile = imageFile;
            m_preprocessing = preprocessing;
        }

        public string ImageFile { get; private set; }

        /// <summary>
        /// Words recognized, in reading order; null before recognition.
        /// </summary>
        public IList<FRWord> Words
        {
            get { return m_words; }
        }

        /// <summary>
        /// The recognized text, a line of the page per line.
        /// </summary>
        public string PlainText
        {
            get
            {
                if (m_words == null)
                {
                    return string.Empty;
                }
                return string.Join(Environment.NewLine, m_words.GroupBy(w => w.Line)
                    .Select(line => string.Join(" ", line.Select(w => w.Text))));
            }
        }

        /// <summary>
        /// Recognizes the page with the given parameters.
        /// </summary>
        public void Recognize(PageProcessingParams processingParams)
        {
            m_recognizerParams = processingParams.RecognizerParams;
            string tsv = Tesseract.Run(string.Format("\"{0}\" stdout {1} tsv", ImageFile, Options));
            List<FRWord> words = new List<FRWord>();
            foreach (string row in tsv.Split('\n').Skip(1))
            {
                // level page block paragraph line word left top width height confidence text
                string[] cells = row.TrimEnd('\r').Split('\t');
                if (cells.Length < 12 || cells[0] != "5" || cells[11].Trim().Length == 0)
                {
                    continue;
                }
                int[] n = cells.Take(10).Select(c => int.Parse(c, CultureInfo.InvariantCulture)).ToArray();
                words.Add(new FRWord
                {
                    Text = cells[11].Trim(),
                    Confidence = (int)Math.Round(double.Parse(cells[10], CultureInfo.InvariantCulture)),
                    Rect = new Rectangle(n[6], n[7], n[8], n[9]),
                    Line = n[2] * 1000000 + n[3] * 1000 + n[4]
                });
            }
            m_words = words;
        }

        internal string Options
        {
            get { return Tesseract.Options(m_recognizerParams, m_preprocessing); }
        }

        /// <summary>
        /// Exports this page alone.
        /// </summary>
        public void Export(string fileName, FileExportFormatEnum format, object exportParams)
        {
            m_document.Export(new[] { this }, fileName, format);
        }
    }

    /// <summary>
    /// A document: the pages added to it, recognized and exported together.
    /// </summary>
    public class FRDocument
    {
        private readonly Engine m_engine;
        private readonly List<FRPage> m_pages = new List<FRPage>();

        internal FRDocument(Engine engine)
        {
            m_engine = engine;
        }

        /// <summary>
        /// Raised when a page is recognized.
        /// </summary>
        public event ProgressEventHandler OnProgress;

        public IList<FRPage> Pages
        {
            get { return m_pages; }
        }

        /// <summary>
        /// Adds a page; throws when the file is no image.
        /// </summary>
        public void AddImageFile(string imageFile, PrepareImageMode prepareMode, PagePreprocessingParams preprocessing)
        {
            using (Image image = Image.FromFile(imageFile))
            {
            }
            m_pages.Add(new FRPage(this, imageFile, preprocessing));
        }

        /// <summary>
        /// Recognizes every page, in parallel when the engine's multi processing mode asks for it,
        /// and reports each page done. Returns false when cancelled.
        /// </summary>
        public bool Process(PageProcessingParams processingParams, SynthesisParamsForDocument synthesisParams)
        {
            int done = 0;
            bool cancel = false;
            object progressLock = new object();
            ParallelOptions options = new ParallelOptions();
            options.MaxDegreeOfParallelism = m_engine.MultiProcessingParams.MultiProcessingMode == MultiProcessingModeEnum.MPM_Parallel
                ? Environment.ProcessorCount : 1;
            Parallel.ForEach(m_pages, options, (page, state) =>
            {
                page.Recognize(processingParams);
                lock (progressLock)
                {
                    done++;
                    ProgressEventHandler handler = OnProgress;
                    if (handler != null)
                    {
                        handler(done * 100 / m_pages.Count, ref cancel);
                    }
                    if (cancel)
                    {
                        state.Stop();
                    }
                }
            });
            return !cancel;
        }

        /// <summary>
        /// Exports every page to one file.
        /// </summary>
        public void Export(string fileName, FileExportFormatEnum format, object exportParams)
        {
            Export(m_pages, fileName, format);
        }

        internal void Export(IList<FRPage> pages, string fileName, FileExportFormatEnum format)
        {
            if (format != FileExportFormatEnum.FEF_PDF)
            {
                File.WriteAllText(fileName, string.Join("\f", pages.Select(p => p.PlainText)));
                return;
            }
            string list = Path.GetTempFileName();
            string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                File.WriteAllLines(list, pages.Select(p => p.ImageFile));
                Tesseract.Run(string.Format("\"{0}\" \"{1}\" {2} pdf", list, output, pages[0].Options));
                File.Copy(output + ".pdf", fileName, true);
            }
            finally
            {
                File.Delete(list);
                File.Delete(output + ".pdf");
            }
        }

        /// <summary>
        /// Drops the pages.
        /// </summary>
        public void Close()
        {
            m_pages.Clear();
        }
    }
}

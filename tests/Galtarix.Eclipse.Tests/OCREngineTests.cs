/*
 * Drives the OCR engine from the factory over a drawn invoice page in three ways: reading two
 * zones synchronously, exporting whole pages to PDF/A and to text files, and running zones
 * asynchronously with completion and cancellation. GetEngine returns a fresh engine set to write
 * one PDF file per run. Each test changes Format or ExportToMultiFiles on that engine as it needs.
 * Results are compared with the text DrawPage puts into s_textZone.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.OCR.Exceptions;
using Galtarix.VRS.UI.Common.OCR.OCREventArgs;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class OCREngineTests
    {
        /// <summary>
        /// s_textZone spans x 10 to 390 and y 20 to 80, covering the string DrawPage draws at (20,
        /// 30); s_blankZone lies at y 200 to 260, where the page stays white.
        /// </summary>
        private static readonly Rectangle s_textZone = new Rectangle(10, 20, 380, 60);
        private static readonly Rectangle s_blankZone = new Rectangle(10, 200, 380, 60);

        /// <summary>
        /// A white page with "INVOICE 4711" in the text zone and nothing in the blank zone.
        /// </summary>
        private static Bitmap DrawPage()
        {
            Bitmap page = new Bitmap(600, 300);
            using (Graphics graphics = Graphics.FromImage(page))
            using (Font font = new Font(FontFamily.GenericSansSerif, 28))
            {
                graphics.Clear(Color.White);
                graphics.DrawString("INVOICE 4711", font, Brushes.Black, 20, 30);
            }
            return page;
        }

        private static IOCREngine GetEngine()
        {
            IOCREngine engine = OCREngineFactory.GetInstance().GetFREngine();
            engine.Settings = new DocumentProperties();
            engine.Format = FileExportFormatType.PDF;
            engine.ExportToMultiFiles = false;
            return engine;
        }

        [Fact]
        public void ZonesOfABitmapGiveTheirTextAndNoResult()
        {
            using (Bitmap page = DrawPage())
            {
                // Each zone set is read once with clipping on and once with it off, and both runs
                // must give the same text and confidences.
                foreach (bool clip in new[] { true, false })
                {
                    OCRResultValues result = GetEngine().ProcessOCRZone(page, new[] { s_textZone, s_blankZone }, clip);

                    // A zone with nothing to read yields the "{noresult}" marker and a confidence
                    // of 0, while the text zone's confidence must exceed 50.
                    Assert.Equal(new[] { "INVOICE 4711", "{noresult}" }, result.TextValues);
                    Assert.True(result.ConfidenceValues[0] > 50);
                    Assert.Equal(0, result.ConfidenceValues[1]);
                }
            }
        }

        [Fact]
        public void PagesExportToPdfAndTextHoldingTheirText()
        {
            // A random folder under the temp path keeps the exports of separate runs apart.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string image = Path.Combine(folder, "page.png");
            using (Bitmap page = DrawPage())
            {
                page.Save(image, ImageFormat.Png);
            }
            IOCREngine engine = GetEngine();
            // Listing the same image twice makes a document of two pages.
            engine.ImageFiles = new ArrayList { image, image };

            engine.Format = FileExportFormatType.PDFA;
            engine.ProcessAndExportPages(Path.Combine(folder, "out.pdf"), true);
            // Choosing PDFA makes ProcessAndExportPages set the settings' PDF version to
            // PDF_VERSION_A.
            Assert.Equal(FREngine.PDFVersionEnum.PDF_VERSION_A, engine.Settings.Version);
            Assert.Contains("INVOICE 4711", PdfText(engine.ExportedFiles[0]));

            engine.Format = FileExportFormatType.TXT;
            engine.ExportToMultiFiles = true;
            engine.ProcessAndExportPages(Path.Combine(folder, "out.txt"), false);
            // With ExportToMultiFiles each page goes to its own file, named after the target with
            // _1, _2 put before the extension.
            Assert.Equal(new[] { Path.Combine(folder, "out_1.txt"), Path.Combine(folder, "out_2.txt") }, engine.ExportedFiles);
            Assert.Equal("INVOICE 4711", File.ReadAllText(engine.ExportedFiles[1]));
        }

        [Fact]
        public void AsyncZonesReportCompletionAndCancellation()
        {
            IOCREngine engine = GetEngine();
            AsyncOperCompletedEventArgs completed = null;
            ManualResetEvent done = new ManualResetEvent(false);
            EventHandler<AsyncOperCompletedEventArgs> handler = (sender, e) => { completed = e; done.Set(); };
            engine.AsyncOperationCompleted += handler;
            try
            {
                using (Bitmap page = DrawPage())
                {
                    engine.ProcessOCRZoneAsync(page, new[] { s_textZone, s_blankZone, s_textZone }, true);
                    // The synchronous call made while the asynchronous one runs must throw
                    // EngineBusyException.
                    Assert.Throws<EngineBusyException>(() => engine.ProcessOCRZone(page, new[] { s_textZone }, true));
                    Assert.True(done.WaitOne(60000));
                    Assert.Null(completed.Exception);
                    Assert.False(completed.Cancelled);

                    // The event is reset so that the wait below sees only the completion of the
                    // second run.
                    done.Reset();
                    engine.ProcessOCRZoneAsync(page, new[] { s_textZone, s_blankZone, s_textZone }, true);
                    // Cancel follows the start at once, so the completion must report Cancelled.
                    engine.Cancel();
                    Assert.True(done.WaitOne(60000));
                    Assert.True(completed.Cancelled);
                }
            }
            finally
            {
                // The handler is removed even when an assertion fails, so it does not stay
                // attached to the engine afterwards.
                engine.AsyncOperationCompleted -= handler;
            }
        }

        private static string PdfText(string pdf)
        {
            // pdftotext writes the PDF's text to standard output when the output file is "-"; the
            // path is quoted in case it holds spaces.
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }
    }
}

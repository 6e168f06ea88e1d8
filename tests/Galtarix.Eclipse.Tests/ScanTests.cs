/*
 * Exercises scanning without the ribbon: the scan manager, scan settings and profiles, folder
 * scan, corrections, the performance panel and scanner selection. Each test instance points
 * AppSettingsManager.DataPath at a new temporary folder, refreshes the profiles and loads the
 * default one, and Dispose closes any open job and restores the old path. FeedSheetsAndOpenJob
 * writes sheet images into the scanner driver's feed folder, initialises storage, opens a job and
 * reserves the default scanner, after which JobsManager.Scan reads those sheets into a batch.
 * MakePage builds the white test images that the feed and folder-scan tests save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.GeneralUI.Dialog_boxes;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.VRS.UI.Common.Tools;
using Scanner;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// Sets up its own data folder and works on the managers directly.
    /// </summary>
    public class ScanTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the path from before
        /// the test's folder replaces it.
        /// </summary>
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        private readonly EclipseScanManager m_ScanManager = EclipseScanManager.GetInstance();

        public ScanTests()
        {
            // A random name under the temp folder, so each test starts with an empty folder.
            AppSettingsManager.DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(AppSettingsManager.DataPath);
            // Profiles are reread from the new folder and the default profile is loaded. Tests
            // below expect its 300 dpi.
            m_ScanManager.EScanSettingsManager.RefreshScanProfilesList();
            m_ScanManager.EScanSettingsManager.LoadScanProfile(EScanSettingsManager.c_DefaultScanProfileName);
        }

        public void Dispose()
        {
            // The job is closed before the data path is switched back.
            JobsManager.GetInstance().CloseJob();
            AppSettingsManager.DataPath = m_strOldDataPath;
        }

        /// <summary>
        /// Puts page images into the stand-in scanner's feeder, a Code 128 barcode on those that
        /// have a text, and opens a new job to scan into.
        /// </summary>
        private JobsManager FeedSheetsAndOpenJob(params string[] barcodes)
        {
            string feed = Path.Combine(AppSettingsManager.DataPath, ScannerDriver.DefaultFeedFolderName);
            Directory.CreateDirectory(feed);
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Width = 300, Height = 80 } };
            for (int i = 0; i < barcodes.Length; i++)
            {
                string barcode = barcodes[i];
                MakePage(400, 300, g =>
                {
                    // Every sheet gets the same 200-pixel bar, and a barcode only where a text is
                    // given.
                    g.FillRectangle(Brushes.Black, 40, 200, 200, 20);
                    if (barcode != null)
                    {
                        g.DrawImage(writer.Write(barcode), 40, 40);
                    }
                }).Save(Path.Combine(feed, "sheet" + i + ".png"), ImageFormat.Png);
            }
            // Storage is initialised from the settings, whose DataPath now points at the test
            // folder, before the jobs list is refreshed and the job made.
            Storage.Initialize(AppSettingsManager.GetInstance());
            JobsManager jobsManager = JobsManager.GetInstance();
            jobsManager.RefreshJobsList();
            jobsManager.NewJob("Scanned");
            // Reserving must succeed, or Scan would have no scanner.
            Assert.True(m_ScanManager.ReserveScanner(ScannerDriver.DefaultScannerName));
            return jobsManager;
        }

        [Fact]
        public void ABatchScannedFromTheFeederHoldsItsPagesSplitAtTheBarcodes()
        {
            EScanSettingsManager settings = m_ScanManager.EScanSettingsManager;
            // Barcode separation limited to Code 128, the format the feed writes.
            settings.SetValue(ScanSettingsID.DocumentSeparationEnable, true);
            settings.SetValue(ScanSettingsID.DocumentSeparationMode, DocumentSeparationMode.Barcode);
            settings.SetValue(ScanSettingsID.DOCUMENT_SEPARATION_BARCODE_TYPE_FLAGS, BarcodeTypeFlags.Code128);
            JobsManager jobsManager = FeedSheetsAndOpenJob("DOC-1", null, null, "DOC-2", null);

            jobsManager.Scan(ScanMode.ScanBatch);

            DiskBatch batch = jobsManager.CurrentBatch;
            // Sheets DOC-1, blank, blank, DOC-2, blank. The barcode sheets stay in here, so the
            // documents are sheets 1 to 3 and 4 to 5, giving 3 and 2 pages.
            Assert.Equal(new[] { 3, 2 }, batch.Documents.Select(document => document.PageCount));
            Assert.True(File.Exists(batch.Documents[1].Pages[0].ImageFile));
            // Every sheet is counted, 5 in all.
            Assert.Equal(5, batch.Performance.SheetCount);
            // The mode is back to None once Scan returns.
            Assert.Equal(ScanMode.None, m_ScanManager.CurrentScanMode);
        }

        [Fact]
        public void ThePerformancePanelCopiesTheStatisticsOfTheScannedBatch()
        {
            JobsManager jobsManager = FeedSheetsAndOpenJob(null, null);
            PerformanceUI performanceUI = new PerformanceUI();
            PerformanceManager performanceManager = new PerformanceManager();
            // The manager is wired to a new panel and to the same jobs and scan managers the scan
            // uses.
            performanceManager.Initialize(performanceUI, AppSettingsManager.GetInstance(), jobsManager, m_ScanManager,
                ShortcutKeysManager.GetInstance(), LogManager.GetInstance(), ThemesManager.GetInstance());

            jobsManager.Scan(ScanMode.ScanBatch);
            performanceUI.btnCopyToClipboard.PerformClick();

            // The clipboard text is split on CRLF, with empty lines dropped.
            string[] lines = System.Windows.Forms.Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Two blank sheets give 2 pages and 2 images, in the first two lines. The other lines
            // are checked with Contains, which ignores their order.
            Assert.Equal("Pages\t2", lines[0]);
            Assert.Equal("Images\t2", lines[1]);
            Assert.Contains("Resolution\t300", lines);
            Assert.Contains("Sides\tOne side", lines);
            Assert.Contains("Output color mode\tBlack and white", lines);
            performanceManager.Exit();
        }

        /// <summary>
        /// The caller owns the returned bitmap. The Graphics is disposed before it is returned.
        /// </summary>
        internal static Bitmap MakePage(int width, int height, Action<Graphics> draw)
        {
            Bitmap page = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(page))
            {
                graphics.Clear(Color.White);
                draw(graphics);
            }
            return page;
        }

        [Fact]
        public void FolderScanImportsItsFilesInTheOrderSetAndDeletesThemWhenTold()
        {
            string folder = Path.Combine(AppSettingsManager.DataPath, "Incoming");
            Directory.CreateDirectory(folder);
            // Widths 100, 120 and 140 tell the files apart once imported. The text file is not an
            // image.
            MakePage(100, 50, g => g.FillRectangle(Brushes.Black, 10, 10, 20, 20)).Save(Path.Combine(folder, "a.bmp"), ImageFormat.Bmp);
            MakePage(120, 50, g => g.FillRectangle(Brushes.Black, 10, 10, 20, 20)).Save(Path.Combine(folder, "b.jpg"), ImageFormat.Jpeg);
            MakePage(140, 50, g => g.FillRectangle(Brushes.Black, 10, 10, 20, 20)).Save(Path.Combine(folder, "c.tif"), ImageFormat.Tiff);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an image");
            FolderScan folderScan = m_ScanManager.ScanManager.FolderScan;
            folderScan.FolderPath = folder;
            folderScan.FileName = string.Empty;
            // Descending order imports c, b, a, so the widths come back as 140, 120, 100.
            folderScan.Ordering = FileOrdering.Descending;
            folderScan.NewSheetPerFile = true;
            folderScan.DeleteFiles = true;
            Assert.True(m_ScanManager.ReserveScanner(FolderScan.c_FolderScanName));

            List<ScannedPage> pages = new List<ScannedPage>();
            // Pages are handed to the callback instead of being put into a job.
            m_ScanManager.Scan(ScanMode.ScanBatch, true, pages.Add);

            Assert.Equal(new[] { 140, 120, 100 }, pages.Select(page => page.Image.Width));
            // New sheet per file makes every page start a document.
            Assert.All(pages, page => Assert.True(page.StartsDocument));
            // Deleting removed only the imported images; the text file was left alone.
            Assert.Equal(new[] { "notes.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
        }

        [Fact]
        public void TheFolderScanDialogKeepsTheFileTypesTickedAndUnticked()
        {
            FolderScan folderScan = new FolderScan { FolderPath = AppSettingsManager.DataPath };
            FolderScanDialogManager manager = new FolderScanDialogManager(folderScan);
            using (FolderScanDialog dialog = new FolderScanDialog(manager))
            {
                Func<string, CheckEdit> box = name => (CheckEdit)dialog.Controls.Find(name, true)[0];
                // PDF, BMP and TIFF are unticked, then TIFF is ticked again. JPG is never touched
                // and stays ticked.
                box("chkFileTypePDF").Checked = false;
                box("chkFileTypeBMP").Checked = false;
                box("chkFileTypeTIFF").Checked = false;
                box("chkFileTypeTIFF").Checked = true;
                manager.OK.Push();

                Assert.True(box("chkFileTypeTIFF").Checked && box("chkFileTypeJPG").Checked && !box("chkFileTypePDF").Checked);
            }
            // The ticks reach the folder scan as flags once OK is pushed: Tiff plus Jpeg.
            Assert.Equal(ImageFileTypes.Tiff | ImageFileTypes.Jpeg, folderScan.FileTypes);
        }

        [Fact]
        public void ScanProfileSavedRenamedAndLoadedGivesBackItsSettings()
        {
            EScanSettingsManager settings = m_ScanManager.EScanSettingsManager;
            settings.NewScanProfile("Office");
            settings.SetValue(ScanSettingsID.DPI, 200);
            settings.SetValue(ScanSettingsID.Sides, ScannerSetting.Sides.Duplex, true);
            // The changed values now differ from the saved profile.
            Assert.True(settings.IsNotMatch);
            settings.SaveScanProfile();
            settings.RenameScanProfile("Archive");

            // Default still gives 300 dpi; Archive gives back the 200 dpi and Duplex it was saved
            // with under its old name.
            settings.LoadScanProfile(EScanSettingsManager.c_DefaultScanProfileName);
            Assert.Equal(300, settings.ActiveDPI.Value);
            settings.LoadScanProfile("Archive");

            Assert.Equal(200, settings.ActiveDPI.Value);
            Assert.Equal(ScannerSetting.Sides.Duplex, settings.Sides.Value);
            Assert.False(settings.IsNotMatch);
            Assert.Equal(new[] { "Archive", "Default" }, settings.ScanProfileNames);
            // Default already exists, so Save As under that name throws with the profile-exists
            // code.
            EclipseCommonException error = Assert.Throws<EclipseCommonException>(() => settings.SaveScanProfileAs("Default"));
            Assert.Equal((int)ScanExceptionEnum.SCAN_PROFILE_EXISTS, error.ErrorCode);
        }

        [Fact]
        public void ASettingRefusesAValueItIsNotCapableOf()
        {
            EScanSettingsManager settings = m_ScanManager.EScanSettingsManager;

            // 150 is outside the sensitivity range, and 123 is not an offered resolution. Both are
            // refused with the same code.
            EclipseCommonException outOfRange = Assert.Throws<EclipseCommonException>(() => settings.SetValue(ScanSettingsID.MultifeedSensitivity, 150, true));
            EclipseCommonException notOffered = Assert.Throws<EclipseCommonException>(() => settings.SetValue(ScanSettingsID.Resolution, 123));

            Assert.Equal((int)ScanExceptionEnum.SETTING_VALUE_NOT_CAPABLE, outOfRange.ErrorCode);
            Assert.Equal((int)ScanExceptionEnum.SETTING_VALUE_NOT_CAPABLE, notOffered.ErrorCode);
            // After the refusals, the values are still the earlier ones, 50 and 300.
            Assert.Equal(50, settings.MultiFeedSensitivityRange.Value);
            Assert.Equal(300, settings.ActiveDPI.Value);
        }

        [Fact]
        public void RotationTurnsTheProcessedImage()
        {
            // Only the front is set to rotate right.
            m_ScanManager.EScanSettingsManager.SetValue(ScanSettingsID.ROTATE_FRONT, Rotation.RIGHT, true);
            Bitmap page = MakePage(40, 20, g => g.FillRectangle(Brushes.Black, 0, 0, 4, 4));

            Bitmap front = m_ScanManager.ECorrectionsManager.ProcessScannedImage(page, false);
            Bitmap back = m_ScanManager.ECorrectionsManager.ProcessScannedImage(page, true);

            // A 40x20 page turned right becomes 20x40. The 4x4 black square at the top-left moves
            // to the top-right, at x 16 to 19 and y 0 to 3, so (18,1) is black and (1,1) white.
            Assert.Equal(new Size(20, 40), front.Size);
            Assert.Equal(Color.Black.ToArgb(), front.GetPixel(18, 1).ToArgb());
            Assert.Equal(Color.White.ToArgb(), front.GetPixel(1, 1).ToArgb());
            // The back side is left unturned.
            Assert.Equal(new Size(40, 20), back.Size);
        }

        [Fact]
        public void SelectScannerAnswersTheListedScanners()
        {
            // The ini file lists Alpha and Beta. Gamma, the preferred scanner, is not among them.
            File.WriteAllText(Path.Combine(AppSettingsManager.DataPath, "Scanner.ini"), "Scanners=Alpha;Beta\n");
            AppSettingsManager.GetInstance().PreferredScannerName = "Gamma";
            SelectScannerManager manager = new SelectScannerManager(m_ScanManager);
            manager.Initialize();

            // Folder scan is added after the listed scanners.
            Assert.Equal(new[] { "Alpha", "Beta", FolderScan.c_FolderScanName }, manager.ScannerSelection.CapableValues.Select(scanner => scanner.ScannerName));
            Assert.Contains("Gamma", manager.StatusLabel.Value);

            // Index 1 picks Beta.
            manager.ScannerSelection.Value = manager.ScannerSelection.CapableValues[1];
            manager.OkButton.Push();

            Assert.Equal("Beta", manager.SelectedScannerInfo.ScannerName);
            Assert.Equal(System.Windows.Forms.DialogResult.OK, manager.DialogResult);
        }
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Scanner;
using Xunit;
using ZXing;
using ZXing.Common;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The scan, scan profile, scan settings and correction items of the ribbon as the start makes
    /// it, on a data folder of the test; every question is answered Yes, a profile name dialog gets
    /// the name ProfileName and every other dialog is closed.
    /// </summary>
    public class RibbonScanTests : StartedProgramTests
    {
        private readonly EclipseScanManager m_ScanManager = EclipseScanManager.GetInstance();
        private string m_strProfileName;

        protected override void CloseDialog(Form form)
        {
            if (form is ScanProfileNameDialog)
            {
                form.Controls.OfType<TextBox>().Single().Text = m_strProfileName;
                ((Button)form.AcceptButton).PerformClick();
            }
            base.CloseDialog(form);
        }

        /// <summary>
        /// Puts one sheet per text into the stand-in scanner's feeder, a Code 128 barcode of the
        /// text on those that have one, and reserves the scanner.
        /// </summary>
        private void Feed(params string[] barcodes)
        {
            string feed = Path.Combine(AppSettingsManager.DataPath, ScannerDriver.DefaultFeedFolderName);
            Directory.CreateDirectory(feed);
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = new EncodingOptions { Width = 300, Height = 80 } };
            for (int i = 0; i < barcodes.Length; i++)
            {
                using (Bitmap sheet = new Bitmap(400, 300))
                using (Graphics graphics = Graphics.FromImage(sheet))
                {
                    graphics.Clear(Color.White);
                    graphics.FillRectangle(Brushes.Black, 40, 200, 100 + 50 * i, 20);
                    if (barcodes[i] != null)
                    {
                        graphics.DrawImage(writer.Write(barcodes[i]), 40, 40);
                    }
                    sheet.Save(Path.Combine(feed, "sheet" + i + ".png"));
                }
            }
            Assert.True(m_ScanManager.ReserveScanner(ScannerDriver.DefaultScannerName));
        }

        [Fact]
        public void StopClickedWhileABatchIsScannedEndsTheScanAfterTheSheetBeingScanned()
        {
            Feed(null, null, null, null, null);
            m_JobsManager.NewJob("Stopped");
            m_ScanManager.PerformanceUpdated += StopAtTheSecondSheet;

            Click(EclipseRibbonItemID.ItemScanBatch);

            m_ScanManager.PerformanceUpdated -= StopAtTheSecondSheet;
            Assert.Equal(2, m_JobsManager.CurrentBatch.PageCount);
        }

        private void StopAtTheSecondSheet(object sender, PerformanceUpdatedEventArgs e)
        {
            if (m_JobsManager.CurrentBatch.PageCount == 2)
            {
                Click(EclipseRibbonItemID.ItemStopScan);
            }
        }

        [Fact]
        public void ANewProfileNamedInItsDialogBecomesCurrentAndTheFirstProfileShortcutLoadsTheFirstProfile()
        {
            m_JobsManager.NewJob("Profiles");
            m_strProfileName = "Letters";

            Click(EclipseRibbonItemID.ItemNewScanProfile);

            Assert.Equal("Letters", m_ScanManager.EScanSettingsManager.CurrentScanProfileName);
            Assert.True(File.Exists(Path.Combine(EScanSettingsManager.ScanProfilesPath, "Letters.xml")));
            Assert.Equal("Letters\tCtrl+2", m_MainForm.GetValue(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE));
            Assert.True(RibbonBarManager.GetInstance().ExecuteCommand(new EclipseCommand(EclipseKeysAction.KEY_OPEN_SCAN_JOB1)));
            Assert.Equal(EScanSettingsManager.c_DefaultScanProfileName, m_ScanManager.EScanSettingsManager.CurrentScanProfileName);
        }

        [Fact]
        public void BarcodeSeparationWithTheSeparationBarcodeDiscardedStartsADocumentAfterEachBarcodeSheetAndLeavesItOut()
        {
            Feed("DOC-1", null, "DOC-2", null, null);
            m_JobsManager.NewJob("Separated");

            Click(EclipseRibbonItemID.dsBarcode);
            Click(EclipseRibbonItemID.VrsMenuScanSettingsDocumentSeparationDiscardSeparationBarcode);
            Click(EclipseRibbonItemID.ItemScanBatch);

            Assert.Equal(new[] { 1, 2 }, m_JobsManager.CurrentBatch.Documents.Select(document => document.PageCount));
        }

        [Fact]
        public void TheRawImageMenuButtonShowsTheBlackAndWhiteButtonForABlackAndWhiteRawImage()
        {
            m_JobsManager.NewJob("Raw");
            string blackAndWhite = m_MainForm.GetRibbonItem(EclipseRibbonItemID.RawImageColor_Mixed).Caption;
            BarItem menuButton = m_MainForm.GetRibbonItem(EclipseRibbonItemID.RawImageSetting_MenuButton);

            Click(EclipseRibbonItemID.RawImageColor_Gray);
            Click(EclipseRibbonItemID.RawImageColor_Mixed);
            Assert.Equal(blackAndWhite, menuButton.Caption);
            Click(EclipseRibbonItemID.RawImageColor_Gray);
            m_ScanManager.EScanSettingsManager.SetValue(ScanSettingsID.RawImageColorMode, ColorMode.BlackAndWhite, true);
            Assert.Equal(blackAndWhite, menuButton.Caption);
        }

        [Fact]
        public void ACorrectionClickedOnIsUndoneWithTheTabItWasMadeOn()
        {
            Feed((string)null);
            m_JobsManager.NewJob("Corrected");
            Click(EclipseRibbonItemID.ItemScanBatch);
            m_MainForm.SetSelectedRibbonTab(EclipseRibbonTabID.VrsCorrections);
            ToggleSetting topBorder = (ToggleSetting)m_ScanManager.ECorrectionsManager.GetController(CorrectionsSettingsID.BlackBorderRemovalTop);

            Click(EclipseRibbonItemID.VrsCorrectionsBlackBorderRemovalTop);
            Assert.True(topBorder.Value);
            m_MainForm.SetSelectedRibbonTab(EclipseRibbonTabID.Home);
            Click(EclipseRibbonItemID.QuickAccessUndo);

            Assert.False(topBorder.Value);
            Assert.Equal(EclipseRibbonTabID.VrsCorrections, m_MainForm.GetSelectedRibbonTab());
        }
    }
}

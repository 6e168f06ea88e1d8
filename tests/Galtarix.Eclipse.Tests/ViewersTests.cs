/*
 * Drives the viewers and the status bar through ribbon clicks and JobsManager calls on a batch of
 * three pages. The constructor wires the parts by hand in a fixed order. First the temp data path
 * and the storage are set up. Then the MainForm is registered with EclipseToolsManager, and the
 * viewers, undo and thumbnail managers are initialized on the shared JobsManager. Their controls
 * are added to ViewersArea and the status bar gets both viewer managers. Only after the form is
 * shown does it set the init status and build the job. Dispose exits each manager and clears the
 * singletons' references. Document and page numbers passed to PageID and GetDocument start at 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Galtarix.Eclipse.BatchThumbnailViewer;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.ImagesViewers;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Tools;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The main window with its viewers and status bar, as the start puts them together, on a
    /// batch of two documents: pages P1 and P2 (800 x 1000), and P3.
    /// </summary>
    public class ViewersTests : IDisposable
    {
        /// <summary>
        /// This is read by the field initializer, before the constructor swaps the path.
        /// </summary>
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        private readonly JobsManager m_JobsManager = JobsManager.GetInstance();
        private readonly EclipseViewersManager m_ViewersManager = EclipseViewersManager.GetInstance();
        private readonly UndoRedoManager m_UndoRedoManager = UndoRedoManager.GetInstance();
        private readonly MainForm m_MainForm;
        /// <summary>
        /// Unlike the GetInstance singletons above, these three managers are created new for each
        /// test instance.
        /// </summary>
        private readonly BatchThumbnailViewerManager m_Thumbnails = new BatchThumbnailViewerManager();
        private readonly SingleImageViewerManager m_SingleImage = new SingleImageViewerManager();
        private readonly StatusBarManager m_StatusBar = new StatusBarManager();

        public ViewersTests()
        {
            AppSettingsManager.DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            AppSettingsManager settings = AppSettingsManager.GetInstance();
            Storage.Initialize(settings);
            // The jobs list is refreshed after Storage has been pointed at the new folder.
            m_JobsManager.RefreshJobsList();

            m_MainForm = new MainForm(settings.Role);
            EclipseToolsManager toolsManager = EclipseToolsManager.GetInstance();
            toolsManager.RibbonForm = m_MainForm;
            toolsManager.MainForm = m_MainForm;
            EclipseScanManager scanManager = EclipseScanManager.GetInstance();
            m_ViewersManager.Initialize(m_JobsManager);
            m_UndoRedoManager.Initialize(m_JobsManager);
            m_Thumbnails.Initialize(m_JobsManager, scanManager.ECorrectionsManager);
            m_SingleImage.Initialize(m_JobsManager, scanManager.ECorrectionsManager);
            m_MainForm.ViewersArea.Controls.Add(m_Thumbnails.ImageViewerUI);
            m_MainForm.ViewersArea.Controls.Add(m_SingleImage.ImageViewerUI);
            m_StatusBar.Initialize(LogManagerInstance(), toolsManager, m_ViewersManager, scanManager, m_JobsManager);
            m_StatusBar.SetImageViewerManagerList(new List<EclipseImageViewersManager> { m_Thumbnails, m_SingleImage });
            m_MainForm.Show();
            toolsManager.ApplicationInitStatus = InitStatus.Initialized;

            // Builds the batch: document 1 gets P1 and P2 at 800 x 1000, and document 2 gets P3 at
            // 400 x 300. Each page is drawn to a PNG in the temp folder first, so the data path
            // must already be set.
            m_JobsManager.NewJob("Viewers");
            m_JobsManager.NewBatch(true);
            m_JobsManager.NewDocument().AddPage(DrawPage("P1", 800, 1000));
            m_JobsManager.CurrentDocument.AddPage(DrawPage("P2", 800, 1000));
            m_JobsManager.NewDocument().AddPage(DrawPage("P3", 400, 300));
            // PageID(1, 1) makes P1, the first page of the first document, current; the zoom test
            // measures this page.
            m_JobsManager.SetCurrentPage(new PageID(1, 1));
        }

        public void Dispose()
        {
            // The job is closed before the managers exit and the form is disposed.
            m_JobsManager.CloseJob();
            m_StatusBar.Exit();
            m_Thumbnails.Exit();
            m_SingleImage.Exit();
            m_ViewersManager.Exit();
            m_UndoRedoManager.Exit();
            // The tools manager singleton outlives this test instance, so its status and form
            // references are cleared here.
            EclipseToolsManager.GetInstance().ApplicationInitStatus = InitStatus.NotInitialized;
            EclipseToolsManager.GetInstance().RibbonForm = null;
            EclipseToolsManager.GetInstance().MainForm = null;
            m_MainForm.Dispose();
            AppSettingsManager.DataPath = m_strOldDataPath;
        }

        private static Galtarix.VRS.UI.Common.Tools.LogManager LogManagerInstance()
        {
            return Galtarix.VRS.UI.Common.Tools.LogManager.GetInstance();
        }

        /// <summary>
        /// Writes a PNG named after the text into the current data folder. The image is the page
        /// that ScanTests.MakePage returns, with a 40 x 40 black square at 10,10. The bitmap is
        /// disposed once saved, and the file path is returned for AddPage.
        /// </summary>
        private static string DrawPage(string text, int width, int height)
        {
            string file = Path.Combine(AppSettingsManager.DataPath, text + ".png");
            using (Bitmap page = ScanTests.MakePage(width, height, graphics => graphics.FillRectangle(Brushes.Black, 10, 10, 40, 40)))
            {
                page.Save(file, ImageFormat.Png);
            }
            return file;
        }

        private void Click(EclipseRibbonItemID itemID)
        {
            m_MainForm.GetRibbonItem(itemID).PerformClick();
            // DoEvents handles the messages queued by the click before the caller asserts.
            Application.DoEvents();
        }

        private string[] PageNames()
        {
            // Gives one string per document, made of its page file names joined by spaces. For the
            // fresh batch that is two entries, and the first holds two names.
            return m_JobsManager.CurrentBatch.Documents.ConvertAll(document => string.Join(" ", document.Pages.ConvertAll(page => page.FileName).ToArray())).ToArray();
        }

        [Fact]
        public void TheStatusBarsViewerButtonsSwitchTheViewersAndAViewModeClickedTwiceGoesBack()
        {
            // The asserts record the mapping as it is. Clicking the processed-viewer item makes
            // OriginalViewer current. Clicking the original-viewer item makes TabbedViewer current
            // and shows the thumbnail list with its three items.
            Click(EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer);
            Assert.Equal(EclipseImageViewerID.OriginalViewer, m_ViewersManager.CurrentImageViewerID);
            Assert.True(m_MainForm.IsChecked(EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer));
            Click(EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer);
            Assert.Equal(EclipseImageViewerID.TabbedViewer, m_ViewersManager.CurrentImageViewerID);
            Assert.True(m_MainForm.IsChecked(EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer));
            Assert.True(m_Thumbnails.ImageViewerUI.Visible);
            Assert.Equal(3, ((ListView)m_Thumbnails.ImageViewerUI).Items.Count);

            Click(EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView);
            Assert.True(m_SingleImage.ImageViewerUI.Visible);
            Assert.False(m_Thumbnails.ImageViewerUI.Visible);
            Click(EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage);
            Assert.Equal(EclipseImageViewModes.SingleImageView, m_SingleImage.ViewMode);
            // Clicking SingleImage again while that mode is on switches to TwoImagesView and
            // checks the TwoImages item.
            Click(EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage);
            Assert.Equal(EclipseImageViewModes.TwoImagesView, m_SingleImage.ViewMode);
            Assert.True(m_MainForm.IsChecked(EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages));
        }

        [Fact]
        public void ZoomModesGiveTheScaleThePageNeedsForTheWindow()
        {
            Click(EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView);
            Click(EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage);
            // Undocking the viewer and fixing it at 400 x 300 makes the fit scales fixed numbers.
            m_SingleImage.ImageViewerUI.Dock = DockStyle.None;
            m_SingleImage.ImageViewerUI.Size = new Size(400, 300);

            Click(EclipseRibbonItemID.EclipseRibbonItem_Zoom_BestFit);
            Assert.Equal(EclipseZoomMode.BestFit, m_SingleImage.Zoom_GetZoomMode());
            // The expected 30 is the height fit, 300 * 100 / 1000 = 30. It is smaller than the
            // width fit, 400 * 100 / 800 = 50.
            Assert.Equal(30, m_SingleImage.Zoom_GetZoomScale());
            Click(EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth);
            // The width fit leaves room for a vertical scroll bar. With a 17-pixel bar this is 383
            // * 100 / 800 = 47 after integer division.
            Assert.Equal((400 - SystemInformation.VerticalScrollBarWidth) * 100 / 800, m_SingleImage.Zoom_GetZoomScale());
            Click(EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight);
            Assert.Equal(30, m_SingleImage.Zoom_GetZoomScale());
            Click(EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom);
            Assert.Equal(100, m_SingleImage.Zoom_GetZoomScale());
            Assert.Equal("100%", m_MainForm.GetText(EclipseRibbonItemID.EclipseRibbonItem_Zoom_ScaleEdit));

            m_StatusBar.Test_SetZoomScale(250);
            // Setting a scale directly turns the zoom mode to None. At 250 the inner control that
            // holds the page is 800 x 1000 times 2.5, which gives 2000 x 2500.
            Assert.Equal(EclipseZoomMode.None, m_SingleImage.Zoom_GetZoomMode());
            Assert.Equal(new Size(2000, 2500), m_SingleImage.ImageViewerUI.Controls[0].Controls[0].Size);
        }

        [Fact]
        public void APageDeletionIsUndoneAndRedoneAndTheStatusBarCountsFollow()
        {
            string[] before = PageNames();
            // GetPage(2) of document 1 is P2. Deleting it leaves document 1 with only P1's name,
            // document 2 unchanged, and the status bar at 2 images.
            m_JobsManager.SelectPages(new[] { m_JobsManager.CurrentBatch.GetDocument(1).GetPage(2) });
            m_JobsManager.DeleteSelectedPages();
            Assert.Equal(new[] { before[0].Split(' ')[0], before[1] }, PageNames());
            Assert.Equal("Images: 2", m_MainForm.GetText(EclipseRibbonItemID.EclipseRibbonItem_Status_PageCount));

            // Undo runs as an uncountable task with an action count of 1. The asserts expect the
            // old names, 3 images, and nothing left to undo.
            m_JobsManager.QueueUncountableTask(new JobsManager.UndoActionsWorkItem(m_JobsManager.CurrentBatch, m_UndoRedoManager, 1, "Undo"));
            Assert.Equal(before, PageNames());
            Assert.Equal("Images: 3", m_MainForm.GetText(EclipseRibbonItemID.EclipseRibbonItem_Status_PageCount));
            Assert.False(m_UndoRedoManager.IsUndoable);

            // Redoing that one action removes the page again and makes the deletion undoable once
            // more.
            m_JobsManager.QueueUncountableTask(new JobsManager.RedoActionsWorkItem(m_JobsManager.CurrentBatch, m_UndoRedoManager, 1, "Redo"));
            Assert.Equal(2, m_JobsManager.CurrentBatch.PageCount);
            Assert.True(m_UndoRedoManager.IsUndoable);

            m_JobsManager.SelectPages(m_JobsManager.CurrentBatch.GetDocument(2).Pages);
            // Deleting every page of document 2 is expected to throw EclipseCommonException.
            // Deleting the selected document itself goes through and leaves 1 document.
            Assert.Throws<Galtarix.Eclipse.CommonException.EclipseCommonException>(() => m_JobsManager.DeleteSelectedPages());
            m_JobsManager.DeleteSelectedDocuments();
            Assert.Equal("Documents: 1", m_MainForm.GetText(EclipseRibbonItemID.EclipseRibbonItem_Status_DocumentCount));
        }

        [Fact]
        public void CutAndPasteMovesAPageBetweenDocuments()
        {
            string[] before = PageNames();
            m_JobsManager.SelectPages(new[] { m_JobsManager.CurrentBatch.GetDocument(1).GetPage(2) });
            m_JobsManager.Cut();
            Assert.True(m_JobsManager.CanPaste());
            m_JobsManager.SetCurrentPage(new PageID(2, 1));
            // P3, page 1 of document 2, is current when Paste runs. The asserts expect document
            // counts of 1 and 2, with P3's name still first in document 2, so the cut page lands
            // after it.
            m_JobsManager.Paste();

            Assert.Equal(new[] { 1, 2 }, new[] { m_JobsManager.CurrentBatch.GetDocument(1).PageCount, m_JobsManager.CurrentBatch.GetDocument(2).PageCount });
            Assert.Equal(before[1], PageNames()[1].Split(' ')[0]);
            DiskPage pasted = m_JobsManager.CurrentBatch.GetDocument(2).GetPage(2);
            // The pasted page's image is opened to check its size: 800 x 1000 shows it is P2, not
            // P3 at 400 x 300. The using block releases the file, which Image.FromFile keeps open
            // until the image is disposed.
            using (Image image = Image.FromFile(pasted.ImageFile))
            {
                Assert.Equal(new Size(800, 1000), image.Size);
            }
        }
    }
}

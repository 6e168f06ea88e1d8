/*
 * Drives the ribbon's document and page commands in a started main window: split and merge, Go To,
 * viewer selection, and undo/redo. The constructor builds a job, opens a batch through the ribbon
 * and adds one document of three pages made from one blank image. It keeps the batch's page file
 * names in m_Pages for later comparison. Every click is followed by DoEvents. The Go To dialog is
 * answered through the CloseDialog override with the numbers in m_GoTo.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Tools;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The ribbon's document and page, viewer and undo commands in the main window as the start
    /// makes it, on a batch of one document of three pages in a data folder of the test.
    /// </summary>
    public class RibbonDocumentTests : StartedProgramTests
    {
        /// <summary>
        /// One array of page file names per document, in batch order, taken right after setup.
        /// </summary>
        private readonly string[][] m_Pages;

        public RibbonDocumentTests()
        {
            m_JobsManager.NewJob("Documents");
            // The batch comes from the ribbon item, and the new document below is added to it.
            Click(EclipseRibbonItemID.ItemNewBatch);
            DiskDocument document = m_JobsManager.NewDocument();
            string file = Path.Combine(AppSettingsManager.DataPath, "page.png");
            new Bitmap(80, 100).Save(file);
            for (int i = 0; i < 3; i++)
            {
                document.AddPage(file);
            }
            // PageID(1, 1) is document 1, page 1; numbering here starts at 1.
            m_JobsManager.SetCurrentPage(new PageID(1, 1));
            m_Pages = Pages();
        }

        protected override void Click(EclipseRibbonItemID id)
        {
            base.Click(id);
            // Lets queued UI messages run, so the window has caught up before the next step reads
            // it.
            Application.DoEvents();
        }

        /// <summary>
        /// The document and page numbers the Go To dialog is filled with; each test sets them
        /// before running the command.
        /// </summary>
        private decimal[] m_GoTo;

        /// <summary>
        /// Go To is given the document and page of m_GoTo, then OK.
        /// </summary>
        protected override void CloseDialog(Form form)
        {
            if (form is GoToForm)
            {
                // The first NumericUpDown in control order takes the document number, the second
                // the page number.
                NumericUpDown[] numbers = form.Controls.OfType<NumericUpDown>().ToArray();
                numbers[0].Value = m_GoTo[0];
                numbers[1].Value = m_GoTo[1];
                form.Controls.OfType<Button>().First(button => button.DialogResult == DialogResult.OK).PerformClick();
            }
            // The base handling still runs after the numbers are filled in, for Go To as for any
            // other form.
            base.CloseDialog(form);
        }

        private string[][] Pages()
        {
            return m_JobsManager.CurrentBatch.Documents.Select(document => document.Pages.Select(page => page.FileName).ToArray()).ToArray();
        }

        private void SelectPage(int nDocument, int nPage)
        {
            // Document and page numbers are 1-based, and only that page ends up selected.
            m_JobsManager.SelectPages(new[] { m_JobsManager.CurrentBatch.GetDocument(nDocument).GetPage(nPage) });
        }

        [Fact]
        public void SplitStartsADocumentAtTheChosenPageAndMergeWithPreviousJoinsItBack()
        {
            string[] pages = m_Pages[0];
            // Splitting at page 2 leaves page 1 in document 1 and moves pages 2 and 3 into a new
            // document 2.
            SelectPage(1, 2);
            Click(EclipseRibbonItemID.ItemSplitDocument);
            Assert.Equal(new[] { new[] { pages[0] }, new[] { pages[1], pages[2] } }, Pages());

            // With all pages of document 2 selected, merging with the previous document must
            // restore the original layout.
            m_JobsManager.SelectPages(m_JobsManager.CurrentBatch.GetDocument(2).Pages);
            Click(EclipseRibbonItemID.ItemMergeWithPrevious);
            Assert.Equal(m_Pages, Pages());
        }

        [Fact]
        public void GoToMakesTheDocumentAndPageCurrentAndADocumentTheBatchLacksOrNoBatchChangesNothing()
        {
            m_GoTo = new decimal[] { 1, 3 };
            RibbonBarManager.GetInstance().ExecuteCommand(new EclipseCommand(EclipseKeysAction.GoTo));
            Assert.Equal(new[] { 1, 3 }, new[] { m_JobsManager.CurrentDocumentNumber, m_JobsManager.CurrentPageNumber });

            // There is no document 9, so the current document and page stay 1 and 3.
            m_GoTo = new decimal[] { 9, 1 };
            RibbonBarManager.GetInstance().ExecuteCommand(new EclipseCommand(EclipseKeysAction.GoTo));
            Assert.Equal(new[] { 1, 3 }, new[] { m_JobsManager.CurrentDocumentNumber, m_JobsManager.CurrentPageNumber });

            Click(EclipseRibbonItemID.ItemCloseBatch);
            // With no batch open, the command still reports true and leaves the batch null.
            Assert.True(RibbonBarManager.GetInstance().ExecuteCommand(new EclipseCommand(EclipseKeysAction.GoTo)));
            Assert.Null(m_JobsManager.CurrentBatch);
        }

        [Fact]
        public void TheStatusBarShowsTheIndexingViewerInOneImageZoomedToItsWidth()
        {
            Click(EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView);
            Click(EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage);
            Click(EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth);

            Assert.Equal(EclipseImageViewerID.IndexingViewer, EclipseViewersManager.GetInstance().CurrentImageViewerID);
            EclipseImageViewersManager viewer = StatusBarManager.GetInstance().CurrentViewerManager;
            Assert.Equal(EclipseImageViewModes.SingleImageView, viewer.ViewMode);
            Assert.Equal(EclipseZoomMode.FitWidth, ((IEclipseZoomManager)viewer).Zoom_GetZoomMode());
        }

        [Fact]
        public void UndoBringsBackADeletedPageTheUndoListUndoesTheActionsUpToTheOneClickedAndAnOpenedJobHasNothingToRedo()
        {
            SelectPage(1, 3);
            // Deleting page 3 and then undoing restores the pages and enables Redo.
            Click(EclipseRibbonItemID.ItemDeleteSelectedItem);
            Click(EclipseRibbonItemID.QuickAccessUndo);
            Assert.Equal(m_Pages, Pages());
            Assert.True(m_MainForm.GetRibbonItem(EclipseRibbonItemID.QuickAccessRedo).Enabled);

            SelectPage(1, 3);
            Click(EclipseRibbonItemID.ItemDeleteSelectedItem);
            SelectPage(1, 2);
            Click(EclipseRibbonItemID.ItemDeleteSelectedItem);
            // Passing true gets the undo menu; its list must be created before the item rectangles
            // are valid.
            ListBox undoList = m_MainForm.GetUndoRedoMenu(true).Controls.OfType<ListBox>().Single();
            undoList.CreateControl();
            Rectangle second = undoList.GetItemRectangle(1);
            // OnMouseClick is protected, so it is called through reflection with a point just
            // inside the second entry, which undoes the two latest deletions.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(undoList, new object[] { new MouseEventArgs(MouseButtons.Left, 1, second.X + 1, second.Y + 1, 0) });
            Application.DoEvents();

            Assert.Equal(m_Pages, Pages());
            // Both undone deletions now sit in the redo list.
            Assert.Equal(2, m_MainForm.GetUndoRedoMenu(false).Controls.OfType<ListBox>().Single().Items.Count);

            // Closing and reopening the job leaves nothing to redo.
            m_JobsManager.CloseJob();
            m_JobsManager.OpenJob("Documents");
            Assert.False(m_MainForm.GetRibbonItem(EclipseRibbonItemID.QuickAccessRedo).Enabled);
        }
    }
}

/*
 * Drives the job, batch, export, options and shortcut commands of the main window's ribbon and
 * checks what they leave in the jobs manager, the settings and the window. A test sets up a job or
 * batch through m_JobsManager, may arm m_Fill with a one-shot action for the next dialog, and then
 * clicks a ribbon item. CloseDialog records the type of every dialog shown, so a test can assert
 * which dialogs appeared and how often. Export tests wait in WaitForExport until nothing is
 * exporting or queued, and Dispose puts back the settings these tests change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The job, batch, export, options and shortcut key commands of the ribbon, through the start,
    /// on a data folder of the test with no job open; every question is answered Yes, a dialog is
    /// filled by the test or closed.
    /// </summary>
    public class RibbonJobTests : StartedProgramTests
    {
        /// <summary>
        /// Held so that Dispose can undo what the tests change on these settings.
        /// </summary>
        private readonly AppSettingsManager m_Settings = AppSettingsManager.GetInstance();
        /// <summary>
        /// Field initializers run when each test's instance is built, before the test body, so
        /// these hold the role flags as they were at the start of that test.
        /// </summary>
        private readonly bool m_bOldShowAllItems = AppSettingsManager.GetInstance().Role.ShowAllItems;
        private readonly bool m_bOldQATCut = AppSettingsManager.GetInstance().Role.QATCut;
        /// <summary>
        /// Every dialog type that reached CloseDialog, in order. A type listed twice means that
        /// dialog was shown twice.
        /// </summary>
        private readonly List<Type> m_Dialogs = new List<Type>();
        /// <summary>
        /// One-shot action for the next dialog. CloseDialog clears it before running it.
        /// </summary>
        private Action<Form> m_Fill;

        protected override void CloseDialog(Form form)
        {
            // The dialog is recorded whether it is filled or closed.
            m_Dialogs.Add(form.GetType());
            Action<Form> fill = m_Fill;
            // The field is cleared before the action runs. A dialog that appears after it, such as
            // the same dialog shown again after a refused name, is then closed by the base instead
            // of being filled a second time.
            m_Fill = null;
            if (fill == null)
            {
                base.CloseDialog(form);
            }
            else
            {
                fill(form);
            }
        }

        public override void Dispose()
        {
            // Reset to false rather than to a saved value, because the auto-export test switches
            // it on through the ribbon.
            m_Settings.AutoExport = false;
            m_Settings.Role.ShowAllItems = m_bOldShowAllItems;
            m_Settings.Role.QATCut = m_bOldQATCut;
            base.Dispose();
        }

        /// <summary>
        /// Opens a new batch of the open job with one document of the given number of pages.
        /// </summary>
        private DiskBatch NewBatchWithPages(int nPages)
        {
            // The page files are named page0.png, page1.png and so on in the data folder. Each is
            // a blank 100x150 bitmap, added to the document in that order.
            DiskBatch batch = m_JobsManager.NewBatch(true);
            DiskDocument document = m_JobsManager.NewDocument();
            for (int i = 0; i < nPages; i++)
            {
                string page = Path.Combine(AppSettingsManager.DataPath, "page" + i + ".png");
                new Bitmap(100, 150).Save(page);
                document.AddPage(page);
            }
            return batch;
        }

        private void WaitForExport()
        {
            // Polls at most 600 times with a 50 ms wait, so about 30 seconds. DoEvents pumps
            // messages so that work the export posts to the UI can run. The loop stops early once
            // nothing is exporting or queued.
            for (int i = 0; i < 600 && m_JobsManager.IsExportingOrQueued(); i++)
            {
                Thread.Sleep(50);
                Application.DoEvents();
            }
            // One more pump after the queue empties, before the release form is looked up.
            Application.DoEvents();
            ReleaseForm releaseForm = ReleaseFormManager.GetInstance().ReleaseForm;
            if (releaseForm != null)
            {
                // Closes the release form if the export left one open, so it does not outlive the
                // test.
                releaseForm.closeButton.PerformClick();
            }
        }

        [Fact]
        public void SaveJobAsOpensTheJobUnderTheNewName()
        {
            // The job is made new and given a name; the dialog of Save As then gets a second name.
            m_JobsManager.NewJob("March");
            m_Fill = form => { CommonJobDialog dialog = (CommonJobDialog)form; dialog.jobName.Text = "April"; dialog.ok.PerformClick(); };

            Click(EclipseRibbonItemID.ItemSaveJobAs);

            Assert.Equal("April", m_JobsManager.CurrentJob.Name);
            // Default is filtered out because the job list holds it besides the jobs this test
            // makes. The names are sorted so that the order of the list does not matter.
            Assert.Equal(new[] { "April", "March" }, m_JobsManager.JobsList.Select(job => job.Name).Where(name => name != "Default").OrderBy(name => name));
        }

        [Fact]
        public void SaveJobAsOfAJobOpenedAndLeftAsItWasAsksNothing()
        {
            // A job opened and left unchanged is expected to go straight to the name dialog, with
            // no question first, so m_Messages stays empty.
            m_JobsManager.OpenJob("Default");
            m_Fill = form => { CommonJobDialog dialog = (CommonJobDialog)form; dialog.jobName.Text = "April"; dialog.ok.PerformClick(); };

            Click(EclipseRibbonItemID.ItemSaveJobAs);

            Assert.Empty(m_Messages);
            Assert.Equal("April", m_JobsManager.CurrentJob.Name);
        }

        [Fact]
        public void NewJobWithANameInUseSaysSoAndStaysOpen()
        {
            m_JobsManager.NewJob("March");
            // The name already in use is refused. The message is recorded and the dialog shows
            // again, which is the second CommonJobDialog entry. That second one is closed by the
            // base, since m_Fill was already cleared.
            m_Fill = form => { CommonJobDialog dialog = (CommonJobDialog)form; dialog.jobName.Text = "March"; dialog.ok.PerformClick(); };

            Click(EclipseRibbonItemID.ItemNewJob);

            Assert.Equal(new[] { "A job named March already exists." }, m_Messages);
            Assert.Equal(new[] { typeof(CommonJobDialog), typeof(CommonJobDialog) }, m_Dialogs);
        }

        [Fact]
        public void AutoExportExportsTheBatchesReadyForExport()
        {
            m_JobsManager.NewJob("March");
            DiskBatch batch = NewBatchWithPages(1);
            // Closing the batch with these flags leaves it ready for export, which auto-export
            // then takes up.
            m_JobsManager.CloseBatch(true, true, true, true);

            // Clicking the check item switches auto-export on. The batch reaches Released only
            // after the export has run, hence the wait.
            Click(EclipseRibbonItemID.CheckAutoExport);
            WaitForExport();

            Assert.True(m_Settings.AutoExport);
            Assert.Equal(BatchState.Released, batch.State);
        }

        [Fact]
        public void ExportNamesTheDocumentsAsThePdfOptionsSayLeavesOutTheFirstPagesAndGoesOnInANewBatch()
        {
            // The two edit items set through EditValue make export drop each document's first page
            // and open a new batch after the export.
            m_JobsManager.NewJob("March");
            ((BarEditItem)m_MainForm.GetRibbonItem(EclipseRibbonItemID.ID_PG_INDEX_FIELDS_CURRENT_FIELD_DELETE_FIRST_PAGE)).EditValue = true;
            ((BarEditItem)m_MainForm.GetRibbonItem(EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_CREATE_NEW_BATCH_AFTER_EXPORT)).EditValue = true;
            NewBatchWithPages(3);
            // The PDF options dialog is expected to hold exactly one TextBox; Single throws
            // otherwise. The pattern Invoice {0:000} gives Invoice 001 for the first document.
            m_Fill = form => { form.Controls.OfType<TextBox>().Single().Text = "Invoice {0:000}"; form.AcceptButton.PerformClick(); };
            Click(EclipseRibbonItemID.ItemPDFOptions);

            Click(EclipseRibbonItemID.ItemExport);
            WaitForExport();

            // The file sits under the export path, then the job name, then the batch name.
            string exported = Path.Combine(Storage.StorageInfo.ExportPath, "March", "Batch 1", "Invoice 001.pdf");
            // Three pages minus the dropped first page leaves 2.
            Assert.Equal(2, PdfReader.Open(exported, PdfDocumentOpenMode.Import).PageCount);
            // Batch 1 was exported, and the option opened Batch 2 after it.
            Assert.Equal("Batch 2", m_JobsManager.CurrentBatch.Name);
            // New Job is enabled again, so the ribbon has left the exporting state.
            Assert.True(m_MainForm.GetRibbonItem(EclipseRibbonItemID.ItemNewJob).Enabled);
        }

        [Fact]
        public void WithNoJobOpenTheLicenceItemsAndTheOptionsAreAtHandAndExitEndsTheProgram()
        {
            Assert.True(m_MainForm.GetRibbonItem(EclipseRibbonItemID.ItemActivateLicense).Enabled);
            // Both role flags are turned off so that the check after the options dialog can expect
            // Cut to be hidden. Dispose restores them.
            m_Settings.Role.ShowAllItems = false;
            m_Settings.Role.QATCut = false;

            Click(EclipseRibbonItemID.Configuration);

            Assert.Equal(new[] { typeof(AppOptionsDialog) }, m_Dialogs);
            Assert.Empty(m_Messages);
            Assert.Equal(BarItemVisibility.Never, m_MainForm.GetRibbonItem(EclipseRibbonItemID.ItemCut).Visibility);
            // With no job open, this item ends the program, and the main form ends up disposed.
            Click(EclipseRibbonItemID.ItemRelease);
            Assert.True(m_MainForm.IsDisposed);
        }

        [Fact]
        public void TheWindowHasTheKeyboardAgainOnceTheDialogOfAShortcutKeyCloses()
        {
            // Ctrl+Shift+O is expected to open the options dialog. ExecuteShortcutKey returns true
            // when the key was handled.
            Assert.True(RibbonBarManager.GetInstance().ExecuteShortcutKey(Keys.Control | Keys.Shift | Keys.O));
            // Raising Idle runs whatever the shortcut left for the application's idle time, before
            // the dialogs and the focus are checked.
            Application.RaiseIdle(EventArgs.Empty);

            Assert.Equal(new[] { typeof(AppOptionsDialog) }, m_Dialogs);
            Assert.True(m_MainForm.ContainsFocus);
        }

        [Fact]
        public void ControlAndANumberLoadsTheScanProfileOfThatPlace()
        {
            m_JobsManager.NewJob("March");
            EScanSettingsManager profiles = EclipseScanManager.GetInstance().EScanSettingsManager;
            // A second profile is added, so the check below shows that Ctrl+1 picks the first
            // place rather than the newest profile.
            profiles.NewScanProfile("Zeta");
            Message message = new Message();

            // ProcessCmdKey is not public on MainForm, so it is reached through reflection. An
            // empty Message is passed, and the key data carries Ctrl+1.
            bool handled = (bool)typeof(MainForm).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_MainForm, new object[] { message, Keys.Control | Keys.D1 });

            Assert.True(handled);
            // Ctrl+1 loads the profile at index 0 of ScanProfileNames, and Zeta is expected not to
            // sort first.
            Assert.Equal(profiles.ScanProfileNames[0], profiles.CurrentScanProfileName);
            Assert.NotEqual("Zeta", profiles.CurrentScanProfileName);
        }
    }
}

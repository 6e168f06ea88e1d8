/*
 * Drives job, batch and template handling on a real storage in a temporary folder made for each
 * test. It works through the JobsManager singleton and, where the program shows UI, through its
 * real forms. Most tests start from CreateIndexedBatch, which draws page images, builds a job from
 * a template and saves one indexed batch. They then check what survives a reload, a rename or
 * delete, the job dialog, a client-mode connection loss, or an export to PDF. Message boxes are
 * answered Yes and recorded, and Dispose restores the storage mode and data path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Remote;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.GeneralUI.Dialog_boxes;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class JobsTests : IDisposable
    {
        /// <summary>
        /// Captured by an initializer, before the constructor swaps in the temporary folder, so
        /// Dispose can restore it.
        /// </summary>
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        private readonly string m_strDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<string> m_Messages = new List<string>();
        private readonly JobsManager m_JobsManager = JobsManager.GetInstance();

        public JobsTests()
        {
            AppSettingsManager.DataPath = m_strDataPath;
            // Message boxes return Yes without showing, and their text is collected.
            EclipseMessageBox.Responder = (text, buttons, icon) => { m_Messages.Add(text); return DialogResult.Yes; };
            UseStorage(AppMode.Standalone, string.Empty);
        }

        public void Dispose()
        {
            m_JobsManager.CloseJob();
            // One test switches storage to client mode, so the mode is set back here for whatever
            // test runs next.
            AppSettingsManager.GetInstance().AppMode = AppMode.Standalone;
            AppSettingsManager.DataPath = m_strOldDataPath;
            EclipseMessageBox.Responder = null;
        }

        /// <summary>
        /// Mode and folder are set before Storage.Initialize reads them. Both lists are refreshed
        /// afterwards so they show the new storage's jobs and templates.
        /// </summary>
        private void UseStorage(AppMode appMode, string storageFolder)
        {
            AppSettingsManager settings = AppSettingsManager.GetInstance();
            settings.AppMode = appMode;
            settings.StorageFolder = storageFolder;
            Storage.Initialize(settings);
            m_JobsManager.RefreshJobsList();
            m_JobsManager.RefreshJobTemplatesList();
        }

        /// <summary>
        /// A white page image with the text on it.
        /// </summary>
        private string DrawPage(string text)
        {
            // The file is named after its text, so each page in a batch gets its own image.
            string file = Path.Combine(m_strDataPath, text + ".png");
            using (Bitmap page = new Bitmap(400, 300))
            using (Graphics graphics = Graphics.FromImage(page))
            using (Font font = new Font(FontFamily.GenericSansSerif, 28))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 20, 30);
                page.Save(file, ImageFormat.Png);
            }
            return file;
        }

        /// <summary>
        /// A job "March" from a template with the fields Invoice and Customer, holding Batch 1 with
        /// two documents: pages P1 and P2 indexed A-1/ACME, page P3 indexed A-2/Bolt.
        /// </summary>
        private IndexField[] CreateIndexedBatch()
        {
            // The fields are defined on a scratch job, "Source", and saved as the template
            // "Invoices", so March gets them through the template. The array returned holds
            // March's own fields.
            m_JobsManager.NewJob("Source");
            m_JobsManager.NewIndexField();
            m_JobsManager.SetCurrentIndexFieldLabel("Invoice");
            m_JobsManager.NewIndexField();
            m_JobsManager.SetCurrentIndexFieldLabel("Customer");
            m_JobsManager.SaveCurrentJobAsTemplate("Invoices", false);
            m_JobsManager.NewJobFromTemplate("March", "Invoices");

            IndexField[] fields = m_JobsManager.IndexFieldsList;
            m_JobsManager.NewBatch(true);
            // Each row lists its page texts followed by the Invoice and Customer values, so every
            // entry but the last two becomes a page.
            string[][] documents = { new[] { "P1", "P2", "A-1", "ACME" }, new[] { "P3", "A-2", "Bolt" } };
            foreach (string[] document in documents)
            {
                DiskDocument diskDocument = m_JobsManager.NewDocument();
                for (int i = 0; i < document.Length - 2; i++)
                {
                    diskDocument.AddPage(DrawPage(document[i]));
                }
                // SetIndexValue writes to the current document, which is the one just created.
                m_JobsManager.SetIndexValue(fields[0].Id, document[document.Length - 2], 100, false);
                m_JobsManager.SetIndexValue(fields[1].Id, document[document.Length - 1], 100, false);
            }
            // Saving writes the job and its batch, so the tests can close them and reopen them
            // from disk.
            m_JobsManager.SaveCurrentJob();
            return fields;
        }

        [Fact]
        public void AJobFromATemplateKeepsItsIndexedBatchOnDisk()
        {
            IndexField[] fields = CreateIndexedBatch();
            Assert.Equal(new[] { "Invoice", "Customer" }, Array.ConvertAll(fields, field => field.Label));

            // After closing and refreshing, the listing is rebuilt from disk and counts one batch,
            // two documents and three pages.
            m_JobsManager.CloseJob();
            m_JobsManager.RefreshJobsList();
            DiskJob listed = m_JobsManager.JobsList[m_JobsManager.JobsList.IndexOf(FindJob("March"))];
            Assert.Equal(new[] { 1, 2, 3 }, new[] { listed.BatchCount, listed.DocumentCount, listed.PageCount });

            m_JobsManager.OpenJob("March");
            m_JobsManager.OpenBatch("Batch 1");
            DiskBatch batch = m_JobsManager.CurrentBatch;
            Assert.Equal(new[] { 2, 1 }, new[] { batch.GetDocument(1).PageCount, batch.GetDocument(2).PageCount });
            Assert.True(File.Exists(batch.GetDocument(2).Pages[0].ImageFile));
            Assert.Equal("ACME", batch.GetDocument(1).GetIndexValueData(fields[1].Id).Value);
            Assert.Equal("A-2", batch.GetDocument(2).GetIndexValueData(fields[0].Id).Value);
            // The batch reopened here reads as locked; the export test shows the lock cleared
            // after release.
            Assert.True(batch.Header.Locked);
        }

        /// <summary>
        /// A linear search by exact name that returns null when no job matches.
        /// </summary>
        private DiskJob FindJob(string name)
        {
            foreach (DiskJob job in m_JobsManager.JobsList)
            {
                if (job.Name == name)
                {
                    return job;
                }
            }
            return null;
        }

        [Fact]
        public void BatchesAndTemplatesAreRenamedAndDeletedAndNamesAreNotTakenTwice()
        {
            CreateIndexedBatch();
            List<string> events = new List<string>();
            // The handlers record a rename as old>new and a deletion as -name, so the list
            // captures both events and their order.
            EventHandler<BatchRenamedEventArgs> renamed = (sender, e) => events.Add(e.OldBatch.BatchName + ">" + e.NewBatch.BatchName);
            EventHandler<BatchDeletedEventArgs> deleted = (sender, e) => events.Add("-" + e.BatchName);
            m_JobsManager.BatchRenamed += renamed;
            m_JobsManager.BatchDeleted += deleted;
            try
            {
                string batchesPath = m_JobsManager.CurrentJob.Header.JobsBatchesPath;
                // Renaming moves the batch folder and updates the job's current batch name.
                m_JobsManager.RenameBatch("Batch 1", "Monday");
                Assert.True(Directory.Exists(Path.Combine(batchesPath, "Monday")));
                Assert.Equal("Monday", m_JobsManager.CurrentJob.CurrentBatchName);

                // Deleting the current batch removes its folder, clears the current batch and
                // empties the batch list.
                m_JobsManager.DeleteBatch("March", "Monday");
                Assert.False(Directory.Exists(Path.Combine(batchesPath, "Monday")));
                Assert.Null(m_JobsManager.CurrentBatch);
                Assert.Empty(m_JobsManager.BatchesList);
                Assert.Equal(new[] { "Batch 1>Monday", "-Monday" }, events);
            }
            finally
            {
                m_JobsManager.BatchRenamed -= renamed;
                m_JobsManager.BatchDeleted -= deleted;
            }

            // Deleting the template removes it from the list and its folder from storage, while
            // March, built from it, stays.
            m_JobsManager.DeleteJobTemplate("Invoices");
            Assert.DoesNotContain(m_JobsManager.JobTemplatesList, template => template.Name == "Invoices");
            Assert.False(Directory.Exists(Path.Combine(Storage.StorageInfo.JobTemplatesPath, "Invoices")));

            // Creating a job under a name already taken throws JOB_EXC_JOB_EXISTS and leaves March
            // as the open job.
            EclipseCommonException error = Assert.Throws<EclipseCommonException>(() => m_JobsManager.NewJob("March"));
            Assert.Equal((int)JobExceptionEnum.JOB_EXC_JOB_EXISTS, error.ErrorCode);
            Assert.Equal("March", m_JobsManager.CurrentJob.Name);
        }

        [Fact]
        public void InClientModeAStorageFolderThatGoesAwayBringsUpTheFailureDialog()
        {
            string storageFolder = Path.Combine(m_strDataPath, "Server");
            Directory.CreateDirectory(storageFolder);
            // The folder acts as the client's server storage, and the new storage already lists a
            // Default job.
            UseStorage(AppMode.Client, storageFolder);
            Assert.Contains(m_JobsManager.JobsList, job => job.Name == "Default");

            List<Form> dialogs = new List<Form>();
            // The factory records each dialog it builds and returns the first one, so the test can
            // read its result after the manager has closed it.
            using (ConnectionAutoResolveManager manager = new ConnectionAutoResolveManager(Storage.Connection, resolver => { dialogs.Add(ServerFailureDialog.CreateAutoResolveDialog(resolver)); return dialogs[0]; }))
            {
                // With two retries allowed, the first failed retry shows no dialog and the second
                // brings it up.
                manager.RetryCount = 2;
                string movedFolder = storageFolder + ".away";
                // Moving the folder away makes the connection check fail without altering the
                // folder's content.
                Directory.Move(storageFolder, movedFolder);
                Assert.False(Storage.Connection.CheckConnection());

                manager.RetryConnection();
                Assert.Null(manager.Dialog);
                manager.RetryConnection();
                Assert.NotNull(manager.Dialog);

                // Once the folder is back, the check succeeds and the manager closes its dialog
                // with OK and reports auto-resolve as cancelled.
                Directory.Move(movedFolder, storageFolder);
                Assert.True(Storage.Connection.CheckConnection());
                Assert.Null(manager.Dialog);
                Assert.Equal(DialogResult.OK, dialogs[0].DialogResult);
                Assert.True(manager.AutoResolveCancelled);
            }
        }

        /// <summary>
        /// Shows the job dialog as the program does; once it shows, fill sets its fields and OK is
        /// clicked.
        /// </summary>
        private static DialogResult ShowJobDialog(JobDlgType type, Action<CommonJobDialog> fill)
        {
            // The idle handler looks for the dialog on each idle pass of the message loop and acts
            // once it is visible. It unsubscribes before filling so it acts only once, which is
            // why the variable is declared before the lambda that refers to it.
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                CommonJobDialog dialog = Application.OpenForms.OfType<CommonJobDialog>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    Application.Idle -= idle;
                    fill(dialog);
                    dialog.ok.PerformClick();
                }
            };
            Application.Idle += idle;
            return CommonJobDialogManager.Show(type);
        }

        [Fact]
        public void TheJobDialogCreatesAJobFromATemplateAndOpensAJob()
        {
            CreateIndexedBatch();
            // The main form is set on the tools manager while the dialogs run, and cleared before
            // the form is disposed.
            using (MainForm mainForm = new MainForm(AppSettingsManager.GetInstance().Role))
            {
                EclipseToolsManager.GetInstance().MainForm = mainForm;

                // Creating "April" from the Invoices template gives it the template's two fields.
                // Opening March afterwards makes March the current job.
                Assert.Equal(DialogResult.OK, ShowJobDialog(JobDlgType.CreateJob, dialog =>
                {
                    dialog.jobName.Text = "April";
                    dialog.jobListCombo.SelectedIndex = dialog.jobListCombo.Properties.Items.IndexOf("Invoices");
                }));
                Assert.Equal("April", m_JobsManager.CurrentJob.Name);
                Assert.Equal(new[] { "Invoice", "Customer" }, Array.ConvertAll(m_JobsManager.IndexFieldsList, field => field.Label));

                Assert.Equal(DialogResult.OK, ShowJobDialog(JobDlgType.OpenJob, dialog => dialog.jobName.Text = "March"));
                Assert.Equal("March", m_JobsManager.CurrentJob.Name);
                EclipseToolsManager.GetInstance().MainForm = null;
            }
        }

        [Fact]
        public void TheBuiltInScriptExportsEachDocumentAsAPdfWithItsIndexValues()
        {
            CreateIndexedBatch();
            // The batch is closed before an export is queued for it.
            m_JobsManager.CloseBatch(true, true, true, true);
            ExportDataCollection data = new ExportDataCollection();
            data.AddItem(new ExportDataItem("March", "Batch 1"));

            ReleaseFormManager releaseFormManager = ReleaseFormManager.GetInstance();
            releaseFormManager.ShowReleaseForm();
            ReleaseForm releaseForm = releaseFormManager.ReleaseForm;
            m_JobsManager.BeginExport(data);
            // Pumps messages for up to 60 seconds (600 waits of 100 ms) until no export is running
            // or queued and the close button is enabled. Pumping is what lets the release form
            // update its labels.
            for (int i = 0; i < 600 && (m_JobsManager.IsExportingOrQueued() || !releaseForm.closeButton.Enabled); i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            // The form shows processed and total counts of 2 documents and 3 pages.
            Assert.Equal(new[] { "March", "Batch 1", "2", "2", "3", "3" }, new[] { releaseForm.jobNameLabel.Text, releaseForm.batchNameLabel.Text,
                releaseForm.docProcessedLabel.Text, releaseForm.docTotalLabel.Text, releaseForm.pageProcessedLabel.Text, releaseForm.pageTotalLabel.Text });
            bool closed = false;
            releaseFormManager.ReleaseFormClosed += (sender, e) => closed = true;
            // Clicking close raises ReleaseFormClosed.
            releaseForm.closeButton.PerformClick();
            Assert.True(closed);

            // Each document is exported under the batch name, an underscore and a four-digit
            // document number, as a PDF of its pages and a text file of Field=Value lines.
            string exportFolder = Path.Combine(Storage.StorageInfo.ExportPath, "March", "Batch 1");
            Assert.Equal(2, PdfReader.Open(Path.Combine(exportFolder, "Batch 1_0001.pdf"), PdfDocumentOpenMode.Import).PageCount);
            Assert.Equal(1, PdfReader.Open(Path.Combine(exportFolder, "Batch 1_0002.pdf"), PdfDocumentOpenMode.Import).PageCount);
            Assert.Equal(new[] { "Invoice=A-2", "Customer=Bolt" }, File.ReadAllLines(Path.Combine(exportFolder, "Batch 1_0002.txt")));

            m_JobsManager.CloseJob();
            m_JobsManager.RefreshJobsList();
            // After the reload, the released batch has state Released and is no longer locked.
            DiskBatch exported = FindJob("March").Batches[0];
            Assert.Equal(BatchState.Released, exported.State);
            Assert.False(exported.Header.Locked);
        }
    }
}

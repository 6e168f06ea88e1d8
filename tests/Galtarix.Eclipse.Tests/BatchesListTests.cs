using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The batch list of the main window, as the start joins it, on jobs made in a data folder of
    /// the test; every question is answered Yes.
    /// </summary>
    public class BatchesListTests : IDisposable
    {
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        private readonly AppSettingsManager m_Settings = AppSettingsManager.GetInstance();
        private readonly JobsManager m_JobsManager = JobsManager.GetInstance();
        private readonly List<string> m_Questions = new List<string>();
        private readonly List<BatchesListManager> m_Managers = new List<BatchesListManager>();
        private readonly List<MainForm> m_MainForms = new List<MainForm>();

        public BatchesListTests()
        {
            AppSettingsManager.DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Storage.Initialize(m_Settings);
            m_JobsManager.RefreshJobsList();
            EclipseMessageBox.Responder = (text, buttons, icon) => { m_Questions.Add(text); return DialogResult.Yes; };
        }

        public void Dispose()
        {
            m_Managers.ForEach(manager => manager.Exit());
            m_JobsManager.CloseJob();
            m_MainForms.ForEach(mainForm => mainForm.Hide());
            EclipseToolsManager.GetInstance().RibbonForm = null;
            EclipseToolsManager.GetInstance().MainForm = null;
            EclipseMessageBox.Responder = null;
            AppSettingsManager.DataPath = m_strOldDataPath;
        }

        private BatchesListUI StartList(AppSettingsManager settings)
        {
            MainForm mainForm = new MainForm(settings.Role);
            m_MainForms.Add(mainForm);
            EclipseToolsManager toolsManager = EclipseToolsManager.GetInstance();
            toolsManager.RibbonForm = mainForm;
            toolsManager.MainForm = mainForm;
            mainForm.Show();
            BatchesListUI batchesListUI = (BatchesListUI)mainForm.GetControl(EclipseControlID.BatchesListUI);
            BatchesListManager manager = new BatchesListManager();
            m_Managers.Add(manager);
            manager.Initialize(batchesListUI, settings, m_JobsManager, toolsManager, EclipseScanManager.GetInstance(), LogManager.GetInstance(),
                ReleaseManager.GetInstance(), ShortcutKeysManager.GetInstance(), EclipseViewersManager.GetInstance(), ThemesManager.GetInstance());
            m_JobsManager.RefreshJobsList();
            return batchesListUI;
        }

        private DiskBatch NewBatch(string owner, BatchState state)
        {
            DiskBatch batch = m_JobsManager.NewBatch(false);
            batch.Header.Owner = owner;
            batch.Header.State = state;
            batch.SaveHeader();
            return batch;
        }

        private static TreeListNode Node(BatchesListUI batchesListUI, string batchName)
        {
            return batchesListUI.d_Batches_List.Nodes.Cast<TreeListNode>().First(node => (string)node.GetValue(2) == batchName);
        }

        private static string[] Shown(BatchesListUI batchesListUI)
        {
            return batchesListUI.d_Batches_List.Nodes.Cast<TreeListNode>().Where(node => node.Visible).Select(node => node.GetValue(1) + "/" + node.GetValue(2)).OrderBy(name => name).ToArray();
        }

        private static string[] Rows(TreeList list, int column)
        {
            List<string> rows = new List<string>();
            for (TreeListNode node = list.Nodes.Cast<TreeListNode>().First(row => row.PrevVisibleNode == null); node != null; node = node.NextVisibleNode)
            {
                rows.Add((string)node.GetValue(column));
            }
            return rows.ToArray();
        }

        [Fact]
        public void TheListShowsTheBatchesOfTheJobInAnOfferedStateThatAreTheUsersOrNobodys()
        {
            m_JobsManager.NewJob("Other");
            NewBatch(string.Empty, BatchState.Scanning);
            m_JobsManager.NewJob("Mine");
            NewBatch(Utilities.GetFullUserName(), BatchState.Indexing);
            NewBatch(string.Empty, BatchState.Scanning);
            NewBatch("other\\bob", BatchState.Scanning);
            NewBatch(Utilities.GetFullUserName(), BatchState.Submitted);
            m_Settings.AllJobs = false;
            m_Settings.AllUsers = false;
            BatchesListUI batchesListUI = StartList(m_Settings);

            Assert.Equal(new[] { "Mine/Batch 1", "Mine/Batch 2" }, Shown(batchesListUI));
            batchesListUI.SetBatchFilterValue(BatchState.Indexing);
            Assert.Equal(new[] { "Mine/Batch 1" }, Shown(batchesListUI));
            batchesListUI.SetBatchFilterValue(BatchState.All);
            ((BarButtonItem)batchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAll)).PerformClick();
            ((BarButtonItem)batchesListUI.GetBarItem(BatchListBarItemID.BarButtonItemIDShowAllUsers)).PerformClick();
            Assert.Equal(new[] { "Mine/Batch 1", "Mine/Batch 2", "Mine/Batch 3", "Other/Batch 1" }, Shown(batchesListUI));
        }

        [Fact]
        public void AScanInClientModeWhoseNewBatchTheRolesListHidesIsRefusedWithTheReason()
        {
            RoleType oldRoleType = m_Settings.RoleType;
            m_Settings.RoleType = RoleType.Standalone;
            m_Settings.AppMode = AppMode.Client;
            m_Settings.StorageFolder = Directory.CreateDirectory(Path.Combine(AppSettingsManager.DataPath, "Server")).FullName;
            try
            {
                Storage.Initialize(m_Settings);
                StartList(m_Settings);
                m_JobsManager.NewJob("Client");

                EclipseCommonException error = Assert.Throws<EclipseCommonException>(() => m_JobsManager.Scan(ScanMode.ScanBatch));

                Assert.Equal((int)ScanExceptionEnum.NEW_BATCH_NOT_OPEN, error.ErrorCode);
                Assert.Contains("Batch 1", error.Message);
                Assert.Null(m_JobsManager.CurrentBatch);
                Assert.NotNull(m_JobsManager.CurrentJob.GetBatch("Batch 1"));
            }
            finally
            {
                m_Settings.AppMode = AppMode.Standalone;
                m_Settings.StorageFolder = string.Empty;
                m_Settings.RoleType = oldRoleType;
            }
        }

        [Fact]
        public void CountsSortAsNumbersAllDigitBatchNamesFirstAndJobsByIncrementalName()
        {
            TreeList list = new BatchesListUI().d_Batches_List;
            list.AppendNode(new object[] { 0, "Job 10", "Batch 2", 0, "", "9", "1", "" }, -1);
            list.AppendNode(new object[] { 0, "Job 9", "10", 0, "", "10", "1", "" }, -1);
            list.AppendNode(new object[] { 0, "Job 9", "9", 0, "", "2", "1", "" }, -1);

            list.Columns[5].SortOrder = SortOrder.Ascending;
            Assert.Equal(new[] { "9", "Batch 2", "10" }, Rows(list, 2));
            list.Columns[2].SortOrder = SortOrder.Ascending;
            Assert.Equal(SortOrder.None, list.Columns[5].SortOrder);
            Assert.Equal(new[] { "9", "10", "Batch 2" }, Rows(list, 2));
            list.Columns[1].SortOrder = SortOrder.Ascending;
            Assert.Equal(new[] { "9", "10", "Batch 2" }, Rows(list, 2));
            Assert.Equal(new[] { "Job 9", "Job 9", "Job 10" }, Rows(list, 1));
        }

        [Fact]
        public void ABatchBeingExportedIsNotOpened()
        {
            m_JobsManager.NewJob("Export");
            NewBatch(string.Empty, BatchState.Releasable);
            m_Settings.AllJobs = true;
            BatchesListUI batchesListUI = StartList(m_Settings);
            ManualResetEvent export = new ManualResetEvent(false);
            EventHandler<ReleaseManager.ReleaseEventArgs> hold = (sender, e) => export.WaitOne();
            ReleaseManager.GetInstance().ReleaseBatchStarted += hold;
            try
            {
                ExportDataCollection data = new ExportDataCollection();
                data.AddItem(new ExportDataItem("Export", "Batch 1"));
                m_JobsManager.BeginExport(data);
                Assert.True(SpinWait.SpinUntil(() => ReleaseManager.GetInstance().IsRunning, 5000));

                batchesListUI.d_Batches_List.SetFocusedNode(Node(batchesListUI, "Batch 1"));

                Assert.Equal(new[] { Resources.Error_CannotOpenExportingBatch }, m_Questions);
                Assert.Null(m_JobsManager.CurrentBatch);
            }
            finally
            {
                export.Set();
                ReleaseManager.GetInstance().ReleaseBatchStarted -= hold;
                SpinWait.SpinUntil(() => !m_JobsManager.IsExportingOrQueued(), 10000);
            }
        }

        [Fact]
        public void DeleteOfThePopupDeletesTheSelectedBatchesOnceConfirmedAndTheCreateKeyMakesABatch()
        {
            m_JobsManager.NewJob("Delete");
            DiskBatch first = NewBatch(string.Empty, BatchState.Scanning);
            DiskBatch second = NewBatch(string.Empty, BatchState.Indexing);
            NewBatch(string.Empty, BatchState.Scanning);
            m_Settings.AllJobs = true;
            BatchesListUI batchesListUI = StartList(m_Settings);
            batchesListUI.d_Batches_List.Selection.Add(Node(batchesListUI, "Batch 1"));
            batchesListUI.d_Batches_List.Selection.Add(Node(batchesListUI, "Batch 2"));

            batchesListUI.barButtonItemMenuDelete.PerformClick();

            Assert.Equal(new[] { Resources.RibbonBarManager_CfmDeleteMultipleBatch }, m_Questions);
            Assert.Equal(new[] { "Delete/Batch 3" }, Shown(batchesListUI));
            Assert.False(Directory.Exists(first.BatchPath) || Directory.Exists(second.BatchPath));

            batchesListUI.d_Batches_List.Selection.Add(Node(batchesListUI, "Batch 3"));
            typeof(BatchesListUI).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(batchesListUI, new object[] { new Message(), Keys.Alt | Keys.N });
            Assert.Single(m_Questions);
            Assert.Equal(new[] { "Delete/Batch 1", "Delete/Batch 3" }, Shown(batchesListUI));
        }

        [Fact]
        public void RenameOfThePopupRenamesTheOpenBatchAndSaysWhyANameInUseIsRefused()
        {
            m_JobsManager.NewJob("Rename");
            NewBatch(string.Empty, BatchState.Scanning);
            NewBatch(string.Empty, BatchState.Scanning);
            m_JobsManager.OpenBatch("Batch 2");
            BatchesListUI batchesListUI = StartList(m_Settings);
            string typed = "Monday";
            using (System.Windows.Forms.Timer typist = new System.Windows.Forms.Timer { Interval = 100 })
            {
                typist.Tick += delegate
                {
                    foreach (RenameBatchDialog dialog in Application.OpenForms.OfType<RenameBatchDialog>().ToList())
                    {
                        dialog.Controls.OfType<TextEdit>().Single().Text = typed;
                        dialog.AcceptButton.PerformClick();
                    }
                };
                typist.Start();
                batchesListUI.barButtonItemMenuRename.PerformClick();
                typed = "Batch 1";
                batchesListUI.barButtonItemMenuRename.PerformClick();
            }

            Assert.Equal("Monday", m_JobsManager.CurrentJob.CurrentBatchName);
            Assert.Single(m_Questions, question => question.Contains("Batch 1"));
        }

        [Fact]
        public void TheColumnLayoutSplitterAndWidthAreKeptInTheSettings()
        {
            BatchesListUI batchesListUI = StartList(m_Settings);
            batchesListUI.d_Batches_List.Columns[2].Width = 140;
            batchesListUI.d_Batches_List.Columns[4].Visible = false;
            batchesListUI.d_Batches_List.Columns[6].SortOrder = SortOrder.Descending;
            ((SplitContainerControl)batchesListUI.Parent.Parent).SplitterPosition = 200;
            EclipseToolsManager.GetInstance().RibbonForm.GetDockPanel(EclipseDockPanelID.ExplorerBar).Width = 300;
            m_Managers[0].UpdateAppSetting();
            m_Settings.SaveSettings();

            BatchesListUI restored = StartList(AppSettingsManager.LoadSettings());

            Assert.Equal(new[] { 140, -1 }, new[] { restored.d_Batches_List.Columns[2].Width, restored.d_Batches_List.Columns[4].VisibleIndex });
            Assert.Equal(SortOrder.Descending, restored.d_Batches_List.Columns[6].SortOrder);
            Assert.Equal(200, ((SplitContainerControl)restored.Parent.Parent).SplitterPosition);
            Assert.Equal(300, EclipseToolsManager.GetInstance().RibbonForm.GetDockPanel(EclipseDockPanelID.ExplorerBar).Width);
        }
    }
}

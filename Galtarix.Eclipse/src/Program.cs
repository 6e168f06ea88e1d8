/*
 * Starts the desktop application. It reads two command-line switches and refuses to start when
 * either one is invalid. It stores them in the shared settings object, then builds the services,
 * managers and main window behind a splash screen before entering the message loop. The helper
 * methods pass the same jobs, tools, log and settings objects to each manager, and they hook each
 * part's shutdown onto the main window's FormClosing or FormClosed event, so all teardown runs
 * when that window closes. The order of creation matters: storage comes before jobs, the scan
 * manager comes before the viewers that use its corrections manager, and the main window comes
 * before anything that looks up its controls.
 */
namespace Galtarix.Eclipse
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.BatchThumbnailViewer;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseStorage.Remote;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.GeneralUI.Dialog_boxes;
    using Galtarix.Eclipse.ImagesViewers;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.Properties;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Tools;
    using Galtarix.VRS.UI.Common.OEMBase;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The program's start.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Milliseconds between two checks of the storage folder on the server.
        /// </summary>
        private const int c_ConnectionCheckInterval = 5000;

        /// <summary>
        /// Reads the /role and /disableexportconfirmation switches, creates the program's parts
        /// behind the splash screen and runs the main window. A switch with a wrong value is
        /// reported and the program does not start.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both parsers report a bad switch as an Error value rather than an exception, so the
            // checks below decide whether the program starts.
            RoleType roleType = AppRole.GetRoleTypeByArgument(args);
            EnumDisableExportConfirmation disableExportConfirmation = CommandLineArgs.GetDisableExportConfirmationByArgument(args);

            // These two calls come before any window is made, including the error box in
            // RefuseStart, because WinForms requires text rendering to be chosen before the first
            // window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The role is checked first, so when both switches are wrong only the role message is
            // shown.
            if (roleType == RoleType.Error)
            {
                RefuseStart("The /role switch is wrong. Use none, scanner, indexer, exporter, operator, administrator or standalone (or n, s, i, e, o, a, std, or 0 to 6).");
                return;
            }
            if (disableExportConfirmation == EnumDisableExportConfirmation.Error)
            {
                RefuseStart("The /disableexportconfirmation switch is wrong. Use 0 or 1.");
                return;
            }

            // The role is written on every run. Export confirmation is overwritten only when the
            // switch was given, because None keeps the stored setting. Yes sets it to true, and
            // any other given value sets it to false.
            AppSettingsManager appSettingsManager = AppSettingsManager.GetInstance();
            appSettingsManager.RoleType = roleType;
            if (disableExportConfirmation != EnumDisableExportConfirmation.None)
            {
                appSettingsManager.DisableExportConfirmation = disableExportConfirmation == EnumDisableExportConfirmation.Yes;
            }
            Utilities.SetVrsLanguage(Utilities.GetVRSLanguage(appSettingsManager.SelectedUILanguage));

            // The splash screen runs on the same thread while CreateParts reports its progress
            // through SetStatusText. It is closed before Application.Run, so the main window is
            // the only form in the message loop.
            SplashScreenStatusManager splashScreen = new SplashScreenStatusManager();
            splashScreen.Show();
            MainForm mainForm = CreateParts(appSettingsManager, splashScreen);
            splashScreen.Close();

            Application.Run(mainForm);
        }

        /// <summary>
        /// Creates and initialises the program's services and managers in order, and the main
        /// window that they serve.
        /// </summary>
        private static MainForm CreateParts(AppSettingsManager appSettingsManager, SplashScreenStatusManager splashScreen)
        {
            // The log level and theme are set before any other manager is created, so every later
            // manager gets the configured log manager.
            splashScreen.SetStatusText(Resources.Splash_LoadingSettings);
            LogManager logManager = LogManager.GetInstance();
            logManager.LogLevel = appSettingsManager.LogLevel;
            ThemesManager.GetInstance().LoadTheme(appSettingsManager.ThemeName);

            splashScreen.SetStatusText(Resources.Splash_OpeningStorage);
            // Storage is initialised before the jobs manager is obtained. The ReleaseManager
            // result is discarded here, and later lines call GetInstance again.
            Storage.Initialize(appSettingsManager);
            JobsManager jobsManager = JobsManager.GetInstance();
            ReleaseManager.GetInstance();

            splashScreen.SetStatusText(Resources.Splash_LoadingScanSettings);
            // The scan manager must be initialised here, because both image viewer managers below
            // take its ECorrectionsManager.
            EclipseScanManager eclipseScanManager = EclipseScanManager.GetInstance();
            eclipseScanManager.Initialize(jobsManager);

            splashScreen.SetStatusText(Resources.Splash_CreatingMainWindow);
            MainForm mainForm = new MainForm(appSettingsManager.Role);
            // The tools manager gets the new form as both its ribbon form and its main form.
            EclipseToolsManager eclipseToolsManager = EclipseToolsManager.GetInstance();
            eclipseToolsManager.RibbonForm = mainForm;
            eclipseToolsManager.MainForm = mainForm;

            // Connection monitoring is set up only when storage has a connection. It checks every
            // c_ConnectionCheckInterval (5000) milliseconds. The close handler reads
            // Storage.Connection again, stops monitoring, and only then disposes the auto-resolve
            // manager.
            if (Storage.Connection != null)
            {
                ConnectionAutoResolveManager connectionAutoResolveManager = new ConnectionAutoResolveManager(Storage.Connection, ServerFailureDialog.CreateAutoResolveDialog);
                Storage.Connection.StartMonitoring(c_ConnectionCheckInterval);
                mainForm.FormClosed += delegate { Storage.Connection.StopMonitoring(); connectionAutoResolveManager.Dispose(); };
            }
            // The performance panel lookup depends on the batch list control already being in the
            // form. That control belongs to MainForm itself and is not created by
            // CreateBatchesList.
            CreateRecentJobs(mainForm, appSettingsManager, jobsManager, eclipseToolsManager);
            CreatePerformancePanel(mainForm, appSettingsManager, jobsManager, eclipseScanManager, logManager);
            EclipseViewersManager viewersManager = EclipseViewersManager.GetInstance();
            viewersManager.Initialize(jobsManager);
            UndoRedoManager.GetInstance().Initialize(jobsManager);
            ClipboardManager.GetInstance();
            // Each call here creates its own viewer manager instead of using a shared instance.
            // Both viewers go into ViewersArea in this order, and the status bar receives both of
            // them in one list.
            BatchThumbnailViewerManager batchThumbnailViewerManager = new BatchThumbnailViewerManager();
            batchThumbnailViewerManager.Initialize(jobsManager, eclipseScanManager.ECorrectionsManager);
            SingleImageViewerManager singleImageViewerManager = new SingleImageViewerManager();
            singleImageViewerManager.Initialize(jobsManager, eclipseScanManager.ECorrectionsManager);
            mainForm.ViewersArea.Controls.Add(batchThumbnailViewerManager.ImageViewerUI);
            mainForm.ViewersArea.Controls.Add(singleImageViewerManager.ImageViewerUI);
            StatusBarManager statusBarManager = StatusBarManager.GetInstance();
            statusBarManager.Initialize(logManager, eclipseToolsManager, viewersManager, eclipseScanManager, jobsManager);
            statusBarManager.SetImageViewerManagerList(new List<EclipseImageViewersManager> { batchThumbnailViewerManager, singleImageViewerManager });
            // The key-from-image panel is created after the viewers manager, because its manager
            // takes that manager.
            CreateKeyFromImagePanel(mainForm, appSettingsManager, logManager, jobsManager, viewersManager, eclipseToolsManager);
            // FormClosed handlers run in the order they were added. CloseJob therefore runs after
            // the connection, recent-jobs, performance and key-from-image handlers, but before the
            // batch list and ribbon shutdown.
            mainForm.FormClosed += delegate { jobsManager.CloseJob(); };
            CreateBatchesList(mainForm, appSettingsManager, jobsManager, eclipseToolsManager, eclipseScanManager, logManager, viewersManager);
            ((GeneralUI.DragDropList)mainForm.GetControl(EclipseControlID.LayoutSetup_IndexField_DragList)).Initialize(ThemesManager.GetInstance(), logManager, eclipseToolsManager);
            // The ribbon is initialised last, because it receives almost every manager built
            // above. A new options dialog manager is created just for it.
            GeneralUI.RibbonBarManager ribbonBarManager = GeneralUI.RibbonBarManager.GetInstance();
            ribbonBarManager.Initialize(logManager, OEMResourceManager.GetInstance(), eclipseToolsManager, appSettingsManager, HelpManager.GetInstance(), ShortcutKeysManager.GetInstance(),
                ThemesManager.GetInstance(), viewersManager, eclipseScanManager, UndoRedoManager.GetInstance(), jobsManager, ReleaseManager.GetInstance(), ClipboardManager.GetInstance(),
                KeyFromImageManager.GetInstance(), new AppOptionsDialogManager(), statusBarManager, BatchesListManager.GetInstance(), batchThumbnailViewerManager, singleImageViewerManager);
            // These shutdown calls run last of all FormClosed handlers, in the order written.
            mainForm.FormClosed += delegate
            {
                ribbonBarManager.Exit();
                statusBarManager.Exit();
                batchThumbnailViewerManager.Exit();
                singleImageViewerManager.Exit();
                UndoRedoManager.GetInstance().Exit();
                viewersManager.Exit();
                eclipseScanManager.Exit();
            };

            // The last job is reopened only when the setting is on and a job name is stored. Only
            // an EclipseException is caught: it is logged as a warning and the window is still
            // returned, with no job open.
            if (appSettingsManager.OpenLastUsedJob && appSettingsManager.LastUsedJob.Length > 0)
            {
                splashScreen.SetStatusText(string.Format(Resources.Splash_OpeningJob, appSettingsManager.LastUsedJob));
                try
                {
                    jobsManager.OpenJob(appSettingsManager.LastUsedJob);
                }
                catch (EclipseException exception)
                {
                    logManager.Log(typeof(Program), exception.Message, LogLevel2.Warning);
                }
            }
            return mainForm;
        }

        /// <summary>
        /// Puts the key-from-image panel into its dock panel of the main window. It shows while the
        /// working mode is indexing, for the current document of the open batch; its document
        /// commands move through the batch.
        /// </summary>
        private static void CreateKeyFromImagePanel(MainForm mainForm, AppSettingsManager appSettingsManager, LogManager logManager, JobsManager jobsManager, EclipseViewersManager viewersManager, EclipseToolsManager eclipseToolsManager)
        {
            // The panel is placed in its dock panel before its manager is initialised with it.
            KeyFromImageUI keyFromImageUI = new KeyFromImageUI();
            mainForm.GetDockPanel(EclipseDockPanelID.KeyFromImage).ControlContainer.Controls.Add(keyFromImageUI);
            KeyFromImageManager keyFromImageManager = KeyFromImageManager.GetInstance();
            keyFromImageManager.Initialize(keyFromImageUI, eclipseToolsManager, appSettingsManager, logManager, ShortcutKeysManager.GetInstance(), jobsManager, viewersManager);
            // The four navigation events map to the jobs manager's moves to the top, previous,
            // next and bottom document.
            keyFromImageManager.GoToFirstDocument += delegate { jobsManager.MoveToTopOfBatch(); };
            keyFromImageManager.GoToPreviousDocument += delegate { jobsManager.MoveToPrevDoc(); };
            keyFromImageManager.GoToNextDocument += delegate { jobsManager.MoveToNextDoc(); };
            keyFromImageManager.GoToLastDocument += delegate { jobsManager.MoveToBottomOfBatch(); };
            mainForm.FormClosed += delegate { keyFromImageManager.Exit(); };
        }

        /// <summary>
        /// Puts the performance panel, the scan statistics of the current batch, below the batch
        /// list, under the splitter.
        /// </summary>
        private static void CreatePerformancePanel(MainForm mainForm, AppSettingsManager appSettingsManager, JobsManager jobsManager, EclipseScanManager eclipseScanManager, LogManager logManager)
        {
            // The panel fills Panel2 of the split container that sits two levels above the batch
            // list control.
            PerformanceUI performanceUI = new PerformanceUI();
            performanceUI.Dock = DockStyle.Fill;
            ((SplitContainerControl)((Control)mainForm.GetControl(EclipseControlID.BatchesListUI)).Parent.Parent).Panel2.Controls.Add(performanceUI);
            PerformanceManager performanceManager = new PerformanceManager();
            performanceManager.Initialize(performanceUI, appSettingsManager, jobsManager, eclipseScanManager, ShortcutKeysManager.GetInstance(), logManager, ThemesManager.GetInstance());
            mainForm.FormClosed += delegate { performanceManager.Exit(); };
        }

        /// <summary>
        /// Fills the batch list of the main window's left panel with the batches of the jobs on
        /// disk; it keeps its layout in the settings.
        /// </summary>
        private static void CreateBatchesList(MainForm mainForm, AppSettingsManager appSettingsManager, JobsManager jobsManager, EclipseToolsManager eclipseToolsManager, EclipseScanManager eclipseScanManager, LogManager logManager, EclipseViewersManager viewersManager)
        {
            BatchesListManager batchesListManager = BatchesListManager.GetInstance();
            batchesListManager.Initialize((BatchesListUI)mainForm.GetControl(EclipseControlID.BatchesListUI), appSettingsManager, jobsManager, eclipseToolsManager, eclipseScanManager, logManager, ReleaseManager.GetInstance(), ShortcutKeysManager.GetInstance(), viewersManager, ThemesManager.GetInstance());
            // The jobs list is refreshed only after the batch list manager is initialised.
            jobsManager.RefreshJobsList();
            // FormClosing fires before any FormClosed handler. The batch list layout is therefore
            // already in the settings when the recent-jobs close handler calls SaveSettings.
            mainForm.FormClosing += delegate { batchesListManager.UpdateAppSetting(); };
            mainForm.FormClosed += delegate { batchesListManager.Exit(); };
        }

        /// <summary>
        /// Puts the recent-jobs list into the right pane of the main window's application menu: a
        /// click opens the job, and the pins are kept in the settings.
        /// </summary>
        private static void CreateRecentJobs(MainForm mainForm, AppSettingsManager appSettingsManager, JobsManager jobsManager, EclipseToolsManager eclipseToolsManager)
        {
            // The right pane of the application menu is a fixed 250 by 240 pixel container. The
            // scrollable list fills it.
            XtraScrollableControl recentJobsList = new XtraScrollableControl();
            recentJobsList.Dock = DockStyle.Fill;
            PopupControlContainer recentJobsPane = new PopupControlContainer();
            recentJobsPane.Size = new Size(250, 240);
            recentJobsPane.Controls.Add(recentJobsList);
            ApplicationMenu applicationMenu = mainForm.GetApplicationMenu();
            applicationMenu.RightPaneControlContainer = recentJobsPane;
            applicationMenu.ShowRightPane = true;

            RecentJobsManager recentJobsManager = new RecentJobsManager();
            recentJobsManager.Initialize(recentJobsList, null, null, appSettingsManager, jobsManager, eclipseToolsManager, ThemesManager.GetInstance());
            // The pinned jobs are stored as one comma-separated string, so "a,b" gives the items
            // "a" and "b". The close handler writes them back in the same form through
            // GetItemsNames.
            recentJobsManager.InitializeMostRecentItems(appSettingsManager.CheckedRecentJobs.Split(','));
            // The menu is hidden before any prompt appears. If the user cancels in AskAndPublish,
            // no job is opened. Otherwise the job name comes from the Tag of the clicked label,
            // which must be an AppMenuFileLabel.
            recentJobsManager.ItemClicked += delegate(object sender, EventArgs e)
            {
                applicationMenu.HidePopup();
                try
                {
                    if (jobsManager.AskAndPublish() != DialogResult.Cancel)
                    {
                        jobsManager.OpenJob(((AppMenuFileLabel)sender).Tag.ToString());
                    }
                }
                catch (EclipseException exception)
                {
                    // Only an EclipseException is caught, and it is shown in a message box owned
                    // by the main window.
                    EclipseMessageBox.ShowException(mainForm, exception);
                }
            };
            // The recent-jobs manager is told whenever the application menu closes.
            applicationMenu.CloseUp += delegate { recentJobsManager.RaiseAppMenuClosed(); };
            // This handler stores the pins and saves all settings. It runs early among the
            // FormClosed handlers, after the FormClosing layout update.
            mainForm.FormClosed += delegate
            {
                appSettingsManager.CheckedRecentJobs = recentJobsManager.GetItemsNames();
                appSettingsManager.SaveSettings();
                recentJobsManager.Exit();
            };
        }

        /// <summary>
        /// Main returns right after this call without running the message loop, so exit code 1
        /// remains the process result. The message goes both to standard error and to a message
        /// box.
        /// </summary>
        private static void RefuseStart(string message)
        {
            Environment.ExitCode = 1;
            Console.Error.WriteLine(message);
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

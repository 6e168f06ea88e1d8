namespace Galtarix.Eclipse
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Galtarix.Eclipse.BatchThumbnailViewer;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.ImagesViewers;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.Properties;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Tools;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The program's start.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Reads the /role and /disableexportconfirmation switches, creates the program's parts
        /// behind the splash screen and runs the main window. A switch with a wrong value is
        /// reported and the program does not start.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            RoleType roleType = AppRole.GetRoleTypeByArgument(args);
            EnumDisableExportConfirmation disableExportConfirmation = CommandLineArgs.GetDisableExportConfirmationByArgument(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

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

            AppSettingsManager appSettingsManager = AppSettingsManager.GetInstance();
            appSettingsManager.RoleType = roleType;
            if (disableExportConfirmation != EnumDisableExportConfirmation.None)
            {
                appSettingsManager.DisableExportConfirmation = disableExportConfirmation == EnumDisableExportConfirmation.Yes;
            }
            Utilities.SetVrsLanguage(Utilities.GetVRSLanguage(appSettingsManager.SelectedUILanguage));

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
            splashScreen.SetStatusText(Resources.Splash_LoadingSettings);
            LogManager logManager = LogManager.GetInstance();
            logManager.LogLevel = appSettingsManager.LogLevel;
            ThemesManager.GetInstance().LoadTheme(appSettingsManager.ThemeName);

            splashScreen.SetStatusText(Resources.Splash_LoadingScanSettings);
            EclipseScanManager eclipseScanManager = EclipseScanManager.GetInstance();
            eclipseScanManager.EScanSettingsManager.RefreshScanProfilesList();

            splashScreen.SetStatusText(Resources.Splash_CreatingMainWindow);
            MainForm mainForm = new MainForm(appSettingsManager.Role);
            EclipseToolsManager eclipseToolsManager = EclipseToolsManager.GetInstance();
            eclipseToolsManager.RibbonForm = mainForm;
            eclipseToolsManager.MainForm = mainForm;

            JobsManager jobsManager = JobsManager.GetInstance();
            EclipseViewersManager viewersManager = EclipseViewersManager.GetInstance();
            viewersManager.Initialize(jobsManager);
            UndoRedoManager.GetInstance().Initialize(jobsManager);
            ClipboardManager.GetInstance();
            BatchThumbnailViewerManager batchThumbnailViewerManager = new BatchThumbnailViewerManager();
            batchThumbnailViewerManager.Initialize(jobsManager, eclipseScanManager.ECorrectionsManager);
            SingleImageViewerManager singleImageViewerManager = new SingleImageViewerManager();
            singleImageViewerManager.Initialize(jobsManager, eclipseScanManager.ECorrectionsManager);
            mainForm.ViewersArea.Controls.Add(batchThumbnailViewerManager.ImageViewerUI);
            mainForm.ViewersArea.Controls.Add(singleImageViewerManager.ImageViewerUI);
            StatusBarManager statusBarManager = StatusBarManager.GetInstance();
            statusBarManager.Initialize(logManager, eclipseToolsManager, viewersManager, eclipseScanManager, jobsManager);
            statusBarManager.SetImageViewerManagerList(new List<EclipseImageViewersManager> { batchThumbnailViewerManager, singleImageViewerManager });
            return mainForm;
        }

        private static void RefuseStart(string message)
        {
            Environment.ExitCode = 1;
            Console.Error.WriteLine(message);
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

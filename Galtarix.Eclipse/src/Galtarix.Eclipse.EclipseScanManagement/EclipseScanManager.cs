namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.GeneralUI.Dialog_boxes;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Analysis;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.Eclipse.Tools;
    using Galtarix.VRS.UI.Common.Tools;
    using Scanner;

    /// <summary>
    /// Scanning: the current, reserved and preferred scanner, the scan mode and the statuses of a
    /// scan, with the scan settings, the image corrections and the licence buttons.
    /// </summary>
    public class EclipseScanManager
    {
        #region Nested types

        /// <summary>
        /// Index-field constants of the scan manager.
        /// </summary>
        public static class Indexfields
        {
            /// <summary>
            /// The columns of a table of date and time formats: the format itself and its text.
            /// </summary>
            public enum FormatSpecialOffsetAndDescription
            {
                /// <summary>The column of the format.</summary>
                Offset = 0,
                /// <summary>The column of the format's text.</summary>
                Description = 1,
            }
        }

        #endregion

        #region Fields

        private const int c_nWaitForFilesInterval = 500;

        private static EclipseScanManager m_instance = null;

        private readonly EScanSettingsManager m_EScanSettingsManager;
        private readonly ECorrectionsManager m_ECorrectionsManager;
        private readonly ScanManager m_ScanManager = new ScanManager();
        private readonly Dictionary<LicenseButtonID, ButtonController> m_LicenseControllers = new Dictionary<LicenseButtonID, ButtonController>();
        private ScannerSource m_ReservedSource;
        private string m_strCurrentScannerName = string.Empty;
        private string m_strReservedScannerName = string.Empty;
        private ScanMode m_CurrentScanMode = ScanMode.None;
        private ScanSettingsMode m_CurrentScanSettingsMode = ScanSettingsMode.Scanning;
        private volatile bool m_bStopRequested;
        private JobsManager m_JobsManager;

        #endregion

        #region Creating

        /// <summary>
        /// Creates the scan settings, the corrections and the licence buttons.
        /// </summary>
        protected EclipseScanManager()
        {
            m_EScanSettingsManager = new EScanSettingsManager();
            m_ECorrectionsManager = new ECorrectionsManager(m_EScanSettingsManager);
            m_EScanSettingsManager.DisplayDriverDialog.Pushed += DisplayDriverDialog_Pushed;
            foreach (LicenseButtonID id in Enum.GetValues(typeof(LicenseButtonID)))
            {
                ButtonController controller = new ButtonController();
                controller.Name = SettingTexts.GetNameText(id.ToString().Replace("ID", string.Empty));
                m_LicenseControllers[id] = controller;
                controller.AddControl(id, OnLicenseControllerChanged);
            }
            UpdateLicenseControllers();
        }

        /// <summary>
        /// Returns the EclipseScanManager instance.
        /// </summary>
        public static EclipseScanManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new EclipseScanManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Reads the scan profiles, and from now on loads the scan profile of each job that is
        /// opened: the job's associated profile, else the predefined one.
        /// </summary>
        public void Initialize(JobsManager jobsManager)
        {
            m_EScanSettingsManager.RefreshScanProfilesList();
            m_JobsManager = jobsManager;
            m_JobsManager.CurrentJobChanged += JobsManager_CurrentJobChanged;
        }

        /// <summary>
        /// Stops following the open job.
        /// </summary>
        public void Exit()
        {
            m_JobsManager.CurrentJobChanged -= JobsManager_CurrentJobChanged;
        }

        private void JobsManager_CurrentJobChanged(object sender, EventArgs e)
        {
            DiskJob job = m_JobsManager.CurrentJob;
            if (job == null)
            {
                return;
            }
            string profile = job.Settings.AssociatedProfile;
            if (!m_EScanSettingsManager.ScanProfileNames.Contains(profile))
            {
                profile = EScanSettingsManager.c_DefaultScanProfileName;
            }
            if (m_EScanSettingsManager.ScanProfileNames.Contains(profile))
            {
                m_EScanSettingsManager.LoadScanProfile(profile);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised at each step of reserving a scanner and scanning.
        /// </summary>
        public event EventHandler<ScanStatusChangedEventArgs> ScanStatusChanged;

        /// <summary>
        /// Raised when the scanner reports an error.
        /// </summary>
        public event EventHandler<ScanErrorArgs> ScanError;

        /// <summary>
        /// Raised after each sheet with the figures of the scan so far.
        /// </summary>
        public event EventHandler<PerformanceUpdatedEventArgs> PerformanceUpdated;

        /// <summary>
        /// Raised when CurrentScanSettingsMode changed.
        /// </summary>
        public event EventHandler CurrentScanSettingsModeChanged;

        /// <summary>
        /// Raised when a session of changes to the scan settings or corrections starts.
        /// </summary>
        public event EventHandler<VrsSettingsSessionStatusChangedEventArgs> VrsSettingsSessionStatusChanged;

        /// <summary>
        /// Raised when a licence button changed; ChangedEventArgs.Control is its LicenseButtonID.
        /// </summary>
        public event EventHandler<ChangedEventArgs> LicenseUpdatedEvent;

        #endregion

        #region Properties

        /// <summary>
        /// The settings of the current scan profile.
        /// </summary>
        public EScanSettingsManager EScanSettingsManager
        {
            get { return m_EScanSettingsManager; }
        }

        /// <summary>
        /// The image corrections.
        /// </summary>
        public ECorrectionsManager ECorrectionsManager
        {
            get { return m_ECorrectionsManager; }
        }

        /// <summary>
        /// The scanners and the folder scan.
        /// </summary>
        public ScanManager ScanManager
        {
            get { return m_ScanManager; }
        }

        /// <summary>
        /// What the scanner is doing.
        /// </summary>
        public ScanMode CurrentScanMode
        {
            get { return m_CurrentScanMode; }
        }

        /// <summary>
        /// Which settings the scan-settings ribbon edits.
        /// </summary>
        public ScanSettingsMode CurrentScanSettingsMode
        {
            get { return m_CurrentScanSettingsMode; }
            set
            {
                if (m_CurrentScanSettingsMode != value)
                {
                    m_CurrentScanSettingsMode = value;
                    if (CurrentScanSettingsModeChanged != null)
                    {
                        CurrentScanSettingsModeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// The scanner that scans: the one selected, else the one used last while it is there.
        /// </summary>
        public string CurrentScannerName
        {
            get
            {
                if (m_strCurrentScannerName.Length == 0 && !ChecktoWarningLastUsedScannerNotAvailable)
                {
                    return m_ScanManager.PreferredScannerName;
                }
                return m_strCurrentScannerName;
            }
        }

        /// <summary>
        /// The scanner that is open for this program; empty when none is.
        /// </summary>
        public string ReservedScannerName
        {
            get { return m_strReservedScannerName; }
        }

        /// <summary>
        /// True when the scanner used last is not among the scanners there now.
        /// </summary>
        public bool ChecktoWarningLastUsedScannerNotAvailable
        {
            get
            {
                string preferred = m_ScanManager.PreferredScannerName;
                return !string.IsNullOrEmpty(preferred) && !GetAvailableScannerNames(false).Contains(preferred);
            }
        }

        #endregion

        #region Scanners

        /// <summary>
        /// The names of the scanners there now, the folder scan last.
        /// </summary>
        /// <param name="bRefresh">True asks the driver afresh; the stand-in driver always reads
        /// its settings afresh.</param>
        public List<string> GetAvailableScannerNames(bool bRefresh)
        {
            return m_ScanManager.GetScanners().Select(scanner => scanner.ScannerName).ToList();
        }

        /// <summary>
        /// Selects the scanner that scans and reserves it. Without a name the select-scanner dialog
        /// asks for one.
        /// </summary>
        /// <returns>False when the dialog was cancelled or the scanner could not be reserved.</returns>
        public bool SelectScanner(string scannerName)
        {
            if (string.IsNullOrEmpty(scannerName))
            {
                RaiseStatus(EclipseScanStatus.EclipseScanStatus_SelectingScanner, string.Empty);
                using (SelectScannerDialog dialog = new SelectScannerDialog(new SelectScannerManager(this)))
                {
                    if (dialog.ShowDialog() != DialogResult.OK || dialog.SelectedScannerInfo == null)
                    {
                        RaiseStatus(EclipseScanStatus.EclipseScanStatus_SelectScannerCancel, string.Empty);
                        return false;
                    }
                    scannerName = dialog.SelectedScanner;
                }
            }
            m_strCurrentScannerName = scannerName;
            m_ScanManager.PreferredScannerName = scannerName;
            bool bReserved = ReserveScanner(scannerName);
            m_EScanSettingsManager.OnScannerSelected();
            return bReserved;
        }

        /// <summary>
        /// Opens the scanner for this program, closing the one reserved before.
        /// </summary>
        /// <returns>False when the scanner could not be opened; ReserveScannerFailed tells why.</returns>
        public bool ReserveScanner(string scannerName)
        {
            RaiseStatus(EclipseScanStatus.EclipseScanStatus_Initializing, scannerName);
            ReleaseScanner();
            RaiseStatus(EclipseScanStatus.EclipseScanStatus_InitializingScanner, scannerName);
            try
            {
                if (scannerName != FolderScan.c_FolderScanName)
                {
                    m_ReservedSource = m_ScanManager.Driver.Open(scannerName);
                    RaiseStatus(EclipseScanStatus.TWAINOpen, scannerName);
                }
            }
            catch (ScannerException e)
            {
                RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScannerFailOpen, scannerName, e.Message);
                RaiseStatus(EclipseScanStatus.ReserveScannerFailed, scannerName, e.Message);
                return false;
            }
            m_strReservedScannerName = scannerName;
            m_strCurrentScannerName = scannerName;
            RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScannerReserved, scannerName);
            RaiseStatus(EclipseScanStatus.EclipseScanStatus_Ready, scannerName);
            return true;
        }

        /// <summary>
        /// Closes the reserved scanner.
        /// </summary>
        public void ReleaseScanner()
        {
            if (m_ReservedSource != null)
            {
                m_ReservedSource.Close();
                m_ReservedSource = null;
            }
            m_strReservedScannerName = string.Empty;
        }

        #endregion

        #region Scanning

        /// <summary>
        /// Scans with the current scanner, reserving it first: every sheet in the feeder for a batch
        /// scan, one sheet otherwise. Each page is processed as the scan profile says and handed to
        /// pageReceived in order, marked where a document starts; pages the profile leaves out are
        /// not handed on. The statuses and the figures of the scan are raised as it goes.
        /// </summary>
        /// <param name="scanMode">What is scanned.</param>
        /// <param name="startsDocument">True when the first page starts a new document.</param>
        /// <param name="pageReceived">Takes each page.</param>
        /// <returns>The figures of the scan.</returns>
        /// <exception cref="EclipseCommonException">No scanner is selected, or it can't be used.</exception>
        public ScanPerformance Scan(ScanMode scanMode, bool startsDocument, Action<ScannedPage> pageReceived)
        {
            string scannerName = CurrentScannerName;
            if (string.IsNullOrEmpty(scannerName))
            {
                List<string> scanners = GetAvailableScannerNames(true);
                if (scanners.Count == 2)
                {
                    scannerName = scanners[0];
                }
                else if (!SelectScanner(string.Empty))
                {
                    throw ExceptionFactory.CreateException(ScanExceptionEnum.NO_SCANNER_SELECTED);
                }
                else
                {
                    scannerName = CurrentScannerName;
                }
            }
            if (scannerName != m_strReservedScannerName && !ReserveScanner(scannerName))
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCANNER_NOT_AVAILABLE, scannerName, string.Empty);
            }

            ScanPerformance performance = new ScanPerformance();
            DocumentSeparator separator = new DocumentSeparator(m_EScanSettingsManager, m_ECorrectionsManager, startsDocument);
            m_bStopRequested = false;
            m_CurrentScanMode = scanMode;
            RaiseStatus(EclipseScanStatus.ScanStarted, scannerName);
            try
            {
                RaiseStatus(EclipseScanStatus.InitEnd, scannerName);
                RaiseStatus(EclipseScanStatus.Scan, scannerName);
                performance.Start(m_EScanSettingsManager.ActiveDPI.Value);
                if (scannerName == FolderScan.c_FolderScanName)
                {
                    ScanFolder(scanMode, separator, performance, pageReceived);
                }
                else
                {
                    ScanSheets(scanMode, separator, performance, pageReceived);
                }
                RaiseStatus(EclipseScanStatus.ScanCompleted, scannerName);
            }
            catch (ScannerException e)
            {
                RaiseStatus(EclipseScanStatus.ScanFailed, scannerName, e.Message);
                RaiseError(ScanErrorArgs.KerrScannerFailure, e.Message);
            }
            finally
            {
                RaiseStatus(EclipseScanStatus.ScanEnd, scannerName);
                m_CurrentScanMode = ScanMode.None;
                RaiseStatus(EclipseScanStatus.ScanStopped, scannerName);
            }
            return performance;
        }

        /// <summary>
        /// Stops the scan after the sheet being scanned.
        /// </summary>
        public void StopScan()
        {
            m_bStopRequested = true;
        }

        private void ScanSheets(ScanMode scanMode, DocumentSeparator separator, ScanPerformance performance, Action<ScannedPage> pageReceived)
        {
            m_ReservedSource.Duplex = m_EScanSettingsManager.Sides.Value == ScannerSetting.Sides.Duplex;
            if (m_ReservedSource.LoadPaper() == 0)
            {
                RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanDone, m_strReservedScannerName);
                RaiseError(ScanErrorArgs.KerrScannerFailure, string.Format("The feeder of {0} is empty: put page images into {1}.", m_strReservedScannerName, m_ScanManager.Driver.FeedFolder));
                return;
            }
            while (!m_bStopRequested)
            {
                Sheet sheet = m_ReservedSource.FeedSheet();
                if (sheet == null)
                {
                    RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanDone, m_strReservedScannerName);
                    break;
                }
                int sheetNumber = performance.SheetCount + 1;
                int pageCount = ReceivePage(sheet.Front, sheetNumber, false, sheet.FrontFile, separator, pageReceived);
                if (sheet.Back != null)
                {
                    pageCount += ReceivePage(sheet.Back, sheetNumber, true, sheet.BackFile, separator, pageReceived);
                }
                AddSheet(performance, pageCount == 0 ? 0 : (sheet.Back != null ? 2 : 1));
                if (scanMode != ScanMode.ScanBatch)
                {
                    break;
                }
                Application.DoEvents();
            }
            CheckStopped();
        }

        private void ScanFolder(ScanMode scanMode, DocumentSeparator separator, ScanPerformance performance, Action<ScannedPage> pageReceived)
        {
            FolderScan folderScan = m_ScanManager.FolderScan;
            List<string> files;
            try
            {
                RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanSelecting, FolderScan.c_FolderScanName);
                files = folderScan.GetFiles();
            }
            catch (DirectoryNotFoundException)
            {
                RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanFolderInaccurate, FolderScan.c_FolderScanName);
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SCAN_FOLDER_NOT_FOUND, folderScan.FolderPath);
            }
            List<string> done = new List<string>();
            while (!m_bStopRequested)
            {
                string file = files.FirstOrDefault(name => !done.Contains(name));
                if (file == null)
                {
                    if (!folderScan.WaitForFiles || scanMode != ScanMode.ScanBatch)
                    {
                        break;
                    }
                    RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanResolved, FolderScan.c_FolderScanName);
                    while (!m_bStopRequested && (file = folderScan.GetFiles().FirstOrDefault(name => !done.Contains(name))) == null)
                    {
                        Application.DoEvents();
                        Thread.Sleep(c_nWaitForFilesInterval);
                    }
                    RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanPaused, FolderScan.c_FolderScanName);
                    if (file == null)
                    {
                        break;
                    }
                }
                done.Add(file);
                RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanFinding, FolderScan.c_FolderScanName);
                List<Bitmap> pages;
                try
                {
                    pages = FolderScan.ReadPages(file);
                }
                catch (Exception e)
                {
                    if (folderScan.StopOnError)
                    {
                        throw new ScannerException(string.Format("{0}: {1}", Path.GetFileName(file), e.Message));
                    }
                    LogManager.GetInstance().Log(this, "Folder scan passes over " + file + ": " + e.Message, LogLevel2.Warning);
                    continue;
                }
                bool firstPage = true;
                foreach (Bitmap page in pages)
                {
                    if (firstPage && folderScan.NewSheetPerFile)
                    {
                        separator.StartNextDocument();
                    }
                    firstPage = false;
                    AddSheet(performance, ReceivePage(page, performance.SheetCount + 1, false, file, separator, pageReceived));
                }
                if (folderScan.DeleteFiles)
                {
                    File.Delete(file);
                }
                if (scanMode != ScanMode.ScanBatch)
                {
                    break;
                }
                Application.DoEvents();
            }
            if (!folderScan.DeleteFiles)
            {
                List<string> rest = folderScan.GetFiles().Where(name => !done.Contains(name)).ToList();
                folderScan.FileName = rest.Count == 0 ? string.Empty : Path.GetFileName(rest[0]);
                AppSettingsManager.GetInstance().SaveSettings();
            }
            if (done.Count == 0)
            {
                RaiseError(ScanErrorArgs.KerrNoMoreFiles, string.Format("There are no files to scan in {0}.", folderScan.FolderPath));
            }
            CheckStopped();
        }

        private int ReceivePage(Bitmap raw, int sheetNumber, bool backSide, string sourceFile, DocumentSeparator separator, Action<ScannedPage> pageReceived)
        {
            RaiseStatus(EclipseScanStatus.ImageStart, CurrentScannerName);
            ScannedPage page = new ScannedPage(m_ECorrectionsManager.ProcessScannedImage(raw, backSide), sheetNumber, backSide, sourceFile);
            raw.Dispose();
            if (!separator.Separate(page))
            {
                page.Image.Dispose();
                return 0;
            }
            pageReceived(page);
            return 1;
        }

        private void AddSheet(ScanPerformance performance, int pageCount)
        {
            performance.AddSheet(pageCount);
            if (PerformanceUpdated != null)
            {
                PerformanceUpdated(this, new PerformanceUpdatedEventArgs(performance));
            }
        }

        private void CheckStopped()
        {
            if (m_bStopRequested)
            {
                RaiseStatus(EclipseScanStatus.EclipseScanStatus_ScanCancel, CurrentScannerName);
                RaiseError(ScanErrorArgs.KerrUserCanceled, "The scan was stopped.");
            }
        }

        #endregion

        #region Driver dialog

        private void DisplayDriverDialog_Pushed(object sender, EventArgs e)
        {
            RaiseStatus(EclipseScanStatus.TwainDialogShow, CurrentScannerName);
            try
            {
                if (CurrentScannerName == FolderScan.c_FolderScanName)
                {
                    using (FolderScanDialog dialog = new FolderScanDialog(new FolderScanDialogManager(m_ScanManager.FolderScan)))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            AppSettingsManager.GetInstance().SaveSettings();
                        }
                    }
                }
                else
                {
                    EclipseMessageBox.ShowMessage(string.Format("{0} scans the image files of {1}, in name order.", CurrentScannerName, m_ScanManager.Driver.FeedFolder));
                }
            }
            finally
            {
                RaiseStatus(EclipseScanStatus.TwainDialogHide, CurrentScannerName);
            }
        }

        #endregion

        #region Licence

        /// <summary>
        /// The controller of a licence button: enabled as the licence level allows.
        /// </summary>
        public ButtonController License_GetToolkitController(LicenseButtonID licenseButtonID)
        {
            return m_LicenseControllers[licenseButtonID];
        }

        /// <summary>
        /// Sets the licence buttons from the licence level: without a licence only the
        /// full-feature version is offered; with one, add-ons and upgrades.
        /// </summary>
        public void UpdateLicenseControllers()
        {
            bool licensed = ToolkitManager.GetLicenseLevel(true) != EclipseLicenseLevel.None;
            m_LicenseControllers[LicenseButtonID.FullFeatureVersionID].Enabled = !licensed;
            m_LicenseControllers[LicenseButtonID.AddOnID].Enabled = licensed;
            m_LicenseControllers[LicenseButtonID.UpgradeID].Enabled = licensed;
        }

        /// <summary>
        /// Shows the activation dialog, then sets the licence buttons from the licence level.
        /// </summary>
        public void ActivateLicense()
        {
            new ActivationDialogManager().ShowDialog();
            UpdateLicenseControllers();
        }

        /// <summary>
        /// Shows the deactivation dialog, then sets the licence buttons from the licence level.
        /// </summary>
        public void DeactivateLicense()
        {
            new DeactivationDialogManager().ShowDialog();
            UpdateLicenseControllers();
        }

        /// <summary>
        /// Shows the registration dialog, then sets the licence buttons from the licence level.
        /// </summary>
        public void RegisterLicense()
        {
            new RegistrationDialogManager().ShowDialog();
            UpdateLicenseControllers();
        }

        private void OnLicenseControllerChanged(object sender, ChangedEventArgs e)
        {
            if (LicenseUpdatedEvent != null)
            {
                LicenseUpdatedEvent(this, e);
            }
        }

        #endregion

        #region Undo

        /// <summary>
        /// Records a change of the scan settings or corrections in the undo list of the open batch:
        /// a session starts, whose own undo list VrsSettingsSessionStatusChanged hands to its
        /// handlers, and undoing the change restores what they put there. Without an open batch
        /// there is no undo list and nothing is recorded.
        /// </summary>
        /// <param name="description">What changed.</param>
        /// <param name="undo">Sets the values back.</param>
        /// <param name="redo">Sets the values again.</param>
        public void AddToUndoList(string description, Action undo, Action redo)
        {
            if (m_JobsManager == null || m_JobsManager.CurrentBatch == null)
            {
                return;
            }
            VrsSettingsSessionAction action = new VrsSettingsSessionAction(description, undo, redo);
            if (VrsSettingsSessionStatusChanged != null)
            {
                VrsSettingsSessionStatusChanged(this, new VrsSettingsSessionStatusChangedEventArgs(action.UndoSession));
            }
            UndoRedoManager.GetInstance().Add(null, action);
        }

        #endregion

        #region Raising events

        private void RaiseStatus(EclipseScanStatus status, string scannerName)
        {
            RaiseStatus(status, scannerName, string.Empty);
        }

        private void RaiseStatus(EclipseScanStatus status, string scannerName, string message)
        {
            if (ScanStatusChanged != null)
            {
                ScanStatusChanged(this, new ScanStatusChangedEventArgs(status, scannerName, message));
            }
        }

        private void RaiseError(int kerrCode, string message)
        {
            LogManager.GetInstance().Log(this, message, LogLevel2.Warning);
            if (ScanError != null)
            {
                ScanError(this, new ScanErrorArgs(kerrCode, message));
            }
        }

        #endregion
    }
}

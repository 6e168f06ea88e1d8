namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Settings of the running program: the switches it was started with, and the user's settings,
    /// which are kept in one file of the data folder.
    /// </summary>
    public class AppSettingsManager : ISerialize
    {
        /// <summary>
        /// Name of the settings file in the data folder.
        /// </summary>
        public const string c_SettingsFileName = "Settings.xml";

        /// <summary>
        /// Name of the root element of the settings file.
        /// </summary>
        private const string c_SettingsName = "AppSettings";

        /// <summary>
        /// Folder of the role files in the data folder.
        /// </summary>
        private const string c_RolesFolderName = "Roles";

        private static AppSettingsManager m_instance = null;
        private static string m_strDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Galtarix", "Eclipse");

        #region private members

        private RoleType m_roleType = RoleType.NotSupport;
        private bool m_bDisableExportConfirmation = false;
        private AppRole m_role = null;

        private string m_strSelectedUILanguage = string.Empty;
        private string m_strThemeName = string.Empty;
        private string m_strHelpFile = string.Empty;
        private string m_strLicenseServerAddress = "127.0.0.1:47011";
        private LogLevel2 m_logLevel = LogLevel2.SILENT_LOG_LEVEL;
        private Rectangle m_mainFormBounds = Rectangle.Empty;
        private FormWindowState m_mainFormWindowState = FormWindowState.Normal;
        private string m_strPreferredScannerName = string.Empty;
        private bool m_bPerformanceAdvanced = false;
        private FolderScan m_FolderScan = new FolderScan();
        private AppMode m_appMode = AppMode.Standalone;
        private string m_strStorageFolder = string.Empty;
        private bool m_bOpenLastUsedJob = true;
        private string m_strLastUsedJob = string.Empty;
        private int m_nMaximumMRUJobs = 9;
        private string m_strCheckedRecentJobs = string.Empty;
        private BatchesListState m_BatchesListState = new BatchesListState();
        private bool m_bAllJobs = true;
        private bool m_bAllUsers = false;
        private BatchState m_BatchFilterState = BatchState.All;
        private List<BatchState> m_AvailableBatchStates = new List<BatchState>();
        private int m_nIndexDropDownWidth;
        private int m_nIndexDropDownRows = 7;
        private string m_strSelectedButtonMenuName = string.Empty;
        private bool m_bAutoRefresh = true;
        private bool m_bAutoSave = false;
        private bool m_bAutoExport = false;
        private int m_nAutoSaveBatchIdleTimeout = 60;
        private bool m_bAutoSaveBatchPerPages = false;
        private int m_nAutoSaveBatchPerScanningPages = 10;
        private bool m_bDisableAllAdmin = false;
        private EclipseRibbonGroupType m_SelectedScanSettingsButton = EclipseRibbonGroupType.Scan;
        private EclipseRibbonGroupType m_SelectedVRSCorrectionsButton = EclipseRibbonGroupType.VRSCorrection;

        #endregion

        /// <summary>
        /// Milliseconds between moving to a batch of the batch list with the keyboard and opening it.
        /// </summary>
        public const int OpenBatchRequestTimer = 500;

        protected AppSettingsManager()
        {
        }

        /// <summary>
        /// Milliseconds a balloon tip stays on screen.
        /// </summary>
        public const uint BalloonDelay = 5000;

        /// <summary>
        /// Returns the AppSettingsManager instance, with the settings read from the settings file.
        /// </summary>
        public static AppSettingsManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = LoadSettings();
            }
            return m_instance;
        }

        /// <summary>
        /// Raised when the user changed the settings.
        /// </summary>
        public event EventHandler ApplicationSettingsChanged;

        #region data folder

        /// <summary>
        /// The program's data folder: settings, log, roles, jobs, batches, profiles and scripts.
        /// </summary>
        public static string DataPath
        {
            get { return m_strDataPath; }
            set { m_strDataPath = value; }
        }

        /// <summary>
        /// Full name of the settings file.
        /// </summary>
        public static string SettingsFilePath
        {
            get { return Path.Combine(m_strDataPath, c_SettingsFileName); }
        }

        /// <summary>
        /// Folder of the role files.
        /// </summary>
        public string RolesPath
        {
            get { return Path.Combine(m_strDataPath, c_RolesFolderName); }
        }

        #endregion

        #region start switches

        /// <summary>
        /// Role the program runs in.
        /// </summary>
        public RoleType RoleType
        {
            get { return m_roleType; }
            set
            {
                m_roleType = value;
                m_role = null;
            }
        }

        /// <summary>
        /// True when export starts without asking for confirmation.
        /// </summary>
        public bool DisableExportConfirmation
        {
            get { return m_bDisableExportConfirmation; }
            set { m_bDisableExportConfirmation = value; }
        }

        /// <summary>
        /// What the role the program runs in shows: its role file in RolesPath, else the role's
        /// defaults.
        /// </summary>
        public AppRole Role
        {
            get
            {
                if (m_role == null)
                {
                    string roleFile = Path.Combine(RolesPath, AppRole.GetRoleFile(m_roleType));
                    m_role = File.Exists(roleFile) ? AppRole.Load(File.OpenRead(roleFile)) : AppRole.CreateDefaultAppRole(m_roleType);
                }
                return m_role;
            }
        }

        /// <summary>
        /// True when the role shows the ribbon tab.
        /// </summary>
        public bool GetRibbonPageVisible(EclipseRibbonTabID tabID)
        {
            return Role.GetVisible(tabID.ToString());
        }

        /// <summary>
        /// True when the role shows the ribbon group.
        /// </summary>
        public bool GetRibbonPageGroupVisible(EclipseRibbonTabGroupID groupID)
        {
            return Role.GetVisible(groupID.ToString());
        }

        /// <summary>
        /// True when the role shows the ribbon item.
        /// </summary>
        public bool GetRibbonItemVisible(EclipseRibbonItemID itemID)
        {
            return Role.GetVisible(itemID.ToString());
        }

        #endregion

        #region user settings

        /// <summary>
        /// Culture name of the user-interface language; empty for the system's.
        /// </summary>
        public string SelectedUILanguage
        {
            get { return m_strSelectedUILanguage; }
            set { m_strSelectedUILanguage = value; }
        }

        /// <summary>
        /// Name of the theme; empty for the default one.
        /// </summary>
        public string ThemeName
        {
            get { return m_strThemeName; }
            set { m_strThemeName = value; }
        }

        /// <summary>
        /// The help file, an HTML page with one anchor per help topic; empty when none is installed.
        /// </summary>
        public string HelpFile
        {
            get { return m_strHelpFile; }
            set { m_strHelpFile = value; }
        }

        /// <summary>
        /// Address ("host:port") of the licence server; this computer by default.
        /// </summary>
        public string LicenseServerAddress
        {
            get { return m_strLicenseServerAddress; }
            set { m_strLicenseServerAddress = value; }
        }

        /// <summary>
        /// The least level that the log writes.
        /// </summary>
        public LogLevel2 LogLevel
        {
            get { return m_logLevel; }
            set { m_logLevel = value; }
        }

        /// <summary>
        /// Position and size of the main window in its normal state; empty until it was saved.
        /// </summary>
        public Rectangle MainFormBounds
        {
            get { return m_mainFormBounds; }
            set { m_mainFormBounds = value; }
        }

        /// <summary>
        /// Whether the main window was maximized.
        /// </summary>
        public FormWindowState MainFormWindowState
        {
            get { return m_mainFormWindowState; }
            set { m_mainFormWindowState = value; }
        }

        /// <summary>
        /// The scanner used last.
        /// </summary>
        public string PreferredScannerName
        {
            get { return m_strPreferredScannerName; }
            set { m_strPreferredScannerName = value ?? string.Empty; }
        }

        /// <summary>
        /// Whether the performance panel shows all its figures.
        /// </summary>
        public bool PerformanceAdvanced
        {
            get { return m_bPerformanceAdvanced; }
            set { m_bPerformanceAdvanced = value; }
        }

        /// <summary>
        /// The folder scan and its settings.
        /// </summary>
        public FolderScan FolderScan
        {
            get { return m_FolderScan; }
        }

        /// <summary>
        /// Where the jobs are kept: in the data folder (Standalone), or in StorageFolder on a
        /// server share (Client, FullClientServer).
        /// </summary>
        public AppMode AppMode
        {
            get { return m_appMode; }
            set { m_appMode = value; }
        }

        /// <summary>
        /// The storage folder on the server share that holds the jobs outside Standalone mode.
        /// </summary>
        public string StorageFolder
        {
            get { return m_strStorageFolder; }
            set { m_strStorageFolder = value ?? string.Empty; }
        }

        /// <summary>
        /// True to open the last used job at the start.
        /// </summary>
        public bool OpenLastUsedJob
        {
            get { return m_bOpenLastUsedJob; }
            set { m_bOpenLastUsedJob = value; }
        }

        /// <summary>
        /// Name of the job that was open last; empty for none.
        /// </summary>
        public string LastUsedJob
        {
            get { return m_strLastUsedJob; }
            set { m_strLastUsedJob = value ?? string.Empty; }
        }

        /// <summary>
        /// How many jobs the recent-jobs list of the application menu holds.
        /// </summary>
        public int MaximumMRUJobs
        {
            get { return m_nMaximumMRUJobs; }
            set { m_nMaximumMRUJobs = value; }
        }

        /// <summary>
        /// The pinned entries of the recent-jobs list, each name followed by a comma.
        /// </summary>
        public string CheckedRecentJobs
        {
            get { return m_strCheckedRecentJobs; }
            set { m_strCheckedRecentJobs = value ?? string.Empty; }
        }

        /// <summary>
        /// The batch list's layout: its columns, splitter, width and whether it is collapsed.
        /// </summary>
        public BatchesListState BatchesListState
        {
            get { return m_BatchesListState; }
        }

        /// <summary>
        /// True when the batch list shows the batches of every job, false those of the open job.
        /// </summary>
        public bool AllJobs
        {
            get { return m_bAllJobs; }
            set { m_bAllJobs = value; }
        }

        /// <summary>
        /// True when the batch list shows the batches of every user, false the user's own and the
        /// unowned ones.
        /// </summary>
        public bool AllUsers
        {
            get { return m_bAllUsers; }
            set { m_bAllUsers = value; }
        }

        /// <summary>
        /// The state the batch list shows batches of; All for every state offered to the role.
        /// </summary>
        public BatchState BatchFilterState
        {
            get { return m_BatchFilterState; }
            set { m_BatchFilterState = value; }
        }

        /// <summary>
        /// The states that the batch list's filter offers to the role, All included.
        /// </summary>
        public List<BatchState> AvailableBatchStates
        {
            get { return m_AvailableBatchStates; }
            set { m_AvailableBatchStates = value; }
        }

        /// <summary>
        /// The states a batch may be in to pass the filter: the filter's state, or for All each
        /// available state.
        /// </summary>
        public static List<BatchState> GetBatchHeaderStates(BatchState filterState, List<BatchState> availableStates)
        {
            if (filterState != BatchState.All)
            {
                return new List<BatchState> { filterState };
            }
            return availableStates.FindAll(state => state != BatchState.All);
        }

        /// <summary>
        /// Width of the drop-down list of a choice-list index field; 0 for the field's width.
        /// </summary>
        public int IndexDropDownWidth
        {
            get { return m_nIndexDropDownWidth; }
            set { m_nIndexDropDownWidth = value; }
        }

        /// <summary>
        /// Number of rows the drop-down list of a choice-list index field shows.
        /// </summary>
        public int IndexDropDownRows
        {
            get { return m_nIndexDropDownRows; }
            set { m_nIndexDropDownRows = value; }
        }

        /// <summary>
        /// Name of the menu button of the options dialog's page shown last; empty for the first.
        /// </summary>
        public string SelectedButtonMenuName
        {
            get { return m_strSelectedButtonMenuName; }
            set { m_strSelectedButtonMenuName = value ?? string.Empty; }
        }

        /// <summary>
        /// Whether the batch list is read again on its own.
        /// </summary>
        public bool AutoRefresh
        {
            get { return m_bAutoRefresh; }
            set { m_bAutoRefresh = value; }
        }

        /// <summary>
        /// Whether the open batch is saved after AutoSaveBatchIdleTimeout seconds without work.
        /// </summary>
        public bool AutoSave
        {
            get { return m_bAutoSave; }
            set { m_bAutoSave = value; }
        }

        /// <summary>
        /// Whether the batches ready for export are exported on their own.
        /// </summary>
        public bool AutoExport
        {
            get { return m_bAutoExport; }
            set { m_bAutoExport = value; }
        }

        /// <summary>
        /// Seconds without work after which the open batch is saved.
        /// </summary>
        public int AutoSaveBatchIdleTimeout
        {
            get { return m_nAutoSaveBatchIdleTimeout; }
            set { m_nAutoSaveBatchIdleTimeout = value; }
        }

        /// <summary>
        /// Whether the batch being scanned is saved every AutoSaveBatchPerScanningPages pages.
        /// </summary>
        public bool AutoSaveBatchPerPages
        {
            get { return m_bAutoSaveBatchPerPages; }
            set { m_bAutoSaveBatchPerPages = value; }
        }

        /// <summary>
        /// Number of scanned pages after which the batch being scanned is saved.
        /// </summary>
        public int AutoSaveBatchPerScanningPages
        {
            get { return m_nAutoSaveBatchPerScanningPages; }
            set { m_nAutoSaveBatchPerScanningPages = value; }
        }

        /// <summary>
        /// True locks the administration settings of the options dialog.
        /// </summary>
        public bool DisableAllAdmin
        {
            get { return m_bDisableAllAdmin; }
            set { m_bDisableAllAdmin = value; }
        }

        /// <summary>
        /// The scan settings group shown on the scan settings tab.
        /// </summary>
        public EclipseRibbonGroupType SelectedScanSettingsButton
        {
            get { return m_SelectedScanSettingsButton; }
            set { m_SelectedScanSettingsButton = value; }
        }

        /// <summary>
        /// The image corrections group shown on the corrections tab.
        /// </summary>
        public EclipseRibbonGroupType SelectedVRSCorrectionsButton
        {
            get { return m_SelectedVRSCorrectionsButton; }
            set { m_SelectedVRSCorrectionsButton = value; }
        }

        #endregion

        #region load and save

        /// <summary>
        /// Reads the settings from the settings file; defaults when there is none.
        /// </summary>
        public static AppSettingsManager LoadSettings()
        {
            if (!File.Exists(SettingsFilePath))
            {
                return new AppSettingsManager();
            }
            return TextDeserializer.ReadStream<AppSettingsManager>(File.OpenRead(SettingsFilePath), c_SettingsName, true);
        }

        /// <summary>
        /// Writes the settings to the settings file.
        /// </summary>
        public void SaveSettings()
        {
            Directory.CreateDirectory(m_strDataPath);
            TextSerializer.WriteFile(SettingsFilePath, c_SettingsName, this);
        }

        /// <summary>
        /// Tells the subscribers that the user changed the settings.
        /// </summary>
        public void RaiseApplicationSettingsChanged()
        {
            if (ApplicationSettingsChanged != null)
            {
                ApplicationSettingsChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ISerialize Members

        /// <summary>
        /// Version of the settings layout.
        /// </summary>
        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("SelectedUILanguage", m_strSelectedUILanguage);
            serializer.Write("ThemeName", m_strThemeName);
            serializer.Write("HelpFile", m_strHelpFile);
            serializer.Write("LicenseServerAddress", m_strLicenseServerAddress);
            serializer.Write("LogLevel", m_logLevel);
            serializer.Write("MainFormBounds", m_mainFormBounds);
            serializer.Write("MainFormWindowState", m_mainFormWindowState);
            serializer.Write("PreferredScannerName", m_strPreferredScannerName);
            serializer.Write("PerformanceAdvanced", m_bPerformanceAdvanced);
            serializer.Write("FolderScan", m_FolderScan);
            serializer.Write("AppMode", m_appMode);
            serializer.Write("StorageFolder", m_strStorageFolder);
            serializer.Write("OpenLastUsedJob", m_bOpenLastUsedJob);
            serializer.Write("LastUsedJob", m_strLastUsedJob);
            serializer.Write("MaximumMRUJobs", m_nMaximumMRUJobs);
            serializer.Write("CheckedRecentJobs", m_strCheckedRecentJobs);
            serializer.Write("BatchesListState", m_BatchesListState);
            serializer.Write("AllJobs", m_bAllJobs);
            serializer.Write("AllUsers", m_bAllUsers);
            serializer.Write("BatchFilterState", m_BatchFilterState);
            serializer.Write("IndexDropDownWidth", m_nIndexDropDownWidth);
            serializer.Write("IndexDropDownRows", m_nIndexDropDownRows);
            serializer.Write("SelectedButtonMenuName", m_strSelectedButtonMenuName);
            serializer.Write("AutoRefresh", m_bAutoRefresh);
            serializer.Write("AutoSave", m_bAutoSave);
            serializer.Write("AutoExport", m_bAutoExport);
            serializer.Write("AutoSaveBatchIdleTimeout", m_nAutoSaveBatchIdleTimeout);
            serializer.Write("AutoSaveBatchPerPages", m_bAutoSaveBatchPerPages);
            serializer.Write("AutoSaveBatchPerScanningPages", m_nAutoSaveBatchPerScanningPages);
            serializer.Write("DisableAllAdmin", m_bDisableAllAdmin);
            serializer.Write("SelectedScanSettingsButton", m_SelectedScanSettingsButton);
            serializer.Write("SelectedVRSCorrectionsButton", m_SelectedVRSCorrectionsButton);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strSelectedUILanguage = deserializer.Read<string>("SelectedUILanguage") ?? string.Empty;
            m_strThemeName = deserializer.Read<string>("ThemeName") ?? string.Empty;
            m_strHelpFile = deserializer.Read<string>("HelpFile") ?? string.Empty;
            m_strLicenseServerAddress = deserializer.Read<string>("LicenseServerAddress") ?? m_strLicenseServerAddress;
            m_logLevel = deserializer.Read<LogLevel2>("LogLevel");
            m_mainFormBounds = deserializer.Read<Rectangle>("MainFormBounds");
            m_mainFormWindowState = deserializer.Read<FormWindowState>("MainFormWindowState");
            PreferredScannerName = deserializer.Read<string>("PreferredScannerName");
            m_bPerformanceAdvanced = deserializer.Read<bool>("PerformanceAdvanced");
            m_FolderScan = deserializer.Read<FolderScan>("FolderScan") ?? new FolderScan();
            m_appMode = deserializer.Read<AppMode>("AppMode");
            m_strStorageFolder = deserializer.Read<string>("StorageFolder") ?? string.Empty;
            m_bOpenLastUsedJob = deserializer.Read<string>("OpenLastUsedJob") == null || deserializer.Read<bool>("OpenLastUsedJob");
            m_strLastUsedJob = deserializer.Read<string>("LastUsedJob") ?? string.Empty;
            m_nMaximumMRUJobs = deserializer.Read<string>("MaximumMRUJobs") == null ? m_nMaximumMRUJobs : deserializer.Read<int>("MaximumMRUJobs");
            m_strCheckedRecentJobs = deserializer.Read<string>("CheckedRecentJobs") ?? string.Empty;
            m_BatchesListState = deserializer.Read<BatchesListState>("BatchesListState") ?? new BatchesListState();
            m_bAllJobs = deserializer.Read<string>("AllJobs") == null || deserializer.Read<bool>("AllJobs");
            m_bAllUsers = deserializer.Read<bool>("AllUsers");
            m_BatchFilterState = deserializer.Read<string>("BatchFilterState") == null ? BatchState.All : deserializer.Read<BatchState>("BatchFilterState");
            m_nIndexDropDownWidth = deserializer.Read<int>("IndexDropDownWidth");
            m_nIndexDropDownRows = deserializer.Read<string>("IndexDropDownRows") == null ? m_nIndexDropDownRows : deserializer.Read<int>("IndexDropDownRows");
            m_strSelectedButtonMenuName = deserializer.Read<string>("SelectedButtonMenuName") ?? string.Empty;
            m_bAutoRefresh = deserializer.Read<string>("AutoRefresh") == null || deserializer.Read<bool>("AutoRefresh");
            m_bAutoSave = deserializer.Read<bool>("AutoSave");
            m_bAutoExport = deserializer.Read<bool>("AutoExport");
            m_nAutoSaveBatchIdleTimeout = deserializer.Read<string>("AutoSaveBatchIdleTimeout") == null ? m_nAutoSaveBatchIdleTimeout : deserializer.Read<int>("AutoSaveBatchIdleTimeout");
            m_bAutoSaveBatchPerPages = deserializer.Read<bool>("AutoSaveBatchPerPages");
            m_nAutoSaveBatchPerScanningPages = deserializer.Read<string>("AutoSaveBatchPerScanningPages") == null ? m_nAutoSaveBatchPerScanningPages : deserializer.Read<int>("AutoSaveBatchPerScanningPages");
            m_bDisableAllAdmin = deserializer.Read<bool>("DisableAllAdmin");
            m_SelectedScanSettingsButton = deserializer.Read<string>("SelectedScanSettingsButton") == null ? m_SelectedScanSettingsButton : deserializer.Read<EclipseRibbonGroupType>("SelectedScanSettingsButton");
            m_SelectedVRSCorrectionsButton = deserializer.Read<string>("SelectedVRSCorrectionsButton") == null ? m_SelectedVRSCorrectionsButton : deserializer.Read<EclipseRibbonGroupType>("SelectedVRSCorrectionsButton");
        }

        #endregion
    }
}

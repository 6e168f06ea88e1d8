namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System.Collections.Generic;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;
    using Scanner;

    /// <summary>
    /// The scanners: those of the scanner driver, whose settings file is in the data folder, and
    /// the folder scan; and the scanner used last.
    /// </summary>
    public class ScanManager
    {
        /// <summary>
        /// The scanner driver, reading its settings from the data folder.
        /// </summary>
        public ScannerDriver Driver
        {
            get { return new ScannerDriver(AppSettingsManager.DataPath); }
        }

        /// <summary>
        /// The scanner used last, kept in the settings file.
        /// </summary>
        public string PreferredScannerName
        {
            get { return AppSettingsManager.GetInstance().PreferredScannerName; }
            set
            {
                AppSettingsManager.GetInstance().PreferredScannerName = value;
                AppSettingsManager.GetInstance().SaveSettings();
            }
        }

        /// <summary>
        /// The folder scan and its settings.
        /// </summary>
        public FolderScan FolderScan
        {
            get { return AppSettingsManager.GetInstance().FolderScan; }
        }

        /// <summary>
        /// The scanners that can be selected: the driver's, then the folder scan.
        /// </summary>
        public List<ScannerInfo> GetScanners()
        {
            List<ScannerInfo> scanners = new List<ScannerInfo>();
            foreach (string name in Driver.GetScannerNames())
            {
                scanners.Add(new ScannerInfo(name, Driver.FeedFolder));
            }
            scanners.Add(new ScannerInfo(FolderScan.c_FolderScanName, FolderScan.FolderPath));
            return scanners;
        }
    }
}

// Stand-in for the scanner driver, a device that can't be had here. It offers the scanners that its
// own settings file lists and feeds the page image files of a folder as sheets.
namespace Scanner
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The scanner driver. Its settings file (Scanner.ini, in the folder it is given) holds
    /// "Scanners=" followed by the scanner names separated by ';' and "FeedFolder=" followed by the
    /// folder whose image files are fed. Without the file, or without one of the lines, it offers
    /// one scanner, "Stand-in Scanner", and feeds the folder "ScannerFeed" beside the file.
    /// </summary>
    public class ScannerDriver
    {
        /// <summary>
        /// Name of the driver's settings file.
        /// </summary>
        public const string SettingsFileName = "Scanner.ini";

        /// <summary>
        /// The scanner offered when the settings name none.
        /// </summary>
        public const string DefaultScannerName = "Stand-in Scanner";

        /// <summary>
        /// The feed folder, beside the settings file, when the settings name none.
        /// </summary>
        public const string DefaultFeedFolderName = "ScannerFeed";

        private static readonly string[] s_ImageExtensions = { ".tif", ".tiff", ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

        private readonly string m_SettingsFolder;

        /// <summary>
        /// A driver whose settings file is in the given folder.
        /// </summary>
        public ScannerDriver(string settingsFolder)
        {
            m_SettingsFolder = settingsFolder;
        }

        /// <summary>
        /// The scanners the driver offers, read afresh from the settings.
        /// </summary>
        public IList<string> GetScannerNames()
        {
            string scanners = ReadSetting("Scanners");
            List<string> names = new List<string>();
            if (scanners != null)
            {
                foreach (string name in scanners.Split(';'))
                {
                    if (name.Trim().Length > 0)
                    {
                        names.Add(name.Trim());
                    }
                }
            }
            if (names.Count == 0)
            {
                names.Add(DefaultScannerName);
            }
            return names;
        }

        /// <summary>
        /// The folder whose image files are fed, read afresh from the settings.
        /// </summary>
        public string FeedFolder
        {
            get
            {
                string folder = ReadSetting("FeedFolder");
                return string.IsNullOrEmpty(folder) ? Path.Combine(m_SettingsFolder, DefaultFeedFolderName) : folder;
            }
        }

        /// <summary>
        /// Opens one of the offered scanners.
        /// </summary>
        /// <exception cref="ScannerException">The driver offers no scanner of that name.</exception>
        public ScannerSource Open(string scannerName)
        {
            if (!GetScannerNames().Contains(scannerName))
            {
                throw new ScannerException(string.Format("The scanner \"{0}\" is not connected.", scannerName));
            }
            return new ScannerSource(this, scannerName);
        }

        /// <summary>
        /// The image files of the feed folder in name order; none when the folder does not exist.
        /// </summary>
        internal List<string> GetFeedFiles()
        {
            List<string> files = new List<string>();
            string folder = FeedFolder;
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (Array.IndexOf(s_ImageExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                    {
                        files.Add(file);
                    }
                }
            }
            files.Sort(StringComparer.OrdinalIgnoreCase);
            return files;
        }

        private string ReadSetting(string name)
        {
            string file = Path.Combine(m_SettingsFolder, SettingsFileName);
            if (!File.Exists(file))
            {
                return null;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), name, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(equals + 1).Trim();
                }
            }
            return null;
        }
    }
}

namespace Galtarix.Eclipse.EclipseStorage
{
    using System;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseStorage.Remote;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The storage of the jobs and batches: plain files in the data folder (Standalone) or in the
    /// storage folder on a server share that a setting names (Client, FullClientServer).
    /// </summary>
    public static class Storage
    {
        /// <summary>
        /// Folder of the program's shipped data: what a new storage starts with.
        /// </summary>
        private const string c_PredefinedDataFolderName = "Data";

        /// <summary>
        /// The system's error codes of a full disk.
        /// </summary>
        private const int c_ErrorDiskFull = 0x70;
        private const int c_ErrorHandleDiskFull = 0x27;

        private static AppMode m_AppMode = AppMode.Standalone;
        private static StorageInfo m_StorageInfo;
        private static StorageConnection m_Connection;

        /// <summary>
        /// Where the jobs are kept.
        /// </summary>
        public static AppMode AppMode
        {
            get { return m_AppMode; }
        }

        /// <summary>
        /// The folders of the storage; the data folder's until Initialize is called.
        /// </summary>
        public static StorageInfo StorageInfo
        {
            get { return m_StorageInfo ?? new StorageInfo(AppSettingsManager.DataPath); }
        }

        /// <summary>
        /// The connection to the storage folder on the server; null in Standalone mode.
        /// </summary>
        public static StorageConnection Connection
        {
            get { return m_Connection; }
        }

        /// <summary>
        /// Takes the storage the settings name, and gives a new storage the predefined jobs and job
        /// templates.
        /// </summary>
        public static void Initialize(AppSettingsManager appSettingsManager)
        {
            if (m_Connection != null)
            {
                m_Connection.StopMonitoring();
            }
            m_AppMode = appSettingsManager.AppMode;
            if (m_AppMode == AppMode.Standalone)
            {
                m_StorageInfo = new StorageInfo(AppSettingsManager.DataPath);
                m_Connection = null;
            }
            else
            {
                m_StorageInfo = new StorageInfo(appSettingsManager.StorageFolder);
                m_Connection = new StorageConnection(appSettingsManager.StorageFolder);
            }

            if (Directory.Exists(m_StorageInfo.RootPath) || m_AppMode == AppMode.Standalone)
            {
                CopyPredefinedData(m_StorageInfo.JobsPath, "Jobs");
                CopyPredefinedData(m_StorageInfo.JobTemplatesPath, "JobTemplates");
            }
        }

        /// <summary>
        /// Fills a folder of the storage that does not exist yet with the program's predefined
        /// content of the same name.
        /// </summary>
        private static void CopyPredefinedData(string targetPath, string folderName)
        {
            if (Directory.Exists(targetPath))
            {
                return;
            }
            Directory.CreateDirectory(targetPath);
            string sourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, c_PredefinedDataFolderName, folderName);
            if (Directory.Exists(sourcePath))
            {
                CopyFolder(sourcePath, targetPath);
            }
        }

        /// <summary>
        /// Writes an object of the storage to its file; a full disk is reported as such.
        /// </summary>
        internal static void WriteFile(string filePath, string name, ISerialize value)
        {
            try
            {
                TextSerializer.WriteFile(filePath, name, value);
            }
            catch (IOException exception)
            {
                int error = exception.HResult & 0xFFFF;
                if (error == c_ErrorDiskFull || error == c_ErrorHandleDiskFull)
                {
                    throw ExceptionFactory.CreateException(StorageExceptionEnum.STORAGE_EXC_DISK_FULL, filePath);
                }
                throw;
            }
        }

        /// <summary>
        /// Copies a folder with its subfolders.
        /// </summary>
        internal static void CopyFolder(string sourcePath, string targetPath)
        {
            Directory.CreateDirectory(targetPath);
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(sourcePath))
            {
                CopyFolder(folder, Path.Combine(targetPath, Path.GetFileName(folder)));
            }
        }
    }
}

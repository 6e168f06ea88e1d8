namespace Galtarix.KXPPredefinedCreation
{
    using System;
    using System.IO;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseStorage;

    /// <summary>
    /// Puts back the predefined jobs, job templates and scan profiles that the program ships in its
    /// Data folder.
    /// </summary>
    public static class RestoreFacade
    {
        #region Constants

        /// <summary>
        /// Folder of the program's shipped data.
        /// </summary>
        private const string c_PredefinedDataFolderName = "Data";

        private const string c_JobsFolderName = "Jobs";
        private const string c_JobTemplatesFolderName = "JobTemplates";

        #endregion

        #region Methods

        /// <summary>
        /// True when the program ships a predefined job of that name.
        /// </summary>
        public static bool IsPredefinedJob(string jobName)
        {
            return !string.IsNullOrEmpty(jobName) && Directory.Exists(Path.Combine(GetPredefinedPath(c_JobsFolderName), jobName));
        }

        /// <summary>
        /// Copies the predefined jobs into the storage; their batches stay.
        /// </summary>
        /// <param name="bKeepExisting">True leaves the jobs the storage already has as they are;
        /// false gives them back their shipped definition.</param>
        public static void RestorePredefinedJobs(bool bKeepExisting)
        {
            Restore(GetPredefinedPath(c_JobsFolderName), Storage.StorageInfo.JobsPath, bKeepExisting);
        }

        /// <summary>
        /// Copies the predefined job templates into the storage.
        /// </summary>
        /// <param name="bKeepExisting">True leaves the templates the storage already has as they
        /// are; false gives them back their shipped definition.</param>
        public static void RestorePredefinedJobTemplates(bool bKeepExisting)
        {
            Restore(GetPredefinedPath(c_JobTemplatesFolderName), Storage.StorageInfo.JobTemplatesPath, bKeepExisting);
        }

        /// <summary>
        /// Copies the predefined scan profiles into the data folder.
        /// </summary>
        /// <param name="bKeepExisting">True leaves the profiles the data folder already has as
        /// they are; false gives them back their shipped settings.</param>
        public static void RestorePredefineProfiles(bool bKeepExisting)
        {
            Restore(GetPredefinedPath(EScanSettingsManager.c_ScanProfilesFolderName), EScanSettingsManager.ScanProfilesPath, bKeepExisting);
        }

        private static string GetPredefinedPath(string folderName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, c_PredefinedDataFolderName, folderName);
        }

        /// <summary>
        /// Copies each file and folder of the shipped folder into the target folder.
        /// </summary>
        private static void Restore(string sourcePath, string targetPath, bool bKeepExisting)
        {
            Directory.CreateDirectory(targetPath);
            if (!Directory.Exists(sourcePath))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(sourcePath))
            {
                string target = Path.Combine(targetPath, Path.GetFileName(file));
                if (!bKeepExisting || !File.Exists(target))
                {
                    File.Copy(file, target, true);
                }
            }
            foreach (string folder in Directory.GetDirectories(sourcePath))
            {
                string target = Path.Combine(targetPath, Path.GetFileName(folder));
                if (!bKeepExisting || !Directory.Exists(target))
                {
                    Storage.CopyFolder(folder, target);
                }
            }
        }

        #endregion
    }
}

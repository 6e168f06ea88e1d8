namespace Galtarix.Eclipse.EclipseStorage
{
    using System.IO;

    /// <summary>
    /// The folders of the storage: one folder per job under JobsPath, one per job template under
    /// JobTemplatesPath.
    /// </summary>
    public class StorageInfo
    {
        private const string c_JobsFolderName = "Jobs";
        private const string c_JobTemplatesFolderName = "JobTemplates";
        private const string c_ExportFolderName = "Export";
        private const string c_ScriptsFolderName = "Scripts";

        private string m_strRootPath;

        /// <summary>
        /// The storage kept in the given folder.
        /// </summary>
        public StorageInfo(string rootPath)
        {
            m_strRootPath = rootPath;
        }

        /// <summary>
        /// The folder holding the storage.
        /// </summary>
        public string RootPath
        {
            get { return m_strRootPath; }
        }

        /// <summary>
        /// The folder of the jobs.
        /// </summary>
        public string JobsPath
        {
            get { return Path.Combine(m_strRootPath, c_JobsFolderName); }
        }

        /// <summary>
        /// The folder of the job templates.
        /// </summary>
        public string JobTemplatesPath
        {
            get { return Path.Combine(m_strRootPath, c_JobTemplatesFolderName); }
        }

        /// <summary>
        /// The folder that export writes to unless a job names its own.
        /// </summary>
        public string ExportPath
        {
            get { return Path.Combine(m_strRootPath, c_ExportFolderName); }
        }

        /// <summary>
        /// The folder of the jobs' validation scripts, one folder per script.
        /// </summary>
        public string ScriptsPath
        {
            get { return Path.Combine(m_strRootPath, c_ScriptsFolderName); }
        }
    }
}

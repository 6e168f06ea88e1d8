namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.DataContract;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The program's work: the jobs and job templates of the storage, the open job, its open batch
    /// with the current document, page and index field, and their export. Every change is told by
    /// an event.
    /// </summary>
    public partial class JobsManager
    {
        #region Fields

        private static JobsManager m_Instance;

        private List<DiskJob> m_JobsList;
        private List<DiskJob> m_JobTemplatesList;
        private DiskJob m_CurrentJob;
        private string m_strNextBatchName = string.Empty;
        private AppSettingsManager m_AppSettingsManager;
        private LogManager m_LogManager;

        #endregion

        #region Events

        /// <summary>
        /// Raised when a job was created.
        /// </summary>
        public event EventHandler<JobCreatedEventArgs> JobCreated;

        /// <summary>
        /// Raised when a job was deleted.
        /// </summary>
        public event EventHandler<JobDeletedEventArgs> JobDeleted;

        /// <summary>
        /// Raised when the jobs were read again from the storage.
        /// </summary>
        public event EventHandler<JobsListChangedEventArgs> JobsListChanged;

        /// <summary>
        /// Raised when the job templates changed.
        /// </summary>
        public event EventHandler JobTemplatesListChanged;

        /// <summary>
        /// Raised before the open job closes.
        /// </summary>
        public event EventHandler CurrentJobClosing;

        /// <summary>
        /// Raised when another job, or none, is open.
        /// </summary>
        public event EventHandler CurrentJobChanged;

        /// <summary>
        /// Raised when the index fields of the open job changed.
        /// </summary>
        public event EventHandler IndexFieldsListChanged;

        /// <summary>
        /// Raised when another index field is current.
        /// </summary>
        public event EventHandler CurrentIndexFieldChanged;

        /// <summary>
        /// Raised when the settings of the current index field changed.
        /// </summary>
        public event EventHandler<IndexFieldSettingChangedEventArgs> CurrentIndexFieldSettingsChanged;

        /// <summary>
        /// Raised when the batches of some jobs were read again.
        /// </summary>
        public event EventHandler<BatchesListChangedEventArgs> BatchesListChanged;

        /// <summary>
        /// Raised when reading the jobs again found batches gone or new.
        /// </summary>
        public event EventHandler<BatchesRefreshedEventArgs> BatchesRefreshed;

        /// <summary>
        /// Raised when a batch was created.
        /// </summary>
        public event EventHandler<BatchCreatedEventArgs> BatchCreated;

        /// <summary>
        /// Raised when a batch was deleted.
        /// </summary>
        public event EventHandler<BatchDeletedEventArgs> BatchDeleted;

        /// <summary>
        /// Raised when a batch was renamed.
        /// </summary>
        public event EventHandler<BatchRenamedEventArgs> BatchRenamed;

        /// <summary>
        /// Raised when a batch's state, status or holder changed.
        /// </summary>
        public event EventHandler<BatchStatusChangedEventArgs> BatchStatusChanged;

        /// <summary>
        /// Raised before a batch is read to be opened.
        /// </summary>
        public event EventHandler<BatchLoadingEventArgs> BatchLoading;

        /// <summary>
        /// Raised when a batch is open.
        /// </summary>
        public event EventHandler BatchLoaded;

        /// <summary>
        /// Raised before the open batch closes.
        /// </summary>
        public event EventHandler<BatchClosingEventArgs> BatchClosing;

        /// <summary>
        /// Raised before the open batch closes.
        /// </summary>
        public event EventHandler CurrentBatchClosing;

        /// <summary>
        /// Raised when a batch closed.
        /// </summary>
        public event EventHandler<BatchClosedEventArgs> BatchClosed;

        /// <summary>
        /// Raised when another batch, or none, is open.
        /// </summary>
        public event EventHandler CurrentBatchChanged;

        /// <summary>
        /// Raised when the number of documents of the open batch changed.
        /// </summary>
        public event EventHandler<BatchDocumentCountChangedEventArgs> BatchDocumentCountChanged;

        /// <summary>
        /// Raised when another document is current.
        /// </summary>
        public event EventHandler<CurrentDocumentChangedEventArgs> CurrentDocumentChanged;

        /// <summary>
        /// Raised when another page is current.
        /// </summary>
        public event EventHandler CurrentPageChanged;

        /// <summary>
        /// Raised when the open job exports with another release script.
        /// </summary>
        public event EventHandler CurrentReleaseScriptChanged;

        /// <summary>
        /// Raised when the settings of the open job changed.
        /// </summary>
        public event EventHandler CurrentJobSettingsChanged;

        /// <summary>
        /// Raised when the name the next new batch gets changed.
        /// </summary>
        public event EventHandler NextBatchNameChanged;

        /// <summary>
        /// Raised when the document scanned pages go into changed.
        /// </summary>
        public event EventHandler ScanningDocumentNumberChanged;

        /// <summary>
        /// Raised when an index value of the current document changed.
        /// </summary>
        public event EventHandler<IndexValueChangedEventArgs> IndexValueChanged;

        #endregion

        #region Constructors

        protected JobsManager()
        {
            m_AppSettingsManager = AppSettingsManager.GetInstance();
            m_LogManager = LogManager.GetInstance();
        }

        /// <summary>
        /// Returns the JobsManager instance.
        /// </summary>
        public static JobsManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new JobsManager();
            }
            return m_Instance;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The jobs of the storage, as last read.
        /// </summary>
        public ReadOnlyCollection<DiskJob> JobsList
        {
            get
            {
                if (m_JobsList == null)
                {
                    m_JobsList = ReadJobs(Storage.StorageInfo.JobsPath);
                }
                return m_JobsList.AsReadOnly();
            }
        }

        /// <summary>
        /// The job templates of the storage, as last read.
        /// </summary>
        public ReadOnlyCollection<DiskJob> JobTemplatesList
        {
            get
            {
                if (m_JobTemplatesList == null)
                {
                    m_JobTemplatesList = ReadJobs(Storage.StorageInfo.JobTemplatesPath);
                }
                return m_JobTemplatesList.AsReadOnly();
            }
        }

        /// <summary>
        /// The open job; null when none is open.
        /// </summary>
        public DiskJob CurrentJob
        {
            get { return m_CurrentJob; }
        }

        /// <summary>
        /// The batches of the open job; null when no job is open.
        /// </summary>
        public List<DiskBatch> BatchesList
        {
            get { return m_CurrentJob == null ? null : m_CurrentJob.Batches; }
        }

        /// <summary>
        /// The open batch; null when none is open.
        /// </summary>
        public DiskBatch CurrentBatch
        {
            get { return m_CurrentJob == null ? null : m_CurrentJob.CurrentBatch; }
        }

        /// <summary>
        /// The current document of the open batch; null when none.
        /// </summary>
        public DiskDocument CurrentDocument
        {
            get { return CurrentBatch == null ? null : CurrentBatch.CurrentDocument; }
        }

        /// <summary>
        /// Number of the current document; 0 when none.
        /// </summary>
        public int CurrentDocumentNumber
        {
            get { return CurrentBatch == null ? 0 : CurrentBatch.CurrentDocumentNumber; }
        }

        /// <summary>
        /// The current page of the current document; null when none.
        /// </summary>
        public DiskPage CurrentPage
        {
            get { return CurrentDocument == null ? null : CurrentDocument.GetPage(CurrentPageNumber); }
        }

        /// <summary>
        /// Number of the current page in the current document; 0 when none.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return CurrentBatch == null ? 0 : CurrentBatch.CurrentPageNumber; }
        }

        /// <summary>
        /// The index fields of the open job; null when no job is open.
        /// </summary>
        public IndexField[] IndexFieldsList
        {
            get { return m_CurrentJob == null ? null : m_CurrentJob.IndexFields; }
        }

        /// <summary>
        /// The current index field of the open job; null when none.
        /// </summary>
        public IndexField CurrentIndexField
        {
            get { return m_CurrentJob == null ? null : m_CurrentJob.CurrentIndexField; }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Reads the jobs or templates kept in a folder; one that cannot be read is logged and left
        /// out.
        /// </summary>
        private List<DiskJob> ReadJobs(string path)
        {
            List<DiskJob> jobs = new List<DiskJob>();
            if (!Directory.Exists(path))
            {
                return jobs;
            }
            foreach (string jobPath in Directory.GetDirectories(path))
            {
                if (m_CurrentJob != null && string.Equals(m_CurrentJob.JobPath, jobPath, StringComparison.OrdinalIgnoreCase))
                {
                    jobs.Add(m_CurrentJob);
                    continue;
                }
                if (!File.Exists(Path.Combine(jobPath, DiskJob.c_JobFileName)))
                {
                    continue;
                }
                try
                {
                    jobs.Add(DiskJob.Load(jobPath));
                }
                catch (Exception exception)
                {
                    m_LogManager.Log(this, exception, LogLevel2.Error);
                }
            }
            return jobs;
        }

        /// <summary>
        /// The job or template of the given name in the list, compared ignoring case; null when
        /// none.
        /// </summary>
        private static DiskJob FindJob(IEnumerable<DiskJob> jobs, string name)
        {
            foreach (DiskJob job in jobs)
            {
                if (string.Equals(job.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return job;
                }
            }
            return null;
        }

        /// <summary>
        /// The names of the jobs or templates of the list.
        /// </summary>
        private static List<string> GetNames(IEnumerable<DiskJob> jobs)
        {
            List<string> names = new List<string>();
            foreach (DiskJob job in jobs)
            {
                names.Add(job.Name);
            }
            return names;
        }

        /// <summary>
        /// Refuses a name that is empty or cannot name a folder.
        /// </summary>
        private static void CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim() != name || name == "." || name == ".."
                || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_INVALID_NAME, name);
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.DataContract;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// A job or a job template: a folder holding the job's definition (index fields, scanning and
    /// export settings) in one file, and its batches, one folder each.
    /// </summary>
    public partial class DiskJob : ISerialize
    {
        #region Constants

        internal const string c_JobFileName = "Job.xml";
        private const string c_JobName = "Job";
        private const string c_BatchesFolderName = "Batches";

        #endregion

        #region Fields

        private string m_strName = string.Empty;
        private string m_strJobPath = string.Empty;
        private DateTime m_LastWriteTime = DateTime.Now;
        private List<IndexField> m_IndexFields = new List<IndexField>();
        private JobProfile m_Profile = new JobProfile();
        private JobSettings m_Settings = new JobSettings();
        private readonly JobSession m_Session = new JobSession();
        private List<DiskBatch> m_Batches;
        private DiskBatch m_CurrentBatch;
        private IndexField m_CurrentIndexField;
        private bool m_bOpened;
        private bool m_bModified;
        private string m_strLanguage = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Job for reading back.
        /// </summary>
        public DiskJob()
        {
        }

        /// <summary>
        /// New job without index fields, kept in the given folder.
        /// </summary>
        internal DiskJob(string name, string jobPath)
        {
            m_strName = name;
            m_strJobPath = jobPath;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of the job.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// When the job's definition was last written.
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return m_LastWriteTime; }
        }

        /// <summary>
        /// The folder of the job.
        /// </summary>
        public string JobPath
        {
            get { return m_strJobPath; }
        }

        /// <summary>
        /// The job's name, last write time and batches folder.
        /// </summary>
        public JobHeader Header
        {
            get { return new JobHeader(m_strName, m_LastWriteTime, m_Settings.BatchesPath.Length > 0 ? m_Settings.BatchesPath : Path.Combine(m_strJobPath, c_BatchesFolderName)); }
        }

        /// <summary>
        /// The index fields, in order.
        /// </summary>
        public IndexField[] IndexFields
        {
            get { return m_IndexFields.ToArray(); }
        }

        /// <summary>
        /// The export settings.
        /// </summary>
        public JobProfile Profile
        {
            get { return m_Profile; }
        }

        /// <summary>
        /// The scanning settings.
        /// </summary>
        public JobSettings Settings
        {
            get { return m_Settings; }
        }

        /// <summary>
        /// What the job's work of this run keeps, while no batch is open.
        /// </summary>
        public JobSession Session
        {
            get { return m_Session; }
        }

        /// <summary>
        /// The batches of the job, read from its folder; the open batch is kept as it is.
        /// </summary>
        public List<DiskBatch> Batches
        {
            get
            {
                if (m_Batches == null)
                {
                    m_Batches = new List<DiskBatch>();
                    string batchesPath = Header.JobsBatchesPath;
                    if (Directory.Exists(batchesPath))
                    {
                        foreach (string batchPath in Directory.GetDirectories(batchesPath))
                        {
                            bool isCurrent = m_CurrentBatch != null && m_CurrentBatch.Name == Path.GetFileName(batchPath);
                            m_Batches.Add(isCurrent ? m_CurrentBatch : DiskBatch.Load(this, batchPath));
                        }
                    }
                }
                return m_Batches;
            }
        }

        /// <summary>
        /// Number of batches.
        /// </summary>
        public int BatchCount
        {
            get { return Batches.Count; }
        }

        /// <summary>
        /// Number of documents of all batches.
        /// </summary>
        public int DocumentCount
        {
            get
            {
                int count = 0;
                foreach (DiskBatch batch in Batches)
                {
                    count += batch.DocumentCount;
                }
                return count;
            }
        }

        /// <summary>
        /// Number of pages of all batches.
        /// </summary>
        public int PageCount
        {
            get
            {
                int count = 0;
                foreach (DiskBatch batch in Batches)
                {
                    count += batch.PageCount;
                }
                return count;
            }
        }

        /// <summary>
        /// True while the job is the open one.
        /// </summary>
        public bool IsOpened
        {
            get { return m_bOpened; }
            internal set { m_bOpened = value; }
        }

        /// <summary>
        /// The open batch; null when none is open.
        /// </summary>
        public DiskBatch CurrentBatch
        {
            get { return m_CurrentBatch; }
            internal set { m_CurrentBatch = value; }
        }

        /// <summary>
        /// Name of the open batch; empty when none is open.
        /// </summary>
        public string CurrentBatchName
        {
            get { return m_CurrentBatch == null ? string.Empty : m_CurrentBatch.Name; }
        }

        /// <summary>
        /// The index field being set up or keyed; null when none.
        /// </summary>
        public IndexField CurrentIndexField
        {
            get { return m_CurrentIndexField; }
            internal set { m_CurrentIndexField = value; }
        }

        /// <summary>
        /// True when the definition changed since it was last written.
        /// </summary>
        internal bool IsModified
        {
            get { return m_bModified; }
            set { m_bModified = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The index field of the given id; null when the job has none.
        /// </summary>
        public IndexField GetIndexField(Guid indexFieldId)
        {
            return m_IndexFields.Find(field => field.Id == indexFieldId);
        }

        /// <summary>
        /// The batch of the given name, compared ignoring case; null when the job has none.
        /// </summary>
        internal DiskBatch GetBatch(string batchName)
        {
            return Batches.Find(batch => string.Equals(batch.Name, batchName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds an index field at the end.
        /// </summary>
        internal void AddIndexField(IndexField indexField)
        {
            indexField.OfJob = this;
            m_IndexFields.Add(indexField);
            m_bModified = true;
        }

        /// <summary>
        /// Reads the batches again from the job's folder, all but the open one.
        /// </summary>
        internal void RefreshBatches()
        {
            m_Batches = null;
        }

        /// <summary>
        /// Reads the job kept in the folder.
        /// </summary>
        internal static DiskJob Load(string jobPath)
        {
            string jobFile = Path.Combine(jobPath, c_JobFileName);
            DiskJob job = TextDeserializer.ReadStream<DiskJob>(File.OpenRead(jobFile), c_JobName, true);
            job.m_strName = Path.GetFileName(jobPath);
            job.m_strJobPath = jobPath;
            job.m_LastWriteTime = File.GetLastWriteTime(jobFile);
            return job;
        }

        /// <summary>
        /// A job of the given name in the given folder with a copy of this job's definition and no
        /// batches.
        /// </summary>
        internal DiskJob CopyDefinition(string name, string jobPath)
        {
            DiskJob job = TextDeserializer.ReadStream<DiskJob>(TextSerializer.WriteStream(c_JobName, this), c_JobName, true);
            job.m_strName = name;
            job.m_strJobPath = jobPath;
            return job;
        }

        /// <summary>
        /// Takes back the definition last written, dropping the changes since.
        /// </summary>
        internal void Revert()
        {
            DiskJob stored = Load(m_strJobPath);
            m_IndexFields = stored.m_IndexFields;
            m_IndexFields.ForEach(field => field.OfJob = this);
            m_Profile = stored.m_Profile;
            m_Settings = stored.m_Settings;
            m_bModified = false;
        }

        /// <summary>
        /// Writes the job's definition.
        /// </summary>
        internal void Save()
        {
            Directory.CreateDirectory(m_strJobPath);
            string jobFile = Path.Combine(m_strJobPath, c_JobFileName);
            Storage.WriteFile(jobFile, c_JobName, this);
            m_LastWriteTime = File.GetLastWriteTime(jobFile);
            m_bModified = false;
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.WriteList("IndexFields", m_IndexFields);
            serializer.Write("Profile", m_Profile);
            serializer.Write("Settings", m_Settings);
            serializer.Write("Language", m_strLanguage);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_IndexFields = deserializer.ReadList<IndexField>("IndexFields") ?? new List<IndexField>();
            m_IndexFields.ForEach(field => field.OfJob = this);
            m_Profile = deserializer.Read<JobProfile>("Profile") ?? new JobProfile();
            m_Settings = deserializer.Read<JobSettings>("Settings") ?? new JobSettings();
            m_strLanguage = deserializer.Read<string>("Language") ?? string.Empty;
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.DataContract
{
    using System;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// What the batch list shows of a batch without opening it: its names, state and status, who
    /// holds it and its counts. It is stored with the batch.
    /// </summary>
    public class BatchHeader : ISerialize
    {
        #region Fields

        private string m_strBatchName = string.Empty;
        private string m_strJobName = string.Empty;
        private BatchState m_State = BatchState.Scanning;
        private BatchStatus m_Status = new BatchStatus();
        private string m_strOwner = string.Empty;
        private string m_strWorkstation = string.Empty;
        private bool m_bLocked;
        private int m_nDocumentCount;
        private int m_nPageCount;
        private DateTime m_CreationTime = DateTime.Now;

        #endregion

        #region Constructors

        /// <summary>
        /// Header for reading back.
        /// </summary>
        public BatchHeader()
        {
        }

        /// <summary>
        /// Header of a new batch of the job.
        /// </summary>
        public BatchHeader(string jobName, string batchName)
        {
            m_strJobName = jobName;
            m_strBatchName = batchName;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Name of the batch.
        /// </summary>
        public string BatchName
        {
            get { return m_strBatchName; }
            set { m_strBatchName = value; }
        }

        /// <summary>
        /// Name of the job the batch belongs to.
        /// </summary>
        public string JobName
        {
            get { return m_strJobName; }
            set { m_strJobName = value; }
        }

        /// <summary>
        /// Where the batch stands in its work.
        /// </summary>
        public BatchState State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        /// <summary>
        /// What last happened to the batch.
        /// </summary>
        public BatchStatus Status
        {
            get { return m_Status; }
            set { m_Status = value ?? new BatchStatus(); }
        }

        /// <summary>
        /// Full name of the user who last held the batch; empty for none.
        /// </summary>
        public string Owner
        {
            get { return m_strOwner; }
            set { m_strOwner = value ?? string.Empty; }
        }

        /// <summary>
        /// The workstation the batch was last held on; empty for none.
        /// </summary>
        public string Workstation
        {
            get { return m_strWorkstation; }
            set { m_strWorkstation = value ?? string.Empty; }
        }

        /// <summary>
        /// True while the owner holds the batch open.
        /// </summary>
        public bool Locked
        {
            get { return m_bLocked; }
            set { m_bLocked = value; }
        }

        /// <summary>
        /// Number of documents of the batch.
        /// </summary>
        public int DocumentCount
        {
            get { return m_nDocumentCount; }
            set { m_nDocumentCount = value; }
        }

        /// <summary>
        /// Number of pages of the batch.
        /// </summary>
        public int PageCount
        {
            get { return m_nPageCount; }
            set { m_nPageCount = value; }
        }

        /// <summary>
        /// When the batch was created.
        /// </summary>
        public DateTime CreationTime
        {
            get { return m_CreationTime; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A copy the batch's later changes leave alone.
        /// </summary>
        public BatchHeader Clone()
        {
            BatchHeader header = (BatchHeader)MemberwiseClone();
            header.m_Status = new BatchStatus(m_Status.Code, m_Status.Message);
            return header;
        }

        /// <summary>
        /// True when the user may work on the batch at the licence level the program runs with: no
        /// other user holds it.
        /// </summary>
        public bool IsAccessible(EclipseLicenseLevel licenseLevel, string fullUserName)
        {
            return !m_bLocked || m_strOwner == fullUserName;
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("BatchName", m_strBatchName);
            serializer.Write("JobName", m_strJobName);
            serializer.Write("State", m_State);
            serializer.Write("Status", m_Status);
            serializer.Write("Owner", m_strOwner);
            serializer.Write("Workstation", m_strWorkstation);
            serializer.Write("Locked", m_bLocked);
            serializer.Write("DocumentCount", m_nDocumentCount);
            serializer.Write("PageCount", m_nPageCount);
            serializer.Write("CreationTime", m_CreationTime);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strBatchName = deserializer.Read<string>("BatchName") ?? string.Empty;
            m_strJobName = deserializer.Read<string>("JobName") ?? string.Empty;
            m_State = deserializer.Read<BatchState>("State");
            m_Status = deserializer.Read<BatchStatus>("Status") ?? new BatchStatus();
            m_strOwner = deserializer.Read<string>("Owner") ?? string.Empty;
            m_strWorkstation = deserializer.Read<string>("Workstation") ?? string.Empty;
            m_bLocked = deserializer.Read<bool>("Locked");
            m_nDocumentCount = deserializer.Read<int>("DocumentCount");
            m_nPageCount = deserializer.Read<int>("PageCount");
            m_CreationTime = deserializer.Read<DateTime>("CreationTime");
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The scanning settings of a job.
    /// </summary>
    public class JobSettings : ISerialize
    {
        private string m_strAssociatedProfile = string.Empty;
        private string m_strBatchesPath = string.Empty;

        /// <summary>
        /// Name of the scan profile the job scans with; empty for the current one.
        /// </summary>
        public string AssociatedProfile
        {
            get { return m_strAssociatedProfile; }
            set { m_strAssociatedProfile = value ?? string.Empty; }
        }

        /// <summary>
        /// The folder the job keeps its batches in; empty for the job's own folder.
        /// </summary>
        public string BatchesPath
        {
            get { return m_strBatchesPath; }
            set { m_strBatchesPath = value ?? string.Empty; }
        }

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("AssociatedProfile", m_strAssociatedProfile);
            serializer.Write("BatchesPath", m_strBatchesPath);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strAssociatedProfile = deserializer.Read<string>("AssociatedProfile") ?? string.Empty;
            m_strBatchesPath = deserializer.Read<string>("BatchesPath") ?? string.Empty;
        }

        #endregion
    }
}

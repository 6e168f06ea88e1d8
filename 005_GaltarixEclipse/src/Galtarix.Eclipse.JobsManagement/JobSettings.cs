namespace Galtarix.Eclipse.JobsManagement
{
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The scanning settings of a job.
    /// </summary>
    public class JobSettings : ISerialize
    {
        private string m_strAssociatedProfile = string.Empty;

        /// <summary>
        /// Name of the scan profile the job scans with; empty for the current one.
        /// </summary>
        public string AssociatedProfile
        {
            get { return m_strAssociatedProfile; }
            set { m_strAssociatedProfile = value ?? string.Empty; }
        }

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("AssociatedProfile", m_strAssociatedProfile);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strAssociatedProfile = deserializer.Read<string>("AssociatedProfile") ?? string.Empty;
        }

        #endregion
    }
}

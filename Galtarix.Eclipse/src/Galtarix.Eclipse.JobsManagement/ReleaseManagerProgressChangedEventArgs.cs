namespace Galtarix.Eclipse.JobsManagement
{
    using Galtarix.Eclipse.Base;

    /// <summary>
    /// Event data of the export progress of a batch.
    /// </summary>
    public class ReleaseManagerProgressChangedEventArgs : ProgressChangedEventArgs
    {
        private string m_strJobName;
        private string m_strBatchName;

        /// <summary>
        /// Event data of the given progress of the batch's export.
        /// </summary>
        public ReleaseManagerProgressChangedEventArgs(string jobName, string batchName, double percent) : base(percent)
        {
            m_strJobName = jobName;
            m_strBatchName = batchName;
        }

        /// <summary>
        /// Name of the batch's job.
        /// </summary>
        public string JobName
        {
            get { return m_strJobName; }
        }

        /// <summary>
        /// Name of the batch.
        /// </summary>
        public string BatchName
        {
            get { return m_strBatchName; }
        }
    }
}

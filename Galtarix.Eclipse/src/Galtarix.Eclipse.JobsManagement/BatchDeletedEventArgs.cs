namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of a batch deleted.
    /// </summary>
    public class BatchDeletedEventArgs : EventArgs
    {
        private string m_JobName;
        private string m_BatchName;

        /// <summary>
        /// Event data of a batch deleted.
        /// </summary>
        public BatchDeletedEventArgs(string jobName, string batchName)
        {
            m_JobName = jobName;
            m_BatchName = batchName;
        }

        /// <summary>
        /// Name of the batch's job.
        /// </summary>
        public string JobName
        {
            get { return m_JobName; }
        }

        /// <summary>
        /// Name of the deleted batch.
        /// </summary>
        public string BatchName
        {
            get { return m_BatchName; }
        }
    }
}

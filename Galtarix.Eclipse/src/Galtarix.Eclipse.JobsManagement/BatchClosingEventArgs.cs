namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of a batch being closed.
    /// </summary>
    public class BatchClosingEventArgs : EventArgs
    {
        private string m_JobName;
        private string m_BatchName;
        private int m_Images;

        /// <summary>
        /// Event data of a batch being closed.
        /// </summary>
        public BatchClosingEventArgs(string jobName, string batchName, int images)
        {
            m_JobName = jobName;
            m_BatchName = batchName;
            m_Images = images;
        }

        /// <summary>
        /// Name of the batch's job.
        /// </summary>
        public string JobName
        {
            get { return m_JobName; }
        }

        /// <summary>
        /// Name of the batch.
        /// </summary>
        public string BatchName
        {
            get { return m_BatchName; }
        }

        /// <summary>
        /// Number of page images to write.
        /// </summary>
        public int Images
        {
            get { return m_Images; }
        }
    }
}

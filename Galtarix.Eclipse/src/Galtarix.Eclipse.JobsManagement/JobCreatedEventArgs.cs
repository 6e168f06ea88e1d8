namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of a job created.
    /// </summary>
    public class JobCreatedEventArgs : EventArgs
    {
        private DiskJob m_Job;

        /// <summary>
        /// Event data of a job created.
        /// </summary>
        public JobCreatedEventArgs(DiskJob job)
        {
            m_Job = job;
        }

        /// <summary>
        /// The new job.
        /// </summary>
        public DiskJob Job
        {
            get { return m_Job; }
        }
    }
}

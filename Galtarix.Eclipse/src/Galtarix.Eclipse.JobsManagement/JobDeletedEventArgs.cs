namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of a job deleted.
    /// </summary>
    public class JobDeletedEventArgs : EventArgs
    {
        private string m_JobName;

        /// <summary>
        /// Event data of a job deleted.
        /// </summary>
        public JobDeletedEventArgs(string jobName)
        {
            m_JobName = jobName;
        }

        /// <summary>
        /// Name of the deleted job.
        /// </summary>
        public string JobName
        {
            get { return m_JobName; }
        }
    }
}

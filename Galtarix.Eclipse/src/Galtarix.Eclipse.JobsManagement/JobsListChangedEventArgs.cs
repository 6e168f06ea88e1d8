namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using Galtarix.Eclipse.DataContract;

    /// <summary>
    /// Event data of the jobs list read again: every job with the headers of its batches.
    /// </summary>
    public class JobsListChangedEventArgs : EventArgs
    {
        private Dictionary<JobHeader, List<BatchHeader>> m_Jobs;

        /// <summary>
        /// Event data of the jobs list read again: every job with the headers of its batches.
        /// </summary>
        public JobsListChangedEventArgs(Dictionary<JobHeader, List<BatchHeader>> jobs)
        {
            m_Jobs = jobs;
        }

        /// <summary>
        /// Each job's header with its batches' headers.
        /// </summary>
        public Dictionary<JobHeader, List<BatchHeader>> Jobs
        {
            get { return m_Jobs; }
        }
    }
}

namespace Galtarix.Eclipse.DataContract
{
    using System;

    /// <summary>
    /// What the lists show of a job without opening it.
    /// </summary>
    public class JobHeader
    {
        private string m_strJobName;
        private DateTime m_LastWriteTime;
        private string m_strJobsBatchesPath;

        /// <summary>
        /// Header of the named job, last written at the given time, keeping its batches in the given
        /// folder.
        /// </summary>
        public JobHeader(string jobName, DateTime lastWriteTime, string jobsBatchesPath)
        {
            m_strJobName = jobName;
            m_LastWriteTime = lastWriteTime;
            m_strJobsBatchesPath = jobsBatchesPath;
        }

        /// <summary>
        /// Name of the job.
        /// </summary>
        public string JobName
        {
            get { return m_strJobName; }
        }

        /// <summary>
        /// When the job's definition was last written.
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return m_LastWriteTime; }
        }

        /// <summary>
        /// The folder holding the job's batches, one folder per batch.
        /// </summary>
        public string JobsBatchesPath
        {
            get { return m_strJobsBatchesPath; }
        }
    }
}

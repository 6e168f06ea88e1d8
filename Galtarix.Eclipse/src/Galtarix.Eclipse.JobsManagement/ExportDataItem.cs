namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// A batch to export, with its job's export settings.
    /// </summary>
    public class ExportDataItem
    {
        private string m_strJobName;
        private string m_strBatchName;
        private bool m_bIsBackgroundExport;

        /// <summary>
        /// The named batch of the named job.
        /// </summary>
        public ExportDataItem(string jobName, string batchName)
        {
            m_strJobName = jobName;
            m_strBatchName = batchName;
        }

        /// <summary>
        /// Name of the job.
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

        /// <summary>
        /// True when the job exports in the background, without the export window.
        /// </summary>
        public bool IsBackgroundExport
        {
            get { return m_bIsBackgroundExport; }
            set { m_bIsBackgroundExport = value; }
        }

        /// <summary>
        /// True when the item is for the named batch of the named job.
        /// </summary>
        public bool Is(string jobName, string batchName)
        {
            return string.Equals(m_strJobName, jobName, System.StringComparison.OrdinalIgnoreCase)
                && string.Equals(m_strBatchName, batchName, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}

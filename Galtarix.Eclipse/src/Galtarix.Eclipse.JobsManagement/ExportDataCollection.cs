namespace Galtarix.Eclipse.JobsManagement
{
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.EclipseStorage;

    /// <summary>
    /// The batches chosen for export or for stopping their export.
    /// </summary>
    public class ExportDataCollection : IEnumerable<ExportDataItem>
    {
        private List<ExportDataItem> m_Items = new List<ExportDataItem>();

        /// <summary>
        /// Adds a batch.
        /// </summary>
        public void AddItem(ExportDataItem item)
        {
            m_Items.Add(item);
        }

        /// <summary>
        /// Number of batches.
        /// </summary>
        public int Count
        {
            get { return m_Items.Count; }
        }

        /// <summary>
        /// True when a batch of the open job is among them.
        /// </summary>
        public bool ContainsCurrentJobBatch
        {
            get
            {
                DiskJob job = JobsManager.GetInstance().CurrentJob;
                return job != null && m_Items.Exists(item => string.Equals(item.JobName, job.Name, System.StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// True when the open batch is among them.
        /// </summary>
        public bool ContainsCurrentBatch
        {
            get
            {
                DiskBatch batch = JobsManager.GetInstance().CurrentBatch;
                return batch != null && m_Items.Exists(item => item.Is(batch.OfJob.Name, batch.Name));
            }
        }

        /// <summary>
        /// True when the job of a batch among them exports with the export window.
        /// </summary>
        public bool IsAnyJobsUsingForegroundExport
        {
            get { return m_Items.Exists(item => !IsBackgroundExport(item.JobName)); }
        }

        /// <summary>
        /// Takes each batch's export settings from its job as stored.
        /// </summary>
        public void UpdateItemsWithJobExportSettings()
        {
            foreach (ExportDataItem item in m_Items)
            {
                item.IsBackgroundExport = IsBackgroundExport(item.JobName);
            }
        }

        /// <summary>
        /// True when the named job, as stored, exports in the background.
        /// </summary>
        private static bool IsBackgroundExport(string jobName)
        {
            string jobPath = Path.Combine(Storage.StorageInfo.JobsPath, jobName);
            return File.Exists(Path.Combine(jobPath, DiskJob.c_JobFileName)) && DiskJob.Load(jobPath).Profile.IsBackgroundExport;
        }

        public IEnumerator<ExportDataItem> GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_Items.GetEnumerator();
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using Galtarix.Eclipse.Base;
    using Galtarix.Eclipse.DataContract;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Properties;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Exports batches: a queue worked off one batch at a time on a worker thread, each batch
    /// through its job's release script into the job's export folder. Afterwards a batch is
    /// exported, or deleted as its job says; on an error it is in the Error state.
    /// </summary>
    public class ReleaseManager
    {
        #region Event data

        /// <summary>
        /// Event data of a batch of the export.
        /// </summary>
        public class ReleaseEventArgs : EventArgs
        {
            private DiskBatch m_Batch;
            private DiskJob m_OfJob;

            /// <summary>
            /// Event data of the batch of the job.
            /// </summary>
            public ReleaseEventArgs(DiskBatch batch, DiskJob ofJob)
            {
                m_Batch = batch;
                m_OfJob = ofJob;
            }

            /// <summary>
            /// The batch.
            /// </summary>
            public DiskBatch Batch
            {
                get { return m_Batch; }
            }

            /// <summary>
            /// The batch's job.
            /// </summary>
            public DiskJob OfJob
            {
                get { return m_OfJob; }
            }
        }

        /// <summary>
        /// Event data of a document exported: the counts done so far and in all.
        /// </summary>
        public class ReleaseProgressEventArgs : ReleaseEventArgs
        {
            private int m_nReleasedDocumentCount;
            private int m_nTotalDocumentCount;
            private int m_nReleasedPageCount;
            private int m_nTotalPageCount;

            /// <summary>
            /// Event data of the counts of the batch's export.
            /// </summary>
            public ReleaseProgressEventArgs(DiskBatch batch, DiskJob ofJob, int releasedDocumentCount, int totalDocumentCount, int releasedPageCount, int totalPageCount)
                : base(batch, ofJob)
            {
                m_nReleasedDocumentCount = releasedDocumentCount;
                m_nTotalDocumentCount = totalDocumentCount;
                m_nReleasedPageCount = releasedPageCount;
                m_nTotalPageCount = totalPageCount;
            }

            /// <summary>
            /// Documents exported so far.
            /// </summary>
            public int ReleasedDocumentCount
            {
                get { return m_nReleasedDocumentCount; }
            }

            /// <summary>
            /// Documents of the batch.
            /// </summary>
            public int TotalDocumentCount
            {
                get { return m_nTotalDocumentCount; }
            }

            /// <summary>
            /// Pages exported so far.
            /// </summary>
            public int ReleasedPageCount
            {
                get { return m_nReleasedPageCount; }
            }

            /// <summary>
            /// Pages of the batch.
            /// </summary>
            public int TotalPageCount
            {
                get { return m_nTotalPageCount; }
            }
        }

        /// <summary>
        /// Event data of the end of a batch's export.
        /// </summary>
        public class ReleaseStopEventArgs : ReleaseEventArgs
        {
            private bool m_bBatchDeleted;
            private bool m_bCancelled;
            private Exception m_Error;
            private int m_nEmptyDocumentCount;

            /// <summary>
            /// Event data of the end of the batch's export.
            /// </summary>
            public ReleaseStopEventArgs(DiskBatch batch, DiskJob ofJob, bool batchDeleted, bool cancelled, Exception error, int emptyDocumentCount)
                : base(batch, ofJob)
            {
                m_bBatchDeleted = batchDeleted;
                m_bCancelled = cancelled;
                m_Error = error;
                m_nEmptyDocumentCount = emptyDocumentCount;
            }

            /// <summary>
            /// True when the exported batch was deleted.
            /// </summary>
            public bool BatchDeleted
            {
                get { return m_bBatchDeleted; }
            }

            /// <summary>
            /// True when the export was cancelled.
            /// </summary>
            public bool Cancelled
            {
                get { return m_bCancelled; }
            }

            /// <summary>
            /// What made the export fail; null when it did not.
            /// </summary>
            public Exception Error
            {
                get { return m_Error; }
            }

            /// <summary>
            /// Documents without pages, which were not exported.
            /// </summary>
            public int EmptyDocumentCount
            {
                get { return m_nEmptyDocumentCount; }
            }
        }

        /// <summary>
        /// Event data of a batch whose export is being cancelled.
        /// </summary>
        public class ReleaseCancellingEventArgs : EventArgs
        {
            private BatchHeader m_BatchHeader;

            /// <summary>
            /// Event data of the batch.
            /// </summary>
            public ReleaseCancellingEventArgs(BatchHeader batchHeader)
            {
                m_BatchHeader = batchHeader;
            }

            /// <summary>
            /// The batch's header.
            /// </summary>
            public BatchHeader BatchHeader
            {
                get { return m_BatchHeader; }
            }
        }

        #endregion

        #region Fields

        private static ReleaseManager m_Instance;

        private readonly object m_Lock = new object();
        private List<ExportDataItem> m_Queue = new List<ExportDataItem>();
        private ExportDataItem m_Current;
        private DiskBatch m_CurrentBatch;
        private Thread m_Worker;
        private bool m_bCancelCurrent;

        #endregion

        #region Events

        /// <summary>
        /// Raised when a batch waits for export.
        /// </summary>
        public event EventHandler<ReleaseEventArgs> BatchQueued;

        /// <summary>
        /// Raised when a batch's export starts.
        /// </summary>
        public event EventHandler<ReleaseEventArgs> ReleaseBatchStarted;

        /// <summary>
        /// Raised when a document was exported.
        /// </summary>
        public event EventHandler<ReleaseProgressEventArgs> DocumentReleased;

        /// <summary>
        /// Raised when a batch's export ended, done, cancelled or failed.
        /// </summary>
        public event EventHandler<ReleaseStopEventArgs> ReleaseBatchStopped;

        /// <summary>
        /// Raised when the export of the batch being exported is asked to stop.
        /// </summary>
        public event EventHandler<ReleaseCancellingEventArgs> ReleaseBatchCancelling;

        /// <summary>
        /// Raised as a batch's export goes on, with ReleaseManagerProgressChangedEventArgs.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        #endregion

        protected ReleaseManager()
        {
        }

        /// <summary>
        /// Returns the ReleaseManager instance.
        /// </summary>
        public static ReleaseManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new ReleaseManager();
            }
            return m_Instance;
        }

        #region Properties

        /// <summary>
        /// True while a batch is being exported.
        /// </summary>
        public bool IsRunning
        {
            get { return m_Current != null; }
        }

        #endregion

        #region Queue

        /// <summary>
        /// Queues the batches for export, leaving out those already exporting or queued, and starts
        /// the worker.
        /// </summary>
        public void Queue(ExportDataCollection data)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            foreach (ExportDataItem item in data)
            {
                if (IsExportingOrQueued(item.JobName, item.BatchName))
                {
                    continue;
                }
                DiskBatch batch = jobsManager.FindBatch(item.JobName, item.BatchName);
                if (batch == null)
                {
                    continue;
                }
                batch.Header.Status = new BatchStatus(BatchStatusCode.Queued, Resources.ReleaseManager_StatusQueued);
                lock (m_Lock)
                {
                    m_Queue.Add(item);
                }
                Raise(BatchQueued, new ReleaseEventArgs(batch, batch.OfJob));
            }
            lock (m_Lock)
            {
                if (m_Worker == null && m_Queue.Count > 0)
                {
                    m_Worker = new Thread(Run);
                    m_Worker.IsBackground = true;
                    m_Worker.Start();
                }
            }
        }

        /// <summary>
        /// Takes the batches out of the queue, and cancels the export of the one being exported.
        /// </summary>
        public void Stop(ExportDataCollection data)
        {
            foreach (ExportDataItem item in data)
            {
                bool current;
                lock (m_Lock)
                {
                    m_Queue.RemoveAll(queued => queued.Is(item.JobName, item.BatchName));
                    current = m_Current != null && m_Current.Is(item.JobName, item.BatchName);
                }
                if (current)
                {
                    CancelCurrent();
                }
                else
                {
                    DiskBatch batch = JobsManager.GetInstance().FindBatch(item.JobName, item.BatchName);
                    if (batch != null)
                    {
                        batch.Header.Status = new BatchStatus();
                        Raise(ReleaseBatchStopped, new ReleaseStopEventArgs(batch, batch.OfJob, false, true, null, 0));
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the export of the batch being exported.
        /// </summary>
        public void CancelCurrent()
        {
            DiskBatch batch = m_CurrentBatch;
            if (batch == null)
            {
                return;
            }
            m_bCancelCurrent = true;
            batch.Header.Status = new BatchStatus(BatchStatusCode.Releasing, Resources.ReleaseManager_StatusCancelling);
            Raise(ReleaseBatchCancelling, new ReleaseCancellingEventArgs(batch.Header.Clone()));
        }

        /// <summary>
        /// Empties the queue and cancels the export of the batch being exported.
        /// </summary>
        public void CancelAll()
        {
            ExportDataCollection queued = new ExportDataCollection();
            lock (m_Lock)
            {
                foreach (ExportDataItem item in m_Queue)
                {
                    queued.AddItem(item);
                }
            }
            Stop(queued);
            CancelCurrent();
        }

        /// <summary>
        /// True when the batch is being exported.
        /// </summary>
        public bool IsExporting(string jobName, string batchName)
        {
            ExportDataItem current = m_Current;
            return current != null && current.Is(jobName, batchName);
        }

        /// <summary>
        /// Queues for export every batch of every job that is ready for export and neither
        /// exporting nor waiting.
        /// </summary>
        public void StartAutoExport()
        {
            ExportDataCollection data = new ExportDataCollection();
            foreach (DiskJob job in JobsManager.GetInstance().JobsList)
            {
                foreach (DiskBatch batch in job.Batches)
                {
                    if (batch.State == BatchState.Releasable && !IsExportingOrQueued(job.Name, batch.Name))
                    {
                        data.AddItem(new ExportDataItem(job.Name, batch.Name));
                    }
                }
            }
            if (data.Count > 0)
            {
                JobsManager.GetInstance().BeginExport(data);
            }
        }

        /// <summary>
        /// True when a batch is being exported or waits for export.
        /// </summary>
        public bool IsExportingOrQueued()
        {
            lock (m_Lock)
            {
                return m_Current != null || m_Queue.Count > 0;
            }
        }

        /// <summary>
        /// True when the batch is being exported or waits for export.
        /// </summary>
        public bool IsExportingOrQueued(string jobName, string batchName)
        {
            lock (m_Lock)
            {
                return IsExporting(jobName, batchName) || m_Queue.Exists(item => item.Is(jobName, batchName));
            }
        }

        /// <summary>
        /// True when a batch of the job is being exported or waits for export.
        /// </summary>
        public bool IsJobExportingOrQueued(string jobName)
        {
            lock (m_Lock)
            {
                return (m_Current != null && string.Equals(m_Current.JobName, jobName, StringComparison.OrdinalIgnoreCase))
                    || m_Queue.Exists(item => string.Equals(item.JobName, jobName, StringComparison.OrdinalIgnoreCase));
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// Exports the queued batches one after the other until the queue is empty.
        /// </summary>
        private void Run()
        {
            while (true)
            {
                ExportDataItem item;
                lock (m_Lock)
                {
                    if (m_Queue.Count == 0)
                    {
                        m_Worker = null;
                        return;
                    }
                    item = m_Queue[0];
                    m_Queue.RemoveAt(0);
                    m_bCancelCurrent = false;
                    m_Current = item;
                }
                ReleaseStopEventArgs stop = null;
                try
                {
                    stop = ReleaseBatch(item);
                }
                catch (Exception exception)
                {
                    LogManager.GetInstance().Log(this, exception, LogLevel2.Error);
                }
                finally
                {
                    lock (m_Lock)
                    {
                        m_Current = null;
                        m_CurrentBatch = null;
                    }
                }
                if (stop != null)
                {
                    Raise(ReleaseBatchStopped, stop);
                }
            }
        }

        /// <summary>
        /// Exports one batch through its job's release script.
        /// </summary>
        /// <returns>The data of the end of the export; null when the batch is gone</returns>
        private ReleaseStopEventArgs ReleaseBatch(ExportDataItem item)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            DiskBatch batch = jobsManager.FindBatch(item.JobName, item.BatchName);
            if (batch == null)
            {
                return null;
            }
            DiskJob job = batch.OfJob;
            m_CurrentBatch = batch;
            BatchHeader header = batch.Header;
            header.Status = new BatchStatus(BatchStatusCode.Releasing, string.Format(Resources.ReleaseManager_StatusReleasing, 0));
            header.Locked = true;
            header.Owner = Utilities.GetFullUserName();
            header.Workstation = Utilities.GetStationID();
            batch.SaveHeader();
            Raise(ReleaseBatchStarted, new ReleaseEventArgs(batch, job));

            bool cancelled = false;
            bool deleted = false;
            Exception error = null;
            int emptyDocuments = 0;
            try
            {
                string exportFolder = Path.Combine(string.IsNullOrEmpty(job.Profile.ExportPath) ? Storage.StorageInfo.ExportPath : job.Profile.ExportPath, job.Name, batch.Name);
                Directory.CreateDirectory(exportFolder);
                IReleaseScript script = jobsManager.GetReleaseScript(job.Profile.CurrentReleaseScriptId);
                int totalPages = batch.PageCount;
                int releasedDocuments = 0;
                int releasedPages = 0;
                foreach (DiskDocument document in batch.Documents)
                {
                    if (m_bCancelCurrent)
                    {
                        cancelled = true;
                        break;
                    }
                    if (document.PageCount == 0)
                    {
                        emptyDocuments++;
                        continue;
                    }
                    script.ReleaseDocument(document, exportFolder);
                    releasedDocuments++;
                    releasedPages += document.PageCount;
                    double percent = totalPages == 0 ? 100 : 100.0 * releasedPages / totalPages;
                    header.Status = new BatchStatus(BatchStatusCode.Releasing, string.Format(Resources.ReleaseManager_StatusReleasing, (int)percent));
                    Raise(DocumentReleased, new ReleaseProgressEventArgs(batch, job, releasedDocuments, batch.DocumentCount, releasedPages, totalPages));
                    Raise(ProgressChanged, new ReleaseManagerProgressChangedEventArgs(job.Name, batch.Name, percent));
                }

                if (cancelled)
                {
                    header.Status = new BatchStatus(BatchStatusCode.Cancelled, Resources.ReleaseManager_StatusCancelled);
                }
                else if (job.Profile.IsDeleteBatchAfterExport)
                {
                    jobsManager.RemoveExportedBatch(batch);
                    deleted = true;
                }
                else
                {
                    header.State = BatchState.Released;
                    header.Status = new BatchStatus(BatchStatusCode.Released, Resources.ReleaseManager_StatusReleased);
                }
            }
            catch (Exception exception)
            {
                error = exception;
                LogManager.GetInstance().Log(this, exception, LogLevel2.Error);
                header.State = BatchState.Error;
                header.Status = new BatchStatus(BatchStatusCode.Error, exception.Message);
            }
            if (!deleted)
            {
                header.Locked = false;
                batch.SaveHeader();
            }
            return new ReleaseStopEventArgs(batch, job, deleted, cancelled, error, emptyDocuments);
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}

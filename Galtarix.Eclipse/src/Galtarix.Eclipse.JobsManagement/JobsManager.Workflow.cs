namespace Galtarix.Eclipse.JobsManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.DataContract;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The batches' work flow: a batch is closed processed, on to its next state (scanning,
    /// indexing, ready for export), or suspended in its state, and the next batch to work on.
    /// </summary>
    public partial class JobsManager
    {
        /// <summary>
        /// Opens the job, closing the open one, and then its named batch.
        /// </summary>
        /// <param name="jobName">Name of the job</param>
        /// <param name="batchName">Name of the batch</param>
        /// <param name="ignoreLock">True to open the batch even when another user or workstation
        /// holds it</param>
        public void OpenJob(string jobName, string batchName, bool ignoreLock)
        {
            OpenJob(jobName);
            OpenBatch(batchName, ignoreLock);
        }

        /// <summary>
        /// Closes the open batch, processed on to its next state.
        /// </summary>
        public void ProcessBatchWorkflow()
        {
            if (CurrentBatch != null)
            {
                MoveToNextState(CurrentBatch.Header);
                CloseBatch(true, true, true, false);
            }
        }

        /// <summary>
        /// Closes the open batch in its state, to go on with it later.
        /// </summary>
        public void SuspendBatchWorkflow()
        {
            CloseBatch(true, true, true, false);
        }

        /// <summary>
        /// Processes a batch of a job on to its next state: the open batch is closed, another one
        /// keeps its documents as they are.
        /// </summary>
        public void ProcessBatch(string jobName, string batchName)
        {
            DiskBatch batch = FindBatch(jobName, batchName);
            if (batch == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_NOT_FOUND, jobName, batchName);
            }
            if (batch == CurrentBatch)
            {
                ProcessBatchWorkflow();
                return;
            }
            MoveToNextState(batch.Header);
            batch.SaveHeader();
            Raise(BatchStatusChanged, new BatchStatusChangedEventArgs(batch));
        }

        /// <summary>
        /// The batch to work on after the open one: the first after it, in the order of the jobs'
        /// names and their batches' names, that the options take, that no other user holds and
        /// that is not being exported; null when there is none.
        /// </summary>
        public BatchHeader NextBatchWorkflow(FindNextBatchOptions options)
        {
            string userName = Utilities.GetFullUserName();
            List<BatchHeader> batches = new List<BatchHeader>();
            int next = 0;
            foreach (DiskJob job in JobsList.OrderBy(item => new IncrementalName(item.Name)))
            {
                foreach (DiskBatch batch in job.Batches.OrderBy(item => new IncrementalName(item.Name)))
                {
                    BatchHeader header = batch.Header;
                    if (batch == CurrentBatch)
                    {
                        next = batches.Count;
                    }
                    else if ((string.IsNullOrEmpty(options.JobName) || job.Name == options.JobName)
                        && options.States.Contains(header.State)
                        && (options.AllUsers || string.IsNullOrEmpty(header.Owner) || header.Owner == userName)
                        && header.IsAccessible(options.LicenseLevel, userName)
                        && !IsExportingOrQueued(job.Name, batch.Name))
                    {
                        batches.Add(header);
                    }
                }
            }
            return batches.Count == 0 ? null : batches[next % batches.Count];
        }

        /// <summary>
        /// True when a batch of the names, by job, is being exported or waits for export.
        /// </summary>
        public bool IsExportingOrQueued(Dictionary<string, List<string>> batchNames)
        {
            return batchNames.Any(job => job.Value.Any(batchName => IsExportingOrQueued(job.Key, batchName)));
        }

        private static void MoveToNextState(BatchHeader header)
        {
            if (header.State == EclipseTools.BatchState.Scanning)
            {
                header.State = EclipseTools.BatchState.Indexing;
            }
            else if (header.State == EclipseTools.BatchState.Indexing)
            {
                header.State = EclipseTools.BatchState.Releasable;
            }
            header.Status = new BatchStatus(BatchStatusCode.Processed, string.Empty);
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of a batch created.
    /// </summary>
    public class BatchCreatedEventArgs : EventArgs
    {
        private DiskBatch m_Batch;

        /// <summary>
        /// Event data of a batch created.
        /// </summary>
        public BatchCreatedEventArgs(DiskBatch batch)
        {
            m_Batch = batch;
        }

        /// <summary>
        /// The new batch.
        /// </summary>
        public DiskBatch Batch
        {
            get { return m_Batch; }
        }
    }
}

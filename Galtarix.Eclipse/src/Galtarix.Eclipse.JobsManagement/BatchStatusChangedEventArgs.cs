namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of a batch's state or status changed.
    /// </summary>
    public class BatchStatusChangedEventArgs : EventArgs
    {
        private DiskBatch m_Batch;

        /// <summary>
        /// Event data of a batch's state or status changed.
        /// </summary>
        public BatchStatusChangedEventArgs(DiskBatch batch)
        {
            m_Batch = batch;
        }

        /// <summary>
        /// The batch.
        /// </summary>
        public DiskBatch Batch
        {
            get { return m_Batch; }
        }
    }
}

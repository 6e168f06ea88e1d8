namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using Galtarix.Eclipse.DataContract;

    /// <summary>
    /// Event data of a batch closed.
    /// </summary>
    public class BatchClosedEventArgs : EventArgs
    {
        private BatchHeader m_Batch;

        /// <summary>
        /// Event data of a batch closed.
        /// </summary>
        public BatchClosedEventArgs(BatchHeader batch)
        {
            m_Batch = batch;
        }

        /// <summary>
        /// The header of the closed batch.
        /// </summary>
        public BatchHeader Batch
        {
            get { return m_Batch; }
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using Galtarix.Eclipse.DataContract;

    /// <summary>
    /// Event data of a batch renamed.
    /// </summary>
    public class BatchRenamedEventArgs : EventArgs
    {
        private BatchHeader m_OldBatch;
        private BatchHeader m_NewBatch;

        /// <summary>
        /// Event data of a batch renamed.
        /// </summary>
        public BatchRenamedEventArgs(BatchHeader oldBatch, BatchHeader newBatch)
        {
            m_OldBatch = oldBatch;
            m_NewBatch = newBatch;
        }

        /// <summary>
        /// The batch's header before.
        /// </summary>
        public BatchHeader OldBatch
        {
            get { return m_OldBatch; }
        }

        /// <summary>
        /// The batch's header now.
        /// </summary>
        public BatchHeader NewBatch
        {
            get { return m_NewBatch; }
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Event data of the batches found gone or new when the jobs were read again.
    /// </summary>
    public class BatchesRefreshedEventArgs : EventArgs
    {
        private Dictionary<string, List<string>> m_DeletedBatches;
        private List<DiskBatch> m_NewBatches;

        /// <summary>
        /// Event data of the batches found gone or new when the jobs were read again.
        /// </summary>
        public BatchesRefreshedEventArgs(Dictionary<string, List<string>> deletedBatches, List<DiskBatch> newBatches)
        {
            m_DeletedBatches = deletedBatches;
            m_NewBatches = newBatches;
        }

        /// <summary>
        /// The names of the batches gone, by job name.
        /// </summary>
        public Dictionary<string, List<string>> DeletedBatches
        {
            get { return m_DeletedBatches; }
        }

        /// <summary>
        /// The batches found new or changed.
        /// </summary>
        public List<DiskBatch> NewBatches
        {
            get { return m_NewBatches; }
        }
    }
}

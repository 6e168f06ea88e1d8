namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using Galtarix.Eclipse.DataContract;

    /// <summary>
    /// Event data of the batches of some jobs read again.
    /// </summary>
    public class BatchesListChangedEventArgs : EventArgs
    {
        private Dictionary<string, List<BatchHeader>> m_Batches;

        /// <summary>
        /// Event data of the batches of some jobs read again.
        /// </summary>
        public BatchesListChangedEventArgs(Dictionary<string, List<BatchHeader>> batches)
        {
            m_Batches = batches;
        }

        /// <summary>
        /// The headers of the batches by job name.
        /// </summary>
        public Dictionary<string, List<BatchHeader>> Batches
        {
            get { return m_Batches; }
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of the current batch's document count changed.
    /// </summary>
    public class BatchDocumentCountChangedEventArgs : EventArgs
    {
        private int m_DocumentCount;

        /// <summary>
        /// Event data of the current batch's document count changed.
        /// </summary>
        public BatchDocumentCountChangedEventArgs(int documentCount)
        {
            m_DocumentCount = documentCount;
        }

        /// <summary>
        /// The new number of documents.
        /// </summary>
        public int DocumentCount
        {
            get { return m_DocumentCount; }
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of the current batch's page count changed.
    /// </summary>
    public class BatchPageCountChangedEventArgs : EventArgs
    {
        private int m_PageCount;

        /// <summary>
        /// Event data of the current batch's page count changed.
        /// </summary>
        public BatchPageCountChangedEventArgs(int pageCount)
        {
            m_PageCount = pageCount;
        }

        /// <summary>
        /// The new number of pages.
        /// </summary>
        public int PageCount
        {
            get { return m_PageCount; }
        }
    }
}

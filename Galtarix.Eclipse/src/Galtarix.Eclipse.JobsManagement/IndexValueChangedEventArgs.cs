namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of an index value of the current document changed.
    /// </summary>
    public class IndexValueChangedEventArgs : EventArgs
    {
        private Guid m_IndexFieldID;

        /// <summary>
        /// Event data of an index value of the current document changed.
        /// </summary>
        public IndexValueChangedEventArgs(Guid indexFieldID)
        {
            m_IndexFieldID = indexFieldID;
        }

        /// <summary>
        /// The index field whose value changed.
        /// </summary>
        public Guid IndexFieldID
        {
            get { return m_IndexFieldID; }
        }
    }
}

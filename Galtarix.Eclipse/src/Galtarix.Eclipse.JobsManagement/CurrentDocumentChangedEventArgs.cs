namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of another document made current.
    /// </summary>
    public class CurrentDocumentChangedEventArgs : EventArgs
    {
        private DiskDocument m_PreviousDocument;
        private DiskDocument m_CurrentDocument;

        /// <summary>
        /// Event data of another document made current.
        /// </summary>
        public CurrentDocumentChangedEventArgs(DiskDocument previousDocument, DiskDocument currentDocument)
        {
            m_PreviousDocument = previousDocument;
            m_CurrentDocument = currentDocument;
        }

        /// <summary>
        /// The document current before; null for none.
        /// </summary>
        public DiskDocument PreviousDocument
        {
            get { return m_PreviousDocument; }
        }

        /// <summary>
        /// The document current now; null for none.
        /// </summary>
        public DiskDocument CurrentDocument
        {
            get { return m_CurrentDocument; }
        }
    }
}

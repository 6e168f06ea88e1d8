namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// A page of the current batch by its document number and its page number in that document,
    /// both counting from 1.
    /// </summary>
    public class PageID
    {
        private int m_nDocumentNumber;
        private int m_nPageNumber;

        /// <summary>
        /// The given page of the given document.
        /// </summary>
        public PageID(int documentNumber, int pageNumber)
        {
            m_nDocumentNumber = documentNumber;
            m_nPageNumber = pageNumber;
        }

        /// <summary>
        /// The document number.
        /// </summary>
        public int DocumentNumber
        {
            get { return m_nDocumentNumber; }
        }

        /// <summary>
        /// The page number in the document.
        /// </summary>
        public int PageNumber
        {
            get { return m_nPageNumber; }
        }
    }
}

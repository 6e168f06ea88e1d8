namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// Arguments of EclipseImageViewersManager.PageDblClickEvent: the page that was double-clicked.
    /// </summary>
    public class PageDblClickEventArgs : EventArgs
    {
        /// <summary>
        /// Number of the page's document, counting from 1.
        /// </summary>
        public readonly int m_nDocumentNumber;

        /// <summary>
        /// Number of the page in its document, counting from 1.
        /// </summary>
        public readonly int m_nPageNumber;

        /// <summary>
        /// Arguments for the page of the given document and number.
        /// </summary>
        public PageDblClickEventArgs(int nDocumentNumber, int nPageNumber)
        {
            m_nDocumentNumber = nDocumentNumber;
            m_nPageNumber = nPageNumber;
        }
    }
}

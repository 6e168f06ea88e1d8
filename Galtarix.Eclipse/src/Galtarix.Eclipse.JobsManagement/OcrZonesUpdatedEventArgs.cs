namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of the zones of the current document changed.
    /// </summary>
    public class OcrZonesUpdatedEventArgs : EventArgs
    {
        private int m_nOnPage;

        /// <summary>
        /// Event data of the zones of a page changed; page 0 for every page.
        /// </summary>
        public OcrZonesUpdatedEventArgs(int onPage)
        {
            m_nOnPage = onPage;
        }

        /// <summary>
        /// The page whose zones changed; 0 for every page.
        /// </summary>
        public int OnPage
        {
            get { return m_nOnPage; }
        }
    }
}

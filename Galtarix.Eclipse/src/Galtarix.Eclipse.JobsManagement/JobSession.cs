namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// What a job's work keeps while the program runs and no batch is open.
    /// </summary>
    public class JobSession
    {
        private string m_strScanningDocument = string.Empty;

        /// <summary>
        /// The number of the document scanned pages go into; empty for a new document.
        /// </summary>
        public string ScanningDocument
        {
            get { return m_strScanningDocument; }
            set { m_strScanningDocument = value ?? string.Empty; }
        }
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A scanner that can be selected: its name and what it is.
    /// </summary>
    public class ScannerInfo
    {
        private readonly string m_strScannerName;
        private readonly string m_strDescription;

        /// <summary>
        /// A scanner of the given name and description.
        /// </summary>
        public ScannerInfo(string scannerName, string description)
        {
            m_strScannerName = scannerName;
            m_strDescription = description ?? string.Empty;
        }

        /// <summary>
        /// The scanner's name.
        /// </summary>
        public string ScannerName
        {
            get { return m_strScannerName; }
        }

        /// <summary>
        /// What the scanner is.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
        }

        /// <summary>
        /// The name and description, as the scanner list's tooltip shows them.
        /// </summary>
        public override string ToString()
        {
            return m_strDescription.Length == 0 ? m_strScannerName : m_strScannerName + " - " + m_strDescription;
        }
    }
}

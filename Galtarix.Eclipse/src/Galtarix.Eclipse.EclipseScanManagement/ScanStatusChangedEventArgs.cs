namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;

    /// <summary>
    /// Event data of ScanStatusChanged: the step reached, the scanner and a message.
    /// </summary>
    public class ScanStatusChangedEventArgs : EventArgs
    {
        private readonly EclipseScanStatus m_Mode;
        private readonly string m_strScannerName;
        private readonly string m_strMessage;

        /// <summary>
        /// Event data of the given step, scanner and message.
        /// </summary>
        public ScanStatusChangedEventArgs(EclipseScanStatus mode, string scannerName, string message)
        {
            m_Mode = mode;
            m_strScannerName = scannerName ?? string.Empty;
            m_strMessage = message ?? string.Empty;
        }

        /// <summary>
        /// The step reached.
        /// </summary>
        public EclipseScanStatus Mode
        {
            get { return m_Mode; }
        }

        /// <summary>
        /// The scanner the step is about.
        /// </summary>
        public string ScannerName
        {
            get { return m_strScannerName; }
        }

        /// <summary>
        /// Why a step failed; empty otherwise.
        /// </summary>
        public string Message
        {
            get { return m_strMessage; }
        }
    }
}

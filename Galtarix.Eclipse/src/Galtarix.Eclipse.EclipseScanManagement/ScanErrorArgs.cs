namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;

    /// <summary>
    /// Event data of ScanError: the scanner's error code and message.
    /// </summary>
    public class ScanErrorArgs : EventArgs
    {
        /// <summary>
        /// The error code of a folder scan that found no more files.
        /// </summary>
        public const int KerrNoMoreFiles = -37;

        /// <summary>
        /// The error code of a scan stopped by the user.
        /// </summary>
        public const int KerrUserCanceled = -312;

        /// <summary>
        /// The error code of any other failure of the scanner.
        /// </summary>
        public const int KerrScannerFailure = -1;

        private readonly int m_nKerrCode;
        private readonly string m_strMessage;

        /// <summary>
        /// Event data of the given code and message.
        /// </summary>
        public ScanErrorArgs(int kerrCode, string message)
        {
            m_nKerrCode = kerrCode;
            m_strMessage = message ?? string.Empty;
        }

        /// <summary>
        /// The scanner's error code.
        /// </summary>
        public int KerrCode
        {
            get { return m_nKerrCode; }
        }

        /// <summary>
        /// The error message.
        /// </summary>
        public string Message
        {
            get { return m_strMessage; }
        }
    }
}

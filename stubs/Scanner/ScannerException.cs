// Stand-in for the scanner driver: the error it reports.
namespace Scanner
{
    using System;

    /// <summary>
    /// An error of the scanner or its driver.
    /// </summary>
    public class ScannerException : Exception
    {
        /// <summary>
        /// An error with the given message.
        /// </summary>
        public ScannerException(string message) : base(message)
        {
        }
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The licence server's answer to an activation, deactivation or registration request.
    /// </summary>
    public class LicenseServerReply
    {
        private LicenseServerResult m_Result;
        private string m_strMessage;

        /// <summary>
        /// Creates the answer.
        /// </summary>
        /// <param name="result">How the server answered.</param>
        /// <param name="message">The text to show the user.</param>
        public LicenseServerReply(LicenseServerResult result, string message)
        {
            m_Result = result;
            m_strMessage = message;
        }

        /// <summary>
        /// How the server answered.
        /// </summary>
        public LicenseServerResult Result
        {
            get { return m_Result; }
        }

        /// <summary>
        /// The server's reason for refusing, or, with no connection, the address that did not answer.
        /// </summary>
        public string Message
        {
            get { return m_strMessage; }
        }
    }
}

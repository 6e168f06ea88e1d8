namespace Galtarix.Eclipse.CommonException
{
    using System;

    /// <summary>
    /// An exception carrying the error code of one of the program's error enums; callers test
    /// ErrorCode and read further details from Data.
    /// </summary>
    [Serializable]
    public class EclipseCommonException : EclipseException
    {
        private int m_nErrorCode;

        /// <summary>
        /// Exception with the given error code and message.
        /// </summary>
        public EclipseCommonException(int errorCode, string message) : base(message)
        {
            m_nErrorCode = errorCode;
        }

        /// <summary>
        /// Exception with the given error code, message and the exception that caused it.
        /// </summary>
        public EclipseCommonException(int errorCode, string message, Exception innerException) : base(message, innerException)
        {
            m_nErrorCode = errorCode;
        }

        /// <summary>
        /// The error code: the value of the error enum member the exception was created from.
        /// </summary>
        public int ErrorCode
        {
            get { return m_nErrorCode; }
        }
    }
}

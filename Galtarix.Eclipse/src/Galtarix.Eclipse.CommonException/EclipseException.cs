namespace Galtarix.Eclipse.CommonException
{
    using System;

    /// <summary>
    /// Base of the program's own exceptions.
    /// </summary>
    [Serializable]
    public class EclipseException : Exception
    {
        /// <summary>
        /// Exception with the given message.
        /// </summary>
        public EclipseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Exception with the given message and the exception that caused it.
        /// </summary>
        public EclipseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace Galtarix.Eclipse.CommonException
{
    using System;

    /// <summary>
    /// A task cannot start while another one still runs.
    /// </summary>
    [Serializable]
    public class PendingActionException : EclipseException
    {
        /// <summary>
        /// Exception with the given message.
        /// </summary>
        public PendingActionException(string message) : base(message)
        {
        }
    }
}

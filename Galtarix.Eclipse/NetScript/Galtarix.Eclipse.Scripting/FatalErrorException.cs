namespace Galtarix.Eclipse.Scripting
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown by a validation script to stop indexing: the panel closes and the script is not run again until the next batch.
    /// </summary>
    [Serializable]
    public class FatalErrorException : Exception
    {
        /// <summary>
        /// The exception, telling why.
        /// </summary>
        public FatalErrorException(string message)
            : base(message)
        {
        }

        protected FatalErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

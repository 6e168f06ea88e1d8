namespace Galtarix.Eclipse.Scripting
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown by a validation script to refuse the document: its values go back to what they were and indexing goes on with the next document.
    /// </summary>
    [Serializable]
    public class RejectAndSkipDocumentException : Exception
    {
        /// <summary>
        /// The exception, telling why.
        /// </summary>
        public RejectAndSkipDocumentException(string message)
            : base(message)
        {
        }

        protected RejectAndSkipDocumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

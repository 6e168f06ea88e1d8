namespace Galtarix.Eclipse.CommonException
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The validation script has no method for the event raised; the event is passed over.
    /// </summary>
    [Serializable]
    public class MissingValidationScriptMethodException : Exception
    {
        /// <summary>
        /// The script has no method of the given name.
        /// </summary>
        public MissingValidationScriptMethodException(string methodName)
            : base(string.Format("The validation script has no method {0}.", methodName))
        {
        }

        protected MissingValidationScriptMethodException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

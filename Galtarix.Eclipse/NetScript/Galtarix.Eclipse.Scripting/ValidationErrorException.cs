namespace Galtarix.Eclipse.Scripting
{
    using System;
    using System.Runtime.Serialization;
    using Galtarix.EclipseModule;

    /// <summary>
    /// Thrown by a validation script to refuse a value: the message tells why, the active field is
    /// the field to correct (null for the current one).
    /// </summary>
    [Serializable]
    public class ValidationErrorException : Exception
    {
        private readonly IndexField m_ActiveField;

        /// <summary>
        /// Refuses the current field's value.
        /// </summary>
        public ValidationErrorException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Refuses the value of the given field.
        /// </summary>
        public ValidationErrorException(string message, IndexField activeField)
            : base(message)
        {
            m_ActiveField = activeField;
        }

        protected ValidationErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_ActiveField = (IndexField)info.GetValue("ActiveField", typeof(IndexField));
        }

        /// <summary>
        /// The field to correct; null for the current one.
        /// </summary>
        public IndexField ActiveField
        {
            get { return m_ActiveField; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ActiveField", m_ActiveField, typeof(IndexField));
        }
    }
}

namespace Galtarix.EclipseModule
{
    using System;

    /// <summary>
    /// An index field as a validation script sees it: its name and the value the document holds
    /// for it.
    /// </summary>
    [Serializable]
    public class IndexField
    {
        private string m_strName;
        private string m_strValue;

        /// <summary>
        /// A field without name or value.
        /// </summary>
        public IndexField()
        {
        }

        /// <summary>
        /// The field of the given name holding the given value.
        /// </summary>
        public IndexField(string name, string value)
        {
            m_strName = name;
            m_strValue = value;
        }

        /// <summary>
        /// The field's name (its label).
        /// </summary>
        public virtual string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// The field's value.
        /// </summary>
        public virtual string Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }
    }
}

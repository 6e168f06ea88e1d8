namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// A value offered for an index field, which the user may take or key another.
    /// </summary>
    public class SuggestedValue
    {
        private readonly string m_strValue;

        /// <summary>
        /// The given value offered.
        /// </summary>
        public SuggestedValue(string value)
        {
            m_strValue = value;
        }

        /// <summary>
        /// The value offered.
        /// </summary>
        public string Value
        {
            get { return m_strValue; }
        }
    }
}

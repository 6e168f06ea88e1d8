namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// An entry of a ribbon combo box: a setting's value shown by its text.
    /// </summary>
    public class ComboBoxItem
    {
        private readonly object m_value;
        private readonly string m_strDisplayText;

        /// <summary>
        /// Entry of a value and its text.
        /// </summary>
        public ComboBoxItem(object value, string strDisplayText)
        {
            m_value = value;
            m_strDisplayText = strDisplayText;
        }

        /// <summary>
        /// The setting's value.
        /// </summary>
        public object Value
        {
            get { return m_value; }
        }

        /// <summary>
        /// The text the combo box shows.
        /// </summary>
        public string DisplayText
        {
            get { return m_strDisplayText; }
        }

        /// <summary>
        /// The text the combo box shows.
        /// </summary>
        public override string ToString()
        {
            return m_strDisplayText;
        }
    }
}

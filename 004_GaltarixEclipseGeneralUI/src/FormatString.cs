namespace Galtarix.Eclipse.GeneralUI
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// A piece of an index field's format: '#' a digit, '@' a letter, '*' any character, a date or
    /// time in braces, anything else itself.
    /// </summary>
    public class FormatString
    {
        private readonly string m_strDescription;
        private readonly string m_strSample;

        /// <summary>
        /// The menu entry that empties the format.
        /// </summary>
        public static readonly FormatString Clear = new FormatString("Clear", "{CLEAR}");

        /// <summary>
        /// Piece of a description and the text it adds to the format.
        /// </summary>
        public FormatString(string strDescription, string strSample)
        {
            m_strDescription = strDescription;
            m_strSample = strSample;
        }

        /// <summary>
        /// The menu's text.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
        }

        /// <summary>
        /// The text added to the format.
        /// </summary>
        public string Sample
        {
            get { return m_strSample; }
        }

        /// <summary>
        /// Whether a format's braces each hold a known date or time.
        /// </summary>
        public static bool IsValid(string strFormat)
        {
            foreach (Match piece in Regex.Matches(strFormat ?? string.Empty, @"\{[^{}]*\}|[{}]"))
            {
                if (!FormatLanguagesManager.IsDateOrTime(piece.Value))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

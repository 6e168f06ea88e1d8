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

        /// <summary>
        /// Whether a value keeps a format: an empty format takes any value.
        /// </summary>
        public static bool IsMatch(string strFormat, string strValue)
        {
            return string.IsNullOrEmpty(strFormat) || Regex.IsMatch(strValue ?? string.Empty, "^" + Pieces(strFormat, true) + "$");
        }

        /// <summary>
        /// The number of characters of a value that keeps a format; 0 for an empty format.
        /// </summary>
        public static int GetLength(string strFormat)
        {
            return Pieces(strFormat, false).Length;
        }

        /// <summary>
        /// The format as a pattern of a regular expression (bPattern), else as a sample of its
        /// length: a date or time in braces stands for its digits, its separators and AM or PM.
        /// </summary>
        private static string Pieces(string strFormat, bool bPattern)
        {
            return Regex.Replace(strFormat ?? string.Empty, @"\{[^{}]*\}|.", piece =>
            {
                string strPiece = piece.Value == "{DATE}" ? "{MM/DD/YYYY}" : piece.Value == "{JDATE}" ? "{YYJJJ}" : piece.Value == "{TIME}" ? "{HH:mm:ss}" : piece.Value;
                if (strPiece.Length == 1)
                {
                    return !bPattern ? "#" : strPiece == "#" ? @"\d" : strPiece == "@" ? @"\p{L}" : strPiece == "*" ? "." : Regex.Escape(strPiece);
                }
                return Regex.Replace(strPiece.Substring(1, strPiece.Length - 2), "tt|[YMDJHhms]|.", part =>
                    !bPattern ? new string('#', part.Length) : part.Value == "tt" ? "[AP]M" : part.Value.Length == 1 && "YMDJHhms".Contains(part.Value) ? @"\d" : Regex.Escape(part.Value));
            }, RegexOptions.Singleline);
        }
    }
}

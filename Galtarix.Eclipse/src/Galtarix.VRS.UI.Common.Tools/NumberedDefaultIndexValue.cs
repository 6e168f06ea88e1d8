namespace Galtarix.VRS.UI.Common.Tools
{
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Default values standing for one of several numbered values, e.g. the barcodes read on a
    /// document.
    /// </summary>
    public class NumberedDefaultIndexValue
    {
        private readonly string m_strName;
        private readonly string m_strDescriptionFormat;

        /// <summary>
        /// Values named as given; the description holds {0} for the number.
        /// </summary>
        public NumberedDefaultIndexValue(string strName, string strDescriptionFormat)
        {
            m_strName = strName;
            m_strDescriptionFormat = strDescriptionFormat;
        }

        /// <summary>
        /// The tag of the value of the given number, e.g. "{Barcode2}".
        /// </summary>
        public string TagOf(int number)
        {
            return "{" + m_strName + number.ToString(CultureInfo.InvariantCulture) + "}";
        }

        /// <summary>
        /// What the tag of the given number stands for, as menus show it.
        /// </summary>
        public string DescriptionOf(int number)
        {
            return string.Format(CultureInfo.CurrentCulture, m_strDescriptionFormat, number);
        }

        /// <summary>
        /// True when the text is the tag of one of the values.
        /// </summary>
        public bool IsTag(string tag)
        {
            return Regex.IsMatch(tag, "^\\{" + m_strName + "\\d+\\}$");
        }
    }
}

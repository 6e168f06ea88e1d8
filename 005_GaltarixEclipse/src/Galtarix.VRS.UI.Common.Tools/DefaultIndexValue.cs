namespace Galtarix.VRS.UI.Common.Tools
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The default values of a job's index fields: what the tags of a default value stand for, and
    /// how a choice is written in a choice list.
    /// </summary>
    public class DefaultIndexValue
    {
        private static readonly Regex sm_OdbcTag = new Regex(@"\{ODBC:([^}]*)\}");
        private readonly OdbcDefaultIndexValue m_Odbc = new OdbcDefaultIndexValue();

        /// <summary>
        /// The tags standing for the columns of a looked-up row.
        /// </summary>
        public OdbcDefaultIndexValue Odbc
        {
            get { return m_Odbc; }
        }

        /// <summary>
        /// Splits a choice "value;description" at its first ';' after the start; a choice without
        /// it is all value.
        /// </summary>
        public void ExtractChoiceListValue(string availableValue, out string value, out string description)
        {
            value = availableValue;
            description = string.Empty;
            int index = availableValue.IndexOf(';');
            if (index > 0)
            {
                value = availableValue.Substring(0, index);
                description = availableValue.Substring(index + 1);
            }
        }

        /// <summary>
        /// True when the default value holds a tag standing for a column of a looked-up row.
        /// </summary>
        public bool HasOdbcTag(string defaultValue)
        {
            return !string.IsNullOrEmpty(defaultValue) && sm_OdbcTag.IsMatch(defaultValue);
        }

        /// <summary>
        /// The default value with each column tag replaced by that column's value in the row; a
        /// column the row lacks gives nothing.
        /// </summary>
        public string GetValue(string defaultValue, IDictionary<string, string> odbcValues)
        {
            return sm_OdbcTag.Replace(defaultValue ?? string.Empty, match =>
            {
                string value;
                return (odbcValues != null && odbcValues.TryGetValue(match.Groups[1].Value, out value)) ? value : string.Empty;
            });
        }
    }
}

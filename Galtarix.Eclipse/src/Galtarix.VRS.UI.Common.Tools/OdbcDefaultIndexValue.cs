namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// The default values standing for the columns of a row looked up in a database.
    /// </summary>
    public class OdbcDefaultIndexValue
    {
        /// <summary>
        /// The tag of the given column, e.g. "{ODBC:city}".
        /// </summary>
        public string TagOf(string fieldName)
        {
            return "{ODBC:" + fieldName + "}";
        }

        /// <summary>
        /// What the tag of the given column stands for, as menus show it: the column's name.
        /// </summary>
        public string DescriptionOf(string fieldName)
        {
            return fieldName;
        }
    }
}

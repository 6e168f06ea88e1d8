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
    }
}

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Common.Exceptions
{
    using System;

    /// <summary>
    /// No ODBC data source has the name asked for.
    /// </summary>
    [Serializable]
    public class DsnNotFoundException : Exception
    {
        /// <summary>
        /// No data source of the given name.
        /// </summary>
        public DsnNotFoundException(string dsnName)
            : base(string.Format("The ODBC data source \"{0}\" does not exist.", dsnName))
        {
        }
    }
}

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    /// <summary>
    /// Where a data source reads its tables from.
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// A database reached through an ODBC data source name.
        /// </summary>
        Database,
        Odbc = Database,
    }
}

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc
{
    /// <summary>
    /// The kind of database an ODBC data source name reaches, read from its driver.
    /// </summary>
    public enum DsnDriverType
    {
        /// <summary>
        /// Any database but Microsoft Access.
        /// </summary>
        Other,

        /// <summary>
        /// A Microsoft Access database, which may need a workgroup file.
        /// </summary>
        Access,
        MicrosoftAccess = Access,
    }
}

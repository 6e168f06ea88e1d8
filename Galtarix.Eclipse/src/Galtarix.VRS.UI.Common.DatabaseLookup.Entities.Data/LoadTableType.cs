namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    /// <summary>
    /// How a look-up reads its table.
    /// </summary>
    public enum LoadTableType
    {
        /// <summary>
        /// The whole table is read the first time it is needed and kept until the fields are
        /// removed.
        /// </summary>
        EntireTable,
        FirstTime = EntireTable,

        /// <summary>
        /// Only the rows matching what is keyed are read, through the connection, when they are
        /// needed.
        /// </summary>
        MatchingEntriesOnly,
        ConnectionTable = MatchingEntriesOnly,
    }
}

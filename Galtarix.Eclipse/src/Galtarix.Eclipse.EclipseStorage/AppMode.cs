namespace Galtarix.Eclipse.EclipseStorage
{
    /// <summary>
    /// Where the program keeps its jobs and batches.
    /// </summary>
    public enum AppMode
    {
        /// <summary>
        /// In the data folder of this computer.
        /// </summary>
        Standalone = 0,

        /// <summary>
        /// In the storage folder on a server share, reached as a client.
        /// </summary>
        Client = 1,

        /// <summary>
        /// In the storage folder on a server share, shared by every workstation and role.
        /// </summary>
        FullClientServer = 2,

        /// <summary>
        /// In the storage folder on a server share, for a workstation that scans.
        /// </summary>
        Scan = 3,

        /// <summary>
        /// In the storage folder on a server share, for a workstation that sorts and exports.
        /// </summary>
        Sorter = 4,

        /// <summary>
        /// In the storage folder on a server share, for the production workstations.
        /// </summary>
        Production = 5
    }
}

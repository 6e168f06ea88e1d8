namespace Galtarix.Eclipse.DataContract
{
    /// <summary>
    /// What last happened to a batch, as its status tells.
    /// </summary>
    public enum BatchStatusCode
    {
        /// <summary>
        /// Nothing to tell.
        /// </summary>
        None = 0,

        /// <summary>
        /// The batch was processed on to its next state.
        /// </summary>
        Processed = 1,

        /// <summary>
        /// The batch waits for export.
        /// </summary>
        Queued = 2,

        /// <summary>
        /// The batch is being exported.
        /// </summary>
        Releasing = 3,

        /// <summary>
        /// The batch has been exported.
        /// </summary>
        Released = 4,

        /// <summary>
        /// The export was cancelled.
        /// </summary>
        Cancelled = 5,

        /// <summary>
        /// The batch met an error; the message tells which.
        /// </summary>
        Error = 6
    }
}

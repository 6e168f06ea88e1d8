namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Where a batch stands in its work: the batch list shows it and filters by it. Its value is
    /// also the index of the state's image in the batch list.
    /// </summary>
    public enum BatchState
    {
        /// <summary>
        /// Pages are being scanned into the batch.
        /// </summary>
        Scanning = 0,

        /// <summary>
        /// The batch is ready for indexing.
        /// </summary>
        Indexing = 1,

        /// <summary>
        /// The batch is ready for export.
        /// </summary>
        Exporting = 2,
        Releasable = Exporting,

        /// <summary>
        /// The batch has been exported.
        /// </summary>
        Exported = 3,
        Released = Exported,

        /// <summary>
        /// The batch could not be processed or exported.
        /// </summary>
        Error = 4,

        /// <summary>
        /// The batch was handed on to another workstation.
        /// </summary>
        Submitted = 5,

        /// <summary>
        /// Every state: the filter that hides no batch.
        /// </summary>
        All = 6
    }
}

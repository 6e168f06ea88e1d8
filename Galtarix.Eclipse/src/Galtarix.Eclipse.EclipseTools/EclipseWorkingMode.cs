namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// What the user works at, which decides the viewer and panels the main window shows. The
    /// files name the page-viewing mode and the key-from-image (indexing) mode in several ways;
    /// each of those names is one value.
    /// </summary>
    public enum EclipseWorkingMode
    {
        /// <summary>
        /// No job is open.
        /// </summary>
        None = 0,

        /// <summary>
        /// Scanning and viewing the pages of the batch in the thumbnail viewer.
        /// </summary>
        Viewing = 1,
        Scanning = Viewing,
        Capture = Viewing,

        /// <summary>
        /// Keying the index values of the documents from their page images.
        /// </summary>
        Indexing = 2,
        IndexingMode = Indexing,
        Index = Indexing,
        KeyfromImage = Indexing,
        IndexSetup = Indexing,
        IndexSetupMode = Indexing,
        IndexField = Indexing,
        KfiEditBatch = Indexing,

        /// <summary>
        /// Drawing the OCR zones of the index fields.
        /// </summary>
        Zoneing = 3,

        /// <summary>
        /// A scan runs by itself; only Escape is taken from the keyboard.
        /// </summary>
        AutomationMode = 4,

        /// <summary>
        /// The batch list has the focus.
        /// </summary>
        Batch = 5,

        /// <summary>
        /// No page image is shown; the batch list is hidden.
        /// </summary>
        NoImage = 6,

        /// <summary>
        /// Mending the pages whose images have errors.
        /// </summary>
        FixImageErrors = 7,

        /// <summary>
        /// Reviewing the results of the work on the batch.
        /// </summary>
        ReviewResults = 8,

        /// <summary>
        /// Only exporting batches.
        /// </summary>
        ReleasingBatchOnly = 9,
    }
}

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The viewers of the main window. The thumbnail viewer shows the batch's pages processed
    /// (OriginalViewer) or as they were scanned, in its packed layout (TabbedViewer); the single
    /// image viewer shows the current page. The files name the single image viewer in several
    /// ways; each of those names is one value.
    /// </summary>
    public enum EclipseImageViewerID
    {
        /// <summary>
        /// No viewer.
        /// </summary>
        None = 0,

        /// <summary>
        /// The thumbnail viewer showing the processed page images.
        /// </summary>
        OriginalViewer = 1,

        /// <summary>
        /// The thumbnail viewer in its packed layout, showing the page images as scanned.
        /// </summary>
        TabbedViewer = 2,

        /// <summary>
        /// The single image viewer, showing the current page.
        /// </summary>
        IndexingViewer = 3,
        SingleImageViewer = IndexingViewer,
        Single = IndexingViewer,
        ORIGINAL = IndexingViewer,
        MagnifierViewer = IndexingViewer,
        Keyboard = IndexingViewer,
        IndexSetupViewerId = IndexingViewer,
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// What export makes of a document's pages.
    /// </summary>
    public enum PDFOptionsType
    {
        /// <summary>
        /// No PDF: only the index values are written.
        /// </summary>
        NotGeneratePDF = 0,

        /// <summary>
        /// One PDF per document.
        /// </summary>
        PDF = 1,

        /// <summary>
        /// One PDF/A file per document, made by the OCR engine.
        /// </summary>
        PDFA = 2,

        /// <summary>
        /// One PDF per page.
        /// </summary>
        SeparateFilePerPage = 3
    }
}

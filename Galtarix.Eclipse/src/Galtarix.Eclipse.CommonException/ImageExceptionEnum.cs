namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Errors of the work on the pages and their images.
    /// </summary>
    public enum ImageExceptionEnum
    {
        /// <summary>
        /// Deleting the pages would leave a document without pages.
        /// </summary>
        DeleteLastPageNotAllowed = 0x7000,

        /// <summary>
        /// A page could not be taken out of the batch.
        /// </summary>
        ErrorInDeletingBatchPageNode = 0x7001,

        /// <summary>
        /// Some pages of the clipboard could not be pasted. Data holds, under the names of
        /// ImageExceptionParamEnum, the pages and documents they were for and the files.
        /// </summary>
        ErrorPasting = 0x7002,
    }
}

namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Names of the details that an ImageExceptionEnum error carries in its Data.
    /// </summary>
    public enum ImageExceptionParamEnum
    {
        /// <summary>
        /// For each file that could not be pasted, the page it was for.
        /// </summary>
        PartialIDPartMap,

        /// <summary>
        /// For each file that could not be pasted, the document it was for.
        /// </summary>
        PartialIDDocDescMap,

        /// <summary>
        /// The files that could not be pasted, one a line.
        /// </summary>
        FailedToImportFiles,
    }
}

namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// Level of a log entry, from the least to the most severe. The log writes the entries whose
    /// level is at least its own LogLevel; several spellings the code uses stand for one level.
    /// </summary>
    public enum LogLevel2
    {
        Debug = 0,
        DEBUG_LOG_LEVEL = Debug,
        Info = 1,
        Warning = 2,
        Error = 3,
        ERR = Error,
        ERROR = Error,
        LogError = Error,

        /// <summary>
        /// The log without details: only errors are written.
        /// </summary>
        SILENT_LOG_LEVEL = Error,
        Fatal = 4,
    }
}

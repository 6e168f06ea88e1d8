namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Errors of the user interface.
    /// </summary>
    public enum UIExceptionEnum
    {
        /// <summary>
        /// A list holds no item with the given text.
        /// </summary>
        UIUI_NOT_FOUND = 0x5000,

        /// <summary>
        /// No help file is installed for the help topic asked for.
        /// </summary>
        UIUI_HELP_FILE_NOT_FOUND = 0x5001,

        /// <summary>
        /// No program of the system opens the file or address.
        /// </summary>
        UIUI_NO_PROGRAM_OPENS_FILE = 0x5002,
    }
}

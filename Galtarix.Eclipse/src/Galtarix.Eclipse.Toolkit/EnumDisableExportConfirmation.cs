namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Value of the /disableexportconfirmation switch.
    /// </summary>
    public enum EnumDisableExportConfirmation
    {
        /// <summary>
        /// Switch absent or empty.
        /// </summary>
        None,

        /// <summary>
        /// "0": export asks for confirmation.
        /// </summary>
        No,

        /// <summary>
        /// "1": export starts without confirmation.
        /// </summary>
        Yes,

        /// <summary>
        /// Any other value.
        /// </summary>
        Error
    }
}

namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// Places of the main window where a balloon can show.
    /// </summary>
    public enum PlaceID
    {
        /// <summary>
        /// The main window.
        /// </summary>
        MainForm,

        /// <summary>
        /// The main window, for a second kind of message.
        /// </summary>
        MainForm_1,

        /// <summary>
        /// The ribbon.
        /// </summary>
        RibbonBar,

        /// <summary>
        /// The batch list.
        /// </summary>
        BatchesList,

        /// <summary>
        /// The image viewers.
        /// </summary>
        ImagingStudy,

        /// <summary>
        /// The status bar.
        /// </summary>
        PC_0,
    }
}

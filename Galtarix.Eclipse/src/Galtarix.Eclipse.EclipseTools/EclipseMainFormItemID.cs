namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Parts of the main window that are enabled or disabled as a whole.
    /// </summary>
    public enum EclipseMainFormItemID
    {
        /// <summary>
        /// The ribbon.
        /// </summary>
        RibbonBar,

        /// <summary>
        /// The status bar with its view, zoom and scan actions.
        /// </summary>
        miSscanActionsBar,
    }
}

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Dock panels of the main window.
    /// </summary>
    public enum EclipseDockPanelID
    {
        /// <summary>
        /// The panel at the left that holds the batch list.
        /// </summary>
        ExplorerBar,

        /// <summary>
        /// The left panel under its other name.
        /// </summary>
        LabelFolder = ExplorerBar,

        /// <summary>
        /// The panel that holds the key-from-image index fields.
        /// </summary>
        KeyFromImage,
    }
}

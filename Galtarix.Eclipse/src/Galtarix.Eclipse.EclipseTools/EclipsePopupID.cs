namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Drop-down containers of the main window.
    /// </summary>
    public enum EclipsePopupID
    {
        /// <summary>
        /// The drop-down of the undo button, holding the undo list.
        /// </summary>
        UndoPopupControl,

        /// <summary>
        /// The drop-down of the redo button, holding the redo list.
        /// </summary>
        RedoPopupControl,
    }
}

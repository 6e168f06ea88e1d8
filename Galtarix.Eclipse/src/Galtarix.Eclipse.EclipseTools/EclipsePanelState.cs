namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// How a panel of the main window is shown in a working mode.
    /// </summary>
    public class EclipsePanelState
    {
        /// <summary>
        /// Whether the panel shows.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// The panel's width.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Whether the panel takes the focus when it shows.
        /// </summary>
        public bool Focused { get; set; }
    }
}

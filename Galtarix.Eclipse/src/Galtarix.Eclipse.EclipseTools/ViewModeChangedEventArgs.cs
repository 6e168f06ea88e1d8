namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// Arguments of a change of view mode.
    /// </summary>
    public class ViewModeChangedEventArgs : EventArgs
    {
        private readonly EclipseImageViewModes m_viewMode;

        /// <summary>
        /// Arguments telling the new view mode.
        /// </summary>
        public ViewModeChangedEventArgs(EclipseImageViewModes viewMode)
        {
            m_viewMode = viewMode;
        }

        /// <summary>
        /// The new view mode.
        /// </summary>
        public EclipseImageViewModes ViewMode
        {
            get { return m_viewMode; }
        }
    }
}

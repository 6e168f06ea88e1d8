namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// Arguments of EclipseViewersManager.RibbonTabChanged.
    /// </summary>
    public class EclipseRibbonTabChangedEventArgs : EventArgs
    {
        private readonly EclipseRibbonTabID m_ribbonTabID;

        /// <summary>
        /// Arguments telling the tab the ribbon is to show.
        /// </summary>
        public EclipseRibbonTabChangedEventArgs(EclipseRibbonTabID ribbonTabID)
        {
            m_ribbonTabID = ribbonTabID;
        }

        /// <summary>
        /// The tab the ribbon is to show.
        /// </summary>
        public EclipseRibbonTabID RibbonTabID
        {
            get { return m_ribbonTabID; }
        }
    }
}

namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// Arguments of EclipseViewersManager.WorkingModeChanged.
    /// </summary>
    public class EclipseWorkingModeChangedEventArgs : EventArgs
    {
        private readonly EclipseWorkingMode m_workingMode;
        private readonly EclipseWorkingMode m_oldWorkingMode;

        /// <summary>
        /// Arguments telling the new working mode and the one before.
        /// </summary>
        public EclipseWorkingModeChangedEventArgs(EclipseWorkingMode workingMode, EclipseWorkingMode oldWorkingMode)
        {
            m_workingMode = workingMode;
            m_oldWorkingMode = oldWorkingMode;
        }

        /// <summary>
        /// The new working mode.
        /// </summary>
        public EclipseWorkingMode WorkingMode
        {
            get { return m_workingMode; }
        }

        /// <summary>
        /// The working mode before.
        /// </summary>
        public EclipseWorkingMode OldWorkingMode
        {
            get { return m_oldWorkingMode; }
        }
    }
}

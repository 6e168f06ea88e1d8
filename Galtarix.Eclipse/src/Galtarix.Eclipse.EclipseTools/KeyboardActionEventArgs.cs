namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// A key of a panel's shortcut list was pressed.
    /// </summary>
    public class KeyboardActionEventArgs : EventArgs
    {
        private EclipseShortcutKeysMappingAction m_action;

        /// <summary>
        /// Arguments carrying what the key maps to.
        /// </summary>
        public KeyboardActionEventArgs(EclipseShortcutKeysMappingAction action)
        {
            m_action = action;
        }

        /// <summary>
        /// What the key maps to.
        /// </summary>
        public EclipseShortcutKeysMappingAction Action
        {
            get { return m_action; }
        }
    }
}

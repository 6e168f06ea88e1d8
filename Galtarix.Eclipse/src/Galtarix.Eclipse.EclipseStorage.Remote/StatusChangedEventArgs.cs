namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    using System;

    /// <summary>
    /// Event data of a change of the storage connection: lost or back, and the message the status
    /// bar shows.
    /// </summary>
    public class StatusChangedEventArgs : EventArgs
    {
        private bool m_bConnected;
        private string m_strStatusMessage;

        /// <summary>
        /// Event data of a connection now up or down.
        /// </summary>
        public StatusChangedEventArgs(bool connected, string statusMessage)
        {
            m_bConnected = connected;
            m_strStatusMessage = statusMessage;
        }

        /// <summary>
        /// True when the storage can be reached again, false when it was lost.
        /// </summary>
        public bool Connected
        {
            get { return m_bConnected; }
        }

        /// <summary>
        /// What the status bar tells of the change.
        /// </summary>
        public string StatusMessage
        {
            get { return m_strStatusMessage; }
        }
    }
}

namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    using System;
    using System.IO;
    using System.Threading;
    using Galtarix.Eclipse.Properties;

    /// <summary>
    /// The connection to the storage folder on the server share: it checks that the folder can be
    /// reached and tells when it is lost and when it is back.
    /// </summary>
    public class StorageConnection
    {
        #region Fields

        private string m_strStoragePath;
        private bool m_bConnected;
        private Timer m_Timer;
        private readonly object m_Lock = new object();

        #endregion

        /// <summary>
        /// Raised when the storage folder is lost or back.
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// Connection to the given storage folder.
        /// </summary>
        public StorageConnection(string storagePath)
        {
            m_strStoragePath = storagePath;
            m_bConnected = true;
        }

        /// <summary>
        /// The storage folder.
        /// </summary>
        public string StoragePath
        {
            get { return m_strStoragePath; }
        }

        /// <summary>
        /// True when the storage folder could be reached at the last check, and before the first.
        /// </summary>
        public bool IsConnected
        {
            get { return m_bConnected; }
        }

        /// <summary>
        /// Checks the storage folder now and raises StatusChanged when that changed the state.
        /// </summary>
        /// <returns>True when the folder can be reached</returns>
        public bool CheckConnection()
        {
            bool connected = Directory.Exists(m_strStoragePath);
            bool changed;
            lock (m_Lock)
            {
                changed = connected != m_bConnected;
                m_bConnected = connected;
            }
            if (changed && StatusChanged != null)
            {
                string message = string.Format(connected ? Resources.Storage_ConnectionRestored : Resources.Storage_ConnectionLost, m_strStoragePath);
                StatusChanged(this, new StatusChangedEventArgs(connected, message));
            }
            return connected;
        }

        /// <summary>
        /// Checks the connection now and then every interval, on a worker thread.
        /// </summary>
        public void StartMonitoring(int intervalMilliseconds)
        {
            StopMonitoring();
            m_Timer = new Timer(delegate { CheckConnection(); }, null, 0, intervalMilliseconds);
        }

        /// <summary>
        /// Stops checking the connection.
        /// </summary>
        public void StopMonitoring()
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }
        }
    }
}

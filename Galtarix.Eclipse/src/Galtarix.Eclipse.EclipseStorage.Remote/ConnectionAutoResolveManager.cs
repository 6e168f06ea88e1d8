namespace Galtarix.Eclipse.EclipseStorage.Remote
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Resolves a lost storage connection: it retries the connection a number of times and, when
    /// that fails, shows the server-failure dialog until the connection is back or the user closes
    /// the dialog.
    /// </summary>
    public class ConnectionAutoResolveManager : IDisposable
    {
        #region Fields

        private StorageConnection m_Connection;
        private Func<ConnectionAutoResolveManager, Form> m_CreateDialog;
        private SynchronizationContext m_Context;
        private Thread m_Thread;
        private System.Windows.Forms.Timer m_RetryTimer;
        private Form m_Dialog;
        private int m_nRetriesLeft;
        private int m_nRetryCount = 5;
        private bool m_bAutoResolveCancelled;

        #endregion

        /// <summary>
        /// Manager resolving the losses of the connection; createDialog makes the dialog it shows
        /// when the retries fail. Create it on the user-interface thread.
        /// </summary>
        public ConnectionAutoResolveManager(StorageConnection connection, Func<ConnectionAutoResolveManager, Form> createDialog)
        {
            m_Connection = connection;
            m_CreateDialog = createDialog;
            m_Context = SynchronizationContext.Current;
            m_Thread = Thread.CurrentThread;
            m_RetryTimer = new System.Windows.Forms.Timer();
            m_RetryTimer.Interval = 2000;
            m_RetryTimer.Tick += new EventHandler(RetryTimer_Tick);
            m_Connection.StatusChanged += new EventHandler<StatusChangedEventArgs>(Connection_StatusChanged);
        }

        #region Properties

        /// <summary>
        /// How often the connection is retried before the dialog shows.
        /// </summary>
        public int RetryCount
        {
            get { return m_nRetryCount; }
            set { m_nRetryCount = value; }
        }

        /// <summary>
        /// Milliseconds between two retries.
        /// </summary>
        public int RetryInterval
        {
            get { return m_RetryTimer.Interval; }
            set { m_RetryTimer.Interval = value; }
        }

        /// <summary>
        /// Set when the dialog closed: the current loss is no longer resolved automatically.
        /// </summary>
        public bool AutoResolveCancelled
        {
            get { return m_bAutoResolveCancelled; }
            set { m_bAutoResolveCancelled = value; }
        }

        /// <summary>
        /// The dialog shown for the current loss; null while none shows.
        /// </summary>
        public Form Dialog
        {
            get { return m_Dialog; }
        }

        #endregion

        #region Methods

        private void Connection_StatusChanged(object sender, StatusChangedEventArgs e)
        {
            if (m_Context != null && Thread.CurrentThread != m_Thread)
            {
                m_Context.Post(delegate { Connection_StatusChanged(sender, e); }, null);
                return;
            }

            if (!e.Connected)
            {
                m_bAutoResolveCancelled = false;
                m_nRetriesLeft = m_nRetryCount;
                m_RetryTimer.Start();
            }
            else
            {
                m_RetryTimer.Stop();
                if (m_Dialog != null)
                {
                    m_Dialog.DialogResult = DialogResult.OK;
                    m_Dialog.Close();
                }
            }
        }

        private void RetryTimer_Tick(object sender, EventArgs e)
        {
            RetryConnection();
        }

        /// <summary>
        /// One retry: checks the connection, and shows the dialog when it is the last retry and the
        /// connection is still lost.
        /// </summary>
        internal void RetryConnection()
        {
            if (m_bAutoResolveCancelled || m_Connection.CheckConnection())
            {
                m_RetryTimer.Stop();
                return;
            }
            m_nRetriesLeft--;
            if (m_nRetriesLeft <= 0)
            {
                m_RetryTimer.Stop();
                ShowDialog();
            }
        }

        private void ShowDialog()
        {
            if (m_Dialog != null)
            {
                return;
            }
            m_Dialog = m_CreateDialog(this);
            m_Dialog.FormClosed += new FormClosedEventHandler(Dialog_FormClosed);
            m_Dialog.Show();
        }

        private void Dialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Dialog.FormClosed -= new FormClosedEventHandler(Dialog_FormClosed);
            m_Dialog = null;
        }

        /// <summary>
        /// Stops resolving the connection's losses, and closes the dialog if it shows.
        /// </summary>
        public void Dispose()
        {
            m_Connection.StatusChanged -= new EventHandler<StatusChangedEventArgs>(Connection_StatusChanged);
            m_RetryTimer.Dispose();
            if (m_Dialog != null)
            {
                m_Dialog.DialogResult = DialogResult.OK;
                m_Dialog.Close();
            }
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Settings of the running program, set at the start from its switches.
    /// </summary>
    public class AppSettingsManager
    {
        private static AppSettingsManager m_instance = null;

        private RoleType m_roleType = RoleType.NotSupport;
        private bool m_bDisableExportConfirmation = false;

        protected AppSettingsManager()
        {
        }

        /// <summary>
        /// Returns the AppSettingsManager instance.
        /// </summary>
        public static AppSettingsManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new AppSettingsManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Role the program runs in.
        /// </summary>
        public RoleType RoleType
        {
            get { return m_roleType; }
            set { m_roleType = value; }
        }

        /// <summary>
        /// True when export starts without asking for confirmation.
        /// </summary>
        public bool DisableExportConfirmation
        {
            get { return m_bDisableExportConfirmation; }
            set { m_bDisableExportConfirmation = value; }
        }
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Entry point of the toolkit: its licence manager, the licence level and state for the about
    /// box, and the toolkit's own logging.
    /// </summary>
    public static class ToolkitManager
    {
        private static bool m_bToolkitLogging = false;

        /// <summary>
        /// The licence manager.
        /// </summary>
        public static EclipseLicenseManager TheLicenseManager
        {
            get { return EclipseLicenseManager.GetInstance(); }
        }

        /// <summary>
        /// True when the toolkit logs its licence requests and answers.
        /// </summary>
        internal static bool ToolkitLogging
        {
            get { return m_bToolkitLogging; }
        }

        /// <summary>
        /// Returns this computer's licence level.
        /// </summary>
        /// <param name="bRefresh">True reads the level afresh from the licence manager; the toolkit
        /// keeps no copy of its own, so both read the same level.</param>
        public static EclipseLicenseLevel GetLicenseLevel(bool bRefresh)
        {
            return TheLicenseManager.LicenseLevel;
        }

        /// <summary>
        /// The licence level as the about box shows it.
        /// </summary>
        public static string AboutBoxLicenseLevel()
        {
            return GetLicenseLevel(false).ToString();
        }

        /// <summary>
        /// The licence state as the about box shows it.
        /// </summary>
        public static string AboutBoxLicenseState()
        {
            return GetLicenseLevel(false) == EclipseLicenseLevel.None ? "Not activated" : "Activated";
        }

        /// <summary>
        /// Turns the toolkit's logging of licence requests on or off.
        /// </summary>
        /// <param name="bEnable">True logs each request and answer.</param>
        public static void SetToolkitLogging(bool bEnable)
        {
            m_bToolkitLogging = bEnable;
        }
    }
}

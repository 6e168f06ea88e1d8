namespace Galtarix.Eclipse.EclipseTools
{
    using System.IO;
    using Galtarix.Eclipse.CommonException;

    /// <summary>
    /// Opens the help file that the settings name, at the topic asked for.
    /// </summary>
    public class HelpManager
    {
        private static HelpManager m_instance = null;

        protected HelpManager()
        {
        }

        /// <summary>
        /// Returns the HelpManager instance.
        /// </summary>
        public static HelpManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new HelpManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Opens the help file at the topic's anchor.
        /// </summary>
        /// <exception cref="EclipseCommonException">UIUI_HELP_FILE_NOT_FOUND when no help file is installed.</exception>
        public void ShowHelp(HelpID helpID)
        {
            string helpFile = AppSettingsManager.GetInstance().HelpFile;
            if (string.IsNullOrEmpty(helpFile) || !File.Exists(helpFile))
            {
                throw ExceptionFactory.CreateException(UIExceptionEnum.UIUI_HELP_FILE_NOT_FOUND, helpID);
            }
            URLManager.Open(new System.Uri(Path.GetFullPath(helpFile)).AbsoluteUri + "#" + helpID);
        }
    }
}

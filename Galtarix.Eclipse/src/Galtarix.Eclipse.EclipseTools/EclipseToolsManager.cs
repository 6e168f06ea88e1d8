namespace Galtarix.Eclipse.EclipseTools
{
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Hands the main window to the program's parts, tells how far the start has come and ends the
    /// program.
    /// </summary>
    public class EclipseToolsManager
    {
        private static EclipseToolsManager m_instance = null;
        private IRibbonForm m_ribbonForm;
        private IMainForm m_mainForm;
        private InitStatus m_applicationInitStatus = InitStatus.NotInitialized;
        private bool m_bTerminating;
        private EclipseVrsViewMode m_vrsViewMode = EclipseVrsViewMode.NONE;

        protected EclipseToolsManager()
        {
        }

        /// <summary>
        /// Returns the EclipseToolsManager instance.
        /// </summary>
        public static EclipseToolsManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new EclipseToolsManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Whether the image corrections show on the viewed page.
        /// </summary>
        public EclipseVrsViewMode VrsViewMode
        {
            get { return m_vrsViewMode; }
            set { m_vrsViewMode = value; }
        }

        /// <summary>
        /// The main window's ribbon.
        /// </summary>
        public IRibbonForm RibbonForm
        {
            get { return m_ribbonForm; }
            set { m_ribbonForm = value; }
        }

        /// <summary>
        /// The main window.
        /// </summary>
        public IMainForm MainForm
        {
            get { return m_mainForm; }
            set { m_mainForm = value; }
        }

        /// <summary>
        /// How far the program's start has come.
        /// </summary>
        public InitStatus ApplicationInitStatus
        {
            get { return m_applicationInitStatus; }
            set { m_applicationInitStatus = value; }
        }

        /// <summary>
        /// Asks the main window to close, as the user's closing it does.
        /// </summary>
        public void RequestExit()
        {
            m_mainForm.GetMainForm().Close();
        }

        /// <summary>
        /// Ends the program at once.
        /// </summary>
        public void TerminateApplication()
        {
            if (m_bTerminating)
            {
                return;
            }
            m_bTerminating = true;
            Application.Exit();
        }

        /// <summary>
        /// Tells the user that the command is not available.
        /// </summary>
        public void FeatureNotAvailable()
        {
            EclipseMessageBox.ShowMessage(Properties.Resources.FeatureNotAvailable);
        }

        /// <summary>
        /// Gives a bar item its tool tip; the stand-in's tips show the text alone, whatever the kind.
        /// </summary>
        public static void SetSupertip(BarItem barItem, SupertipType supertipType, string text)
        {
            barItem.Hint = text;
        }
    }
}

namespace Galtarix.Eclipse
{
    using System.Windows.Forms;
    using Galtarix.Eclipse.GeneralUI;

    /// <summary>
    /// Shows the splash screen on the starting thread while the start creates the program's parts,
    /// with the status of each step.
    /// </summary>
    public class SplashScreenStatusManager : IOEMSplashStatusManager
    {
        private OEMSplashScreen m_oemSplashScreen;

        /// <summary>
        /// Shows the splash screen.
        /// </summary>
        public void Show()
        {
            m_oemSplashScreen = new OEMSplashScreen();
            m_oemSplashScreen.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Fades the splash screen out and closes it.
        /// </summary>
        public void Close()
        {
            if (m_oemSplashScreen != null)
            {
                m_oemSplashScreen.EndSplash();
                m_oemSplashScreen.Close();
                m_oemSplashScreen.Dispose();
                m_oemSplashScreen = null;
            }
        }

        /// <summary>
        /// Shows the step the start is at.
        /// </summary>
        public void SetStatusText(string statusText)
        {
            if (m_oemSplashScreen != null)
            {
                m_oemSplashScreen.SetStatusText(statusText);
                Application.DoEvents();
            }
        }
    }
}

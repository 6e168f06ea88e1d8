using System;
using System.Threading;
using System.Windows.Forms;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
  /// <summary>
  /// Marked obsolete with error=true, so any reference to this type fails to compile rather than
  /// only warning.
  /// </summary>
  [Obsolete("OEMSplashScreenManager class is obsoleted.", true)]
  public class OEMSplashScreenManager
  {
    #region Private Members

    private static OEMSplashScreen m_oemSplashScreen;

    private static OEMSplashScreenManager m_OEMSplashScreenManager;

    private static Thread m_threadShowSplashScreen;

    #endregion

    #region Event Definition

    public static event EventHandler<EventArgs> SplashScreenClosed;

    #endregion

    #region public static methods

    /// <summary>
    /// Create singleton for SplashScreenManager class
    /// </summary>
    /// <returns></returns>   
    public static OEMSplashScreenManager GetInstance()
    {
      if (m_OEMSplashScreenManager == null)
      {
        m_OEMSplashScreenManager = new OEMSplashScreenManager();
      }

      return m_OEMSplashScreenManager;
    }

    /// <summary>
    /// Show Splash screen
    /// </summary>
    public static void Show()
    {
      // Only one splash thread at a time; a second Show while one exists does nothing.
      if (m_threadShowSplashScreen != null)
      {
        return;
      }

      // Start the thread to show the splash screen
      m_threadShowSplashScreen = new Thread(Initialize);

      // Set the SplashScreen UI Language
      Utilities.SetVrsLanguage(Utilities.GetVRSLanguage(Eclipse.EclipseTools.AppSettingsManager.GetInstance().SelectedUILanguage));

      // The UI culture is copied from the calling thread after the language is applied, so the
      // splash form loads resources in the chosen language.
      m_threadShowSplashScreen.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
      // Background thread, so an open splash screen never keeps the process alive on exit.
      m_threadShowSplashScreen.IsBackground = true;
      // Windows Forms needs a single-threaded apartment; this has to be set before Start.
      m_threadShowSplashScreen.SetApartmentState(ApartmentState.STA);
      m_threadShowSplashScreen.Start();
    }

    /// <summary>
    /// The Acutal Splash Screen form instance
    /// </summary>
    public static Form SplashScreen
    {
      get { return m_oemSplashScreen; }
    }

    /// <summary>
    /// Close the Splash screen
    /// </summary>
    public static void Close()
    {
      if (m_threadShowSplashScreen == null)
      {
        return;
      }

      if (m_oemSplashScreen == null)
      {
        return;
      }

      // Off the splash thread, Close re-runs itself on that thread, then keeps going here as well.
      if (m_oemSplashScreen.InvokeRequired)
      {
        m_oemSplashScreen.Invoke(new MethodInvoker(OEMSplashScreenManager.Close));
      }

      if (m_oemSplashScreen != null)
      {
        m_oemSplashScreen.EndSplash();
      }

      m_threadShowSplashScreen = null;
      m_oemSplashScreen = null;

      //// Raise Event if the observers are present
      if (SplashScreenClosed != null)
      {
        // The fields are already cleared, so the sender passed here is always null.
        SplashScreenClosed(m_oemSplashScreen, new EventArgs());
      }
    }

    /// <summary>
    /// Set the status test
    /// </summary>
    /// <param name="statusText"></param>
    public static void SetStatusText(string statusText)
    {
      if (m_oemSplashScreen != null)
      {
        m_oemSplashScreen.SetStatusText(statusText);
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Create and run the splash screen form
    /// </summary>
    private static void Initialize()
    {
      // Until this runs, SplashScreen and SetStatusText see null.
      m_oemSplashScreen = new OEMSplashScreen();
      Application.Run(m_oemSplashScreen);
    }

    #endregion
  }
}

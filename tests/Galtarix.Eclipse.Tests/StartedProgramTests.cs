/*
 * Base for tests that need the main window as the program's start builds it. It calls Program's
 * private static CreateParts on an empty temp data folder, with no job open and no last used job.
 * Message boxes go through EclipseMessageBox.Responder, which answers Yes and keeps each text in
 * m_Messages. A timer passes every modal form to CloseDialog, so no test waits on a dialog.
 * Dispose puts back the shared static state: the scan profile, the toggle corrections, the last
 * used job, the tools manager's references and the data path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The main window with every part as the start makes it, on a data folder of the test and
    /// with no job opened; every question is answered Yes (its text kept) and every dialog is
    /// handed to CloseDialog.
    /// </summary>
    public abstract class StartedProgramTests : IDisposable
    {
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        /// <summary>
        /// This is read by the field initializer, before the constructor clears it.
        /// </summary>
        private readonly string m_strOldLastUsedJob = AppSettingsManager.GetInstance().LastUsedJob;
        /// <summary>
        /// A Windows Forms timer, so each 100 ms tick runs on the UI thread whenever messages are
        /// pumped, including inside a modal dialog's own message loop.
        /// </summary>
        private readonly Timer m_DialogCloser = new Timer { Interval = 100 };
        protected readonly List<string> m_Messages = new List<string>();
        protected readonly JobsManager m_JobsManager = JobsManager.GetInstance();
        protected readonly MainForm m_MainForm;

        protected StartedProgramTests()
        {
            AppSettingsManager.DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            m_JobsManager.CloseJob();
            AppSettingsManager.GetInstance().LastUsedJob = string.Empty;
            EclipseMessageBox.Responder = (text, buttons, icon) => { m_Messages.Add(text); return DialogResult.Yes; };
            // ToList copies the modal forms first, because closing one changes
            // Application.OpenForms while the loop runs.
            m_DialogCloser.Tick += delegate { Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList().ForEach(CloseDialog); };
            m_DialogCloser.Start();
            // CreateParts is private, so it is found by reflection and called with the settings
            // singleton and a new splash status manager; the result is cast to MainForm.
            m_MainForm = (MainForm)typeof(Program).GetMethod("CreateParts", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { AppSettingsManager.GetInstance(), new SplashScreenStatusManager() });
            m_MainForm.Show();
        }

        public virtual void Dispose()
        {
            // The timer is disposed first, so no tick closes forms while teardown runs.
            m_DialogCloser.Dispose();
            // A test may already have closed the window.
            if (!m_MainForm.IsDisposed)
            {
                m_MainForm.Close();
            }
            // The scan manager is a singleton that outlives this test instance, so its profile is
            // set back to the default and each correction whose controller is a ToggleSetting is
            // switched off.
            EclipseScanManager.GetInstance().EScanSettingsManager.LoadScanProfile(EScanSettingsManager.c_DefaultScanProfileName);
            ECorrectionsManager corrections = EclipseScanManager.GetInstance().ECorrectionsManager;
            foreach (CorrectionsSettingsID id in Enum.GetValues(typeof(CorrectionsSettingsID)).Cast<CorrectionsSettingsID>().Where(id => corrections.GetController(id) is ToggleSetting))
            {
                corrections.SetValue(id, false, false);
            }
            AppSettingsManager.GetInstance().LastUsedJob = m_strOldLastUsedJob;
            EclipseToolsManager.GetInstance().RibbonForm = null;
            EclipseToolsManager.GetInstance().MainForm = null;
            EclipseMessageBox.Responder = null;
            AppSettingsManager.DataPath = m_strOldDataPath;
        }

        /// <summary>
        /// What is done with a modal dialog that shows: it is closed.
        /// </summary>
        protected virtual void CloseDialog(Form form)
        {
            form.Close();
        }

        protected virtual void Click(EclipseRibbonItemID id)
        {
            // The item is looked up on the main window and clicked; no DoEvents follows, so an
            // override can decide how queued messages are handled.
            m_MainForm.GetRibbonItem(id).PerformClick();
        }
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    using System.Windows.Forms;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.Toolkit.Controllers;

    /// <summary>
    /// Runs the dialog telling that no licence server answered an activation: it shows the licence
    /// file that holds the request, to be sent from another computer; OK ends it.
    /// </summary>
    public class ActivationNoConnectionDialogManager
    {
        #region Fields

        private DialogResult m_DialogResult = DialogResult.None;
        private Form m_Form;

        #endregion

        #region Creating

        /// <summary>
        /// Creates the manager.
        /// </summary>
        public ActivationNoConnectionDialogManager()
        {
            OKButton.Pushed += delegate
            {
                m_DialogResult = DialogResult.OK;
                OKButton.Enabled = false;
            };
        }

        #endregion

        #region Properties

        /// <summary>Ends the dialog.</summary>
        public ButtonController OKButton { get; } = new ButtonController();

        /// <summary>Full name of the licence file.</summary>
        public Controller<string> LicenseFile { get; } = new Controller<string>();

        /// <summary>
        /// The dialog run by this manager.
        /// </summary>
        public Form Form
        {
            get { return m_Form; }
            set { m_Form = value; }
        }

        /// <summary>
        /// How the dialog ends; None while it runs.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return m_DialogResult; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (ActivationNoConnectionDialog dialog = new ActivationNoConnectionDialog(this))
            {
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the licence file's name.
        /// </summary>
        public void Initialize()
        {
            LicenseFile.Value = ToolkitManager.TheLicenseManager.LicenseFilePath;
        }

        #endregion
    }
}

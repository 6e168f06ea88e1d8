namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.Properties;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.VRS.UI.Common.OEMBase;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Runs the registration dialog: Register sends the user's details to the licence server, and
    /// its answer is told before the dialog ends; Remind Later ends it without registering.
    /// </summary>
    public class RegistrationDialogManager
    {
        #region Fields

        private readonly RegistrationState m_RegistrationState = new RegistrationState();
        private DialogResult m_DialogResult = DialogResult.None;
        private Form m_Form;

        #endregion

        #region Creating

        /// <summary>
        /// Creates the manager of a registration.
        /// </summary>
        public RegistrationDialogManager()
        {
            m_RegistrationState.OEMName = OEMResourceManager.GetInstance().ApplicationName;
            RegisterButton.Pushed += RegisterButton_Pushed;
            WhyRegisterButton.Pushed += delegate { EclipseMessageBox.ShowMessage(m_Form, Resources.Registration_Why); };
            RemindLaterButton.Pushed += delegate { EndDialog(DialogResult.Cancel); };
        }

        #endregion

        #region Properties

        /// <summary>Sends the registration.</summary>
        public ButtonController RegisterButton { get; } = new ButtonController();

        /// <summary>Tells why to register.</summary>
        public ButtonController WhyRegisterButton { get; } = new ButtonController();

        /// <summary>Ends the dialog without registering.</summary>
        public ButtonController RemindLaterButton { get; } = new ButtonController();

        /// <summary>The user's name.</summary>
        public Controller<string> UserName { get; } = new Controller<string>();

        /// <summary>The user's company.</summary>
        public Controller<string> Company { get; } = new Controller<string>();

        /// <summary>The user's e-mail address.</summary>
        public Controller<string> Email { get; } = new Controller<string>();

        /// <summary>The dongle's serial number.</summary>
        public Controller<string> DongleSerialNumber { get; } = new Controller<string>();

        /// <summary>The program's version.</summary>
        public Controller<string> EclipseVersion { get; } = new Controller<string>();

        /// <summary>The image engine's version.</summary>
        public Controller<string> VrsVersion { get; } = new Controller<string>();

        /// <summary>The scanner in use.</summary>
        public Controller<string> Scanner { get; } = new Controller<string>();

        /// <summary>
        /// What the dialog's input is gathered into.
        /// </summary>
        public RegistrationState RegistrationState
        {
            get { return m_RegistrationState; }
        }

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
        /// Shows the registration dialog.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (RegistrationDialog dialog = new RegistrationDialog(this))
            {
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Fills the controllers from the registration state and this computer.
        /// </summary>
        public void Initialize()
        {
            UserName.Value = m_RegistrationState.UserName;
            Company.Value = m_RegistrationState.Company;
            Email.Value = m_RegistrationState.Email;
            DongleSerialNumber.Value = m_RegistrationState.DongleSN;
            EclipseVersion.Value = Application.ProductVersion;
            VrsVersion.Value = typeof(Galtarix.VRS.UI.Common.VRSCorrections.VrsImageManager).Assembly.GetName().Version.ToString();
            Scanner.Value = EclipseScanManager.GetInstance().ReservedScannerName;
        }

        private void RegisterButton_Pushed(object sender, EventArgs e)
        {
            LicenseServerReply reply = ToolkitManager.TheLicenseManager.Register(m_RegistrationState.GetFields());
            EclipseMessageBox.ShowMessage(m_Form, string.Format(Resources.License_Refused, reply.Message), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            EndDialog(DialogResult.Abort);
        }

        /// <summary>
        /// Ends the dialog once: with its buttons disabled, the dialog takes the result; closing
        /// the dialog pushes Remind Later, which leaves the result as it is.
        /// </summary>
        private void EndDialog(DialogResult result)
        {
            if (m_DialogResult != DialogResult.None)
            {
                return;
            }
            m_DialogResult = result;
            RegisterButton.Enabled = false;
            WhyRegisterButton.Enabled = false;
            RemindLaterButton.Enabled = false;
        }

        #endregion
    }
}

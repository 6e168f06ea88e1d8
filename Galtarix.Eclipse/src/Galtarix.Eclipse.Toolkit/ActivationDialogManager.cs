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
    /// Runs the activation dialog: its controllers hold what the dialog shows, Activate sends the
    /// activation to the licence server. A refusal is told and ends the dialog, the licence staying
    /// as it was; with no server answering, the request is written into the licence file and the
    /// no-connection dialog shows where.
    /// </summary>
    public class ActivationDialogManager
    {
        #region Fields

        private readonly ActivationState m_ActivationState = new ActivationState();
        private DialogResult m_DialogResult = DialogResult.None;
        private Form m_Form;

        #endregion

        #region Creating

        /// <summary>
        /// Creates the manager of an activation of this computer's licence.
        /// </summary>
        public ActivationDialogManager()
        {
            m_ActivationState.LicenseActive = ToolkitManager.GetLicenseLevel(true) != EclipseLicenseLevel.None;
            m_ActivationState.OEMName = OEMResourceManager.GetInstance().ApplicationName;
            ActivateButton.Pushed += ActivateButton_Pushed;
            CancelButton.Pushed += delegate { EndDialog(DialogResult.Cancel); };
        }

        #endregion

        #region Properties

        /// <summary>The user's name.</summary>
        public Controller<string> UserName { get; } = new Controller<string>();

        /// <summary>The user's company.</summary>
        public Controller<string> Company { get; } = new Controller<string>();

        /// <summary>The user's e-mail address.</summary>
        public Controller<string> Email { get; } = new Controller<string>();

        /// <summary>The whole part number; its first part's box follows this controller.</summary>
        public Controller<string> PartNumber { get; } = new Controller<string>();

        /// <summary>The part number's middle part's box.</summary>
        public Controller<string> PartNumber2 { get; } = new Controller<string>();

        /// <summary>The part number's last part's box.</summary>
        public Controller<string> PartNumber3 { get; } = new Controller<string>();

        /// <summary>The product's serial number.</summary>
        public Controller<string> SerialNumber { get; } = new Controller<string>();

        /// <summary>The product code.</summary>
        public Controller<string> ProductCode { get; } = new Controller<string>();

        /// <summary>The program's version.</summary>
        public Controller<string> Version { get; } = new Controller<string>();

        /// <summary>The image engine's version.</summary>
        public Controller<string> VrsVersion { get; } = new Controller<string>();

        /// <summary>The scanner in use.</summary>
        public Controller<string> Scanner { get; } = new Controller<string>();

        /// <summary>The computer's name.</summary>
        public Controller<string> MachineID { get; } = new Controller<string>();

        /// <summary>The licence code.</summary>
        public Controller<string> LicenseCode { get; } = new Controller<string>();

        /// <summary>The licence code's label.</summary>
        public Controller<string> LicenseCodeLabel { get; } = new Controller<string>();

        /// <summary>The note shown when a licence is active already.</summary>
        public Controller<string> LicenseCodeLabelActive { get; } = new Controller<string>();

        /// <summary>Sends the activation.</summary>
        public ButtonController ActivateButton { get; } = new ButtonController();

        /// <summary>Ends the dialog without activating.</summary>
        public ButtonController CancelButton { get; } = new ButtonController();

        /// <summary>Help on the product's details.</summary>
        public ButtonController ProdInfoHelpButton { get; } = new ButtonController();

        /// <summary>Help on the licence code.</summary>
        public ButtonController LicenseCodeHelpButton { get; } = new ButtonController();

        /// <summary>
        /// What the dialog's input is gathered into.
        /// </summary>
        public ActivationState ActivationState
        {
            get { return m_ActivationState; }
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
        /// Shows the activation dialog.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (ActivationDialog dialog = new ActivationDialog(this))
            {
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Fills the controllers from the activation state and this computer; the product's details
        /// can be changed only while no licence is active.
        /// </summary>
        public void Initialize()
        {
            UserName.Value = m_ActivationState.UserName;
            Company.Value = m_ActivationState.Company;
            Email.Value = m_ActivationState.Email;
            PartNumber.Value = m_ActivationState.PartNumber;
            SerialNumber.Value = m_ActivationState.SerialNumber;
            ProductCode.Value = m_ActivationState.ProductCode;
            LicenseCode.Value = m_ActivationState.LicenseCode;
            foreach (Controller<string> productDetail in new[] { PartNumber, PartNumber2, PartNumber3, SerialNumber, ProductCode, LicenseCode })
            {
                productDetail.ReadOnly = m_ActivationState.LicenseActive;
            }
            Version.Value = Application.ProductVersion;
            VrsVersion.Value = typeof(Galtarix.VRS.UI.Common.VRSCorrections.VrsImageManager).Assembly.GetName().Version.ToString();
            Scanner.Value = EclipseScanManager.GetInstance().ReservedScannerName;
            MachineID.Value = Environment.MachineName;
            LicenseCodeLabel.Value = Resources.Activation_LicenseCodeLabel;
            LicenseCodeLabelActive.Value = m_ActivationState.LicenseActive ? Resources.Activation_LicenseActive : string.Empty;
            ActivateButton.Name = m_ActivationState.LicenseActive ? Resources.Activation_UpdateButton : GeneralUI.Properties.Resources.ButtonText_Activate;
        }

        private void ActivateButton_Pushed(object sender, EventArgs e)
        {
            LicenseServerReply reply = ToolkitManager.TheLicenseManager.Activate(m_ActivationState.GetFields());
            if (reply.Result == LicenseServerResult.NoConnection)
            {
                ToolkitManager.TheLicenseManager.SaveActivationRequest(m_ActivationState.GetFields());
                new ActivationNoConnectionDialogManager().ShowDialog();
                EndDialog(DialogResult.Abort);
                return;
            }
            EclipseMessageBox.ShowMessage(m_Form, string.Format(Resources.License_Refused, reply.Message), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            EndDialog(DialogResult.Abort);
        }

        /// <summary>
        /// Ends the dialog: with its buttons disabled, the dialog takes the result.
        /// </summary>
        private void EndDialog(DialogResult result)
        {
            m_DialogResult = result;
            ActivateButton.Enabled = false;
            CancelButton.Enabled = false;
        }

        #endregion
    }
}

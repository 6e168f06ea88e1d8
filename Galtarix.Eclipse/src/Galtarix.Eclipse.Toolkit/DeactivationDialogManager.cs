namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.Properties;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Runs the deactivation dialog: it shows this computer's licence, Deactivate sends the
    /// deactivation to the licence server. A refusal is told and ends the dialog, the licence
    /// staying as it was; with no server answering, the no-connection dialog takes over.
    /// </summary>
    public class DeactivationDialogManager
    {
        #region Fields

        private DialogResult m_DialogResult = DialogResult.None;
        private Form m_Form;

        #endregion

        #region Creating

        /// <summary>
        /// Creates the manager of the deactivation of this computer's licence.
        /// </summary>
        public DeactivationDialogManager()
        {
            DeactivateButton.Pushed += DeactivateButton_Pushed;
            CancelButton.Pushed += delegate { EndDialog(DialogResult.Cancel); };
        }

        #endregion

        #region Properties

        /// <summary>The licence's details.</summary>
        public Controller<string> LicenseInfo { get; } = new Controller<string>();

        /// <summary>The text above the licence's details.</summary>
        public Controller<string> TopLabel { get; } = new Controller<string>();

        /// <summary>The text below the licence's details.</summary>
        public Controller<string> BottomLabel { get; } = new Controller<string>();

        /// <summary>Sends the deactivation.</summary>
        public ButtonController DeactivateButton { get; } = new ButtonController();

        /// <summary>Ends the dialog without deactivating.</summary>
        public ButtonController CancelButton { get; } = new ButtonController();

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
        /// Shows the deactivation dialog.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (DeactivationDialog dialog = new DeactivationDialog(this))
            {
                return dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the licence of this computer.
        /// </summary>
        public void Initialize()
        {
            TopLabel.Value = Resources.Deactivation_TopLabel;
            LicenseInfo.Value = string.Format(Resources.Deactivation_LicenseInfo, ToolkitManager.AboutBoxLicenseLevel(), ToolkitManager.AboutBoxLicenseState(), Environment.MachineName);
            BottomLabel.Value = Resources.Deactivation_BottomLabel;
            DeactivateButton.Name = Resources.Deactivation_DeactivateButton;
        }

        private void DeactivateButton_Pushed(object sender, EventArgs e)
        {
            IDictionary<string, string> fields = new Dictionary<string, string> { { "MachineID", Environment.MachineName } };
            LicenseServerReply reply = ToolkitManager.TheLicenseManager.Deactivate(fields);
            if (reply.Result == LicenseServerResult.NoConnection)
            {
                EndDialog(new DeactivationNoConnectionDialogManager(fields).ShowDialog());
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
            DeactivateButton.Enabled = false;
            CancelButton.Enabled = false;
        }

        #endregion
    }
}

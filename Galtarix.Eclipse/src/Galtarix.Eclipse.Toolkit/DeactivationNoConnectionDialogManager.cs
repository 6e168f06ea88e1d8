namespace Galtarix.Eclipse.Toolkit
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.Toolkit.Controllers;

    /// <summary>
    /// Runs the dialog telling that no licence server answered a deactivation: Deactivate writes
    /// the deactivation request into the licence file it shows, to be sent from another computer;
    /// Cancel ends it without.
    /// </summary>
    public class DeactivationNoConnectionDialogManager
    {
        #region Fields

        private readonly IDictionary<string, string> m_Fields;
        private DialogResult m_DialogResult = DialogResult.None;
        private Form m_Form;

        #endregion

        #region Creating

        /// <summary>
        /// Creates the manager of the deactivation request with these fields.
        /// </summary>
        public DeactivationNoConnectionDialogManager(IDictionary<string, string> fields)
        {
            m_Fields = fields;
            DeactivateButton.Pushed += delegate
            {
                ToolkitManager.TheLicenseManager.SaveDeactivationRequest(m_Fields);
                EndDialog(DialogResult.OK);
            };
            CancelButton.Pushed += delegate { EndDialog(DialogResult.Cancel); };
        }

        #endregion

        #region Properties

        /// <summary>Writes the deactivation request and ends the dialog.</summary>
        public ButtonController DeactivateButton { get; } = new ButtonController();

        /// <summary>Ends the dialog without writing the request.</summary>
        public ButtonController CancelButton { get; } = new ButtonController();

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
            using (DeactivationNoConnectionDialog dialog = new DeactivationNoConnectionDialog(this))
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

        /// <summary>
        /// Ends the dialog: with its buttons disabled, the dialog takes the result and refuses
        /// further pushes.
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

namespace Galtarix.Eclipse.GeneralUI
{
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseTools;

    /// <summary>
    /// Shows the options dialog: its pages show the settings, the export connectors, the role's
    /// user interface and the restore of the predefined data; OK saves the settings and the role.
    /// </summary>
    public class AppOptionsDialogManager
    {
        #region Methods

        /// <summary>
        /// Shows the options dialog in front of the main window.
        /// </summary>
        public DialogResult ShowDialog()
        {
            IMainForm mainForm = EclipseToolsManager.GetInstance().MainForm;
            using (AppOptionsDialog dialog = new AppOptionsDialog())
            {
                dialog.UpdateUI_AppOption();
                return dialog.ShowDialog(mainForm == null ? null : mainForm.GetMainForm());
            }
        }

        #endregion
    }
}

/*
 * Asks for a scan profile name in a small fixed dialog whose controls are all built in the
 * constructor, with the title picked from the save type. The OK button carries no dialog result,
 * so pressing it or Enter runs ok_Click. That handler checks the trimmed name and closes the
 * dialog only when the name is neither empty nor already in the given list. Cancel or Esc closes
 * it directly without any check. After an OK result, callers read ProfileName.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI.Properties;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Asks for the name of a scan profile to create, save or rename; an empty name or one a
    /// profile has is refused.
    /// </summary>
    public class ScanProfileNameDialog : FormBase
    {
        private readonly TextBox m_name = new TextBox { Location = new Point(12, 12), Width = 300 };
        private readonly IList<string> m_existingNames;

        /// <summary>
        /// The dialog of the given kind, with a name to start from and the names taken.
        /// </summary>
        public ScanProfileNameDialog(SaveScanProfileType type, string strName, IList<string> existingNames)
        {
            m_existingNames = existingNames;
            // Any type other than Rename, SaveAs or Save, including New, gets the new-profile
            // title.
            Text = type == SaveScanProfileType.Rename ? Resources.RibbonBarManager_RenameScanProfileDialogTitle
                : type == SaveScanProfileType.SaveAs ? Resources.RibbonBarManager_SaveScanProfileAsDialogTitle
                : type == SaveScanProfileType.Save ? Resources.RibbonBarManager_SaveScanProfileDialogTitle
                : Resources.RibbonBarManager_NewScanProfileDialogTitle;
            ClientSize = new Size(324, 76);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            m_name.Text = strName;
            // No DialogResult is set here, so a click keeps the dialog open until ok_Click accepts
            // the name.
            Button ok = new Button { Text = "OK", Location = new Point(156, 44) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 44) };
            ok.Click += new EventHandler(ok_Click);
            Controls.AddRange(new Control[] { m_name, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The name given.
        /// </summary>
        public string ProfileName
        {
            // Trimmed on every read, so "  Draft " is both checked and returned as "Draft".
            get { return m_name.Text.Trim(); }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (ProfileName.Length == 0)
            {
                EclipseMessageBox.ShowError(this, Resources.ScanProfileNameDialog_ScanProfileNameEmpty);
            }
            else if (m_existingNames.Any(name => string.Equals(name, ProfileName, StringComparison.OrdinalIgnoreCase)))
            {
                EclipseMessageBox.ShowError(this, string.Format(Resources.ScanProfileNameDialog_ScanProfileNameAlreadyExists, ProfileName));
            }
            else
            {
                // Setting DialogResult on a modal form closes it, so this is the only way out with
                // OK.
                DialogResult = DialogResult.OK;
            }
        }
    }
}

/*
 * Shows the OEM legal notices as read-only, scrolling text under the application's name, with one
 * OK button that closes the dialog.
 */
namespace Galtarix.VRS.UI.Common.OEMBase
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Shows the product's legal notices.
    /// </summary>
    public class LegalNoticesForm : XtraForm
    {
        /// <summary>
        /// The legal notices of the given OEM resources.
        /// </summary>
        public LegalNoticesForm(OEMResourceManager oemResources)
        {
            Text = oemResources.ApplicationName;
            ClientSize = new Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            TextBox notices = new TextBox();
            notices.Multiline = true;
            notices.ReadOnly = true;
            notices.ScrollBars = ScrollBars.Vertical;
            notices.Dock = DockStyle.Fill;
            notices.Text = oemResources.LegalNotices;
            Button close = new Button();
            close.Text = "OK";
            close.DialogResult = DialogResult.OK;
            close.Dock = DockStyle.Bottom;
            // The text box goes in first so that it fills whatever the button, docked at the
            // bottom, leaves.
            Controls.Add(notices);
            Controls.Add(close);
            // Enter and Escape both press the one button, whose DialogResult closes the form when
            // it is shown as a dialog.
            AcceptButton = close;
            CancelButton = close;
        }
    }
}

/*
 * A fixed dialog built in code, with number boxes for a document and a page. The caller fills them
 * with SetCurrentDocAndPage before showing it. Clicking OK applies both numbers to the JobsManager
 * singleton, and the dialog then closes with DialogResult.OK.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;

    /// <summary>
    /// Asks for a document and page of the open batch and makes them current.
    /// </summary>
    public class GoToForm : FormBase
    {
        /// <summary>
        /// The range 1 to int.MaxValue keeps the (int) casts in ok_Click from overflowing.
        /// </summary>
        private readonly NumericUpDown m_document = new NumericUpDown { Location = new Point(90, 12), Minimum = 1, Maximum = int.MaxValue };
        private readonly NumericUpDown m_page = new NumericUpDown { Location = new Point(90, 40), Minimum = 1, Maximum = int.MaxValue };

        /// <summary>
        /// The dialog.
        /// </summary>
        public GoToForm()
        {
            Text = "Go To";
            ClientSize = new Size(230, 106);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(62, 72) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(143, 72) };
            ok.Click += new EventHandler(ok_Click);
            Controls.AddRange(new Control[] { new Label { Text = "Document:", Location = new Point(12, 14), AutoSize = true }, m_document,
                new Label { Text = "Page:", Location = new Point(12, 42), AutoSize = true }, m_page, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Shows the current document and page.
        /// </summary>
        public void SetCurrentDocAndPage(int nDocument, int nPage)
        {
            // Raises 0 or negative numbers to 1, since setting Value below Minimum throws
            // ArgumentOutOfRangeException. For example, 0 becomes 1.
            m_document.Value = Math.Max(1, nDocument);
            m_page.Value = Math.Max(1, nPage);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            JobsManager jobsManager = JobsManager.GetInstance();
            // The document is made current first, then the page, identified by document and page
            // number.
            jobsManager.SetCurrentDocument((int)m_document.Value);
            jobsManager.SetCurrentPage(new PageID((int)m_document.Value, (int)m_page.Value));
        }
    }
}

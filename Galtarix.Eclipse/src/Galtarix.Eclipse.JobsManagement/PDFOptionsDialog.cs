namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.Properties;

    /// <summary>
    /// Edits the PDF options of a job's export: the name each document is exported under, shown
    /// for the current document. OK is enabled while the name makes a file name.
    /// </summary>
    public class PDFOptionsDialog : XtraForm
    {
        private readonly TextBox m_documentNameFormat = new TextBox { Location = new Point(12, 30), Width = 360 };
        private readonly Label m_preview = new Label { Location = new Point(12, 58), Size = new Size(360, 20) };
        private readonly Button m_ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 86) };
        private readonly int m_nCurrentDocumentNumber;

        /// <summary>
        /// The dialog starting from the given name format, shown for the given document number.
        /// </summary>
        public PDFOptionsDialog(string strDocumentNameFormat, int nCurrentDocumentNumber)
        {
            m_nCurrentDocumentNumber = nCurrentDocumentNumber;
            Text = Resources.PDFOptionsDialog_Title;
            ClientSize = new Size(384, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            Label label = new Label { Text = Resources.PDFOptionsDialog_DocumentName, Location = new Point(12, 10), Size = new Size(360, 18) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 86) };
            m_documentNameFormat.TextChanged += new EventHandler(documentNameFormat_TextChanged);
            m_documentNameFormat.Text = strDocumentNameFormat;
            Controls.AddRange(new Control[] { label, m_documentNameFormat, m_preview, m_ok, cancel });
            AcceptButton = m_ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The name format given.
        /// </summary>
        public string DocumentNameFormat
        {
            get { return m_documentNameFormat.Text.Trim(); }
        }

        /// <summary>
        /// Lets the user edit the PDF options that the settings keep, starting from the given
        /// ones; OK keeps the given settings with the name chosen.
        /// </summary>
        public static DialogResult Edit(ExporterSettings settings, Dictionary<string, string> nameValuePairs)
        {
            string strFormat;
            string strNumber;
            nameValuePairs.TryGetValue(ExporterSettings.DocumentNameFormat, out strFormat);
            nameValuePairs.TryGetValue(ExporterSettings.CurrentDocumentNumber, out strNumber);
            int nNumber;
            int.TryParse(strNumber, out nNumber);
            using (PDFOptionsDialog dialog = new PDFOptionsDialog(settings[ExporterSettings.DocumentNameFormat] ?? strFormat ?? string.Empty, Math.Max(nNumber, 1)))
            {
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    nameValuePairs[ExporterSettings.DocumentNameFormat] = dialog.DocumentNameFormat;
                    settings.Setup(nameValuePairs);
                }
                return result;
            }
        }

        private void documentNameFormat_TextChanged(object sender, EventArgs e)
        {
            string strName = ExporterSettings.GetDocumentName(DocumentNameFormat, m_nCurrentDocumentNumber);
            m_ok.Enabled = strName != null;
            m_preview.Text = strName == null ? string.Empty : string.Format(Resources.PDFOptionsDialog_Preview, m_nCurrentDocumentNumber, strName);
        }
    }
}

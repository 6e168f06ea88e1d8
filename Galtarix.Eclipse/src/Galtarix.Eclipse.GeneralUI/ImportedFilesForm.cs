namespace Galtarix.Eclipse.GeneralUI
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseTools;

    /// <summary>
    /// Lists the page images that could not be pasted: the file, its page and its document.
    /// </summary>
    public class ImportedFilesForm : FormBase
    {
        private readonly ListView m_files = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        /// <summary>
        /// The list.
        /// </summary>
        public ImportedFilesForm()
        {
            Text = "Files Not Pasted";
            ClientSize = new Size(560, 240);
            StartPosition = FormStartPosition.CenterParent;
            m_files.Columns.Add("File", 300);
            m_files.Columns.Add("Page", 100);
            m_files.Columns.Add("Document", 120);
            Controls.Add(m_files);
        }

        /// <summary>
        /// Shows the files that failed, with their page and document by file.
        /// </summary>
        public void Show(SortedList<string, string> pages, SortedList<string, string> documents, string strFailedFiles)
        {
            foreach (string strFile in strFailedFiles.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string strPage, strDocument;
                pages.TryGetValue(strFile, out strPage);
                documents.TryGetValue(strFile, out strDocument);
                m_files.Items.Add(new ListViewItem(new[] { strFile, strPage, strDocument }));
            }
            Show();
        }
    }
}

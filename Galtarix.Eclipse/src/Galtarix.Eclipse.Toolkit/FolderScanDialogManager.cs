namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.Eclipse.Toolkit.Pages;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The state of the folder-scan dialog: the folder scan's settings while they are edited. OK
    /// keeps them when the folder exists; Cancel leaves the folder scan as it was.
    /// </summary>
    public class FolderScanDialogManager
    {
        #region Fields

        private readonly FolderScan m_FolderScan;
        private readonly Controller<string> m_FolderPath = new Controller<string>();
        private readonly Controller<string> m_FileName = new Controller<string>();
        private readonly Controller<ImageFileTypes> m_FileTypes = new Controller<ImageFileTypes>();
        private readonly Controller<FileOrdering> m_Ordering = new Controller<FileOrdering>();
        private readonly Controller<bool> m_NewSheetPerFile = new Controller<bool>();
        private readonly Controller<bool> m_DeleteFiles = new Controller<bool>();
        private readonly Controller<bool> m_StopOnError = new Controller<bool>();
        private readonly Controller<bool> m_WaitForFiles = new Controller<bool>();
        private readonly ButtonController m_Reset = new ButtonController();
        private readonly ButtonController m_BrowseFolders = new ButtonController();
        private readonly ButtonController m_BrowseFiles = new ButtonController();
        private readonly ButtonController m_Cancel = new ButtonController();
        private readonly ButtonController m_OK = new ButtonController();

        #endregion

        #region Constructor

        /// <summary>
        /// The state of the dialog for the given folder scan.
        /// </summary>
        public FolderScanDialogManager(FolderScan folderScan)
        {
            m_FolderScan = folderScan;
            m_FileName.ChangePropagated += FileName_ChangePropagated;
            m_Reset.Pushed += Reset_Pushed;
            m_BrowseFolders.Pushed += BrowseFolders_Pushed;
            m_BrowseFiles.Pushed += BrowseFiles_Pushed;
            m_Cancel.Pushed += Cancel_Pushed;
            m_OK.Pushed += OK_Pushed;
        }

        #endregion

        #region Properties

        /// <summary>The dialog the manager drives.</summary>
        public Form Form { get; set; }

        /// <summary>The folder whose files are imported.</summary>
        public Controller<string> FolderPath { get { return m_FolderPath; } }

        /// <summary>The next file to import.</summary>
        public Controller<string> FileName { get { return m_FileName; } }

        /// <summary>The kinds of files imported.</summary>
        public Controller<ImageFileTypes> FileTypes { get { return m_FileTypes; } }

        /// <summary>The order of the files.</summary>
        public Controller<FileOrdering> Ordering { get { return m_Ordering; } }

        /// <summary>Whether each file starts a new document.</summary>
        public Controller<bool> NewSheetPerFile { get { return m_NewSheetPerFile; } }

        /// <summary>Whether imported files are deleted.</summary>
        public Controller<bool> DeleteFiles { get { return m_DeleteFiles; } }

        /// <summary>Whether a file that can't be read stops the scan.</summary>
        public Controller<bool> StopOnError { get { return m_StopOnError; } }

        /// <summary>Whether the scan waits for new files.</summary>
        public Controller<bool> WaitForFiles { get { return m_WaitForFiles; } }

        /// <summary>Reset: starts again at the first file.</summary>
        public ButtonController Reset { get { return m_Reset; } }

        /// <summary>Chooses the folder.</summary>
        public ButtonController BrowseFolders { get { return m_BrowseFolders; } }

        /// <summary>Chooses the next file.</summary>
        public ButtonController BrowseFiles { get { return m_BrowseFiles; } }

        /// <summary>Closes the dialog, leaving the folder scan as it was.</summary>
        public ButtonController Cancel { get { return m_Cancel; } }

        /// <summary>Keeps the settings and closes the dialog.</summary>
        public ButtonController OK { get { return m_OK; } }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the folder scan's settings.
        /// </summary>
        public void Initialize()
        {
            m_FolderPath.Value = m_FolderScan.FolderPath;
            m_FileName.Value = m_FolderScan.FileName;
            m_FileTypes.Value = m_FolderScan.FileTypes;
            m_Ordering.Value = m_FolderScan.Ordering;
            m_NewSheetPerFile.Value = m_FolderScan.NewSheetPerFile;
            m_DeleteFiles.Value = m_FolderScan.DeleteFiles;
            m_StopOnError.Value = m_FolderScan.StopOnError;
            m_WaitForFiles.Value = m_FolderScan.WaitForFiles;
            m_Reset.Enabled = !string.IsNullOrEmpty(m_FileName.Value);
        }

        private void FileName_ChangePropagated(object sender, ChangedEventArgs e)
        {
            m_Reset.Enabled = !string.IsNullOrEmpty(m_FileName.Value);
        }

        private void Reset_Pushed(object sender, EventArgs e)
        {
            m_FileName.Value = string.Empty;
        }

        private void BrowseFolders_Pushed(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = m_FolderPath.Value ?? string.Empty;
                if (dialog.ShowDialog(Form) == DialogResult.OK)
                {
                    m_FolderPath.Value = dialog.SelectedPath;
                }
            }
        }

        private void BrowseFiles_Pushed(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = m_FolderPath.Value ?? string.Empty;
                if (dialog.ShowDialog(Form) == DialogResult.OK)
                {
                    m_FolderPath.Value = Path.GetDirectoryName(dialog.FileName);
                    m_FileName.Value = Path.GetFileName(dialog.FileName);
                }
            }
        }

        private void Cancel_Pushed(object sender, EventArgs e)
        {
            Close(DialogResult.Cancel);
        }

        private void OK_Pushed(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_FolderPath.Value) || !Directory.Exists(m_FolderPath.Value))
            {
                EclipseMessageBox.ShowError(Form, string.Format("The folder \"{0}\" does not exist.", m_FolderPath.Value));
                m_FolderPath.Focus();
                return;
            }
            m_FolderScan.FolderPath = m_FolderPath.Value;
            m_FolderScan.FileName = m_FileName.Value;
            m_FolderScan.FileTypes = m_FileTypes.Value;
            m_FolderScan.Ordering = m_Ordering.Value;
            m_FolderScan.NewSheetPerFile = m_NewSheetPerFile.Value;
            m_FolderScan.DeleteFiles = m_DeleteFiles.Value;
            m_FolderScan.StopOnError = m_StopOnError.Value;
            m_FolderScan.WaitForFiles = m_WaitForFiles.Value;
            Close(DialogResult.OK);
        }

        private void Close(DialogResult dialogResult)
        {
            if (Form != null)
            {
                Form.DialogResult = dialogResult;
            }
        }

        #endregion
    }
}

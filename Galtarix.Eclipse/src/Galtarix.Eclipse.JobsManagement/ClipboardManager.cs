namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The program's clipboard of documents and pages: what was copied or cut, with copies of the
    /// page images in the folder Clipboard of the data folder, so that it can be pasted after its
    /// batch changed.
    /// </summary>
    public class ClipboardManager
    {
        #region Members

        private const string c_ClipboardFolderName = "Clipboard";
        private const string c_DocumentName = "Document";

        private static ClipboardManager m_instance = null;

        private readonly List<byte[]> m_documents = new List<byte[]>();
        private bool m_bDocuments;

        #endregion

        protected ClipboardManager()
        {
        }

        /// <summary>
        /// Returns the ClipboardManager instance.
        /// </summary>
        public static ClipboardManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new ClipboardManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Raised when something else is on the clipboard.
        /// </summary>
        public event EventHandler ClipboardChanged;

        #region Properties

        /// <summary>
        /// True while something is on the clipboard.
        /// </summary>
        internal bool HasContent
        {
            get { return m_documents.Count > 0; }
        }

        /// <summary>
        /// True when whole documents are on the clipboard, false when pages are.
        /// </summary>
        internal bool HoldsDocuments
        {
            get { return m_bDocuments; }
        }

        private static string ClipboardPath
        {
            get { return Path.Combine(AppSettingsManager.DataPath, c_ClipboardFolderName); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Puts documents, or the pages of documents, on the clipboard in place of what was on it.
        /// </summary>
        /// <param name="documents">The documents, with their pages and index values.</param>
        /// <param name="bDocuments">True for whole documents, false for their pages.</param>
        internal void SetContent(IEnumerable<DiskDocument> documents, bool bDocuments)
        {
            if (Directory.Exists(ClipboardPath))
            {
                Directory.Delete(ClipboardPath, true);
            }
            Directory.CreateDirectory(ClipboardPath);
            m_documents.Clear();
            foreach (DiskDocument document in documents)
            {
                foreach (DiskPage page in document.Pages)
                {
                    File.Copy(page.ImageFile, GetImageFile(page.FileName));
                }
                using (MemoryStream stream = (MemoryStream)TextSerializer.WriteStream(c_DocumentName, document))
                {
                    m_documents.Add(stream.ToArray());
                }
            }
            m_bDocuments = bDocuments;
            ClipboardChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// New copies of the documents on the clipboard; their pages name image files of the
        /// clipboard's folder (GetImageFile).
        /// </summary>
        internal List<DiskDocument> GetContent()
        {
            List<DiskDocument> documents = new List<DiskDocument>();
            foreach (byte[] data in m_documents)
            {
                documents.Add(TextDeserializer.ReadStream<DiskDocument>(new MemoryStream(data), c_DocumentName, true));
            }
            return documents;
        }

        /// <summary>
        /// The clipboard's copy of a page image file.
        /// </summary>
        internal string GetImageFile(string fileName)
        {
            return Path.Combine(ClipboardPath, fileName);
        }

        #endregion
    }
}

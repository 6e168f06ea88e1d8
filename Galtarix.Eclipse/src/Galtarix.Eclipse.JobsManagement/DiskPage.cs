namespace Galtarix.Eclipse.JobsManagement
{
    using System.IO;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// A page of a document: an image file in its batch's folder.
    /// </summary>
    public class DiskPage : ISerialize
    {
        private string m_strFileName = string.Empty;
        private DiskDocument m_OfDocument;

        /// <summary>
        /// Page for reading back.
        /// </summary>
        public DiskPage()
        {
        }

        /// <summary>
        /// Page of the document held in the given file of the batch's folder.
        /// </summary>
        internal DiskPage(DiskDocument ofDocument, string fileName)
        {
            m_OfDocument = ofDocument;
            m_strFileName = fileName;
        }

        #region Properties

        /// <summary>
        /// The document holding the page.
        /// </summary>
        public DiskDocument OfDocument
        {
            get { return m_OfDocument; }
            internal set { m_OfDocument = value; }
        }

        /// <summary>
        /// Number of the page in its document, counting from 1.
        /// </summary>
        public int Number
        {
            get { return m_OfDocument.Pages.IndexOf(this) + 1; }
        }

        /// <summary>
        /// Name of the image file in the batch's folder.
        /// </summary>
        public string FileName
        {
            get { return m_strFileName; }
        }

        /// <summary>
        /// Full name of the page's image file.
        /// </summary>
        public string ImageFile
        {
            get { return Path.Combine(m_OfDocument.OfBatch.BatchPath, m_strFileName); }
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("FileName", m_strFileName);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strFileName = deserializer.Read<string>("FileName") ?? string.Empty;
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;

    /// <summary>
    /// A document of a batch: its pages and its index values.
    /// </summary>
    public partial class DiskDocument : MarshalByRefObject, ISerialize, Galtarix.EclipseModule.IDocument
    {
        #region Fields

        private DiskBatch m_OfBatch;
        private List<DiskPage> m_Pages = new List<DiskPage>();
        private List<IndexValueData> m_IndexValues = new List<IndexValueData>();

        #endregion

        #region Constructors

        /// <summary>
        /// Document for reading back.
        /// </summary>
        public DiskDocument()
        {
        }

        /// <summary>
        /// New empty document of the batch.
        /// </summary>
        internal DiskDocument(DiskBatch ofBatch)
        {
            m_OfBatch = ofBatch;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The batch holding the document.
        /// </summary>
        public DiskBatch OfBatch
        {
            get { return m_OfBatch; }
            internal set { m_OfBatch = value; }
        }

        /// <summary>
        /// Number of the document in its batch, counting from 1.
        /// </summary>
        public int Number
        {
            get { return m_OfBatch.Documents.IndexOf(this) + 1; }
        }

        /// <summary>
        /// The pages, in order.
        /// </summary>
        public List<DiskPage> Pages
        {
            get { return m_Pages; }
        }

        /// <summary>
        /// Number of pages.
        /// </summary>
        public int PageCount
        {
            get { return m_Pages.Count; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The page of the given number, counting from 1; null when there is none.
        /// </summary>
        public DiskPage GetPage(int pageNumber)
        {
            return (pageNumber >= 1 && pageNumber <= m_Pages.Count) ? m_Pages[pageNumber - 1] : null;
        }

        /// <summary>
        /// Adds a page at the end of the document: the image file is copied into the batch's
        /// folder.
        /// </summary>
        public DiskPage AddPage(string imageFile)
        {
            Directory.CreateDirectory(m_OfBatch.BatchPath);
            string fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(imageFile);
            File.Copy(imageFile, Path.Combine(m_OfBatch.BatchPath, fileName));
            DiskPage page = new DiskPage(this, fileName);
            m_Pages.Add(page);
            return page;
        }

        /// <summary>
        /// The document's value for the index field; its Value is null while none was set.
        /// </summary>
        public IndexValueData GetIndexValueData(Guid indexFieldId)
        {
            IndexValueData data = m_IndexValues.Find(item => item.IndexFieldId == indexFieldId);
            return data ?? new IndexValueData(indexFieldId);
        }

        /// <summary>
        /// Sets the document's value for the index field.
        /// </summary>
        internal void SetIndexValue(Guid indexFieldId, string value, int confidence)
        {
            IndexValueData data = GetOrAddIndexValueData(indexFieldId);
            data.Value = value;
            data.Confidence = confidence;
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.WriteList("Pages", m_Pages);
            serializer.WriteList("IndexValues", m_IndexValues);
            serializer.WriteList("OdbcFields", new List<string>(m_OdbcIndexValues.Keys));
            serializer.WriteList("OdbcValues", new List<string>(m_OdbcIndexValues.Values));
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Pages = deserializer.ReadList<DiskPage>("Pages") ?? new List<DiskPage>();
            m_IndexValues = deserializer.ReadList<IndexValueData>("IndexValues") ?? new List<IndexValueData>();
            List<string> odbcFields = deserializer.ReadList<string>("OdbcFields") ?? new List<string>();
            List<string> odbcValues = deserializer.ReadList<string>("OdbcValues") ?? new List<string>();
            m_OdbcIndexValues = new SimplifiedDictionary<string, string>();
            for (int i = 0; i < odbcFields.Count && i < odbcValues.Count; i++)
            {
                m_OdbcIndexValues[odbcFields[i]] = odbcValues[i];
            }
            foreach (DiskPage page in m_Pages)
            {
                page.OfDocument = this;
            }
        }

        #endregion
    }
}

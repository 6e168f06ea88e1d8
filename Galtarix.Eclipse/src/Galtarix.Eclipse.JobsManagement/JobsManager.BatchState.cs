namespace Galtarix.Eclipse.JobsManagement
{
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.Toolkit;

    public partial class JobsManager
    {
        /// <summary>
        /// The documents of a batch, with their pages and index values, and its current document
        /// and page, as they were when the state was taken; RestoreBatchState puts them back.
        /// </summary>
        public class BatchState
        {
            private const string c_DocumentName = "Document";

            private readonly DiskBatch m_Batch;
            private readonly List<byte[]> m_Documents = new List<byte[]>();
            private readonly int m_nCurrentDocumentNumber;
            private readonly int m_nCurrentPageNumber;

            /// <summary>
            /// Takes the state of the batch.
            /// </summary>
            public BatchState(DiskBatch batch)
            {
                m_Batch = batch;
                foreach (DiskDocument document in batch.Documents)
                {
                    using (MemoryStream stream = (MemoryStream)TextSerializer.WriteStream(c_DocumentName, document))
                    {
                        m_Documents.Add(stream.ToArray());
                    }
                }
                m_nCurrentDocumentNumber = batch.CurrentDocumentNumber;
                m_nCurrentPageNumber = batch.CurrentPageNumber;
            }

            /// <summary>
            /// The batch the state was taken of.
            /// </summary>
            public DiskBatch Batch
            {
                get { return m_Batch; }
            }

            /// <summary>
            /// Puts the documents and the current document and page back into the batch.
            /// </summary>
            internal void Restore()
            {
                m_Batch.Documents.Clear();
                foreach (byte[] data in m_Documents)
                {
                    DiskDocument document = TextDeserializer.ReadStream<DiskDocument>(new MemoryStream(data), c_DocumentName, true);
                    document.OfBatch = m_Batch;
                    m_Batch.Documents.Add(document);
                }
                m_Batch.SelectedPages.Clear();
                m_Batch.CurrentDocumentNumber = m_nCurrentDocumentNumber;
                m_Batch.CurrentPageNumber = m_nCurrentPageNumber;
            }
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.DataContract;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Pages;

    /// <summary>
    /// A batch of a job: a folder holding its page images and one file with its header and its
    /// documents, their pages and index values. The file written before is kept as its backup.
    /// </summary>
    public partial class DiskBatch : MarshalByRefObject, ISerialize
    {
        #region Constants

        internal const string c_BatchFileName = "Batch.xml";
        internal const string c_BackupFileName = "Batch.bak";
        private const string c_BatchName = "Batch";

        #endregion

        #region Fields

        private BatchHeader m_Header = new BatchHeader();
        private List<DiskDocument> m_Documents = new List<DiskDocument>();
        private DiskJob m_OfJob;
        private int m_nCurrentDocumentNumber;
        private int m_nCurrentPageNumber;
        private bool m_bDamaged;
        private readonly List<DiskPage> m_SelectedPages = new List<DiskPage>();
        private BatchPerformance m_Performance;
        private string m_strScanningDocument = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Batch for reading back.
        /// </summary>
        public DiskBatch()
        {
        }

        /// <summary>
        /// New empty batch of the job.
        /// </summary>
        internal DiskBatch(DiskJob ofJob, string batchName)
        {
            m_OfJob = ofJob;
            m_Header = new BatchHeader(ofJob.Name, batchName);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The job of the batch.
        /// </summary>
        public DiskJob OfJob
        {
            get { return m_OfJob; }
        }

        /// <summary>
        /// Name of the batch.
        /// </summary>
        public string Name
        {
            get { return m_Header.BatchName; }
        }

        /// <summary>
        /// The scan statistics of the batch's last scan; null until it was scanned.
        /// </summary>
        public BatchPerformance Performance
        {
            get { return m_Performance; }
            set { m_Performance = value; }
        }

        /// <summary>
        /// The batch's names, state, status, owner and counts.
        /// </summary>
        public BatchHeader Header
        {
            get { return m_Header; }
        }

        /// <summary>
        /// Where the batch stands in its work.
        /// </summary>
        public BatchState State
        {
            get { return m_Header.State; }
        }

        /// <summary>
        /// The folder of the batch.
        /// </summary>
        public string BatchPath
        {
            get { return Path.Combine(m_OfJob.Header.JobsBatchesPath, m_Header.BatchName); }
        }

        /// <summary>
        /// The documents, in order.
        /// </summary>
        public List<DiskDocument> Documents
        {
            get { return m_Documents; }
        }

        /// <summary>
        /// Number of documents.
        /// </summary>
        public int DocumentCount
        {
            get { return m_bDamaged ? m_Header.DocumentCount : m_Documents.Count; }
        }

        /// <summary>
        /// Number of pages of all documents.
        /// </summary>
        public int PageCount
        {
            get
            {
                if (m_bDamaged)
                {
                    return m_Header.PageCount;
                }
                int count = 0;
                foreach (DiskDocument document in m_Documents)
                {
                    count += document.PageCount;
                }
                return count;
            }
        }

        /// <summary>
        /// Number of the current document, counting from 1; 0 when none is current.
        /// </summary>
        public int CurrentDocumentNumber
        {
            get { return m_nCurrentDocumentNumber; }
            internal set { m_nCurrentDocumentNumber = value; }
        }

        /// <summary>
        /// Number of the current page in the current document, counting from 1; 0 when none.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return m_nCurrentPageNumber; }
            internal set { m_nCurrentPageNumber = value; }
        }

        /// <summary>
        /// The number of the document scanned pages go into; empty for a new document.
        /// </summary>
        public string ScanningDocument
        {
            get { return m_strScanningDocument; }
            set { m_strScanningDocument = value ?? string.Empty; }
        }

        /// <summary>
        /// The current document; null when none is current.
        /// </summary>
        public DiskDocument CurrentDocument
        {
            get { return GetDocument(m_nCurrentDocumentNumber); }
        }

        /// <summary>
        /// The pages chosen in the thumbnail viewer, which the page commands act on.
        /// </summary>
        internal List<DiskPage> SelectedPages
        {
            get { return m_SelectedPages; }
        }

        /// <summary>
        /// Number of documents whose pages are all chosen; the document commands act on them.
        /// </summary>
        public int SelectedDocumentCount
        {
            get { return SelectedDocuments.Count; }
        }

        /// <summary>
        /// The documents whose pages are all chosen, in order.
        /// </summary>
        internal List<DiskDocument> SelectedDocuments
        {
            get { return m_Documents.FindAll(document => document.PageCount > 0 && document.Pages.TrueForAll(m_SelectedPages.Contains)); }
        }

        /// <summary>
        /// True when the batch's file could not be read.
        /// </summary>
        internal bool IsDamaged
        {
            get { return m_bDamaged; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The document of the given number, counting from 1; null when there is none.
        /// </summary>
        public DiskDocument GetDocument(int documentNumber)
        {
            return (documentNumber >= 1 && documentNumber <= m_Documents.Count) ? m_Documents[documentNumber - 1] : null;
        }

        /// <summary>
        /// Checks that a text is empty or a document number, counting from 1.
        /// </summary>
        /// <exception cref="EclipseCommonException">It is neither.</exception>
        public static void ValidateDocumentNumber(string documentNumber)
        {
            int number;
            if (!string.IsNullOrEmpty(documentNumber) && !(int.TryParse(documentNumber, out number) && number > 0))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_INVALID_DOCUMENT_NUMBER, documentNumber);
            }
        }

        /// <summary>
        /// The side of its sheet a page shows: with both sides scanned, the first page of a
        /// document is a front, the next its back, and so on; else every page is a front.
        /// </summary>
        /// <returns>0, or -1 when the batch has no such page</returns>
        public int CalcPageSideInfo(int documentNumber, int pageNumber, out Page.Type pageType)
        {
            DiskDocument document = GetDocument(documentNumber);
            bool duplex = m_Performance != null && m_Performance.Sides == ScannerSetting.Sides.Duplex;
            pageType = duplex && pageNumber % 2 == 0 ? Page.Type.BACK : Page.Type.FRONT;
            return document != null && document.GetPage(pageNumber) != null ? 0 : -1;
        }

        /// <summary>
        /// Adds an empty document at the end of the batch.
        /// </summary>
        public DiskDocument NewDocument()
        {
            DiskDocument document = new DiskDocument(this);
            m_Documents.Add(document);
            return document;
        }

        /// <summary>
        /// Reads the batch kept in the folder. A batch whose file cannot be read comes back damaged,
        /// with only the header that its name and job give and the Error state.
        /// </summary>
        internal static DiskBatch Load(DiskJob ofJob, string batchPath)
        {
            DiskBatch batch;
            try
            {
                batch = TextDeserializer.ReadStream<DiskBatch>(File.OpenRead(Path.Combine(batchPath, c_BatchFileName)), c_BatchName, true);
            }
            catch (Exception)
            {
                batch = new DiskBatch(ofJob, Path.GetFileName(batchPath));
                batch.m_bDamaged = true;
                batch.m_Header.State = BatchState.Error;
                batch.m_Header.Status = new BatchStatus(BatchStatusCode.Error,
                    ExceptionFactory.CreateException(StorageExceptionEnum.STORAGE_EXC_INVALID_BINARY_DATA, batch.Name).Message);
            }
            batch.m_OfJob = ofJob;
            batch.m_Header.JobName = ofJob.Name;
            batch.m_Header.BatchName = Path.GetFileName(batchPath);
            return batch;
        }

        /// <summary>
        /// The exception telling that the batch's file cannot be read, with the batch's name and
        /// its backup in its Data.
        /// </summary>
        internal EclipseCommonException CreateDamagedException()
        {
            EclipseCommonException exception = ExceptionFactory.CreateException(StorageExceptionEnum.STORAGE_EXC_INVALID_BINARY_DATA, Name);
            string backupFile = Path.Combine(BatchPath, c_BackupFileName);
            exception.Data["BatchName"] = Name;
            exception.Data["BackupAvailable"] = File.Exists(backupFile);
            exception.Data["BackupDate"] = File.Exists(backupFile) ? File.GetLastWriteTime(backupFile) : DateTime.MinValue;
            return exception;
        }

        /// <summary>
        /// Writes the batch's file; the file written before becomes the backup.
        /// </summary>
        internal void Save()
        {
            m_Header.DocumentCount = DocumentCount;
            m_Header.PageCount = PageCount;
            Directory.CreateDirectory(BatchPath);
            string batchFile = Path.Combine(BatchPath, c_BatchFileName);
            if (File.Exists(batchFile) && !m_bDamaged)
            {
                File.Copy(batchFile, Path.Combine(BatchPath, c_BackupFileName), true);
            }
            Storage.WriteFile(batchFile, c_BatchName, this);
            m_bDamaged = false;
        }

        /// <summary>
        /// Writes the batch's header and leaves its stored documents as they were last written.
        /// </summary>
        internal void SaveHeader()
        {
            string batchFile = Path.Combine(BatchPath, c_BatchFileName);
            if (!File.Exists(batchFile) || m_bDamaged)
            {
                Save();
                return;
            }
            DiskBatch stored = Load(m_OfJob, BatchPath);
            stored.m_Header = m_Header.Clone();
            stored.m_Header.DocumentCount = stored.DocumentCount;
            stored.m_Header.PageCount = stored.PageCount;
            Storage.WriteFile(batchFile, c_BatchName, stored);
        }

        /// <summary>
        /// Puts the backup in place of the batch's file and reads the batch from it.
        /// </summary>
        internal DiskBatch Restore()
        {
            File.Copy(Path.Combine(BatchPath, c_BackupFileName), Path.Combine(BatchPath, c_BatchFileName), true);
            return Load(m_OfJob, BatchPath);
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Header", m_Header);
            serializer.WriteList("Documents", m_Documents);
            serializer.Write("Performance", m_Performance);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Header = deserializer.Read<BatchHeader>("Header") ?? new BatchHeader();
            m_Documents = deserializer.ReadList<DiskDocument>("Documents") ?? new List<DiskDocument>();
            m_Performance = deserializer.Read<BatchPerformance>("Performance");
            foreach (DiskDocument document in m_Documents)
            {
                document.OfBatch = this;
            }
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.DataContract;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Properties;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Batches, documents and pages of the open job: creating, opening, closing, renaming,
    /// repairing and deleting batches, the current document and page, and index values.
    /// </summary>
    public partial class JobsManager
    {
        #region Batches

        /// <summary>
        /// Creates an empty batch of the open job, held by this user on this workstation, and opens
        /// it when open is true.
        /// </summary>
        public DiskBatch NewBatch(bool open)
        {
            CheckCurrentJob();
            DiskBatch batch = new DiskBatch(m_CurrentJob, NextBatchName);
            m_strNextBatchName = string.Empty;
            batch.Header.Owner = Utilities.GetFullUserName();
            batch.Header.Workstation = Utilities.GetStationID();
            batch.Save();
            m_CurrentJob.Batches.Add(batch);
            Raise(BatchCreated, new BatchCreatedEventArgs(batch));
            if (open)
            {
                OpenBatch(batch.Name);
            }
            return batch;
        }

        /// <summary>
        /// The name the next new batch of the open job gets: the one set, else the first free
        /// one; empty without an open job.
        /// </summary>
        public string NextBatchName
        {
            get
            {
                if (m_CurrentJob == null)
                {
                    return string.Empty;
                }
                return string.IsNullOrEmpty(m_strNextBatchName) ? IncrementalName.GetFreeName(Resources.JobsManager_NewBatchName, GetBatchNames(m_CurrentJob)) : m_strNextBatchName;
            }
        }

        /// <summary>
        /// Sets the name the next new batch gets; empty for the first free one.
        /// </summary>
        /// <param name="batchName">The name</param>
        /// <param name="bRaiseEvent">True to tell the change</param>
        public void SetNextBatch(string batchName, bool bRaiseEvent)
        {
            if (!string.IsNullOrEmpty(batchName))
            {
                ValidateBatchName(m_CurrentJob, batchName);
            }
            m_strNextBatchName = batchName;
            if (bRaiseEvent)
            {
                Raise(NextBatchNameChanged);
            }
        }

        /// <summary>
        /// Checks that a new batch of the job can take the name.
        /// </summary>
        /// <exception cref="EclipseCommonException">The name is not a valid file name, or a batch
        /// of the job has it.</exception>
        public void ValidateBatchName(DiskJob job, string batchName)
        {
            CheckName(batchName);
            if (job != null && job.GetBatch(batchName) != null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_EXISTS, job.Name, batchName);
            }
        }

        /// <summary>
        /// The number of the document that scanned pages go into, of the open batch, else of the
        /// open job; empty for a new document.
        /// </summary>
        public string ScanningDocument
        {
            get
            {
                if (CurrentBatch != null)
                {
                    return CurrentBatch.ScanningDocument;
                }
                return m_CurrentJob == null ? string.Empty : m_CurrentJob.Session.ScanningDocument;
            }
        }

        /// <summary>
        /// Sets the number of the document that scanned pages go into; empty for a new document.
        /// </summary>
        /// <exception cref="EclipseCommonException">The text is no document number.</exception>
        public void SetScanningDocument(string documentNumber)
        {
            CheckCurrentJob();
            DiskBatch.ValidateDocumentNumber(documentNumber);
            if (CurrentBatch != null)
            {
                CurrentBatch.ScanningDocument = documentNumber;
            }
            else
            {
                m_CurrentJob.Session.ScanningDocument = documentNumber;
            }
            Raise(ScanningDocumentNumberChanged);
        }

        /// <summary>
        /// Opens the named batch of the open job, closing the open one; an empty name only closes
        /// it. The batch is then held by this user on this workstation.
        /// </summary>
        /// <param name="batchName">Name of the batch</param>
        /// <param name="ignoreLock">True to open the batch even when another user or workstation
        /// holds it</param>
        public void OpenBatch(string batchName, bool ignoreLock = false)
        {
            CheckCurrentJob();
            if (string.IsNullOrEmpty(batchName))
            {
                CloseBatch(true, true, true, false);
                return;
            }
            DiskBatch batch = m_CurrentJob.GetBatch(batchName);
            if (batch == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_NOT_FOUND, m_CurrentJob.Name, batchName);
            }
            if (batch == m_CurrentJob.CurrentBatch)
            {
                return;
            }
            if (IsExportingOrQueued(m_CurrentJob.Name, batch.Name))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_EXPORTING, batch.Name);
            }
            if (batch.IsDamaged)
            {
                throw batch.CreateDamagedException();
            }
            string owner = Utilities.GetFullUserName();
            string workstation = Utilities.GetStationID();
            if (!ignoreLock && Storage.AppMode != AppMode.Standalone && batch.Header.Locked
                && (batch.Header.Owner != owner || batch.Header.Workstation != workstation))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_LOCKED, batch.Name, batch.Header.Owner, batch.Header.Workstation);
            }
            CloseBatch(true, true, true, false);

            Raise(BatchLoading, new BatchLoadingEventArgs(m_CurrentJob.Name, batch.Name, batch.PageCount));
            batch.Header.Locked = true;
            batch.Header.Owner = owner;
            batch.Header.Workstation = workstation;
            batch.SaveHeader();
            batch.CurrentDocumentNumber = batch.DocumentCount > 0 ? 1 : 0;
            batch.CurrentPageNumber = batch.CurrentDocument != null && batch.CurrentDocument.PageCount > 0 ? 1 : 0;
            m_CurrentJob.CurrentBatch = batch;

            Raise(BatchLoaded);
            Raise(CurrentBatchChanged);
            Raise(BatchStatusChanged, new BatchStatusChangedEventArgs(batch));
            Raise(CurrentDocumentChanged, new CurrentDocumentChangedEventArgs(null, batch.CurrentDocument));
            Raise(CurrentPageChanged);
        }

        /// <summary>
        /// Closes the open batch.
        /// </summary>
        /// <param name="save">True to write the batch with its documents; false writes only its
        /// header, and its documents stay as last written</param>
        /// <param name="unlock">True to let other users and workstations open the batch</param>
        /// <param name="raiseEvents">True to tell the batch's closing</param>
        /// <param name="releasable">True to make the batch ready for export</param>
        public void CloseBatch(bool save, bool unlock, bool raiseEvents, bool releasable)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }
            if (raiseEvents)
            {
                Raise(CurrentBatchClosing);
                Raise(BatchClosing, new BatchClosingEventArgs(m_CurrentJob.Name, batch.Name, batch.PageCount));
            }
            if (unlock)
            {
                batch.Header.Locked = false;
            }
            if (releasable)
            {
                batch.Header.State = EclipseTools.BatchState.Releasable;
            }
            if (save)
            {
                batch.Save();
            }
            else
            {
                batch.SaveHeader();
            }
            m_CurrentJob.CurrentBatch = null;
            if (raiseEvents)
            {
                Raise(BatchClosed, new BatchClosedEventArgs(batch.Header.Clone()));
                Raise(CurrentBatchChanged);
                Raise(BatchStatusChanged, new BatchStatusChangedEventArgs(batch));
                Raise(CurrentDocumentChanged, new CurrentDocumentChangedEventArgs(batch.CurrentDocument, null));
            }
        }

        /// <summary>
        /// Renames a batch of the open job.
        /// </summary>
        public void RenameBatch(string batchName, string newBatchName)
        {
            CheckCurrentJob();
            CheckName(newBatchName);
            DiskBatch batch = m_CurrentJob.GetBatch(batchName);
            if (batch == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_NOT_FOUND, m_CurrentJob.Name, batchName);
            }
            DiskBatch existing = m_CurrentJob.GetBatch(newBatchName);
            if (existing != null && existing != batch)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_EXISTS, m_CurrentJob.Name, newBatchName);
            }
            if (IsExportingOrQueued(m_CurrentJob.Name, batch.Name))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_EXPORTING, batch.Name);
            }
            BatchHeader oldHeader = batch.Header.Clone();
            string oldPath = batch.BatchPath;
            batch.Header.BatchName = newBatchName;
            string movingPath = batch.BatchPath + "~";
            Directory.Move(oldPath, movingPath);
            Directory.Move(movingPath, batch.BatchPath);
            batch.SaveHeader();
            Raise(BatchRenamed, new BatchRenamedEventArgs(oldHeader, batch.Header.Clone()));
        }

        /// <summary>
        /// Deletes a batch of a job, closing it first when it is open.
        /// </summary>
        public void DeleteBatch(string jobName, string batchName)
        {
            if (IsExportingOrQueued(jobName, batchName))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_EXPORTING, batchName);
            }
            DiskJob job = FindJob(JobsList, jobName);
            DiskBatch batch = job == null ? null : job.GetBatch(batchName);
            if (batch == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_NOT_FOUND, jobName, batchName);
            }
            if (batch == CurrentBatch)
            {
                CloseBatch(false, true, true, false);
            }
            Directory.Delete(batch.BatchPath, true);
            job.Batches.Remove(batch);
            Raise(BatchDeleted, new BatchDeletedEventArgs(job.Name, batch.Name));
        }

        /// <summary>
        /// Puts back the last backup of a batch of the open job whose file cannot be read.
        /// </summary>
        public void RepairBatch(string batchName)
        {
            CheckCurrentJob();
            DiskBatch batch = m_CurrentJob.GetBatch(batchName);
            if (batch == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_BATCH_NOT_FOUND, m_CurrentJob.Name, batchName);
            }
            DiskBatch restored = batch.Restore();
            if (restored.IsDamaged)
            {
                throw restored.CreateDamagedException();
            }
            List<DiskBatch> batches = m_CurrentJob.Batches;
            batches[batches.IndexOf(batch)] = restored;
            Raise(BatchStatusChanged, new BatchStatusChangedEventArgs(restored));
        }

        #endregion

        #region Documents and pages

        /// <summary>
        /// Adds an empty document at the end of the open batch and makes it current.
        /// </summary>
        public DiskDocument NewDocument()
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return null;
            }
            DiskDocument document = batch.NewDocument();
            Raise(BatchDocumentCountChanged, new BatchDocumentCountChangedEventArgs(batch.DocumentCount));
            SetCurrentDocument(document.Number);
            return document;
        }

        /// <summary>
        /// Makes the document of the given number current, on its first page; 0 for none. A number
        /// the open batch has no document of changes nothing.
        /// </summary>
        public void SetCurrentDocument(int documentNumber)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }
            DiskDocument document = batch.GetDocument(documentNumber);
            if (document == null && documentNumber != 0)
            {
                return;
            }
            DiskDocument previous = batch.CurrentDocument;
            batch.CurrentDocumentNumber = document == null ? 0 : documentNumber;
            batch.CurrentPageNumber = document != null && document.PageCount > 0 ? 1 : 0;
            if (previous != document)
            {
                Raise(CurrentDocumentChanged, new CurrentDocumentChangedEventArgs(previous, document));
            }
            Raise(CurrentPageChanged);
        }

        /// <summary>
        /// Makes the page of the given number of the current document current.
        /// </summary>
        public void SetCurrentPage(int pageNumber)
        {
            SetCurrentPage(new PageID(CurrentDocumentNumber, pageNumber));
        }

        /// <summary>
        /// Makes the given page of the open batch current, and its document.
        /// </summary>
        public void SetCurrentPage(PageID pageID)
        {
            DiskBatch batch = CurrentBatch;
            DiskDocument document = batch == null ? null : batch.GetDocument(pageID.DocumentNumber);
            if (document == null || document.GetPage(pageID.PageNumber) == null)
            {
                return;
            }
            if (document != batch.CurrentDocument)
            {
                SetCurrentDocument(pageID.DocumentNumber);
            }
            batch.CurrentPageNumber = pageID.PageNumber;
            Raise(CurrentPageChanged);
        }

        /// <summary>
        /// Sets the current document's value of an index field.
        /// </summary>
        /// <param name="indexFieldId">The index field</param>
        /// <param name="value">The value</param>
        /// <param name="confidence">How sure the reading of the value was, 0 to 100</param>
        /// <param name="raiseEvent">True to tell the change with IndexValueChanged</param>
        public void SetIndexValue(Guid indexFieldId, string value, int confidence, bool raiseEvent)
        {
            DiskDocument document = CurrentDocument;
            if (document == null || m_CurrentJob.GetIndexField(indexFieldId) == null)
            {
                return;
            }
            document.SetIndexValue(indexFieldId, value, confidence);
            SetLookedUpRowValues(document, indexFieldId, value);
            if (raiseEvent)
            {
                Raise(IndexValueChanged, new IndexValueChangedEventArgs(indexFieldId));
            }
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Indexing: moving through the documents and pages of the open batch, the current index
    /// field, and the values given by sticky fields and looked-up rows.
    /// </summary>
    public partial class JobsManager
    {
        #region Properties

        /// <summary>
        /// Position of the current index field in the job's fields; -1 for none.
        /// </summary>
        public int CurrentIndexFieldPosition
        {
            get { return CurrentIndexField == null ? -1 : Array.IndexOf(m_CurrentJob.IndexFields, CurrentIndexField); }
        }

        #endregion

        #region Documents and pages

        /// <summary>
        /// True when the open batch has a first document other than the current one.
        /// </summary>
        public bool CanGotoFirstDocument()
        {
            return CurrentBatch != null && CurrentBatch.FirstDocumentNumber > 0 && CurrentDocumentNumber != CurrentBatch.FirstDocumentNumber;
        }

        /// <summary>
        /// True when a document is before the current one.
        /// </summary>
        public bool CanGotoPreviousDocument()
        {
            return CurrentBatch != null && CurrentDocumentNumber > 1;
        }

        /// <summary>
        /// True when a document is after the current one.
        /// </summary>
        public bool CanGotoNextDocument()
        {
            return CurrentBatch != null && CurrentDocumentNumber < CurrentBatch.LastDocumentNumber;
        }

        /// <summary>
        /// True when the open batch has a last document other than the current one.
        /// </summary>
        public bool CanGotoLastDocument()
        {
            return CurrentBatch != null && CurrentBatch.LastDocumentNumber > 0 && CurrentDocumentNumber != CurrentBatch.LastDocumentNumber;
        }

        /// <summary>
        /// Makes the next document current; stays on the last.
        /// </summary>
        public void MoveToNextDoc()
        {
            if (CanGotoNextDocument())
            {
                SetCurrentDocument(CurrentDocumentNumber + 1);
            }
        }

        /// <summary>
        /// Makes the previous document current; stays on the first.
        /// </summary>
        public void MoveToPrevDoc()
        {
            if (CanGotoPreviousDocument())
            {
                SetCurrentDocument(CurrentDocumentNumber - 1);
            }
        }

        /// <summary>
        /// Makes the first document current.
        /// </summary>
        public void MoveToTopOfBatch()
        {
            if (CurrentBatch != null)
            {
                SetCurrentDocument(CurrentBatch.FirstDocumentNumber);
            }
        }

        /// <summary>
        /// Makes the last document current.
        /// </summary>
        public void MoveToBottomOfBatch()
        {
            if (CurrentBatch != null)
            {
                SetCurrentDocument(CurrentBatch.LastDocumentNumber);
            }
        }

        /// <summary>
        /// Makes the next page of the current document current; after its last page, the first
        /// page of the next document when acrossDocuments.
        /// </summary>
        public void MoveToNextPage(bool acrossDocuments)
        {
            if (CurrentDocument == null)
            {
                return;
            }
            if (CurrentPageNumber < CurrentDocument.PageCount)
            {
                SetCurrentPage(CurrentPageNumber + 1);
            }
            else if (acrossDocuments && CanGotoNextDocument())
            {
                SetCurrentDocument(CurrentDocumentNumber + 1);
            }
        }

        /// <summary>
        /// Makes the previous page of the current document current; before its first page, the
        /// last page of the previous document when acrossDocuments.
        /// </summary>
        public void MoveToPrevPage(bool acrossDocuments)
        {
            if (CurrentDocument == null)
            {
                return;
            }
            if (CurrentPageNumber > 1)
            {
                SetCurrentPage(CurrentPageNumber - 1);
            }
            else if (acrossDocuments && CanGotoPreviousDocument())
            {
                SetCurrentDocument(CurrentDocumentNumber - 1);
                SetCurrentPage(CurrentDocument.PageCount);
            }
        }

        /// <summary>
        /// Makes the given document current, on the given page (its first for 0).
        /// </summary>
        public void SetCurrent(int documentNumber, int pageNumber)
        {
            SetCurrentDocument(documentNumber);
            if (pageNumber > 0)
            {
                SetCurrentPage(pageNumber);
            }
        }

        #endregion

        #region Index values

        /// <summary>
        /// Makes the index field of the given id current; with raiseEvent, CurrentIndexFieldChanged
        /// is raised also when it is current already.
        /// </summary>
        public void SetCurrentIndexField(Guid indexFieldId, bool raiseEvent)
        {
            CheckCurrentJob();
            IndexField indexField = m_CurrentJob.GetIndexField(indexFieldId);
            if (indexField != m_CurrentJob.CurrentIndexField || raiseEvent)
            {
                m_CurrentJob.CurrentIndexField = indexField;
                Raise(CurrentIndexFieldChanged);
            }
        }

        /// <summary>
        /// A sticky field without value in the current document takes the value of the document
        /// before it; with overwrite, also when it has one.
        /// </summary>
        public void CalculateCurrentStickyValue(Guid indexFieldId, bool overwrite)
        {
            DiskDocument document = CurrentDocument;
            IndexField field = m_CurrentJob == null ? null : m_CurrentJob.GetIndexField(indexFieldId);
            if (document == null || field == null || !field.Sticky
                || (!overwrite && !string.IsNullOrEmpty(document.GetIndexValueData(indexFieldId).Value)))
            {
                return;
            }
            DiskDocument previous = CurrentBatch.GetDocument(document.Number - 1);
            if (previous != null && !string.IsNullOrEmpty(previous.GetIndexValueData(indexFieldId).Value))
            {
                IndexValueData data = previous.GetIndexValueData(indexFieldId);
                document.SetIndexValue(indexFieldId, data.Value, data.Confidence);
            }
        }

        /// <summary>
        /// The current document's value of the field counts as sure (confidence 100), as when
        /// keyed.
        /// </summary>
        public void SetDefaultConfidentForIndexField(Guid indexFieldId)
        {
            DiskDocument document = CurrentDocument;
            if (document != null && document.GetIndexValueData(indexFieldId).Value != null)
            {
                document.GetOrAddIndexValueData(indexFieldId).Confidence = 100;
            }
        }

        /// <summary>
        /// The message shown for the current document as a whole; null for none.
        /// </summary>
        public string GetCurrentDocumentErrorMessage()
        {
            return CurrentDocument == null ? null : CurrentDocument.DocumentInfo.ErrorMessage;
        }

        /// <summary>
        /// The index field the current document's message is shown on; Guid.Empty for none.
        /// </summary>
        public Guid GetCurrentDocumentInvalidIndexFieldId()
        {
            return CurrentDocument == null ? Guid.Empty : CurrentDocument.DocumentInfo.InvalidIndexFieldId;
        }

        /// <summary>
        /// Frees the memory of what is no longer used, such as a look-up table's rows.
        /// </summary>
        public static void RunGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// When a look-up field's value is set, the document's looked-up row becomes the row
        /// holding that value, and the fields whose default value names columns of the row take
        /// their values from it; each value changed so is told with IndexValueChanged.
        /// </summary>
        private void SetLookedUpRowValues(DiskDocument document, Guid indexFieldId, string lookupValue)
        {
            IndexField lookupField = m_CurrentJob.GetIndexField(indexFieldId);
            if (!lookupField.IsDBLookup)
            {
                return;
            }
            document.ValidateMatchingRowValue(indexFieldId, lookupValue, false);
            foreach (IndexField field in m_CurrentJob.IndexFields)
            {
                string value = document.GetAutoIndexValueData(field.Id);
                if (field != lookupField && m_CurrentJob.DefaultIndexValue.HasOdbcTag(field.Default) && value != document.GetIndexValueData(field.Id).Value)
                {
                    document.SetIndexValue(field.Id, value, 100);
                    Raise(IndexValueChanged, new IndexValueChangedEventArgs(field.Id));
                }
            }
        }

        #endregion
    }
}

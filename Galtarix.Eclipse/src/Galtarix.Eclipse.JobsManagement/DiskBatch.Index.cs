namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// The indexing of a batch's documents: where values are lacking or refused, and the values
    /// given by default.
    /// </summary>
    public partial class DiskBatch
    {
        /// <summary>
        /// Number of the first document; 0 when the batch has none.
        /// </summary>
        public int FirstDocumentNumber
        {
            get { return DocumentCount > 0 ? 1 : 0; }
        }

        /// <summary>
        /// Number of the last document; 0 when the batch has none.
        /// </summary>
        public int LastDocumentNumber
        {
            get { return DocumentCount; }
        }

        /// <summary>
        /// The document after the one of the given number; null after the last.
        /// </summary>
        public DiskDocument GetNextDocument(int documentNumber)
        {
            return GetDocument(documentNumber + 1);
        }

        /// <summary>
        /// The first document and index field, in order, whose value is lacking or refused (see
        /// DiskDocument.GetFirstIndexingFailureId); document 0 and Guid.Empty when none is.
        /// </summary>
        public void GetFirstIndexingFailure(bool onlyRequired, out int documentNumber, out Guid indexFieldId)
        {
            FindIndexingFailure(onlyRequired, 1, -1, out documentNumber, out indexFieldId);
        }

        /// <summary>
        /// As GetFirstIndexingFailure, searching after the current index field of the current
        /// document.
        /// </summary>
        public void GetNextIndexingFailure(bool onlyRequired, out int documentNumber, out Guid indexFieldId)
        {
            int fieldPosition = OfJob.CurrentIndexField == null ? -1 : Array.IndexOf(OfJob.IndexFields, OfJob.CurrentIndexField);
            FindIndexingFailure(onlyRequired, Math.Max(1, CurrentDocumentNumber), fieldPosition, out documentNumber, out indexFieldId);
        }

        /// <summary>
        /// Gives every document lacking a value the value of the field's default value, where it
        /// gives one.
        /// </summary>
        public void CalculateAllUnevaluatedIndexFields()
        {
            foreach (DiskDocument document in Documents)
            {
                foreach (IndexField field in OfJob.IndexFields)
                {
                    if (string.IsNullOrEmpty(document.GetIndexValueData(field.Id).Value) && document.CanAutoIndex(field.Id))
                    {
                        document.SetIndexValue(field.Id, document.GetAutoIndexValueData(field.Id), 100);
                    }
                }
            }
        }

        private void FindIndexingFailure(bool onlyRequired, int fromDocumentNumber, int afterFieldPosition, out int documentNumber, out Guid indexFieldId)
        {
            IndexField[] fields = OfJob.IndexFields;
            for (int number = fromDocumentNumber; number <= DocumentCount; number++)
            {
                DiskDocument document = GetDocument(number);
                int firstPosition = number == fromDocumentNumber ? afterFieldPosition + 1 : 0;
                for (int position = firstPosition; position < fields.Length; position++)
                {
                    if (document.IsIndexingFailure(fields[position], onlyRequired))
                    {
                        documentNumber = number;
                        indexFieldId = fields[position].Id;
                        return;
                    }
                }
            }
            documentNumber = 0;
            indexFieldId = Guid.Empty;
        }
    }
}

namespace Galtarix.Eclipse.Scripting.NetScript
{
    using System;
    using Galtarix.EclipseModule;

    /// <summary>
    /// What a validation script derives from. The script handles an event by having a public
    /// method of the event's name: BatchLoad(), BatchUnload(), DocumentPreProcessing(bool
    /// alreadyProcessed, ref bool saveAndSkip), DocumentPostProcessing(bool dataAccepted),
    /// FieldPreProcessing(IndexField field, ref bool saveAndSkipDocument, ref bool
    /// saveAndSkipField) and FieldPostProcessing(IndexField field). It refuses a value by throwing
    /// ValidationErrorException, a document by throwing RejectAndSkipDocumentException, and stops
    /// indexing by throwing FatalErrorException.
    /// </summary>
    public abstract class DocumentScript
    {
        private Func<string, IndexField> m_GetIndexField;

        /// <summary>
        /// The document being indexed.
        /// </summary>
        public object Document { get; internal set; }

        /// <summary>
        /// The batch being indexed.
        /// </summary>
        public object Batch { get; internal set; }

        /// <summary>
        /// The part of the program indexing.
        /// </summary>
        public ApplicationEnum Application { get; internal set; }

        /// <summary>
        /// The user indexing.
        /// </summary>
        public string UserName { get; internal set; }

        /// <summary>
        /// The index field of the given name with the document's value; setting its Value gives
        /// the field that value.
        /// </summary>
        public IndexField GetIndexField(string name)
        {
            return m_GetIndexField(name);
        }

        internal void SetIndexFieldSource(Func<string, IndexField> getIndexField)
        {
            m_GetIndexField = getIndexField;
        }
    }
}

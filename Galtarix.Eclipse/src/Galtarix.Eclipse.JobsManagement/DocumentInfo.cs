namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// What indexing found wrong with a document as a whole: the message and the index field it
    /// is shown on.
    /// </summary>
    public class DocumentInfo
    {
        /// <summary>
        /// Why the document is refused; null when it is not.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The index field the message is shown on; Guid.Empty for none.
        /// </summary>
        public Guid InvalidIndexFieldId { get; set; }
    }
}

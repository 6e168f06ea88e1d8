namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// A release script: exports the documents of a batch, one at a time, to an export folder.
    /// </summary>
    public interface IReleaseScript
    {
        /// <summary>
        /// Identifies the script; a job names its script by it.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Name of the script.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// What the script does.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Exports a document with its index values into the folder.
        /// </summary>
        void ReleaseDocument(DiskDocument document, string exportFolder);
    }
}

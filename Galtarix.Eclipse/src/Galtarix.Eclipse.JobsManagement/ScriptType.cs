namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// The kind of a job's script.
    /// </summary>
    public enum ScriptType
    {
        /// <summary>
        /// Checks and changes the index values of the documents while they are indexed.
        /// </summary>
        Document,
        ValidationScript = Document,
    }
}

namespace Galtarix.Eclipse.Scripting.NetScript
{
    /// <summary>
    /// Runs a job's validation script: loads it and raises its events as indexing goes on. The
    /// script changes field values by setting them; GetIndexFieldValue tells what it set.
    /// </summary>
    public interface INetScript
    {
        /// <summary>
        /// The folder holding the jobs' scripts; a relative script path is taken from it.
        /// </summary>
        void SetScriptsPath(string scriptsPath);

        /// <summary>
        /// Loads the compiled script for indexing the batch, starting with the given document.
        /// </summary>
        void LoadDocumentScript(object document, object batch, string assemblyPath, ApplicationEnum application, string userName);

        /// <summary>
        /// Raised when indexing a batch starts.
        /// </summary>
        void TriggerBatchLoad();

        /// <summary>
        /// Raised when indexing a batch ends.
        /// </summary>
        void TriggerBatchUnload();

        /// <summary>
        /// Raised when a document comes up for indexing; the script may ask to save it as it is
        /// and go on to the next.
        /// </summary>
        void TriggerDocumentPreProcessing(object document, bool alreadyProcessed, ref bool saveAndSkip);

        /// <summary>
        /// Raised when indexing leaves a document.
        /// </summary>
        void TriggerDocumentPostProcessing(object document, bool dataAccepted);

        /// <summary>
        /// Raised when a field comes up for keying; false when the script refused.
        /// </summary>
        bool TriggerFieldPreProcessing(string fieldName, ref bool saveAndSkipDocument, ref bool saveAndSkipField, ref string validationErrorMessage, ref string activeIndexFieldName);

        /// <summary>
        /// Raised when a field's value was keyed; false when the script refused it.
        /// </summary>
        bool TriggerFieldPostProcessing(string fieldName, string value, ref string validationErrorMessage, ref string activeIndexFieldName);

        /// <summary>
        /// The value the script gave the field in the last event; null when it left the field
        /// alone.
        /// </summary>
        string GetIndexFieldValue(string fieldName, string originalValue);
    }
}

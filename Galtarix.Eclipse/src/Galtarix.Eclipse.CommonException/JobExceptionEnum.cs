namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Errors of jobs, job templates, batches and their export.
    /// </summary>
    public enum JobExceptionEnum
    {
        /// <summary>
        /// A job could not be deleted.
        /// </summary>
        JOB_EXC_DELETE_JOB_FAILED = 10,

        /// <summary>
        /// No job has the given name.
        /// </summary>
        JOB_EXC_JOB_NOT_FOUND = 11,

        /// <summary>
        /// A job with the given name already exists.
        /// </summary>
        JOB_EXC_JOB_EXISTS = 12,

        /// <summary>
        /// The name is not allowed for a job, a template or a batch.
        /// </summary>
        JOB_EXC_INVALID_NAME = 13,

        /// <summary>
        /// No job template has the given name.
        /// </summary>
        JOB_EXC_TEMPLATE_NOT_FOUND = 14,

        /// <summary>
        /// A job template with the given name already exists.
        /// </summary>
        JOB_EXC_TEMPLATE_EXISTS = 15,

        /// <summary>
        /// No job is open.
        /// </summary>
        JOB_EXC_NO_CURRENT_JOB = 16,

        /// <summary>
        /// The job has no batch of the given name.
        /// </summary>
        JOB_EXC_BATCH_NOT_FOUND = 20,

        /// <summary>
        /// The job already has a batch of the given name.
        /// </summary>
        JOB_EXC_BATCH_EXISTS = 21,

        /// <summary>
        /// Another user or workstation holds the batch.
        /// </summary>
        JOB_EXC_BATCH_LOCKED = 22,

        /// <summary>
        /// The batch is being exported or waits for export.
        /// </summary>
        JOB_EXC_BATCH_EXPORTING = 23,

        /// <summary>
        /// The job already has an index field of the given label.
        /// </summary>
        JOB_EXC_INDEX_FIELD_EXISTS = 24,

        /// <summary>
        /// The text is no document number.
        /// </summary>
        JOB_EXC_INVALID_DOCUMENT_NUMBER = 25,

        /// <summary>
        /// The file system has no room left for the job.
        /// </summary>
        JOB_EXC_FILESYSTEM_FULL = 37,

        /// <summary>
        /// A document could not be exported.
        /// </summary>
        JOB_EXC_EXPORT_FAILED = 38,
    }
}

namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Errors of the storage that keeps the jobs and batches.
    /// </summary>
    public enum StorageExceptionEnum
    {
        /// <summary>
        /// A file could not be written because its disk is full.
        /// </summary>
        STORAGE_EXC_DISK_FULL = 36,

        /// <summary>
        /// A stored batch could not be read. Data holds BatchName, BackupAvailable and BackupDate.
        /// </summary>
        STORAGE_EXC_INVALID_BINARY_DATA = 41,
    }
}

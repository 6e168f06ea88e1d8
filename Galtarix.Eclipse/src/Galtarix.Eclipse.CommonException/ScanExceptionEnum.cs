namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Errors of scanning, scan settings and scan profiles.
    /// </summary>
    public enum ScanExceptionEnum
    {
        /// <summary>
        /// Barcodes can't separate documents while index fields are read from barcodes.
        /// </summary>
        DS_BARCODE_CONFLICT_WITH_INDEX_FIELDS_BARCODE = 149,

        /// <summary>
        /// A setting is not capable of the value it was given.
        /// </summary>
        SETTING_VALUE_NOT_CAPABLE = 0x6000,

        /// <summary>
        /// A scan profile of that name exists already.
        /// </summary>
        SCAN_PROFILE_EXISTS = 0x6001,

        /// <summary>
        /// There is no scan profile of that name.
        /// </summary>
        SCAN_PROFILE_NOT_FOUND = 0x6002,

        /// <summary>
        /// The name can't name a scan profile.
        /// </summary>
        SCAN_PROFILE_NAME_INVALID = 0x6003,

        /// <summary>
        /// The scanner can't be used.
        /// </summary>
        SCANNER_NOT_AVAILABLE = 0x6004,

        /// <summary>
        /// No scanner is selected.
        /// </summary>
        NO_SCANNER_SELECTED = 0x6005,

        /// <summary>
        /// A scan needs an open job.
        /// </summary>
        NO_CURRENT_JOB = 0x6006,

        /// <summary>
        /// The folder of a folder scan does not exist.
        /// </summary>
        SCAN_FOLDER_NOT_FOUND = 0x6007,

        /// <summary>
        /// The batch a scan made to scan into did not stay open.
        /// </summary>
        NEW_BATCH_NOT_OPEN = 0x6008,
    }
}

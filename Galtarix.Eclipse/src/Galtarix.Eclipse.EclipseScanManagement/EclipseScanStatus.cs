namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The steps of reserving a scanner and scanning, as ScanStatusChanged reports them.
    /// </summary>
    public enum EclipseScanStatus
    {
        /// <summary>Looking for the scanners.</summary>
        EclipseScanStatus_Initializing = 0,
        /// <summary>Opening the scanner named in ScannerName.</summary>
        EclipseScanStatus_InitializingScanner = 1,
        /// <summary>The scanner named in ScannerName is reserved.</summary>
        EclipseScanStatus_ScannerReserved = 2,
        /// <summary>The scanner could not be opened.</summary>
        EclipseScanStatus_ScannerFailOpen = 3,
        /// <summary>Reserving the scanner failed; Message says why.</summary>
        ReserveScannerFailed = 4,
        /// <summary>The scanner is ready.</summary>
        EclipseScanStatus_Ready = 5,
        /// <summary>The select-scanner dialog is shown.</summary>
        EclipseScanStatus_SelectingScanner = 6,
        /// <summary>The select-scanner dialog was cancelled.</summary>
        EclipseScanStatus_SelectScannerCancel = 7,
        /// <summary>A scan started.</summary>
        ScanStarted = 8,
        /// <summary>Same as ScanStarted.</summary>
        EclipseScanStatus_ScanStarted = ScanStarted,
        /// <summary>The scanner is initialised and the scan begins.</summary>
        InitEnd = 9,
        /// <summary>Sheets are being scanned.</summary>
        Scan = 10,
        /// <summary>Same as Scan.</summary>
        EclipseScanStatus_Scanning = Scan,
        /// <summary>A page image is arriving.</summary>
        ImageStart = 11,
        /// <summary>The folder scan waits for files.</summary>
        EclipseScanStatus_ScanResolved = 12,
        /// <summary>The folder scan stopped waiting for files.</summary>
        EclipseScanStatus_ScanPaused = 13,
        /// <summary>The folder to scan can't be read.</summary>
        EclipseScanStatus_ScanFolderInaccurate = 14,
        /// <summary>Looking for the next file of a folder scan.</summary>
        EclipseScanStatus_ScanFinding = 15,
        /// <summary>Choosing the files of a folder scan.</summary>
        EclipseScanStatus_ScanSelecting = 16,
        /// <summary>The feeder is empty.</summary>
        EclipseScanStatus_ScanDone = 17,
        /// <summary>Only part of the sheets could be scanned.</summary>
        ScanLimited = 18,
        /// <summary>The scan was stopped by the user.</summary>
        EclipseScanStatus_ScanCancel = 19,
        /// <summary>The scan failed; Message says why.</summary>
        ScanFailed = 20,
        /// <summary>The scan completed.</summary>
        ScanCompleted = 21,
        /// <summary>Same as ScanCompleted.</summary>
        EclipseScanStatus_ScanCompleted = ScanCompleted,
        /// <summary>The scan ended and the pages are in the batch.</summary>
        ScanEnd = 22,
        /// <summary>The scanner stopped and the program is back to viewing.</summary>
        ScanStopped = 23,
        /// <summary>Same as ScanStopped.</summary>
        Idle = ScanStopped,
        /// <summary>The scanner's driver was opened.</summary>
        TWAINOpen = 24,
        /// <summary>The driver's own dialog is shown.</summary>
        TwainDialogShow = 25,
        /// <summary>The driver's own dialog was closed.</summary>
        TwainDialogHide = 26,
    }
}

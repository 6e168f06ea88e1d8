namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// What the scanner is doing.
    /// </summary>
    public enum ScanMode
    {
        /// <summary>Not scanning: ready to capture.</summary>
        None = 0,
        /// <summary>Same as None.</summary>
        NONE = None,
        /// <summary>Same as None.</summary>
        NotScanning = None,
        /// <summary>Same as None.</summary>
        VRSM_NONE = None,
        /// <summary>Same as None.</summary>
        Capture = None,
        /// <summary>Scanning a batch: every sheet in the feeder.</summary>
        ScanBatch = 1,
        /// <summary>Same as None.</summary>
        Batch = None,
        /// <summary>Scanning one sheet.</summary>
        ScanPage = 2,
        /// <summary>Scanning sheets again in place of the selected pages.</summary>
        Rescan = 3,
        /// <summary>Scanning again the sheets that were fed together.</summary>
        RescanMultifeed = 4,
        /// <summary>The scanner's own mode, driven from the scanner.</summary>
        ScannerMode = 5,
    }
}

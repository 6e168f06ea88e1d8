namespace Galtarix.Eclipse.Toolkit.Analysis
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// The figures of one scan: sheets and page images, their rates, elapsed and processor time.
    /// Start it when the scan starts and count each sheet and page as it arrives.
    /// </summary>
    public class ScanPerformance
    {
        #region Fields

        private readonly Stopwatch m_Stopwatch = new Stopwatch();
        private TimeSpan m_StartCpuTime;
        private int m_nSheetCount;
        private int m_nPageCount;
        private double m_dTotalTime;
        private double m_dTotalCpuTime;
        private int m_nRawDPI;

        #endregion

        #region Static properties

        /// <summary>
        /// The processors of this computer.
        /// </summary>
        public static int ProcessorCount
        {
            get { return Environment.ProcessorCount; }
        }

        /// <summary>
        /// The image servers that process pages; none: the pages are processed here.
        /// </summary>
        public static int VrsServerCount
        {
            get { return 0; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sheets scanned.
        /// </summary>
        public int SheetCount
        {
            get { return m_nSheetCount; }
        }

        /// <summary>
        /// Page images scanned.
        /// </summary>
        public int PageCount
        {
            get { return m_nPageCount; }
        }

        /// <summary>
        /// Seconds from the start to the last count.
        /// </summary>
        public double TotalTime
        {
            get { return m_dTotalTime; }
        }

        /// <summary>
        /// Processor seconds this program used from the start to the last count.
        /// </summary>
        public double TotalCpuTime
        {
            get { return m_dTotalCpuTime; }
        }

        /// <summary>
        /// The share of the processors' time that the scan used, in percent.
        /// </summary>
        public double PercentCPU
        {
            get { return m_dTotalTime > 0 ? 100.0 * m_dTotalCpuTime / (m_dTotalTime * ProcessorCount) : 0; }
        }

        /// <summary>
        /// Sheets per minute.
        /// </summary>
        public double SheetsPerMinute
        {
            get { return m_dTotalTime > 0 ? 60.0 * m_nSheetCount / m_dTotalTime : 0; }
        }

        /// <summary>
        /// Page images per minute.
        /// </summary>
        public double PagesPerMinute
        {
            get { return m_dTotalTime > 0 ? 60.0 * m_nPageCount / m_dTotalTime : 0; }
        }

        /// <summary>
        /// Seconds per sheet.
        /// </summary>
        public double SecondsPerSheet
        {
            get { return m_nSheetCount > 0 ? m_dTotalTime / m_nSheetCount : 0; }
        }

        /// <summary>
        /// Seconds per page image.
        /// </summary>
        public double SecondsPerPage
        {
            get { return m_nPageCount > 0 ? m_dTotalTime / m_nPageCount : 0; }
        }

        /// <summary>
        /// Seconds the image servers worked; none work here.
        /// </summary>
        public double ServerTotalTime
        {
            get { return 0; }
        }

        /// <summary>
        /// Processor seconds of the image servers; none work here.
        /// </summary>
        public double ServerTotalCpuTime
        {
            get { return 0; }
        }

        /// <summary>
        /// Processor share of the image servers; none work here.
        /// </summary>
        public double ServerPercentCPU
        {
            get { return 0; }
        }

        /// <summary>
        /// The resolution the pages were scanned at.
        /// </summary>
        public int RawDPI
        {
            get { return m_nRawDPI; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the figures of a scan at the given resolution.
        /// </summary>
        public void Start(int rawDPI)
        {
            m_nRawDPI = rawDPI;
            m_nSheetCount = 0;
            m_nPageCount = 0;
            m_StartCpuTime = Process.GetCurrentProcess().TotalProcessorTime;
            m_Stopwatch.Restart();
            Update();
        }

        /// <summary>
        /// Counts a sheet and its page images.
        /// </summary>
        public void AddSheet(int pageCount)
        {
            m_nSheetCount++;
            m_nPageCount += pageCount;
            Update();
        }

        private void Update()
        {
            m_dTotalTime = m_Stopwatch.Elapsed.TotalSeconds;
            m_dTotalCpuTime = (Process.GetCurrentProcess().TotalProcessorTime - m_StartCpuTime).TotalSeconds;
        }

        #endregion
    }
}

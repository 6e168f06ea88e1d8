namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using Galtarix.Eclipse.Toolkit.Analysis;

    /// <summary>
    /// Event data of PerformanceUpdated: the figures of the scan so far.
    /// </summary>
    public class PerformanceUpdatedEventArgs : EventArgs
    {
        private readonly ScanPerformance m_ScanPerformance;

        /// <summary>
        /// Event data of the given figures.
        /// </summary>
        public PerformanceUpdatedEventArgs(ScanPerformance scanPerformance)
        {
            m_ScanPerformance = scanPerformance;
        }

        /// <summary>
        /// The figures of the scan so far.
        /// </summary>
        public ScanPerformance ScanPerformance
        {
            get { return m_ScanPerformance; }
        }
    }
}

using System;

namespace Galtarix.VRS.UI.Common.OCR.OCREventArgs
{
    /// <summary>
    /// This class represents the arguments that are passed when the share of the
    /// processing that is done changes.
    /// </summary>
    public class PercentageProcessedEventArgs : EventArgs
    {
        #region Private Data
        int m_nPercentage;
        #endregion

        #region Properties
        /// <summary>
        /// Share of the processing that is done, from 0 to 100.
        /// </summary>
        public int Percentage
        {
            get { return m_nPercentage; }
        }
        #endregion

        #region Constructor
        public PercentageProcessedEventArgs(int percentage) : base()
        {
            m_nPercentage = percentage;
        }
        #endregion
    }
}

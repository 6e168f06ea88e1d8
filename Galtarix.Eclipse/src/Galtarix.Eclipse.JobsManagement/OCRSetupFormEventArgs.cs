namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of the zonal OCR settings being set up.
    /// </summary>
    public class OCRSetupFormEventArgs : EventArgs
    {
        private readonly bool m_bCallFromMiniToolbar;

        /// <summary>
        /// Event data of the set-up of the current index field's settings (callFromMiniToolbar)
        /// or the job's.
        /// </summary>
        public OCRSetupFormEventArgs(bool callFromMiniToolbar)
        {
            m_bCallFromMiniToolbar = callFromMiniToolbar;
        }

        /// <summary>
        /// True when the current index field's settings are set up, else the job's.
        /// </summary>
        public bool callFromMiniToolbar
        {
            get { return m_bCallFromMiniToolbar; }
        }
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Event data of the zones of the current document being read by OCR.
    /// </summary>
    public class OcrEventArgs : EventArgs
    {
        private bool m_bOnlyCurrentZone;

        /// <summary>
        /// Event data of the zones being read: all of them, or only the current field's.
        /// </summary>
        public OcrEventArgs(bool onlyCurrentZone)
        {
            m_bOnlyCurrentZone = onlyCurrentZone;
        }

        /// <summary>
        /// True when only the current index field's zone is read.
        /// </summary>
        public bool OnlyCurrentZone
        {
            get { return m_bOnlyCurrentZone; }
        }
    }
}

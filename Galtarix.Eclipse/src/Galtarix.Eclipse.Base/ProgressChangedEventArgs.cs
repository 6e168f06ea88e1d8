namespace Galtarix.Eclipse.Base
{
    using System;

    /// <summary>
    /// Event data of a progress: the part done, in percent.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        private double m_dPercent;

        /// <summary>
        /// Event data of the given progress.
        /// </summary>
        public ProgressChangedEventArgs(double percent)
        {
            m_dPercent = percent;
        }

        /// <summary>
        /// The part done, 0 to 100.
        /// </summary>
        public double Percent
        {
            get { return m_dPercent; }
        }
    }
}

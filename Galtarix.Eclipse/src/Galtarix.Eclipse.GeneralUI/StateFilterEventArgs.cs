namespace Galtarix.Eclipse.GeneralUI
{
    using System;

    /// <summary>
    /// Event data of the batch list's state filter changed: the value chosen, a BatchState, or the
    /// text of the "All" entry.
    /// </summary>
    public class StateFilterEventArgs : EventArgs
    {
        private object m_Value;

        /// <summary>
        /// Event data of the state filter changed.
        /// </summary>
        public StateFilterEventArgs(object value)
        {
            m_Value = value;
        }

        /// <summary>
        /// The value chosen in the filter.
        /// </summary>
        public object Value
        {
            get { return m_Value; }
        }
    }
}

namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System.Collections.Generic;

    /// <summary>
    /// The values of a group of settings at one moment, to undo a change back to them.
    /// </summary>
    public class ControllerStates<T>
    {
        private readonly Dictionary<T, object> m_Values = new Dictionary<T, object>();

        /// <summary>
        /// The settings held and their values.
        /// </summary>
        public IDictionary<T, object> Values
        {
            get { return m_Values; }
        }
    }
}

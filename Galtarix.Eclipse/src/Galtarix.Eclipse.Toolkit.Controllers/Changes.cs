namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// Tells the handlers of a controller what a change was about. A change of the controller's
    /// other state (enabled, capable, read-only, name, tooltip…) has neither flag set.
    /// </summary>
    public class Changes
    {
        #region Fields

        private bool m_bValueChanged;
        private bool m_bFocused;

        #endregion

        #region Constructor

        /// <summary>
        /// Changes with the given flags.
        /// </summary>
        public Changes(bool valueChanged, bool focused)
        {
            m_bValueChanged = valueChanged;
            m_bFocused = focused;
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the controller's value changed, or when a control was just bound and takes the
        /// controller's whole state.
        /// </summary>
        public bool ValueChanged
        {
            get { return m_bValueChanged; }
        }

        /// <summary>
        /// True when the controller asks its controls to take the focus.
        /// </summary>
        public bool Focused
        {
            get { return m_bFocused; }
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.Toolkit.Controllers
{
    using System;

    /// <summary>
    /// Event data of a controller change: the control it is told to, the controller and what
    /// changed.
    /// </summary>
    public class ChangedEventArgs : EventArgs
    {
        #region Fields

        private object m_Control;
        private Controller m_Controller;
        private Changes m_Changes;

        #endregion

        #region Constructor

        /// <summary>
        /// Event data for the given control, controller and changes.
        /// </summary>
        public ChangedEventArgs(object control, Controller controller, Changes changes)
        {
            m_Control = control;
            m_Controller = controller;
            m_Changes = changes;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The control that was bound with AddControl, as it was given there (a form control, or
        /// any object standing for one); null for the ChangePropagated event.
        /// </summary>
        public object Control
        {
            get { return m_Control; }
        }

        /// <summary>
        /// The controller that changed.
        /// </summary>
        public Controller Controller
        {
            get { return m_Controller; }
        }

        /// <summary>
        /// What changed.
        /// </summary>
        public Changes Changes
        {
            get { return m_Changes; }
        }

        #endregion
    }
}

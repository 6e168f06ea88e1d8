namespace Galtarix.Eclipse.Toolkit.Controllers
{
    using System;

    /// <summary>
    /// Controller of a button: its caption is the controller's Name, and pushing it runs what its
    /// owner subscribed to Pushed.
    /// </summary>
    public class ButtonController : Controller
    {
        #region Events

        /// <summary>
        /// Raised when the button is pushed while it is enabled.
        /// </summary>
        public event EventHandler<EventArgs> Pushed;

        #endregion

        #region Methods

        /// <summary>
        /// Pushes the button. A button that is not enabled refuses the push and raises nothing.
        /// </summary>
        public void Push()
        {
            if (!Enabled)
            {
                return;
            }
            EventHandler<EventArgs> pushed = Pushed;
            if (pushed != null)
            {
                pushed(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}

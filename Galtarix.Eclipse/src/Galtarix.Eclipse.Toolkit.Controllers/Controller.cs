namespace Galtarix.Eclipse.Toolkit.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the state of one thing the user works with (a setting, a button, a text) apart from
    /// the controls that show it. Controls are bound with AddControl; each change of the state is
    /// told to every bound control's handler, with that control in ChangedEventArgs.Control, and
    /// then raised once as ChangePropagated.
    /// </summary>
    public class Controller
    {
        #region Fields

        private List<KeyValuePair<object, EventHandler<ChangedEventArgs>>> m_Bindings =
            new List<KeyValuePair<object, EventHandler<ChangedEventArgs>>>();
        private string m_strName = string.Empty;
        private string m_strTooltip = string.Empty;
        private string m_strDescription = string.Empty;
        private string m_strDisabledMessage = string.Empty;
        private bool m_bEnabled = true;
        private bool m_bCapable = true;
        private bool m_bReadOnly;
        private bool m_bTelling;
        private Color m_TextColor = Color.Empty;

        #endregion

        #region Events

        /// <summary>
        /// Raised once for each change, after every bound control has been told; its Control is
        /// null.
        /// </summary>
        public event EventHandler<ChangedEventArgs> ChangePropagated;

        #endregion

        #region Properties

        /// <summary>
        /// The name shown for the controller, e.g. a button's caption.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set { SetState(ref m_strName, value); }
        }

        /// <summary>
        /// The short help text of the controls.
        /// </summary>
        public string Tooltip
        {
            get { return m_strTooltip; }
            set { SetState(ref m_strTooltip, value); }
        }

        /// <summary>
        /// The description of what the controller does, shown in super tips.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
            set { SetState(ref m_strDescription, value); }
        }

        /// <summary>
        /// Why the controller or some of its values are disabled.
        /// </summary>
        public string DisabledMessage
        {
            get { return m_strDisabledMessage; }
            set { SetState(ref m_strDisabledMessage, value); }
        }

        /// <summary>
        /// Whether the controller can be used now. A controller that is not capable is never
        /// enabled.
        /// </summary>
        public bool Enabled
        {
            get { return m_bEnabled && m_bCapable; }
            set { SetState(ref m_bEnabled, value); }
        }

        /// <summary>
        /// Whether the device or the licence can do this at all.
        /// </summary>
        public bool Capable
        {
            get { return m_bCapable; }
            set { SetState(ref m_bCapable, value); }
        }

        /// <summary>
        /// Whether the controls show the value without letting the user change it.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            set { SetState(ref m_bReadOnly, value); }
        }

        /// <summary>
        /// The colour of the controls' text; Color.Empty leaves the control's own colour.
        /// </summary>
        public Color TextColor
        {
            get { return m_TextColor; }
            set { SetState(ref m_TextColor, value); }
        }

        /// <summary>
        /// True while a bound control is told of a change: what the control writes back then is
        /// what it was told, and is not taken as a new value.
        /// </summary>
        protected bool Telling
        {
            get { return m_bTelling; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds a control without a handler of its own: the control, when it is a form control,
        /// follows the controller's Enabled state.
        /// </summary>
        public void AddControl(object control)
        {
            AddControl(control, null);
        }

        /// <summary>
        /// Binds a control and the handler that shows the controller's changes on it. The handler
        /// is called at once, with ValueChanged set, so the control shows the present state.
        /// </summary>
        public void AddControl(object control, EventHandler<ChangedEventArgs> handler)
        {
            KeyValuePair<object, EventHandler<ChangedEventArgs>> binding =
                new KeyValuePair<object, EventHandler<ChangedEventArgs>>(control, handler);
            m_Bindings.Add(binding);
            Tell(binding, new Changes(true, false));
        }

        /// <summary>
        /// Asks the bound controls to take the focus.
        /// </summary>
        public void Focus()
        {
            RaiseChanged(new Changes(false, true));
        }

        /// <summary>
        /// Tells the change to every bound control, then raises ChangePropagated.
        /// </summary>
        protected void RaiseChanged(Changes changes)
        {
            foreach (KeyValuePair<object, EventHandler<ChangedEventArgs>> binding in m_Bindings.ToArray())
            {
                Tell(binding, changes);
            }
            EventHandler<ChangedEventArgs> changePropagated = ChangePropagated;
            if (changePropagated != null)
            {
                changePropagated(this, new ChangedEventArgs(null, this, changes));
            }
        }

        /// <summary>
        /// Stores a new state value and raises the change when it differs from the old one.
        /// </summary>
        protected void SetState<TState>(ref TState field, TState value)
        {
            if (EqualityComparer<TState>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            RaiseChanged(new Changes(false, false));
        }

        private void Tell(KeyValuePair<object, EventHandler<ChangedEventArgs>> binding, Changes changes)
        {
            if (binding.Value != null)
            {
                bool bTelling = m_bTelling;
                m_bTelling = true;
                try
                {
                    binding.Value(this, new ChangedEventArgs(binding.Key, this, changes));
                }
                finally
                {
                    m_bTelling = bTelling;
                }
            }
            else if (binding.Key is Control)
            {
                ((Control)binding.Key).Enabled = Enabled;
            }
        }

        #endregion
    }
}

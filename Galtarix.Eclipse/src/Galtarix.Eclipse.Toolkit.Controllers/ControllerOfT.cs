namespace Galtarix.Eclipse.Toolkit.Controllers
{
    using System.Collections.Generic;

    /// <summary>
    /// Controller holding a value of type T and the values the device or licence is capable of.
    /// </summary>
    public class Controller<T> : Controller
    {
        #region Fields

        private T m_Value;
        private IList<T> m_CapableValues = new List<T>();

        #endregion

        #region Properties

        /// <summary>
        /// The value. A new value raises the change with ValueChanged set; a value a bound control
        /// writes back while it is told of a change is not taken.
        /// </summary>
        public virtual T Value
        {
            get { return m_Value; }
            set
            {
                if (Telling || EqualityComparer<T>.Default.Equals(m_Value, value))
                {
                    return;
                }
                m_Value = value;
                RaiseChanged(new Changes(true, false));
            }
        }

        /// <summary>
        /// The values that can be chosen, in the order they are offered.
        /// </summary>
        public IList<T> CapableValues
        {
            get { return m_CapableValues; }
            set { SetState(ref m_CapableValues, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the controller is capable and the value is one of its CapableValues.
        /// </summary>
        public virtual bool ValueCapable(T value)
        {
            return Capable && m_CapableValues.Contains(value);
        }

        /// <summary>
        /// Whether the value can be chosen now: the controller is enabled and capable of it.
        /// </summary>
        public virtual bool ValueEnabled(T value)
        {
            return Enabled && ValueCapable(value);
        }

        /// <summary>
        /// Why the value cannot be chosen now; empty when it can.
        /// </summary>
        public virtual string ValueDisabledMessage(T value)
        {
            return ValueEnabled(value) ? string.Empty : DisabledMessage;
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.Toolkit.Controllers;

    /// <summary>
    /// A setting holding a value of type T. Without capable values any value is capable while the
    /// setting is capable; with them, only those.
    /// </summary>
    public class Setting<T> : Controller<T>, Setting
    {
        #region Fields

        private readonly T m_DefaultValue;

        #endregion

        #region Constructor

        /// <summary>
        /// A setting of the given name holding its default value.
        /// </summary>
        public Setting(string name, T defaultValue)
        {
            Name = name;
            m_DefaultValue = defaultValue;
            Value = defaultValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The value a new scan profile has.
        /// </summary>
        public T DefaultValue
        {
            get { return m_DefaultValue; }
        }

        /// <summary>
        /// The kind of controller the ribbon shows for the setting; none for a plain value.
        /// </summary>
        public virtual ToolkitControllerType ControllerType
        {
            get { return ToolkitControllerType.None; }
        }

        /// <summary>
        /// The type of the value.
        /// </summary>
        public Type ValueType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// The value, boxed.
        /// </summary>
        public object BoxedValue
        {
            get { return Value; }
        }

        /// <summary>
        /// The default value, boxed.
        /// </summary>
        public object BoxedDefaultValue
        {
            get { return m_DefaultValue; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the setting is capable and, when it has capable values, the value is one of them.
        /// </summary>
        public override bool ValueCapable(T value)
        {
            return CapableValues.Count == 0 ? Capable : base.ValueCapable(value);
        }

        /// <summary>
        /// The text shown for a value of the setting.
        /// </summary>
        public virtual string ValueText(T value)
        {
            return SettingTexts.GetValueText(value);
        }

        /// <summary>
        /// Sets the value given boxed, converted to T when it is of another type.
        /// </summary>
        /// <exception cref="EclipseCommonException">The setting is not capable of the value
        /// (ScanExceptionEnum.SETTING_VALUE_NOT_CAPABLE); the value is left as it was.</exception>
        public void SetBoxedValue(object value)
        {
            T converted = Convert(value);
            if (!ValueCapable(converted))
            {
                throw ExceptionFactory.CreateException(ScanExceptionEnum.SETTING_VALUE_NOT_CAPABLE, ValueText(converted), Name);
            }
            Value = converted;
        }

        /// <summary>
        /// Sets the value back to the default.
        /// </summary>
        public void ResetValue()
        {
            Value = m_DefaultValue;
        }

        private static T Convert(object value)
        {
            if (value is T)
            {
                return (T)value;
            }
            if (value is string)
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString((string)value);
            }
            if (typeof(T).IsEnum)
            {
                return (T)Enum.ToObject(typeof(T), value);
            }
            return (T)System.Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        #endregion
    }
}

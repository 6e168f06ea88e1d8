namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using Galtarix.Eclipse.Toolkit.Controllers;

    /// <summary>
    /// A setting of a scan profile or of the image corrections, whatever the type of its value.
    /// Setting&lt;T&gt; and the settings derived from it implement it.
    /// </summary>
    public interface Setting
    {
        /// <summary>
        /// Whether the setting can be changed now.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// The kind of controller the ribbon shows for the setting.
        /// </summary>
        ToolkitControllerType ControllerType { get; }

        /// <summary>
        /// The type of the setting's value.
        /// </summary>
        Type ValueType { get; }

        /// <summary>
        /// The value, boxed.
        /// </summary>
        object BoxedValue { get; }

        /// <summary>
        /// The default value, boxed.
        /// </summary>
        object BoxedDefaultValue { get; }

        /// <summary>
        /// Sets the value given boxed, converted to the setting's type when it is of another one.
        /// </summary>
        /// <exception cref="Galtarix.Eclipse.CommonException.EclipseCommonException">The setting
        /// is not capable of the value (ScanExceptionEnum.SETTING_VALUE_NOT_CAPABLE); the value is
        /// left as it was.</exception>
        void SetBoxedValue(object value);

        /// <summary>
        /// Sets the value back to the setting's default.
        /// </summary>
        void ResetValue();
    }
}

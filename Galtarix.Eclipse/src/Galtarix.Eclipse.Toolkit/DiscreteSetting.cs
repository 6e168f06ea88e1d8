namespace Galtarix.Eclipse.Toolkit
{
    using System.Collections.Generic;
    using Galtarix.Eclipse.Toolkit.Controllers;

    /// <summary>
    /// A setting holding one value of a discrete set: its capable values.
    /// </summary>
    public class DiscreteSetting<T> : Setting<T>
    {
        /// <summary>
        /// A setting of the given name, default value and capable values.
        /// </summary>
        public DiscreteSetting(string name, T defaultValue, params T[] capableValues)
            : base(name, defaultValue)
        {
            CapableValues = new List<T>(capableValues);
        }

        /// <summary>
        /// A set of values: the ribbon shows one item per value.
        /// </summary>
        public override ToolkitControllerType ControllerType
        {
            get { return ToolkitControllerType.DiscreteSet; }
        }

        /// <summary>
        /// The capable values, in the order they are offered; whether one can be chosen now is the
        /// setting's Enabled.
        /// </summary>
        public IList<T> EnabledValues
        {
            get
            {
                List<T> enabledValues = new List<T>();
                foreach (T value in CapableValues)
                {
                    if (ValueCapable(value))
                    {
                        enabledValues.Add(value);
                    }
                }
                return enabledValues;
            }
        }

        /// <summary>
        /// Whether the setting is capable and the value is one of its capable values.
        /// </summary>
        public override bool ValueCapable(T value)
        {
            return Capable && CapableValues.Contains(value);
        }

        /// <summary>
        /// The tooltip of the ribbon item that stands for the value.
        /// </summary>
        public string ValueTooltip(T value)
        {
            return string.Format("{0}: {1}", Name, ValueText(value));
        }
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    using Galtarix.Eclipse.Toolkit.Controllers;

    /// <summary>
    /// A setting holding a whole number within a range.
    /// </summary>
    public class RangeSetting : Setting<int>
    {
        private SettingRange m_Range;

        /// <summary>
        /// A setting of the given name and default value, within min and max.
        /// </summary>
        public RangeSetting(string name, int defaultValue, int min, int max)
            : base(name, defaultValue)
        {
            m_Range = new SettingRange(min, max);
        }

        /// <summary>
        /// A range: the ribbon shows a track bar or a spin edit.
        /// </summary>
        public override ToolkitControllerType ControllerType
        {
            get { return ToolkitControllerType.Range; }
        }

        /// <summary>
        /// The least and greatest value.
        /// </summary>
        public SettingRange Range
        {
            get { return m_Range; }
            set { SetState(ref m_Range, value); }
        }

        /// <summary>
        /// Whether the setting is capable and the value lies within the range.
        /// </summary>
        public override bool ValueCapable(int value)
        {
            return Capable && value >= m_Range.Min && value <= m_Range.Max;
        }
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    using Galtarix.Eclipse.Toolkit.Controllers;

    /// <summary>
    /// A setting that is on or off.
    /// </summary>
    public class ToggleSetting : Setting<bool>
    {
        /// <summary>
        /// A toggle of the given name and default value.
        /// </summary>
        public ToggleSetting(string name, bool defaultValue)
            : base(name, defaultValue)
        {
            CapableValues = new bool[] { false, true };
        }

        /// <summary>
        /// A toggle: the ribbon shows a check item.
        /// </summary>
        public override ToolkitControllerType ControllerType
        {
            get { return ToolkitControllerType.Toggle; }
        }
    }
}

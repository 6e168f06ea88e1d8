namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// The kind of a controller, as the settings managers report it for a setting.
    /// </summary>
    public enum ToolkitControllerType
    {
        /// <summary>No controller.</summary>
        None = 0,
        /// <summary>A button: it is pushed.</summary>
        Button = 1,
        /// <summary>A toggle: on or off.</summary>
        Toggle = 2,
        /// <summary>One value of a discrete set.</summary>
        DiscreteSet = 3,
        /// <summary>A number within a range.</summary>
        Range = 4,

        /// <summary>Same as Button.</summary>
        ButtonController = Button,
        /// <summary>Same as Toggle.</summary>
        ToggleController = Toggle,
        /// <summary>Same as DiscreteSet.</summary>
        DiscreteController = DiscreteSet,
        /// <summary>Same as Range.</summary>
        RangeController = Range,
    }
}

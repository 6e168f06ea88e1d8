namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The command of a shortcut key, as the tag of an item that runs it; the shortcut keys
    /// handle it, not the ribbon.
    /// </summary>
    public class EclipseSCKCommand : EclipseCommand
    {
        /// <summary>
        /// Command of the given action.
        /// </summary>
        public EclipseSCKCommand(EclipseKeysAction action) : base(action)
        {
        }
    }
}

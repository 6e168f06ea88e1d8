namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A method restoring the state of a complete action, called on the window's thread.
    /// </summary>
    public delegate void CompleteUndoableActionCallback(CompleteUndoableAction action);
}

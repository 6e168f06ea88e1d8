namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Commands that shortcut keys are mapped to.
    /// </summary>
    public enum EclipseKeysAction
    {
        None,
    }
}

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Groups of the ribbon tabs. Each member has its own value, as AppRole keys its items by name.
    /// </summary>
    public enum EclipseRibbonTabGroupID
    {
        None,
    }
}

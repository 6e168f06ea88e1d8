namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Tabs of the ribbon. Each member has its own value, as AppRole keys its items by name.
    /// </summary>
    public enum EclipseRibbonTabID
    {
        None,
        tabRescan,
    }
}

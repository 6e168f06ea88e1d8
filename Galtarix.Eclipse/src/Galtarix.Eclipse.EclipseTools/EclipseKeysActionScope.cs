namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Where a shortcut key acts: everywhere, in one panel or in one dialog.
    /// </summary>
    public enum EclipseKeysActionScope
    {
        General,
        Shared,
        Native,
        ImageTool,
        IndexTool,
        ZonalOCROptionsDialog,
    }
}

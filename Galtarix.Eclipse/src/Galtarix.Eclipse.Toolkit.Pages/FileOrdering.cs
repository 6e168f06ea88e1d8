namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// The order in which a folder scan takes the files of its folder, by name.
    /// </summary>
    public enum FileOrdering
    {
        /// <summary>From A to Z.</summary>
        Ascending = 0,
        /// <summary>From Z to A.</summary>
        Descending = 1,
    }
}

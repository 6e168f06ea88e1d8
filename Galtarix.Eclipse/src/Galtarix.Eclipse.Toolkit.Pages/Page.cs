namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// A page of a scanned sheet.
    /// </summary>
    public static class Page
    {
        /// <summary>
        /// The side of its sheet a page shows.
        /// </summary>
        public enum Type
        {
            /// <summary>The front side.</summary>
            FRONT,
            /// <summary>The back side.</summary>
            BACK,
        }
    }
}

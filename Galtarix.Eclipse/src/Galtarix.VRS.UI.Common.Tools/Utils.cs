namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// Names the Virtual ReScan parts share.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Category of the configuration store that holds the Virtual ReScan settings, e.g. its
        /// language.
        /// </summary>
        public const string VirtualRescanCategory = "VirtualRescan";
    }
}

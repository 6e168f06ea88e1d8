namespace Galtarix.Eclipse.EclipseTools
{
    using System.Diagnostics;

    /// <summary>
    /// Opens addresses and files with the program the system has for them.
    /// </summary>
    public static class URLManager
    {
        /// <summary>
        /// Opens the address or file.
        /// </summary>
        public static void Open(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}

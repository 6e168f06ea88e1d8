namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using Galtarix.Eclipse.CommonException;

    /// <summary>
    /// Opens addresses and files with the program the system has for them.
    /// </summary>
    public static class URLManager
    {
        /// <summary>
        /// Opens the address or file.
        /// </summary>
        /// <exception cref="EclipseCommonException">UIUI_NO_PROGRAM_OPENS_FILE, with the file's path, when no program opens it.</exception>
        public static void Open(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Win32Exception exception)
            {
                Uri uri;
                throw ExceptionFactory.CreateException(UIExceptionEnum.UIUI_NO_PROGRAM_OPENS_FILE,
                    Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : url, exception.Message);
            }
        }
    }
}

namespace Galtarix.VRS.UI.Common.Tools
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using System.Security.Principal;

    /// <summary>
    /// Helpers shared by the program's parts.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Read and write for owner, group and others (octal 666).
        /// </summary>
        private const uint c_ReadWriteForAll = 0x1B6;

        [DllImport("libc", SetLastError = true)]
        private static extern int chmod(string path, uint mode);

        /// <summary>
        /// Lets every user of the machine read and write a file that the program shares between
        /// users, such as a role file, whoever wrote it last.
        /// </summary>
        /// <param name="filePath">File just written</param>
        public static void UpdateSecurityFile(string filePath)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                if (chmod(filePath, c_ReadWriteForAll) != 0)
                {
                    throw new IOException(string.Format("Cannot set the access of {0} (error {1}).", filePath, Marshal.GetLastWin32Error()));
                }
                return;
            }
            FileSecurity security = File.GetAccessControl(filePath);
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                FileSystemRights.FullControl, AccessControlType.Allow));
            File.SetAccessControl(filePath, security);
        }

        /// <summary>
        /// Culture names of the VrsLanguage members, in their order.
        /// </summary>
        private static readonly string[] m_CultureNames =
            { "en-US", "fr-FR", "de-DE", "it-IT", "es-ES", "pt-BR", "ru-RU", "zh-CN", "ja-JP", "ko-KR", "ar-SA", "fa-IR" };

        /// <summary>
        /// The user's name with the domain (or machine) that knows it, as batches record their owner.
        /// </summary>
        public static string GetFullUserName()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>
        /// Name of this workstation, as batches record where they are open.
        /// </summary>
        public static string GetStationID()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// The language of a culture name ("fr-FR", or only "fr") or of a VrsLanguage member's name, as
        /// the configuration store keeps it; UI_LANG_NONE when no language has it.
        /// </summary>
        public static VrsLanguage GetVRSLanguage(string cultureName)
        {
            if (string.IsNullOrEmpty(cultureName))
            {
                return VrsLanguage.UI_LANG_NONE;
            }
            if (Array.IndexOf(Enum.GetNames(typeof(VrsLanguage)), cultureName) >= 0)
            {
                return (VrsLanguage)Enum.Parse(typeof(VrsLanguage), cultureName);
            }
            int index = Array.FindIndex(m_CultureNames, name => string.Equals(name, cultureName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                string language = cultureName.Split('-')[0];
                index = Array.FindIndex(m_CultureNames, name => name.StartsWith(language + "-", StringComparison.OrdinalIgnoreCase));
            }
            return index < 0 ? VrsLanguage.UI_LANG_NONE : (VrsLanguage)index;
        }

        /// <summary>
        /// Culture name of a language; empty for UI_LANG_NONE.
        /// </summary>
        public static string GetCultureName(VrsLanguage language)
        {
            return language == VrsLanguage.UI_LANG_NONE ? string.Empty : m_CultureNames[(int)language];
        }

        /// <summary>
        /// Culture identifier (LCID) of a language; that of the invariant culture for UI_LANG_NONE.
        /// </summary>
        public static int GetCultureId(VrsLanguage language)
        {
            return language == VrsLanguage.UI_LANG_NONE ? CultureInfo.InvariantCulture.LCID : new CultureInfo(GetCultureName(language)).LCID;
        }

        /// <summary>
        /// Makes a language the user-interface language of the calling thread; UI_LANG_NONE leaves it.
        /// </summary>
        public static void SetVrsLanguage(VrsLanguage language)
        {
            if (language != VrsLanguage.UI_LANG_NONE)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GetCultureName(language));
            }
        }

        /// <summary>
        /// Doubles each occurrence of a text, as "&amp;" must be doubled to show in a menu caption.
        /// </summary>
        public static string DoubleValue(string value, string text)
        {
            return text == null ? null : text.Replace(value, value + value);
        }

        /// <summary>
        /// Width in pixels of a text drawn in a font by the given window.
        /// </summary>
        public static int GetStringWidth(IntPtr handle, string text, Font font)
        {
            using (Graphics graphics = Graphics.FromHwnd(handle))
            {
                return TextRenderer.MeasureText(graphics, text, font).Width;
            }
        }
    }
}

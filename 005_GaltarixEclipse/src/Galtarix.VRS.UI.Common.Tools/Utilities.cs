namespace Galtarix.VRS.UI.Common.Tools
{
    using System;
    using System.IO;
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
    }
}

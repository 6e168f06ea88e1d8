using System;
using System.Runtime.InteropServices;

namespace Galtarix.VRS.UI.Common.OCR.Helpers
{
    /// <summary>
    /// Helpers of the OCR parameter builders.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// Languages written in Chinese, Japanese or Korean characters, by the start of their
        /// engine names.
        /// </summary>
        static readonly string[] s_HieroglyphicLanguages = new string[] { "chi_", "jpn", "kor" };

        /// <summary>
        /// Releases an engine object that is a COM object; the engine's other objects are left to
        /// the garbage collector.
        /// </summary>
        public static int ReleaseComObject(object engineObject)
        {
            return Marshal.IsComObject(engineObject) ? Marshal.ReleaseComObject(engineObject) : 0;
        }

        /// <summary>
        /// True when a language of the settings is written in Chinese, Japanese or Korean
        /// characters, whose fonts an exported PDF must embed.
        /// </summary>
        public static bool HasHieroglyphicLanguages(DocumentProperties settings)
        {
            return settings.Languages.Exists(language => Array.Exists(s_HieroglyphicLanguages,
                prefix => language.InternalName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)));
        }
    }
}

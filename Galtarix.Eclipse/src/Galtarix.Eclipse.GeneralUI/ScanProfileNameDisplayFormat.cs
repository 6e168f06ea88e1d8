namespace Galtarix.Eclipse.GeneralUI
{
    using System;

    /// <summary>
    /// Shows an entry of the scan profile list without its shortcut, once chosen.
    /// </summary>
    public class ScanProfileNameDisplayFormat : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// This object formats the entries.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        /// <summary>
        /// The profile's name.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            return RibbonBarManager.GetProfileNameWithoutTheShortcut(arg as string ?? Convert.ToString(arg));
        }
    }
}

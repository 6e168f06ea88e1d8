namespace Galtarix.Eclipse.Toolkit
{
    public static partial class ScannerSetting
    {
        /// <summary>
        /// The size of the sheets.
        /// </summary>
        public enum PaperSize
        {
            /// <summary>A4.</summary>
            A4 = 0,
            /// <summary>A5.</summary>
            A5 = 1,
            /// <summary>A3.</summary>
            A3 = 2,
            /// <summary>US Letter.</summary>
            Letter = 3,
            /// <summary>US Legal.</summary>
            Legal = 4,
        }
    }
}

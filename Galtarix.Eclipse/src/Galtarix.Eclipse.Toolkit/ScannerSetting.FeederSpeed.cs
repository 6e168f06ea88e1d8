namespace Galtarix.Eclipse.Toolkit
{
    public static partial class ScannerSetting
    {
        /// <summary>
        /// How fast the sheets are fed.
        /// </summary>
        public enum FeederSpeed
        {
            /// <summary>Fast.</summary>
            Fast = 0,
            /// <summary>Slow.</summary>
            Slow = 1,
        }
    }
}

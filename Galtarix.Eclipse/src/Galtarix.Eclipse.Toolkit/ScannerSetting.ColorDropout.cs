namespace Galtarix.Eclipse.Toolkit
{
    public static partial class ScannerSetting
    {
        /// <summary>
        /// The colour left out of black-and-white and grey images.
        /// </summary>
        public enum ColorDropout
        {
            /// <summary>No colour.</summary>
            None = 0,
            /// <summary>Same as None.</summary>
            ColorDropout_None = None,
            /// <summary>The scanner's default colour.</summary>
            Default = 1,
            /// <summary>Red.</summary>
            Red = 2,
            /// <summary>Green.</summary>
            Green = 3,
            /// <summary>Blue.</summary>
            Blue = 4,
        }
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    public static partial class ScannerSetting
    {
        /// <summary>
        /// Where the sheets are fed from.
        /// </summary>
        public enum Feeder
        {
            /// <summary>The automatic document feeder.</summary>
            Automatic = 0,
            /// <summary>Same as Automatic.</summary>
            ADF = Automatic,
            /// <summary>The flatbed.</summary>
            Flatbed = 1,
            /// <summary>Same as Flatbed.</summary>
            FB = Flatbed,
            /// <summary>The front feeder.</summary>
            Front = 2,
            /// <summary>The rear feeder.</summary>
            Rear = 3,
        }
    }
}

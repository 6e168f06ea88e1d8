namespace Galtarix.Eclipse.Toolkit
{
    public static partial class ScannerSetting
    {
        /// <summary>
        /// The sides of each sheet that are scanned.
        /// </summary>
        public enum Sides
        {
            /// <summary>The front only.</summary>
            Simplex = 0,
            /// <summary>Same as Simplex.</summary>
            OneSide = Simplex,
            /// <summary>Front and back.</summary>
            Duplex = 1,
            /// <summary>Same as Duplex.</summary>
            BothSides = Duplex,
        }
    }
}

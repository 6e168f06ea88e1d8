namespace Galtarix.Eclipse.Toolkit
{
    public static partial class ScannerSetting
    {
        /// <summary>
        /// How the sheets lie in the feeder.
        /// </summary>
        public enum PaperOrientation
        {
            /// <summary>Upright.</summary>
            Portrait = 0,
            /// <summary>Same as Portrait.</summary>
            Portriat = Portrait,
            /// <summary>On their side.</summary>
            Landscape = 1,
        }
    }
}

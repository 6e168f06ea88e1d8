// Stand-in for the image engine behind the image corrections: the settings of its processing.
namespace Galtarix.VRS.UI.Common.VRSCorrections
{
    /// <summary>
    /// What the engine does to an image: rotation, flipping, colour mode, brightness and contrast,
    /// cropping; the blank-page limit and the barcode types it is told about.
    /// </summary>
    public class VrsCmdSettings
    {
        /// <summary>
        /// Clockwise rotation in degrees: 0, 90, 180 or 270.
        /// </summary>
        public int Rotation { get; set; }

        /// <summary>
        /// True mirrors the image left to right.
        /// </summary>
        public bool FlipHorizontal { get; set; }

        /// <summary>
        /// True mirrors the image top to bottom.
        /// </summary>
        public bool FlipVertical { get; set; }

        /// <summary>
        /// The colour of the result.
        /// </summary>
        public VrsColorMode ColorMode { get; set; }

        /// <summary>
        /// Brightness from -100 (black) to 100 (white); 0 leaves it.
        /// </summary>
        public int Brightness { get; set; }

        /// <summary>
        /// Contrast from -100 (flat grey) to 100; 0 leaves it.
        /// </summary>
        public int Contrast { get; set; }

        /// <summary>
        /// Grey level (0-255) below which a pixel turns black in black and white.
        /// </summary>
        public int Threshold { get; set; } = 128;

        /// <summary>
        /// True crops the image to the part that is not white.
        /// </summary>
        public bool AutoCrop { get; set; }

        /// <summary>
        /// Share of dark pixels, in tenths of a percent, below which a page counts as blank.
        /// </summary>
        public int BlankPageThreshold { get; set; } = 5;

        /// <summary>
        /// The barcode types to read, as flags.
        /// </summary>
        public int BarType { get; set; }

        /// <summary>
        /// A copy of these settings.
        /// </summary>
        public VrsCmdSettings Clone()
        {
            return (VrsCmdSettings)MemberwiseClone();
        }
    }
}

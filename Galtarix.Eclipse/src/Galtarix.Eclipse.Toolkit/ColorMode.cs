namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The colour of an image as it is scanned or made.
    /// </summary>
    public enum ColorMode
    {
        /// <summary>No valid colour mode.</summary>
        Invalid = -1,
        /// <summary>No colour mode given.</summary>
        NONE = 0,
        /// <summary>Same as NONE.</summary>
        Unspecified = NONE,
        /// <summary>Black and white, one bit per pixel.</summary>
        BlackAndWhite = 1,
        /// <summary>Same as BlackAndWhite.</summary>
        BlackWhite = BlackAndWhite,
        /// <summary>Same as BlackAndWhite.</summary>
        Bitonal = BlackAndWhite,
        /// <summary>Same as BlackAndWhite.</summary>
        BINARY = BlackAndWhite,
        /// <summary>Shades of grey.</summary>
        Grayscale = 2,
        /// <summary>Same as Grayscale.</summary>
        Gray = Grayscale,
        /// <summary>Same as Grayscale.</summary>
        GrayScale = Grayscale,
        /// <summary>Same as Grayscale.</summary>
        GRAY = Grayscale,
        /// <summary>Full colour.</summary>
        Color = 3,
        /// <summary>Same as Color.</summary>
        COLOR = Color,
        /// <summary>Colour with a palette of 256 colours.</summary>
        Color256 = 4,
        /// <summary>Colour or black and white, as each page needs.</summary>
        AutoColor = 5,
        /// <summary>Same as AutoColor.</summary>
        AutoDetectColor = AutoColor,
        /// <summary>A colour image and a black-and-white image of each page.</summary>
        Mixed = 6,
        /// <summary>Same as Mixed.</summary>
        ColorBlackWhite = Mixed,
        /// <summary>White.</summary>
        White = 7,
        /// <summary>Black.</summary>
        Black = 8,
    }
}

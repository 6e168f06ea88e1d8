namespace Galtarix.Eclipse.Toolkit.Pages
{
    using System;

    /// <summary>
    /// The kinds of image files, as flags.
    /// </summary>
    [Flags]
    public enum ImageFileTypes
    {
        /// <summary>None.</summary>
        None = 0,
        /// <summary>TIFF files (.tif, .tiff), each page a frame.</summary>
        Tiff = 0x1,
        /// <summary>PDF files, each page drawn as an image.</summary>
        Pdf = 0x2,
        /// <summary>JPEG files (.jpg, .jpeg).</summary>
        Jpeg = 0x4,
        /// <summary>Bitmap files (.bmp).</summary>
        BMP = 0x8,
    }
}

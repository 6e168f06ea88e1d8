namespace Galtarix.Eclipse.Toolkit
{
    using System;

    /// <summary>
    /// The barcode types that are read, as flags.
    /// </summary>
    [Flags]
    public enum BarcodeTypeFlags
    {
        /// <summary>No barcode type.</summary>
        None = 0,
        /// <summary>Codabar.</summary>
        Codabar = 0x1,
        /// <summary>Code 32 (Italian pharmacode, printed as Code 39).</summary>
        Code32 = 0x2,
        /// <summary>Code 128.</summary>
        Code128 = 0x4,
        /// <summary>Code 39.</summary>
        Code39 = 0x8,
        /// <summary>Code 93.</summary>
        Code93 = 0x10,
        /// <summary>EAN 128 (GS1-128).</summary>
        Ean128 = 0x20,
        /// <summary>EAN 13.</summary>
        Ean13 = 0x40,
        /// <summary>EAN 8.</summary>
        Ean8 = 0x80,
        /// <summary>Code 39, full ASCII.</summary>
        Ext39 = 0x100,
        /// <summary>Code 93, full ASCII.</summary>
        Ext93 = 0x200,
        /// <summary>Interleaved 2 of 5.</summary>
        I2of5 = 0x400,
        /// <summary>ISBN 13 (EAN 13 of books).</summary>
        Isbn13 = 0x800,
        /// <summary>MSI.</summary>
        Msi = 0x1000,
        /// <summary>PDF 417.</summary>
        Pdf417 = 0x2000,
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// How the text of the zones was put on the page, in the order the zonal OCR options list them.
    /// </summary>
    public enum OCRPrintType
    {
        Normal,

        /// <summary>
        /// Hand-printed characters, read by intelligent character recognition.
        /// </summary>
        ICR,

        Typewriter,

        DotMatrixPrinter,
    }
}

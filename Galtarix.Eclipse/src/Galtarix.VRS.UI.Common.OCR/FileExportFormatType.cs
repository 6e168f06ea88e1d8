namespace Galtarix.VRS.UI.Common.OCR
{
    /// <summary>
    /// Formats that recognized pages are exported to.
    /// </summary>
    public enum FileExportFormatType
    {
        PDF,
        PDFA,
        DOCX,
        XLSX,
        PPTX,
        RTF,
        TXT
    }
}

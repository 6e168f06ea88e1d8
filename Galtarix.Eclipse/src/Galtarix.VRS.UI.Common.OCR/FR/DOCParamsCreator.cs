namespace Galtarix.VRS.UI.Common.OCR.FR
{
    /// <summary>
    /// Class for creating parameters objects for Word (DOCX) export. Word documents are
    /// exported with the RTF family export params that the generic creator makes.
    /// </summary>
    internal class DOCParamsCreator : GenericParamsCreator
    {
    }
}

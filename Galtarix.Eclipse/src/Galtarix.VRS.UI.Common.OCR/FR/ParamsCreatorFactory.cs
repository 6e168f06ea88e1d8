using System;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
    /// <summary>
    /// Class which returns the appropriate implementation class for the
    /// given format.
    /// </summary>
    internal class ParamsCreatorFactory
    {
        #region Methods
        /// <summary>
        /// This method will return the correct implementation object based on
        /// the FileExportFormat Type
        /// </summary>
        /// <param name="oFormat">FileExportFormatType</param>
        /// <returns></returns>
        public static GenericParamsCreator
            GetParamsCreator(FileExportFormatType oFormat)
        {
            // Every branch of the switch assigns obj, so it is never null after the switch.
            GenericParamsCreator obj = null;
            // Formats not listed here fall back to the generic creator.
            switch (oFormat)
            {
                case FileExportFormatType.PDF: obj = new PDFParamsCreator(); 
                    break;
                case FileExportFormatType.PDFA: obj = new PDFAParamsCreator(); 
                    break;
                case FileExportFormatType.PPTX: obj = new PPTParamsCreator(); 
                    break;
                case FileExportFormatType.XLSX: obj = new XLSParamsCreator(); 
                    break;
                case FileExportFormatType.DOCX: obj = new DOCParamsCreator(); 
                    break;
                default: obj = new GenericParamsCreator(); 
                    break;
            }
            
            // Each creator gets new default DocumentProperties; callers set values afterwards as
            // needed.
            obj.Settings = new DocumentProperties();
            
            return obj;
        }
        #endregion
    }
}

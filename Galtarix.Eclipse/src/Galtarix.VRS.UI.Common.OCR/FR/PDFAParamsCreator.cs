using System;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
    /// <summary>
    /// Implementation of PDF/A conversion.
    /// </summary>
    internal class PDFAParamsCreator : GenericParamsCreator
    {
       

        #region Methods
        /// <summary>
        /// This method creates the PDFExportParams object
        /// with instructions on how to export to PDF/A.
        /// </summary>
        /// <param name="engine">Reference to Engine Object.</param>
        /// <returns></returns>
        public override object
            CreateExportParamsForDocument(FREngine.IEngine engine)
        {
            // Export values come from the Settings assigned by ParamsCreatorFactory.
            DocumentProperties dp = this.Settings;
            // Kept outside the try so the catch can release it.
            FREngine.PDFExportParams oPDFExportParams = null;

            try
            {
                oPDFExportParams = engine.CreatePDFExportParams();
                // Compliance and version come from Settings; the checks below read the version
                // back from the engine object.
                oPDFExportParams.PDFAComplianceMode = dp.Compliance;

                //Set PDF Version
                oPDFExportParams.PDFFeatures.PDFVersion = dp.Version;

                //If PDF Version is Version A then set below two properties
                //Always need to set below two properties for PDF/A or PDF/A output will be unsuccessful
                if (oPDFExportParams.PDFFeatures.PDFVersion == FREngine.PDFVersionEnum.PDF_VERSION_A)
                {
                    // Both the XMP metadata and the tagged PDF settings are needed for the PDF/A
                    // version.
                    oPDFExportParams.PDFFeatures.WriteXmpMetadataMode = FREngine.WriteXmpMetadataModeEnum.WT_METADATA_ON;
                    oPDFExportParams.PDFFeatures.WriteTaggedPDFMode = FREngine.WriteTaggedPDFModeEnum.WT_TAGGED_PDF_ON;
                }

                //Picture Compression param
                oPDFExportParams.PictureCompressionParams.JpegQuality = dp.JpegQualityForExportPDF;
                // The enums are cast to int because the engine takes format flags as int.
                oPDFExportParams.PictureCompressionParams.ColorPictureFormats = (int)dp.ColorPictureFormat;
                oPDFExportParams.PictureCompressionParams.GrayPictureFormats = (int)dp.GrayPictureFormat;
                oPDFExportParams.PictureCompressionParams.BwPictureFormats = (int)dp.BwPictureFormat;

                //Resolution param
                oPDFExportParams.ResolutionType =
                    FREngine.PDFResolutionTypeEnum.PDF_RESOLUTION_AUTO;

                // ImageOverText is checked first and wins when both flags are true. When neither
                // is set, the engine's current text mode is kept.
                if (true == dp.ImageOverText)
                {
                    oPDFExportParams.TextExportMode =
                        FREngine.PDFExportModeEnum.PDF_TEXT_MODE_IMAGEOVERTEXT;
                }
                else if (true == dp.ImageUnderText)
                {
                    oPDFExportParams.TextExportMode =
                        FREngine.PDFExportModeEnum.PDF_TEXT_MODE_TEXTOVERIMAGE;
                }
               
                // Pages keep the size of the source image.
                oPDFExportParams.PDFFeatures.PaperSizeParams.PaperSizeMode =
                    FREngine.PaperSizeModeEnum.PS_ORIGINAL;

                // The performance setting turns off link writing. The paper size is set again to
                // the same value as above.
                if (dp.MaximizePerformance)
                {
                    // Performance issue on PDF export - set WriteLinks to false
                    oPDFExportParams.PDFFeatures.WriteLinks = false;
                    oPDFExportParams.PDFFeatures.PaperSizeParams.PaperSizeMode =
                    FREngine.PaperSizeModeEnum.PS_ORIGINAL;                    
                }

                // Only when the engine defaults are pinned to version 9 are the MRC background
                // settings below applied.
                if (Settings.UseDefaultsOfFRVersion == 9)
                {               
                    //set mrc params with a white background color
                    oPDFExportParams.PictureCompressionParams.MRCParams.
                        BackgroundDownSampling = 4; 
                    // Text is kept in one color in the MRC foreground layer.
                    oPDFExportParams.PictureCompressionParams.MRCParams.MonochromeText = true; 
                    oPDFExportParams.PictureCompressionParams.MRCParams.
                        PicturesInBackground = false;   //true by default 
                    
                    // 0xffffff means full red, green and blue, which is white.
                    oPDFExportParams.PictureCompressionParams.MRCParams.BackgroundColor = 0xffffff; 
                }
            }
            catch (System.Exception)
            {
                //This will be logged at the higher level in the calling code
                if (oPDFExportParams != null) Helpers.Utility.ReleaseComObject(oPDFExportParams);
                // The caller logs the rethrown exception.
                throw;
            }
            // The caller owns and releases the returned params object.
            return oPDFExportParams;
        }

        #endregion
    }
}

using System;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
    /// <summary>
    /// Implementation class for PDF conversion. 
    /// </summary>
    internal class PDFParamsCreator : GenericParamsCreator
    {
        #region Methods

        /// <summary>
        /// This method creates the PDFExportParams object
        /// with instructions on how to export to PDF for
        /// a document based on the configured parameters.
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
                // The PDF/A compliance mode is applied for plain PDF too, taken from Settings.
                oPDFExportParams.PDFAComplianceMode = dp.Compliance;
                //Set PDF Version
                oPDFExportParams.PDFFeatures.PDFVersion = dp.Version;

                //If PDF Version is Version A then set below two properties
                //Always need to set below two properties for PDF/A or PDF/A output will be unsuccessful
                if (oPDFExportParams.PDFFeatures.PDFVersion == FREngine.PDFVersionEnum.PDF_VERSION_A)
                {
                    // Set only when the version read back is PDF/A. A later MaximizePerformance
                    // block turns tagging off again.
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
                //PDF and PDF/A functionality shipping with fuzzy search has regressed                    
                if (Settings.KeepAsImagePages.Count > 0)
                {
                    // Any page marked to be kept as an image takes priority over both text-mode
                    // flags.
                    oPDFExportParams.TextExportMode =
                            FREngine.PDFExportModeEnum.PDF_TEXT_MODE_IMAGE_SELECTED_PAGES_OVER_TEXT;
                }
                else if (true == dp.ImageOverText)
                {
                    // When no flag is set, the engine's current text mode is kept.
                    oPDFExportParams.TextExportMode =
                        FREngine.PDFExportModeEnum.PDF_TEXT_MODE_IMAGEOVERTEXT;
                }
                else if (true == dp.ImageUnderText)
                {
                    oPDFExportParams.TextExportMode =
                        FREngine.PDFExportModeEnum.PDF_TEXT_MODE_TEXTOVERIMAGE;
                }

                //Supposed to be the default already. Forcing it.
                oPDFExportParams.PDFFeatures.PaperSizeParams.PaperSizeMode =
                    FREngine.PaperSizeModeEnum.PS_ORIGINAL;

                //Text and background color mode
                oPDFExportParams.PDFFeatures.TextAndBackgroundColorMode =
                    FREngine.TextAndBackgroundColorModeEnum.TBC_ORIGINAL_COLORS;
                
                //Quality perception while viewing the PDF/PDF/A output file is low.
                oPDFExportParams.PDFFeatures.ReplaceUncertainWordsWithImage = true;
                // Fonts are embedded only when the document languages need it.
                if (Helpers.Utility.HasHieroglyphicLanguages(dp))
                {
                    oPDFExportParams.PDFFeatures.FontEmbeddingMode =
                        FREngine.FontEmbeddingModeEnum.FEM_EMBEDDING_ON;
                }
                //Command to override user settings and set values
                //specifically set for better performance
                if (Settings.MaximizePerformance)
                {
                    // This repeats the value set above, so the color mode stays the same under the
                    // performance setting.
                    oPDFExportParams.PDFFeatures.TextAndBackgroundColorMode =
                        FREngine.TextAndBackgroundColorModeEnum.TBC_ORIGINAL_COLORS;
                    // Under the performance setting the earlier true value is overridden, so
                    // uncertain words stay as text.
                    oPDFExportParams.PDFFeatures.ReplaceUncertainWordsWithImage = false;

                    // Performance issue on PDF export - set WriteLinks to false
                    oPDFExportParams.PDFFeatures.WriteLinks = false;
                }
                // This runs after the PDF/A block, so tagging is off even for PDF/A output when
                // performance is maximized.
                if (Settings.MaximizePerformance)
                {
                	// Bad performance for exporting as Searchable and PDFA with compliance
					// Setting WriteTaggedPDFMode to WT_TAGGED_PDF_OFF when MaximizePerformance is true
					oPDFExportParams.PDFFeatures.WriteTaggedPDFMode = 
						FREngine.WriteTaggedPDFModeEnum.WT_TAGGED_PDF_OFF;
					
                    // The paper size is set again to the same original size.
                    oPDFExportParams.PDFFeatures.PaperSizeParams.PaperSizeMode =
                        FREngine.PaperSizeModeEnum.PS_ORIGINAL;
                }

                // Only when the engine defaults are pinned to version 9 are the MRC background
                // settings applied.
                if (Settings.UseDefaultsOfFRVersion == 9)
                {               
                    //set MRC params with a white background color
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

using System;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
    /// <summary>
    /// XLS conversion implementation
    /// </summary>
    internal class XLSParamsCreator : GenericParamsCreator
    {
        #region Methods
        /// <summary>
        /// This method creates the XLSExportParams object
        /// with instructions on how to export to xlsx
        /// </summary>
        /// <param name="engine"></param>
        /// <returns></returns>
        public override object
            CreateExportParamsForDocument(FREngine.IEngine engine)
        {
            // Kept outside the try so the catch can release the COM object if a property set fails
            // after creation.
            FREngine.XLExportParams oXLSExportParams = null;
            try
            {
                oXLSExportParams = engine.CreateXLExportParams();
                // Cells that read as numbers are written as numeric values rather than text.
                oXLSExportParams.ConvertStringsToNumbers = true;
                // Formatting is kept on export.
                oXLSExportParams.RemoveFormatting = false;
                // Text outside tables is exported as well, not only table content.
                oXLSExportParams.TablesOnly = false; //false by default 
            }
            catch
            {
                // Null when CreateXLExportParams itself threw; there is nothing to release then.
                if (oXLSExportParams != null)
                {
                    Helpers.Utility.
                        ReleaseComObject(oXLSExportParams);
                }
                // Rethrow keeps the original stack; callers log and handle the failure.
                throw;
            }
            // On success the caller owns the COM object and must release it.
            return oXLSExportParams;
        }

        /// <summary>
        /// This method creates the SynthesisParamsForPage object. for XLS export
        /// </summary>
        /// <param name="engine">Ref to the engine object</param>
        /// <param name="bZonalOCR">Boolean for zonal OCR</param>
        /// <returns></returns>
        public override FREngine.SynthesisParamsForPage
            CreateSynthesisParamsForPage(FREngine.IEngine engine, bool bZonalOCR)
        {
            // Kept outside the try so a partial result can be released on failure.
            FREngine.SynthesisParamsForPage oPSP = null;

            try
            {
                // No XLS-specific page synthesis settings; only the base object is built, with the
                // same release-on-failure rule.
                oPSP = base.CreateSynthesisParamsForPage(engine, bZonalOCR);
                               
            }
            catch
            {
                if (oPSP != null) Helpers.Utility.ReleaseComObject(oPSP);

                throw;
            }
            return oPSP;
        }
        /// <summary>
        /// This method generates the PageProcessingParams object.
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="bZonalOCR">Boolean for zonal OCR</param>
        /// <param name="oPAP">PageAnalysisParams</param>
        /// <param name="oRP">RecognizerParams</param>
        /// <param name="oPSP">SynthesisParamsForPage</param>
        /// <param name="oOEP">ObjectExtractionParams</param>
        /// <param name="oTAP">TableAnalysisParams</param>
        /// <param name="textlanguage">TextLanguage</param>
        /// <returns></returns>
        public override FREngine.PageProcessingParams
            CreatePageProcessingParams(FREngine.IEngine engine, bool
            bZonalOCR, ref FREngine.PageAnalysisParams oPAP,
            ref FREngine.RecognizerParams oRP,
            ref FREngine.SynthesisParamsForPage oPSP,
            ref FREngine.ObjectsExtractionParams oOEP,
            ref FREngine.TableAnalysisParams oTAP,
            ref FREngine.TextLanguage textlanguage)
        {
            // Kept outside the try so the catch can release it when a later step fails.
            FREngine.PageProcessingParams oPPP = null;
            try
            {
            
                // The base call may fill or replace the ref parameters, including oTAP, so the
                // table check below must come after it.
                oPPP = base.CreatePageProcessingParams(engine, bZonalOCR, ref oPAP, ref oRP, ref oPSP, ref oOEP, ref oTAP, ref textlanguage);
                // oTAP can be null after the base call; in that case null is assigned back to the
                // page analysis params.
                if (oTAP != null)
                        {
                            
                            // Tables are also split without ruling lines, not only at drawn
                            // separators.
                            oTAP.SplitOnlyBySeparators = false;
                        }
                // Reassigned so the changed table settings are used by the page processing params
                // being returned.
                oPPP.PageAnalysisParams.TableAnalysisParams = oTAP;
            }
            catch
            {
                // Only the outer object is released here; the ref objects stay with the caller.
                if (oPPP != null) Helpers.Utility.ReleaseComObject(oPPP);
                
                throw;
            }
            return oPPP;
        }

        /// <summary>
        /// This method creates the TableAnalysisParams object.
        /// </summary>
        /// <param name="engine">Ref to the Engine object</param>
        /// <returns></returns>
        protected override FREngine.TableAnalysisParams CreateTableAnalysisParams(FREngine.IEngine engine)
        {
            // Kept outside the try so a half-configured object can be released.
            FREngine.TableAnalysisParams oTAP = null;
            try
            {
                oTAP = engine.CreateTableAnalysisParams();
                // Same rule as in CreatePageProcessingParams: tables are not split only at
                // separators.
                oTAP.SplitOnlyBySeparators = false;
            }
            catch
            {
                if (oTAP != null) Helpers.Utility.ReleaseComObject(oTAP);
                throw;
            }
            // The caller owns the returned COM object.
            return oTAP;
        }
        #endregion
    }
}

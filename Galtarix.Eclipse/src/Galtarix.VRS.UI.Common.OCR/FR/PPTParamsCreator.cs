using System.Runtime.InteropServices;

using Galtarix.VRS.UI.Common.OCR.Exceptions;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
	/// <summary>
	/// Class for creating parameters objects for OCR processing.
	/// </summary>
	internal class PPTParamsCreator : GenericParamsCreator
	{
		/// <summary>
		/// Creates export params for document.
		/// </summary>
		/// <returns>Parameters</returns>
		public override object CreateExportParamsForDocument(FREngine.IEngine engine)
		{
			DocumentProperties settings = Settings;
			FREngine.PPTExportParams params_ = null;
			try
			{
				params_ = engine.CreatePPTExportParams();
				params_.KeepLines = true;
				// Color and gray pictures use the same format flag, JPEG.
				params_.PictureExportParams.ColorPictureFormats = (int)FREngine.PictureFormatEnum.PF_Jpeg;
				params_.PictureExportParams.GrayPictureFormats = (int)FREngine.PictureFormatEnum.PF_Jpeg;
				// Resolution -1 is passed through to the engine unchanged.
				params_.PictureExportParams.Resolution = -1;
				params_.PictureExportParams.JpegQuality = 100;
			}
			catch
			{
				if (params_ != null)
					Helpers.Utility.ReleaseComObject(params_);
				throw;
			}
			return params_;
		}

		/// <summary>
		/// Creates page analysis params.
		/// </summary>
		/// <returns>Parameters</returns>
		protected override FREngine.PageAnalysisParams CreatePageAnalysisParams(
			FREngine.IEngine engine)
		{
			DocumentProperties settings = Settings;
			FREngine.PageAnalysisParams params_ = null;
			try
			{
				params_ = base.CreatePageAnalysisParams(engine);
				// Slides need layout, so text extraction mode is forced off whatever the base
				// method chose.
				params_.EnableTextExtractionMode = false;
			}
			catch
			{
				// The base method has already released its own object on failure, so this only
				// catches errors from the line above.
				if (params_ != null)
					Helpers.Utility.ReleaseComObject(params_);
				throw;
			}

			return params_;
		}

	}
}

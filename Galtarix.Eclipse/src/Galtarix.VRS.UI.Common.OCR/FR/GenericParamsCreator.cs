using System;
using System.Runtime.InteropServices;
using System.Text;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.OCR.Exceptions;
using Galtarix.VRS.UI.Common.OCR.Helpers;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
	/// <summary>
	/// Class for creating common parameters objects for OCR processing.
	/// </summary>
	internal class GenericParamsCreator
	{
		/// <summary>
		/// Settings
		/// </summary>
		private DocumentProperties m_oSettings;
		/// <summary>
		/// Get/sets Settings
		/// </summary>
		public DocumentProperties Settings
		{
			get { return m_oSettings; }
			set
			{
				// A null assignment is ignored, so the current settings remain in place.
				if (value != null)
					m_oSettings = value;
			}
		}

		/// <summary>
		/// Creates prepared image mode parameters.
		/// </summary>
		/// <param name="bZonalOCR">True if zonal OCR</param>
		/// <returns>Parameters</returns>
		public virtual FREngine.PrepareImageMode CreatePrepareImageModeParams(
			FREngine.IEngine engine, bool bZonalOCR)
		{
			// release RCO object after finishing
			FREngine.PrepareImageMode params_ = null;
			try
			{
				// Any exception releases the COM object before rethrowing, and on success the
				// caller owns the returned object and must release it.
				params_ = engine.CreatePrepareImageMode();
				// Skew and rotation settings apply only to whole-page OCR, and zonal OCR keeps the
				// engine defaults.
				if (!bZonalOCR)
				{
					params_.CorrectSkew = Settings.PDFCorrectSkew;
					string[] csmArr = Settings.PDFCorrectSkewModes;
					int csmVal = 0;
					if (csmArr != null && csmArr.Length > 0)
					{
						string modeName;
						FREngine.CorrectSkewModeEnum csmEnum;
						foreach (string csmString in csmArr)
						{
							// Each entry is a suffix of a CorrectSkewModeEnum name, so "
							// Horizontal " becomes "CSM_CorrectSkewHorizontal", matched without
							// regard to case.
							modeName = String.Format("CSM_CorrectSkew{0}",
								csmString.Trim());
							try
							{
								csmEnum = (FREngine.CorrectSkewModeEnum)
									Enum.Parse(
										typeof (FREngine.CorrectSkewModeEnum),
										modeName,
										true);
							}
							catch
							{
								// Unknown names are skipped rather than failing the whole run.
								continue;
							}
							// Enum.Parse also accepts numeric strings that map to no member, and
							// this check drops those.
							if (Enum.IsDefined(
								typeof(FREngine.CorrectSkewModeEnum), csmEnum))
								csmVal |= (int) csmEnum;
						}
						// Valid modes are combined as bit flags, and if every entry is invalid the
						// mode is set to zero.
						params_.CorrectSkewMode = csmVal;
					}
					if (m_oSettings.MaximizePerformance)
					{
						/* perfomance improvement */
						params_.Rotation = FREngine.RotationTypeEnum.RT_NoRotation;
					}
				}
			}
			catch
			{
				if (params_ != null)
					Utility.ReleaseComObject(params_);
				throw;
			}

			return params_;
		}

		/// <summary>
		/// Creates page preprocessing parameters.
		/// </summary>
		/// <returns>Parameters</returns>
		public virtual FREngine.PagePreprocessingParams
			CreatePagePreprocessingParams(FREngine.IEngine engine)
		{
			// release RCO object after finishing
			FREngine.PagePreprocessingParams params_ = null;
			try
			{
				params_ = engine.CreatePagePreprocessingParams();
				params_.CorrectInvertedImage = true;
			}
			catch
			{
				if (params_ != null)
					Utility.ReleaseComObject(params_);
				throw;
			}
			return params_;
		}

		/// <summary>
		/// Creates page processing parameters.
		/// </summary>
		/// <param name="textLanguage">TextLanguage object reference</param>
		/// <param name="bZonalOCR">True if zonal OCR</param>
		/// <param name="oPAP">PageAnalysisParams object</param>
		/// <param name="oRP">RecognizerParams object</param>
		/// <param name="oPSP">SynthesisParamsForPage object</param>
		/// <param name="oOEP">ObjectsExtractionParams object</param>
		/// <param name="oTAP">TableAnalysisParams object</param>
		/// <returns>Parameters</returns>
		public virtual FREngine.PageProcessingParams CreatePageProcessingParams(
			FREngine.IEngine engine,
			bool bZonalOCR,
			ref FREngine.PageAnalysisParams oPAP,
			ref FREngine.RecognizerParams oRP,
			ref FREngine.SynthesisParamsForPage oPSP,
			ref FREngine.ObjectsExtractionParams oOEP,
			ref FREngine.TableAnalysisParams oTAP,
			ref FREngine.TextLanguage textlanguage)
		{
			// release RCO object after finishing
			FREngine.PageProcessingParams params_ = null;
			// Having even one keep-as-image page counts as keep-as-image for the whole document.
			bool bKeepAsImage = Settings.KeepAsImagePages.Count > 0;
			try
			{
				params_ = engine.CreatePageProcessingParams();

				//page analysis
				oPAP = CreatePageAnalysisParams(engine);
				// Each sub-object is returned through its ref argument, so the caller can release
				// it separately from params_.
				params_.PageAnalysisParams = oPAP;

				//page recognition
				oRP = CreateRecognizerParams(engine, ref textlanguage);
				params_.RecognizerParams = oRP;

				//page synthesis
				oPSP = CreateSynthesisParamsForPage(engine, bZonalOCR);
				params_.SynthesisParamsForPage = oPSP;

				oOEP = engine.CreateObjectsExtractionParams();
				params_.ObjectsExtractionParams = oOEP;

				//perfomance improvement
				if (m_oSettings.MaximizePerformance)
				{
					// Table tuning is only applied when text will actually be recognized, either
					// in zonal OCR or with no keep-as-image pages.
					if (Settings.DoingZonalOCR || !bKeepAsImage)
					{
						oTAP = CreateTableAnalysisParams(engine);
						if (oTAP != null)
						{
							oTAP.SingleLinePerCell = false;
							oTAP.SplitOnlyBySeparators = false;
							// This uses the PageAnalysisParams assigned above, so oPAP must
							// already be set before this line.
							params_.PageAnalysisParams.TableAnalysisParams = oTAP;
						}
					}
				}
			}
			catch
			{
				// Only params_ is released here, and any sub-objects already assigned stay with
				// the caller through the ref arguments.
				if (params_ != null)
					Utility.ReleaseComObject(params_);
				throw;
			}

			return params_;
		}

		/// <summary>
		/// Creates synthesis parameters for document.
		/// Do not remove obsoleted method 
		/// this method is used in custom levels implementation
		/// </summary>
		/// <param name="bZonalOCR">True if zonal OCR</param>
		/// <returns>Parameters</returns>
		[Obsolete("Obsoleted method", true)]
		public virtual FREngine.SynthesisParamsForPage
			CreateSynthesisParamsForPageObsolete(
			FREngine.IEngine engine, bool bZonalOCR)
		{
			DocumentProperties cSettings = Settings;
			FREngine.SynthesisParamsForPage params_ = null;
			// One attempt plus three retries, one second apart, so the method fails after about
			// three seconds of waiting.
			int nRetries = 3;
			bool bKeepAsImage = Settings.KeepAsImagePages.Count > 0;
			//Do not automatically skip if there are problems
			while (true)
			{
				try
				{
					params_ = engine.CreateSynthesisParamsForPage();

					if (bZonalOCR || !bKeepAsImage)
					{
						params_.DetectBackgroundColor =
							FREngine.ThreeStatePropertyValueEnum.TSPV_Yes;
						params_.DetectTextColor =
							FREngine.ThreeStatePropertyValueEnum.TSPV_No;
					}
				}
				catch
				{
					if (params_ != null)
						Utility.ReleaseComObject(params_);

					//Do not automatically skip if there are problems
					if (nRetries == 0)
						throw;

					System.Threading.Thread.Sleep(1000);
					nRetries--;
					continue;
				}
				break;
			}

			return params_;
		}

		/// <summary>
		/// Creates synthesis parameters for document.
		/// </summary>
		/// <param name="bZonalOCR">True if zonal OCR</param>
		/// <returns>Parameters</returns>
		public virtual FREngine.SynthesisParamsForDocument
			CreateSynthesisParamsForDocument(
			FREngine.IEngine engine, bool bZonalOCR)
		{
			DocumentProperties cSettings = Settings;
			FREngine.SynthesisParamsForDocument params_ = null;
			int nRetries = 3;
			//Do not automatically skip if there are problems
			while (true)
			{
				try
				{
					params_ = engine.CreateSynthesisParamsForDocument();
					// The same rule as page synthesis: font detection is on when text is
					// recognized and off for keep-as-image documents.
					bool bKeepAsImage = Settings.KeepAsImagePages.Count > 0;
					FREngine.FontFormattingDetectionParams ffdparams = null;
					ffdparams = params_.FontFormattingDetectionParams;
					if (ffdparams != null)
					{
						if (bZonalOCR || !bKeepAsImage)
						{
							ffdparams.DetectBold = true;
							ffdparams.DetectDropCaps = true;
							ffdparams.DetectFontSize = true;
							ffdparams.DetectItalic = true;
							ffdparams.DetectSerifs = true;
							ffdparams.DetectSmallCaps = true;
							ffdparams.DetectSubscriptsSuperscripts = true;
							ffdparams.DetectUnderlineStrikeout = true;
						}
						else
						{
							ffdparams.DetectBold = false;
							ffdparams.DetectDropCaps = false;
							ffdparams.DetectFontSize = false;
							ffdparams.DetectItalic = false;
							ffdparams.DetectSerifs = false;
							ffdparams.DetectSmallCaps = false;
							ffdparams.DetectSubscriptsSuperscripts = false;
							ffdparams.DetectUnderlineStrikeout = false;
						}
						// The changed copy is assigned back before the local reference is
						// released.
						params_.FontFormattingDetectionParams = ffdparams;
						Utility.ReleaseComObject(ffdparams);
					}
				}
				catch
				{
					if (params_ != null)
						Utility.ReleaseComObject(params_);

					//Do not automatically skip if there are problems
					if (nRetries == 0)
						throw;

					// The failed object was already released, so each retry creates a new one.
					System.Threading.Thread.Sleep(1000);
					nRetries--;
					continue;
				}
				break;
			}

			return params_;
		}

		/// <summary>
		/// Creates export params for document.
		/// </summary>
		/// <returns>Parameters</returns>
		public virtual object CreateExportParamsForDocument(FREngine.IEngine engine)
		{
			return engine.CreateRTFExportParams();
		}

		/// <summary>
		/// Creates export params for page.
		/// </summary>
		/// <param name="oPage">FR page</param>
		/// <returns>Parameters</returns>
		public virtual object CreateExportParamsForPage(
			FREngine.IEngine engine, FREngine.FRPage oPage)
		{
			// Page export uses the same settings as document export, so overriding the document
			// method also changes page export.
			return CreateExportParamsForDocument(engine);
		}

		/// <summary>
		/// Creates recognizer parameters
		/// </summary>
		/// <param name="engine">FREngine instance</param>
		/// <param name="textLanguage">text language reference</param>
		/// <returns>Recognizer parameters</returns>
		public virtual FREngine.RecognizerParams CreateRecognizerParams(
			FREngine.IEngine engine, ref FREngine.TextLanguage textLanguage)
		{
			DocumentProperties cSettings = Settings;
			FREngine.RecognizerParams params_ = null;
			FREngine.IntsCollection memChars = null;
			try
			{
				params_ = engine.CreateRecognizerParams();

				// Whole-page OCR always uses the configured language list.
				if (!cSettings.DoingZonalOCR)
				{
					SetTextLanguage(params_);
				}
				else
				{
					params_.ExactConfidenceCalculation = true;

					// if the option in user-defined patterns tab is just CONTENTTYPE_ALL, do default action
					// else if 2nd option is just NUMERIC, do default action since priorities have been assigned by presets
					// else 3rd option is CONTENTTYPE_NUMERIC, do default action plus add numeric chars to the letterset 
					if (cSettings.OCRContent == OCRContentType.CONTENTTYPE_ALL)
					{
						SetTextLanguage(params_);
					}
					else if (cSettings.OCRContent == OCRContentType.Numeric)
					{
						params_.SetPredefinedTextLanguage("Digits");
					}
					else
					{
						// Mixed content builds a custom language from the configured languages
						// with digits added, and it is returned through textLanguage so the caller
						// owns it.
						textLanguage = engine.CreateLanguageDatabase().CreateTextLanguage();

						SetTextLanguage(params_);

						textLanguage.CopyFrom(params_.TextLanguage);
						// letterset specifier is an extension, does not belong to FREngine
						textLanguage.set_LetterSet((FREngine.TextLanguageLetterSetEnum)1, "1234567890");
						params_.TextLanguage = textLanguage;
					}
				}

				// The TextTypes values are bit flags, and 103 is the sum 64+32+4+2+1.
				if (cSettings.PrintType.Equals(PrintTypeEnum.Autodetect))
				{
					if (!cSettings.DoingZonalOCR)
						params_.TextTypes = 103;
					else
					{
						if (cSettings.OCRAutoDetect)
						{
							params_.ExactConfidenceCalculation = false;
							params_.TextTypes = 103;
						}
						if (cSettings.ICR)
						{
							params_.FieldMarkingType = this.Settings.ICRFieldMarkingTypeEnum;
							params_.CellsCount = cSettings.ICRCellCount;

							params_.SaveCharacterRecognitionVariants = true;
							// ICR, CMC7 and E13B each overwrite TextTypes, so when several flags
							// are set the last one checked wins, with E13B highest.
							params_.TextTypes = 16; // CharacterClassificatorType_Filled
						}

						if (cSettings.MICR_CMC7)
						{
							params_.SaveCharacterRecognitionVariants = true;
							params_.TextTypes = 256; // CharacterClassificatorType_AmountOfMoney_CMC7
						}

						if (cSettings.MICR_E13B)
						{
							params_.SaveCharacterRecognitionVariants = true;
							params_.TextTypes = 128; // CharacterClassificatorType_AmountOfMoney_E13B
						}
					}
				}
				else if (cSettings.PrintType.Equals(PrintTypeEnum.Normal))
				{
					params_.TextTypes = 1;
				}
				else if (cSettings.PrintType.Equals(PrintTypeEnum.DotMatrixPrinter))
				{
					params_.TextTypes = 4;
				}
				else if (cSettings.PrintType.Equals(PrintTypeEnum.Typewriter))
				{
					params_.TextTypes = 2;
				}

				params_.FastMode = cSettings.FastMode;

				params_.BalancedMode = false;

				//perfomance improvement
				if (m_oSettings.MaximizePerformance)
				{
					// This overrides every TextTypes choice above, including ICR and MICR, and
					// forces printed text only.
					params_.TextTypes = 1;       //only printed text
					params_.BalancedMode = false;  //default
					params_.FastMode = true;
					params_.LowResolutionMode = true;
				}
			}
			catch
			{
				if (params_ != null)
					Utility.ReleaseComObject(params_);
				throw;
			}
			finally
			{
				if (memChars != null)
					Utility.ReleaseComObject(memChars);
			}

			return params_;
		}

		/// <summary>
		/// Creates synthesis parameters for page.
		/// </summary>
		/// <param name="engine">FREngine instance</param>
		/// <param name="bZonalOCR">True if zonal OCR</param>
		/// <returns>Parameters</returns>
		public virtual FREngine.SynthesisParamsForPage CreateSynthesisParamsForPage(
			FREngine.IEngine engine, bool bZonalOCR)
		{
			DocumentProperties cSettings = Settings;
			FREngine.SynthesisParamsForPage params_ = null;
			FREngine.FontFormattingDetectionParams ffdparams = null;
			int nRetries = 3;
			//Do not automatically skip if there are problems
			while (true)
			{
				try
				{
					params_ = engine.CreateSynthesisParamsForPage();
					bool bKeepAsImage = Settings.KeepAsImagePages.Count > 0;
					// When the engine returns no font detection object, the color detection
					// settings are also left unchanged.
					ffdparams = params_.FontFormattingDetectionParams;
					if (ffdparams != null)
					{
						if (bZonalOCR || !bKeepAsImage)
						{
							params_.DetectBackgroundColor =
								FREngine.ThreeStatePropertyValueEnum.TSPV_Yes;
							params_.DetectTextColor =
								FREngine.ThreeStatePropertyValueEnum.TSPV_No;

							ffdparams.DetectBold = true;
							ffdparams.DetectDropCaps = true;
							ffdparams.DetectFontSize = true;
							ffdparams.DetectItalic = true;
							ffdparams.DetectSerifs = true;
							ffdparams.DetectSmallCaps = true;
							ffdparams.DetectSubscriptsSuperscripts = true;
							ffdparams.DetectUnderlineStrikeout = true;

							//perfomance improvement
							if (m_oSettings.MaximizePerformance)
							{
								// These repeat values that were already set, so they have no
								// effect.
								ffdparams.DetectBold = true;
								ffdparams.DetectUnderlineStrikeout = true;
								ffdparams.DetectItalic = true;
							}
						}
						else
						{
							params_.DetectFontFormattingAtPageLevel = false;

							ffdparams.DetectBold = false;
							ffdparams.DetectDropCaps = false;
							ffdparams.DetectFontSize = false;
							ffdparams.DetectItalic = false;
							ffdparams.DetectSerifs = false;
							ffdparams.DetectSmallCaps = false;
							ffdparams.DetectSubscriptsSuperscripts = false;
							ffdparams.DetectUnderlineStrikeout = false;

							//perfomance improvement
							if (m_oSettings.MaximizePerformance)
							{
								ffdparams.DetectBold = false;
								ffdparams.DetectUnderlineStrikeout = false;
								ffdparams.DetectItalic = false;
							}
						}
						params_.FontFormattingDetectionParams = ffdparams;
						Utility.ReleaseComObject(ffdparams);
						// It is set to null so the catch block cannot touch a reference that has
						// already been released.
						ffdparams = null;
					}
				}
				catch
				{
					if (params_ != null)
						Utility.ReleaseComObject(params_);

					//Do not automatically skip if there are problems
					if (nRetries == 0)
						throw;

					System.Threading.Thread.Sleep(1000);
					nRetries--;
					continue;
				}
				break;
			}

			return params_;
		}

		/// <summary>
		/// Creates page analysis params.
		/// </summary>
		/// <returns>Parameters</returns>
		protected virtual FREngine.PageAnalysisParams CreatePageAnalysisParams(
			FREngine.IEngine engine)
		{
			DocumentProperties cSettings = Settings;
			FREngine.PageAnalysisParams params_ = null;
			int nRetries = 3;
			//Do not automatically skip if there are problems
			while (true)
			{
				try
				{
					params_ = engine.CreatePageAnalysisParams();

					params_.DetectBarcodes = false;
					params_.DetectPictures = true;
					params_.DetectTables = true;

					//perfomance improvement
					if (m_oSettings.MaximizePerformance)
					{
						params_.ProhibitModelAnalysis = true;
						params_.DetectTables = true;
						params_.DetectPictures = true;
						params_.DetectBarcodes = false;
					}

					// Text extraction mode is only on when table detection is off, so it is
					// evaluated after all the DetectTables assignments.
					params_.EnableTextExtractionMode = !params_.DetectTables;
				}
				catch
				{
					if (params_ != null)
						Utility.ReleaseComObject(params_);

					//Do not automatically skip if there are problems
					if (nRetries == 0)
						throw;

					System.Threading.Thread.Sleep(1000);
					nRetries--;
					continue;
				}
				break;
			}

			return params_;
		}

		/// <summary>
		/// Creates table analysis params.
		/// </summary>
		/// <returns>Parameters</returns>
		protected virtual FREngine.TableAnalysisParams CreateTableAnalysisParams(
			FREngine.IEngine engine)
		{
			return engine.CreateTableAnalysisParams();
		}

		/// <summary>
		/// Sets the language to use for every document processing
		/// </summary>
		/// <param name="recognizedParams">The recognizer parameters object</param>
		protected virtual void SetTextLanguage(FREngine.RecognizerParams recognizedParams)
		{
			try
			{
				DocumentProperties settings = Settings;
				// An empty language list leaves the engine's default language in place.
				if (settings.Languages.Count > 0)
				{
					StringBuilder langspropval = new StringBuilder();
					int i = 0, count = settings.Languages.Count;
					// Builds a comma-separated list, for example "English,German", with no
					// trailing comma.
					while (i < count)
					{
						if (i < count - 1)
							langspropval.Append(settings.Languages[i].InternalName + ",");
						else
							langspropval.Append(settings.Languages[i].InternalName);
						++i;
					}
					recognizedParams.SetPredefinedTextLanguage(langspropval.ToString());
				}
			}
			catch
			{
				// Any engine error, such as an unknown language name, is reported as
				// InvalidRecognitionLangsException, and the original exception is dropped.
				throw new InvalidRecognitionLangsException();
			}
		}
	}
}

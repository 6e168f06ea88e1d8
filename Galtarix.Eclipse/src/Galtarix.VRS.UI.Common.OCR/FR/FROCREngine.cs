using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.OCR.Exceptions;
using Galtarix.VRS.UI.Common.OCR.OCREventArgs;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
	/// <summary>
	/// IOCREngine on the FREngine library: recognizes zones of a page and exports whole pages,
	/// with the parameters that the creators of ParamsCreatorFactory build.
	/// </summary>
	public class FROCREngine : IOCREngine
	{
		#region Constants
		/// <summary>
		/// Text of a zone that has no OCR result.
		/// </summary>
		public const string c_NoResult = "{noresult}";

		/// <summary>
		/// Language used when none is chosen, if the engine has it.
		/// </summary>
		const string c_DefaultLanguage = "eng";
		#endregion

		#region Private Data
		static FREngineConfig s_oEngineConfig;

		FREngine.IEngine m_oEngine;
		/// <summary>
		/// Pages loaded by the last ProcessAndExportPages, kept for a call that loads none.
		/// </summary>
		FREngine.FRDocument m_oDocument;
		OCRCapabilities m_oCapabilities = new OCRCapabilities();
		ArrayList m_alImageFiles = new ArrayList();
		DocumentProperties m_oSettings = new DocumentProperties();
		FileExportFormatType m_Format = FileExportFormatType.PDF;
		bool m_bExportToMultiFiles;
		List<string> m_ExportedFiles = new List<string>();
		bool m_bMultiProcessing;
		volatile bool m_bCancellationPending;
		bool m_bBusy;
		bool m_bDisposed;
		readonly object m_oLock = new object();
		#endregion

		#region Events
		/// <summary>
		/// Notified when the share of the pages or zones processed changes.
		/// </summary>
		public event EventHandler<PercentageProcessedEventArgs> PercentageProcessed;

		/// <summary>
		/// Notified when an asynchronous operation has completed.
		/// </summary>
		public event EventHandler<AsyncOperCompletedEventArgs> AsyncOperationCompleted;
		#endregion

		#region Constructor
		/// <summary>
		/// Loads the engine with the licence values of EngineConfig and reads its languages.
		/// </summary>
		public FROCREngine()
		{
			FREngineConfig config = EngineConfig;
			try
			{
				m_oEngine = FREngine.EngineLoader.GetEngineObject(config?.DllPath, config?.DeveloperSN,
					config?.LicFilePath, config?.OpenLicPassword);
			}
			catch (Exception ex)
			{
				throw new LoadEngineException(ex.Message);
			}

			foreach (string language in m_oEngine.PredefinedLanguages)
			{
				m_oCapabilities.PredefinedLanguages.Add(new OCRLanguage(language, language));
			}
			m_oCapabilities.DefaultLanguage = m_oCapabilities.PredefinedLanguages.Find(
				language => language.InternalName == c_DefaultLanguage) ?? m_oCapabilities.PredefinedLanguages.FirstOrDefault();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Engine config of every engine, set through OCREngineFactory.SetFREngineConfig.
		/// </summary>
		public static FREngineConfig EngineConfig
		{
			get { return s_oEngineConfig; }
			set { s_oEngineConfig = value; }
		}

		FREngineConfig IOCREngine.EngineConfig
		{
			get { return EngineConfig; }
		}

		/// <summary>
		/// True once the engine is disposed; OCREngineFactory then makes a new one.
		/// </summary>
		public bool Disposed
		{
			get { return m_bDisposed; }
		}

		public OCRCapabilities Capabilities
		{
			get { return m_oCapabilities; }
		}

		public ArrayList ImageFiles
		{
			get { return m_alImageFiles; }
			set { m_alImageFiles = value; }
		}

		public DocumentProperties Settings
		{
			get { return m_oSettings; }
			set { m_oSettings = value; }
		}

		public bool CancellationPending
		{
			get { return m_bCancellationPending; }
		}

		public FileExportFormatType Format
		{
			get { return m_Format; }
			set { m_Format = value; }
		}

		public bool ExportToMultiFiles
		{
			get { return m_bExportToMultiFiles; }
			set { m_bExportToMultiFiles = value; }
		}

		public List<string> ExportedFiles
		{
			get { return m_ExportedFiles; }
		}

		public bool MultiProcessing
		{
			get { return m_bMultiProcessing; }
			set { m_bMultiProcessing = value; }
		}
		#endregion

		#region Public Methods
		public void Cancel()
		{
			m_bCancellationPending = true;
		}

		public void ProcessAndExportPages(string fileName, bool bLoadImages)
		{
			BeginOperation();
			try
			{
				ExportPages(fileName, bLoadImages);
			}
			finally
			{
				EndOperation();
			}
		}

		public void ProcessAndExportPagesAsync(string fileName, bool bLoadImages)
		{
			BeginOperation();
			RunAsync(delegate { ExportPages(fileName, bLoadImages); return null; });
		}

		public OCRResultValues ProcessOCRZone(Bitmap bmp, Rectangle[] zones, bool clip)
		{
			BeginOperation();
			try
			{
				return RecognizeZones(bmp, zones, clip);
			}
			finally
			{
				EndOperation();
			}
		}

		public void ProcessOCRZoneAsync(Bitmap bmp, Rectangle[] zones, bool clip)
		{
			BeginOperation();
			RunAsync(delegate { return RecognizeZones(bmp, zones, clip); });
		}

		public OCRResultValues ProcessOCRZone(string fileName, Rectangle[] zones, bool clip)
		{
			BeginOperation();
			try
			{
				return RecognizeZones(fileName, zones, clip);
			}
			finally
			{
				EndOperation();
			}
		}

		public void ProcessOCRZoneAsync(string fileName, Rectangle[] zones, bool clip)
		{
			BeginOperation();
			RunAsync(delegate { return RecognizeZones(fileName, zones, clip); });
		}

		public void Dispose()
		{
			lock (m_oLock)
			{
				CloseDocument();
				m_oEngine = null;
				m_bDisposed = true;
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Marks the engine busy for one operation; a second one at the same time is refused.
		/// </summary>
		void BeginOperation()
		{
			lock (m_oLock)
			{
				if (m_bDisposed)
					throw new EngineNotLoadedException();
				if (m_bBusy)
					throw new EngineBusyException();
				m_bBusy = true;
				m_bCancellationPending = false;
			}
		}

		void EndOperation()
		{
			lock (m_oLock)
			{
				m_bBusy = false;
			}
		}

		/// <summary>
		/// Runs an operation on a worker thread and reports its end with AsyncOperationCompleted.
		/// </summary>
		void RunAsync(Func<object> operation)
		{
			Thread worker = new Thread(delegate()
			{
				MethodInvokeResult result;
				try
				{
					object data = operation();
					result = new MethodInvokeResult(!m_bCancellationPending, m_bCancellationPending, null, data);
				}
				catch (Exception ex)
				{
					result = new MethodInvokeResult(false, false, ex, null);
				}
				EndOperation();

				EventHandler<AsyncOperCompletedEventArgs> handler = AsyncOperationCompleted;
				if (handler != null)
					handler(this, new AsyncOperCompletedEventArgs(result.Error, result.Cancelled, result.ResultObject));
			});
			worker.IsBackground = true;
			worker.Start();
		}

		/// <summary>
		/// Returns the creator for the format, with the settings to build the parameters from.
		/// PDF/A export always asks for the PDF/A version; the engine config's values apply to
		/// every run.
		/// </summary>
		GenericParamsCreator CreateParamsCreator(bool bZonalOCR)
		{
			m_oSettings.DoingZonalOCR = bZonalOCR;
			if (!bZonalOCR && m_Format == FileExportFormatType.PDFA)
			{
				m_oSettings.Version = FREngine.PDFVersionEnum.PDF_VERSION_A;
				m_oSettings.Compliance = FREngine.PDFAComplianceModeEnum.PCM_PdfA;
			}
			FREngineConfig config = EngineConfig;
			if (config != null)
			{
				m_oSettings.PDFCorrectSkew = config.PDFCorrectSkew;
				m_oSettings.PDFCorrectSkewModes = config.PDFCorrectSkewModes;
				m_oSettings.JpegQualityForExportPDF = config.JpegQualityForExportPDF;
				m_oSettings.UseDefaultsOfFRVersion = config.UseDefaultsOfFRVersion;
			}

			GenericParamsCreator creator = ParamsCreatorFactory.GetParamsCreator(m_Format);
			creator.Settings = m_oSettings;
			return creator;
		}

		/// <summary>
		/// Adds the image files to a new document.
		/// </summary>
		FREngine.FRDocument LoadImages(GenericParamsCreator creator, IEnumerable files)
		{
			FREngine.PrepareImageMode prepareMode = creator.CreatePrepareImageModeParams(m_oEngine, m_oSettings.DoingZonalOCR);
			FREngine.PagePreprocessingParams preprocessing = creator.CreatePagePreprocessingParams(m_oEngine);
			FREngine.FRDocument document = m_oEngine.CreateFRDocument();
			foreach (string file in files)
			{
				try
				{
					document.AddImageFile(file, prepareMode, preprocessing);
				}
				catch (Exception ex)
				{
					throw new LoadImageException(file, ex.Message);
				}
			}
			return document;
		}

		/// <summary>
		/// Recognizes the pages of a document. Returns false when cancelled.
		/// </summary>
		bool Recognize(FREngine.FRDocument document, GenericParamsCreator creator)
		{
			FREngine.PageAnalysisParams oPAP = null;
			FREngine.RecognizerParams oRP = null;
			FREngine.SynthesisParamsForPage oPSP = null;
			FREngine.ObjectsExtractionParams oOEP = null;
			FREngine.TableAnalysisParams oTAP = null;
			FREngine.TextLanguage textLanguage = null;
			bool bZonalOCR = m_oSettings.DoingZonalOCR;
			FREngine.PageProcessingParams oPPP = creator.CreatePageProcessingParams(m_oEngine, bZonalOCR,
				ref oPAP, ref oRP, ref oPSP, ref oOEP, ref oTAP, ref textLanguage);
			FREngine.SynthesisParamsForDocument oSPD = creator.CreateSynthesisParamsForDocument(m_oEngine, bZonalOCR);

			m_oEngine.MultiProcessingParams.MultiProcessingMode = m_bMultiProcessing ?
				FREngine.MultiProcessingModeEnum.MPM_Parallel : FREngine.MultiProcessingModeEnum.MPM_Sequential;
			document.OnProgress += OnDocumentProgress;
			try
			{
				return document.Process(oPPP, oSPD);
			}
			catch (Exception ex)
			{
				throw new RecognitionException(ex.Message);
			}
			finally
			{
				document.OnProgress -= OnDocumentProgress;
			}
		}

		void OnDocumentProgress(int percentage, ref bool cancel)
		{
			EventHandler<PercentageProcessedEventArgs> handler = PercentageProcessed;
			if (handler != null)
				handler(this, new PercentageProcessedEventArgs(percentage));
			cancel = m_bCancellationPending;
		}

		/// <summary>
		/// Recognizes ImageFiles, or the pages loaded before when bLoadImages is false, and exports
		/// them to one file or to one file per page.
		/// </summary>
		void ExportPages(string fileName, bool bLoadImages)
		{
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentException(ErrorMessages.FILE_NAME_EMPTY_ERR, "fileName");

			m_ExportedFiles.Clear();
			GenericParamsCreator creator = CreateParamsCreator(false);
			if (bLoadImages || m_oDocument == null)
			{
				CloseDocument();
				m_oDocument = LoadImages(creator, m_alImageFiles);
			}
			if (!Recognize(m_oDocument, creator))
				return;

			FREngine.FileExportFormatEnum format = GetExportFormat(m_Format);
			if (!m_bExportToMultiFiles)
			{
				m_oDocument.Export(fileName, format, creator.CreateExportParamsForDocument(m_oEngine));
				m_ExportedFiles.Add(fileName);
				return;
			}
			for (int i = 0; i < m_oDocument.Pages.Count; i++)
			{
				FREngine.FRPage page = m_oDocument.Pages[i];
				string pageFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), string.Format("{0}_{1}{2}",
					Path.GetFileNameWithoutExtension(fileName), i + 1, Path.GetExtension(fileName)));
				page.Export(pageFile, format, creator.CreateExportParamsForPage(m_oEngine, page));
				m_ExportedFiles.Add(pageFile);
			}
		}

		OCRResultValues RecognizeZones(string fileName, Rectangle[] zones, bool clip)
		{
			Bitmap bmp;
			try
			{
				bmp = new Bitmap(fileName);
			}
			catch (Exception ex)
			{
				throw new LoadImageException(fileName, ex.Message);
			}
			using (bmp)
			{
				return RecognizeZones(bmp, zones, clip);
			}
		}

		/// <summary>
		/// Recognizes each zone of the page: cut out of the page when clip is true, else the words
		/// of the whole page that the zone touches. A zone with no text gives c_NoResult.
		/// Returns null when cancelled.
		/// </summary>
		OCRResultValues RecognizeZones(Bitmap bmp, Rectangle[] zones, bool clip)
		{
			GenericParamsCreator creator = CreateParamsCreator(true);
			List<string> files = new List<string>();
			int[] pageOfZone = new int[zones.Length];
			FREngine.FRDocument document = null;
			try
			{
				Rectangle bounds = new Rectangle(Point.Empty, bmp.Size);
				for (int i = 0; i < zones.Length; i++)
				{
					Rectangle area = clip ? Rectangle.Intersect(zones[i], bounds) : bounds;
					pageOfZone[i] = clip ? (area.IsEmpty ? -1 : files.Count) : 0;
					if (area.IsEmpty || (!clip && files.Count > 0))
						continue;
					string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
					using (Bitmap image = bmp.Clone(area, bmp.PixelFormat))
					{
						image.Save(file, ImageFormat.Png);
					}
					files.Add(file);
				}

				document = LoadImages(creator, files);
				if (!Recognize(document, creator))
					return null;

				string[] texts = new string[zones.Length];
				int[] confidences = new int[zones.Length];
				for (int i = 0; i < zones.Length; i++)
				{
					Rectangle zone = zones[i];
					List<FREngine.FRWord> words = pageOfZone[i] < 0 ? new List<FREngine.FRWord>() :
						document.Pages[pageOfZone[i]].Words.Where(word => clip || word.Rect.IntersectsWith(zone)).ToList();
					texts[i] = words.Count > 0 ? string.Join(" ", words.Select(word => word.Text)) : c_NoResult;
					// A zone is as certain as its least certain word.
					confidences[i] = words.Count > 0 ? words.Min(word => word.Confidence) : 0;
				}
				return new OCRResultValues(texts, confidences);
			}
			finally
			{
				if (document != null)
					document.Close();
				foreach (string file in files)
					File.Delete(file);
			}
		}

		static FREngine.FileExportFormatEnum GetExportFormat(FileExportFormatType format)
		{
			switch (format)
			{
				case FileExportFormatType.PDF:
				case FileExportFormatType.PDFA:
					return FREngine.FileExportFormatEnum.FEF_PDF;
				case FileExportFormatType.DOCX:
					return FREngine.FileExportFormatEnum.FEF_DOCX;
				case FileExportFormatType.XLSX:
					return FREngine.FileExportFormatEnum.FEF_XLSX;
				case FileExportFormatType.PPTX:
					return FREngine.FileExportFormatEnum.FEF_PPTX;
				case FileExportFormatType.TXT:
					return FREngine.FileExportFormatEnum.FEF_TextUnicodeDefaults;
				default:
					return FREngine.FileExportFormatEnum.FEF_RTF;
			}
		}

		void CloseDocument()
		{
			if (m_oDocument != null)
			{
				m_oDocument.Close();
				m_oDocument = null;
			}
		}
		#endregion
	}
}

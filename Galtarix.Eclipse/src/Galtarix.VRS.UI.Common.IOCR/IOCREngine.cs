using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using Galtarix.VRS.UI.Common.OCR;
using OCREventArgs = Galtarix.VRS.UI.Common.OCR.OCREventArgs;
using EngineConfig = Galtarix.VRS.UI.Common.OCR.FR.FREngineConfig;

namespace Galtarix.VRS.UI.Common.IOCR
{
    /// <summary>
    /// Describe IOCR engine that can be used to obtain IOCR results for images
    /// </summary>
    public interface IOCREngine : IDisposable
    {
        /// <summary>
        /// Notified when the percentage progress of the IOCR engine processing the 
        /// images changes.
        /// </summary>
        event EventHandler<OCREventArgs.PercentageProcessedEventArgs> PercentageProcessed;

        /// <summary>
        /// Notified when an asynchronus operation has completed.
        /// </summary>
        event EventHandler<OCREventArgs.AsyncOperCompletedEventArgs> AsyncOperationCompleted;

        /// <summary>
        /// Gets IOCR EngineConfig settings.
        /// </summary>
        EngineConfig EngineConfig { get; }

        /// <summary>
        /// Gets enabled capabilities
        /// </summary>
        OCRCapabilities Capabilities { get; }

        /// <summary>
        /// Gets or sets the list of images files names that need to be processed by IOCR.
        /// All image files should have the same width and height as the engine is initialized
        /// only once with the first file properties.
        /// </summary>
        ArrayList ImageFiles {get; set;}
        
        /// <summary>
        /// Gets and sets the document level settings used by the IOCR engine.
        /// </summary>
        DocumentProperties Settings { get; set; }
        
        /// <summary>
        /// Gets if OCR processing is asked to terminate.
        /// </summary>
        bool CancellationPending { get; }

        /// <summary>
        /// Gets or sets the OCR file format. 
        /// </summary>
        FileExportFormatType Format { get; set; }

        /// <summary>
        /// Indicates if each page must be a different file. The file names are generated 
        /// based on passed file name.
        /// </summary>
        bool ExportToMultiFiles { get; set; }

        /// <summary>
        /// Contains value after calling "ProcessAndExportPages" method
        /// when "ExportToMultiFiles" value set to true
        /// </summary>
        List<string> ExportedFiles { get; }

        /// <summary>
        /// Gets or sets if multiple treads must be used to process
        /// different images. 
        /// </summary>
        bool MultiProcessing { get; set; }

        /// <summary>
        /// Cancel the asynchronous operation to process OCRZoe
        /// </summary>
        void Cancel();
      
        /// <summary>
        /// Process the list of images and store the OCR results into the file.
        /// Whether or not the process will export all pages into 1 or multiple files
        /// is based on the value of the property "ExportToMultiFiles"
        /// </summary>
        /// <param name="fileName">The OCR file name.</param>
        /// <param name="bLoadImages">Indicate whether to load image before process. Only have effect when setting image file by file list</param>
        void ProcessAndExportPages(System.String fileName, bool bLoadImages);
        
        /// <summary>
        /// Process the images asynchronusly. The results will be return with AsyncOperationCompleted event
        /// </summary>
        /// <param name="fileName">Output file name</param>
        /// <param name="bLoadImages">Indicate whether to load images before being processed. Only have effect when setting image file by file list</param>
        void ProcessAndExportPagesAsync(string fileName, bool bLoadImages);
        
        /// <summary>
        /// Process OCR zone in whole page and return OCR result list,the OCR result will be update when page updated
        /// </summary>
        /// <param name="bmp">Image to process</param>
        /// <param name="zones">OCR zone list to process</param>
        /// <param name="clip">clip or fit</param>
        OCRResultValues ProcessOCRZone(Bitmap bmp, Rectangle[] zones, bool clip);

        /// <summary>
        /// Process OCR zone in whole page and return OCR result list,the OCR result will be update when page updated(Asyn method).
        /// The result returned with the event AsyncOperationCompleted
        /// </summary>
        /// <param name="bmp">Image to process</param>       
        /// <param name="zones">OCR zone list to process</param>
        /// <param name="clip">clip or fit</param>
        void ProcessOCRZoneAsync(Bitmap bmp, Rectangle[] zones, bool clip);

        /// <summary>
        /// Get OCR Zone results for the given page and zones. Output value is returned as a OCRResultValues. Value of each zone is also a List<>
        /// If value is "{noresult}", that means this zone have no OCR result
        /// </summary>
        /// <param name="fileName">Image file name</param>
        /// <param name="zones">OCR zone list</param>
        /// <param name="clip">clip or fit</param>
        OCRResultValues ProcessOCRZone(string fileName, Rectangle[] zones, bool clip);

        /// <summary>
        /// Get OCR Zone results for the given page and zones (Asyn method).
        /// The result returned with the event AsyncOperationCompleted
        /// </summary>
        /// <param name="fileName">Image file name</param>
        /// <param name="zones">OCR zone list</param>
        /// <param name="clip">clip or fit</param>
        void ProcessOCRZoneAsync(string fileName, Rectangle[] zones, bool clip);
        
    }

}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.Eclipse.Properties;
    using Galtarix.EclipseModule;
    using Galtarix.VRS.UI.Common.IOCR;
    using Galtarix.VRS.UI.Common.OCR;

    /// <summary>
    /// Writes page images as a searchable PDF/A file, made by the OCR engine.
    /// </summary>
    public class PDFAExporter : IExporterEx
    {
        private static readonly Guid m_ExporterId = new Guid("3F0C8A52-6D1B-4E7A-9C2F-1B5D7E9A4C02");
        private readonly ExporterSettings m_Settings = new ExporterSettings();

        /// <summary>
        /// Identifies the exporter.
        /// </summary>
        public Guid Id
        {
            get { return m_ExporterId; }
        }

        /// <summary>
        /// Name of the exporter.
        /// </summary>
        public string Name
        {
            get { return Resources.PDFAExporter_Name; }
        }

        /// <summary>
        /// Recognizes the page images and writes them, in order, to the PDF/A file.
        /// </summary>
        public void Export(IList<string> imageFiles, string fileName)
        {
            IOCREngine engine = OCREngineFactory.GetInstance().GetFREngine();
            engine.Format = FileExportFormatType.PDFA;
            engine.ExportToMultiFiles = false;
            engine.ImageFiles = new ArrayList((ICollection)imageFiles);
            engine.ProcessAndExportPages(fileName, true);
        }

        /// <summary>
        /// Writes the exporter's settings to the stream.
        /// </summary>
        public void SerializeSettings(Stream stream)
        {
            m_Settings.Serialize(stream);
        }

        /// <summary>
        /// Reads the exporter's settings from the stream.
        /// </summary>
        public void DeserializeSettings(Stream stream)
        {
            m_Settings.Deserialize(stream);
        }

        /// <summary>
        /// Lets the user edit the PDF options, starting from the given settings by name; the
        /// documents take them all.
        /// </summary>
        public void Setup(Dictionary<string, string> nameValuePairs, List<IDocument> documents)
        {
            PDFOptionsDialog.Edit(m_Settings, nameValuePairs);
        }
    }
}

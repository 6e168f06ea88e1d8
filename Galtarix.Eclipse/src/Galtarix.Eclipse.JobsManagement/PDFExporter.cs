namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Galtarix.Eclipse.Properties;
    using Galtarix.EclipseModule;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;

    /// <summary>
    /// Writes page images as a PDF file, one PDF page per image at the image's size.
    /// </summary>
    public class PDFExporter : IExporterEx
    {
        private static readonly Guid m_ExporterId = new Guid("3F0C8A52-6D1B-4E7A-9C2F-1B5D7E9A4C01");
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
            get { return Resources.PDFExporter_Name; }
        }

        /// <summary>
        /// Writes the page images, in order, to the PDF file.
        /// </summary>
        public void Export(IList<string> imageFiles, string fileName)
        {
            using (PdfDocument document = new PdfDocument())
            {
                foreach (string imageFile in imageFiles)
                {
                    using (Image image = Image.FromFile(imageFile))
                    using (MemoryStream stream = new MemoryStream())
                    {
                        image.Save(stream, ImageFormat.Png);
                        stream.Position = 0;
                        using (XImage pageImage = XImage.FromStream(stream))
                        {
                            PdfPage page = document.AddPage();
                            page.Width = XUnit.FromPoint(image.Width * 72.0 / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96));
                            page.Height = XUnit.FromPoint(image.Height * 72.0 / (image.VerticalResolution > 0 ? image.VerticalResolution : 96));
                            using (XGraphics graphics = XGraphics.FromPdfPage(page))
                            {
                                graphics.DrawImage(pageImage, 0, 0, page.Width.Point, page.Height.Point);
                            }
                        }
                    }
                }
                document.Save(fileName);
            }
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

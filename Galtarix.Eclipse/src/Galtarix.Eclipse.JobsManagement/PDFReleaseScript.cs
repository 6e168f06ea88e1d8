namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using Galtarix.Eclipse.Properties;

    /// <summary>
    /// The built-in release script: writes each document as a PDF (or as the job's PDF options
    /// say) and its index values into a text file beside it, one "label=value" line per index
    /// field.
    /// </summary>
    public class PDFReleaseScript : IReleaseScript
    {
        /// <summary>
        /// Identifies the script.
        /// </summary>
        public static readonly Guid ScriptId = new Guid("9A4E1D3C-2B7F-4C68-8E05-7D1A6B3F2E10");

        /// <summary>
        /// Identifies the script.
        /// </summary>
        public Guid Id
        {
            get { return ScriptId; }
        }

        /// <summary>
        /// Name of the script.
        /// </summary>
        public string Name
        {
            get { return Resources.PDFReleaseScript_Name; }
        }

        /// <summary>
        /// What the script does.
        /// </summary>
        public string Description
        {
            get { return Resources.PDFReleaseScript_Description; }
        }

        /// <summary>
        /// Writes the document's pages and its index values into the folder, named as the PDF
        /// options name documents, else after the batch and the document's number. The job may
        /// leave each document's first page out.
        /// </summary>
        public void ReleaseDocument(DiskDocument document, string exportFolder)
        {
            DiskJob job = document.OfBatch.OfJob;
            JobsManager jobsManager = JobsManager.GetInstance();
            IExporter exporter = job.Profile.PDFOptions == PDFOptionsType.PDFA ? jobsManager.PDFAExporter : jobsManager.PDFExporter;
            ExporterSettings settings = ExporterSettings.FromText(job.CurrentReleaseScriptData.GetExporterSettings(exporter.Id));
            string documentName = ExporterSettings.GetDocumentName(settings[ExporterSettings.DocumentNameFormat], document.Number);
            string baseName = Path.Combine(exportFolder, documentName ?? string.Format(CultureInfo.InvariantCulture, "{0}_{1:0000}", document.OfBatch.Name, document.Number));
            List<string> imageFiles = new List<string>();
            foreach (DiskPage page in document.Pages)
            {
                imageFiles.Add(page.ImageFile);
            }
            if (job.Profile.DeleteFirstPageWhenReleasing)
            {
                imageFiles.RemoveAt(0);
            }

            switch (imageFiles.Count == 0 ? PDFOptionsType.NotGeneratePDF : job.Profile.PDFOptions)
            {
                case PDFOptionsType.PDF:
                    jobsManager.PDFExporter.Export(imageFiles, baseName + ".pdf");
                    break;
                case PDFOptionsType.PDFA:
                    jobsManager.PDFAExporter.Export(imageFiles, baseName + ".pdf");
                    break;
                case PDFOptionsType.SeparateFilePerPage:
                    for (int i = 0; i < imageFiles.Count; i++)
                    {
                        jobsManager.PDFExporter.Export(new string[] { imageFiles[i] }, string.Format(CultureInfo.InvariantCulture, "{0}_{1:000}.pdf", baseName, i + 1));
                    }
                    break;
            }

            StringBuilder values = new StringBuilder();
            foreach (IndexField indexField in job.IndexFields)
            {
                values.AppendLine(indexField.Label + "=" + document.GetIndexValueData(indexField.Id).Value);
            }
            File.WriteAllText(baseName + ".txt", values.ToString(), new UTF8Encoding(false));
        }
    }
}

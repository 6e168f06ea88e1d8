namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The export settings of a job: the release script, what it makes of the pages, where it
    /// writes and what becomes of the batch after.
    /// </summary>
    public class JobProfile : ISerialize
    {
        #region Fields

        private Guid m_CurrentReleaseScriptId = PDFReleaseScript.ScriptId;
        private PDFOptionsType m_PDFOptions = PDFOptionsType.PDF;
        private string m_strExportPath = string.Empty;
        private bool m_bIsDeleteBatchAfterExport;
        private bool m_bDeleteFirstPageWhenReleasing;
        private bool m_bIsCreateBatchAfterExport;
        private bool m_bIsBackgroundExport;
        private ZonalOCRSettings m_OCRSettings = new ZonalOCRSettings();
        private List<ValidationScript> m_ValidationScripts = new List<ValidationScript>();
        private ReleaseScriptData m_ReleaseScriptData = new ReleaseScriptData();

        #endregion

        #region Properties

        /// <summary>
        /// Id of the release script that exports the job's batches.
        /// </summary>
        public Guid CurrentReleaseScriptId
        {
            get { return m_CurrentReleaseScriptId; }
            set { m_CurrentReleaseScriptId = value; }
        }

        /// <summary>
        /// What export makes of the pages of a document.
        /// </summary>
        public PDFOptionsType PDFOptions
        {
            get { return m_PDFOptions; }
            set { m_PDFOptions = value; }
        }

        /// <summary>
        /// The folder export writes to; empty for the storage's export folder.
        /// </summary>
        public string ExportPath
        {
            get { return m_strExportPath; }
            set { m_strExportPath = value ?? string.Empty; }
        }

        /// <summary>
        /// True to delete a batch once it is exported, false to keep it as exported.
        /// </summary>
        public bool IsDeleteBatchAfterExport
        {
            get { return m_bIsDeleteBatchAfterExport; }
            set { m_bIsDeleteBatchAfterExport = value; }
        }

        /// <summary>
        /// True to leave out the first page of each document (its separator sheet) on export.
        /// </summary>
        public bool DeleteFirstPageWhenReleasing
        {
            get { return m_bDeleteFirstPageWhenReleasing; }
            set { m_bDeleteFirstPageWhenReleasing = value; }
        }

        /// <summary>
        /// True to open a new batch once the open batch is given to export.
        /// </summary>
        public bool IsCreateBatchAfterExport
        {
            get { return m_bIsCreateBatchAfterExport; }
            set { m_bIsCreateBatchAfterExport = value; }
        }

        /// <summary>
        /// True to export in the background, false to show the export window.
        /// </summary>
        public bool IsBackgroundExport
        {
            get { return m_bIsBackgroundExport; }
            set { m_bIsBackgroundExport = value; }
        }

        /// <summary>
        /// How the zones of the index fields are read.
        /// </summary>
        public ZonalOCRSettings OCRSettings
        {
            get { return m_OCRSettings; }
            set { m_OCRSettings = value; }
        }

        /// <summary>
        /// The job's validation scripts; the first is run while indexing.
        /// </summary>
        public List<ValidationScript> ValidationScripts
        {
            get { return m_ValidationScripts; }
        }

        /// <summary>
        /// The settings the exporters keep for the job's export.
        /// </summary>
        public ReleaseScriptData ReleaseScriptData
        {
            get { return m_ReleaseScriptData; }
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("CurrentReleaseScriptId", m_CurrentReleaseScriptId);
            serializer.Write("PDFOptions", m_PDFOptions);
            serializer.Write("ExportPath", m_strExportPath);
            serializer.Write("IsDeleteBatchAfterExport", m_bIsDeleteBatchAfterExport);
            serializer.Write("DeleteFirstPageWhenReleasing", m_bDeleteFirstPageWhenReleasing);
            serializer.Write("IsCreateBatchAfterExport", m_bIsCreateBatchAfterExport);
            serializer.Write("IsBackgroundExport", m_bIsBackgroundExport);
            serializer.Write("OCRSettings", m_OCRSettings);
            serializer.WriteList("ValidationScripts", m_ValidationScripts);
            serializer.Write("ReleaseScriptData", m_ReleaseScriptData);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_CurrentReleaseScriptId = deserializer.Read<Guid>("CurrentReleaseScriptId");
            m_PDFOptions = deserializer.Read<PDFOptionsType>("PDFOptions");
            m_strExportPath = deserializer.Read<string>("ExportPath") ?? string.Empty;
            m_bIsDeleteBatchAfterExport = deserializer.Read<bool>("IsDeleteBatchAfterExport");
            m_bDeleteFirstPageWhenReleasing = deserializer.Read<bool>("DeleteFirstPageWhenReleasing");
            m_bIsCreateBatchAfterExport = deserializer.Read<bool>("IsCreateBatchAfterExport");
            m_bIsBackgroundExport = deserializer.Read<bool>("IsBackgroundExport");
            m_OCRSettings = deserializer.Read<ZonalOCRSettings>("OCRSettings") ?? new ZonalOCRSettings();
            m_ValidationScripts = deserializer.ReadList<ValidationScript>("ValidationScripts") ?? new List<ValidationScript>();
            m_ReleaseScriptData = deserializer.Read<ReleaseScriptData>("ReleaseScriptData") ?? new ReleaseScriptData();
        }

        #endregion
    }
}

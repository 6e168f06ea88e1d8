namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Galtarix.Eclipse.JobsManagement.KCECRelease;

    /// <summary>
    /// Export: the release scripts and exporters, and the batches' export through the
    /// ReleaseManager.
    /// </summary>
    public partial class JobsManager
    {
        #region Fields

        private List<IReleaseScript> m_ReleaseScriptsBuildin = new List<IReleaseScript> { new PDFReleaseScript() };
        private IExporter m_PDFExporter = new PDFExporter();
        private IExporter m_PDFAExporter = new PDFAExporter();

        #endregion

        #region Properties

        /// <summary>
        /// The release scripts a job can export with.
        /// </summary>
        public ReadOnlyCollection<IReleaseScript> ReleaseScripts
        {
            get { return m_ReleaseScriptsBuildin.AsReadOnly(); }
        }

        /// <summary>
        /// The release scripts built into the program.
        /// </summary>
        public ReadOnlyCollection<IReleaseScript> ReleaseScriptsBuildin
        {
            get { return m_ReleaseScriptsBuildin.AsReadOnly(); }
        }

        /// <summary>
        /// The exporter of PDF files.
        /// </summary>
        public IExporter PDFExporter
        {
            get { return m_PDFExporter; }
        }

        /// <summary>
        /// The exporter of PDF/A files.
        /// </summary>
        public IExporter PDFAExporter
        {
            get { return m_PDFAExporter; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Queues the batches for export.
        /// </summary>
        public void BeginExport(ExportDataCollection data)
        {
            ReleaseManager.GetInstance().Queue(data);
        }

        /// <summary>
        /// Stops the export of the batches, queued or under way.
        /// </summary>
        public void StopExport(ExportDataCollection data)
        {
            ReleaseManager.GetInstance().Stop(data);
        }

        /// <summary>
        /// True when the batch is being exported.
        /// </summary>
        public bool IsExporting(string jobName, string batchName)
        {
            return ReleaseManager.GetInstance().IsExporting(jobName, batchName);
        }

        /// <summary>
        /// True when a batch is being exported or waits for export.
        /// </summary>
        public bool IsExportingOrQueued()
        {
            return ReleaseManager.GetInstance().IsExportingOrQueued();
        }

        /// <summary>
        /// True when the batch is being exported or waits for export.
        /// </summary>
        public bool IsExportingOrQueued(string jobName, string batchName)
        {
            return ReleaseManager.GetInstance().IsExportingOrQueued(jobName, batchName);
        }

        /// <summary>
        /// The release script of the given id, built in or of a registered export connector; the
        /// built-in PDF script when there is none.
        /// </summary>
        internal IReleaseScript GetReleaseScript(Guid releaseScriptId)
        {
            foreach (IReleaseScript script in ReleaseScripts)
            {
                if (script.Id == releaseScriptId)
                {
                    return script;
                }
            }
            ExportConnectorInfo connector;
            if (KCECRegManager.Instance.Connectors.TryGetValue(releaseScriptId, out connector))
            {
                return connector.ReleaseScript;
            }
            return m_ReleaseScriptsBuildin[0];
        }

        /// <summary>
        /// The release script the open job exports with.
        /// </summary>
        public IReleaseScript GetCurrentReleaseScript()
        {
            CheckCurrentJob();
            return GetReleaseScript(m_CurrentJob.Profile.CurrentReleaseScriptId);
        }

        /// <summary>
        /// Makes the open job export with the named release script, built in or of a registered
        /// export connector; another name is left alone.
        /// </summary>
        public void SetCurrentReleaseScript(string scriptName)
        {
            CheckCurrentJob();
            IReleaseScript script = ReleaseScripts.FirstOrDefault(releaseScript => releaseScript.Name == scriptName);
            ExportConnectorInfo connector = KCECRegManager.Instance.Connectors.Values.FirstOrDefault(info => info.LocalizedName == scriptName);
            Guid? id = script != null ? script.Id : connector != null ? KCECRegManager.Instance.Connectors.First(pair => pair.Value == connector).Key : (Guid?)null;
            if (id.HasValue && id.Value != m_CurrentJob.Profile.CurrentReleaseScriptId)
            {
                m_CurrentJob.Profile.CurrentReleaseScriptId = id.Value;
                m_CurrentJob.IsModified = true;
                Raise(CurrentReleaseScriptChanged);
            }
        }

        /// <summary>
        /// Asks for the folder the open job exports to.
        /// </summary>
        public void SetupCurrentReleaseScript()
        {
            CheckCurrentJob();
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = m_CurrentJob.Profile.ExportPath })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    m_CurrentJob.Profile.ExportPath = dialog.SelectedPath;
                    m_CurrentJob.IsModified = true;
                    Raise(CurrentJobSettingsChanged);
                }
            }
        }

        /// <summary>
        /// The named batch of the named job; null when there is none.
        /// </summary>
        internal DiskBatch FindBatch(string jobName, string batchName)
        {
            DiskJob job = FindJob(JobsList, jobName);
            return job == null ? null : job.GetBatch(batchName);
        }

        /// <summary>
        /// Deletes a batch once exported.
        /// </summary>
        internal void RemoveExportedBatch(DiskBatch batch)
        {
            Directory.Delete(batch.BatchPath, true);
            batch.OfJob.Batches.Remove(batch);
            Raise(BatchDeleted, new BatchDeletedEventArgs(batch.OfJob.Name, batch.Name));
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.DataContract;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.Properties;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Jobs and job templates: listing, opening, creating, saving, publishing, renaming, closing
    /// and deleting them, and the index fields of the open job.
    /// </summary>
    public partial class JobsManager
    {
        #region Lists

        /// <summary>
        /// Reads the jobs again from the storage. Tells the new list, and the batches found gone or
        /// new since the last reading.
        /// </summary>
        public void RefreshJobsList()
        {
            List<DiskJob> oldJobs = m_JobsList ?? new List<DiskJob>();
            m_JobsList = ReadJobs(Storage.StorageInfo.JobsPath);
            if (m_CurrentJob != null)
            {
                m_CurrentJob.RefreshBatches();
            }

            Dictionary<JobHeader, List<BatchHeader>> jobs = new Dictionary<JobHeader, List<BatchHeader>>();
            Dictionary<string, List<string>> deletedBatches = new Dictionary<string, List<string>>();
            List<DiskBatch> newBatches = new List<DiskBatch>();
            foreach (DiskJob job in m_JobsList)
            {
                List<BatchHeader> headers = new List<BatchHeader>();
                foreach (DiskBatch batch in job.Batches)
                {
                    headers.Add(batch.Header);
                    newBatches.Add(batch);
                }
                jobs.Add(job.Header, headers);
            }
            foreach (DiskJob oldJob in oldJobs)
            {
                DiskJob job = FindJob(m_JobsList, oldJob.Name);
                List<string> deleted = new List<string>();
                foreach (string batchName in GetBatchNames(oldJob))
                {
                    if (job == null || job.GetBatch(batchName) == null)
                    {
                        deleted.Add(batchName);
                    }
                }
                deletedBatches[oldJob.Name] = deleted;
            }

            Raise(BatchesRefreshed, new BatchesRefreshedEventArgs(deletedBatches, newBatches));
            Raise(JobsListChanged, new JobsListChangedEventArgs(jobs));
        }

        /// <summary>
        /// Reads the job templates again from the storage.
        /// </summary>
        public void RefreshJobTemplatesList()
        {
            m_JobTemplatesList = ReadJobs(Storage.StorageInfo.JobTemplatesPath);
            Raise(JobTemplatesListChanged);
        }

        private static List<string> GetBatchNames(DiskJob job)
        {
            List<string> names = new List<string>();
            foreach (DiskBatch batch in job.Batches)
            {
                names.Add(batch.Name);
            }
            return names;
        }

        #endregion

        #region Names

        /// <summary>
        /// A name no job has, for a new job.
        /// </summary>
        public string PossibleNewJobName()
        {
            return IncrementalName.GetFreeName(Resources.JobsManager_NewJobName, GetNames(JobsList));
        }

        /// <summary>
        /// A name no job has, for a copy of the open job.
        /// </summary>
        public string PossibleNameSaveAsJob()
        {
            return m_CurrentJob == null ? PossibleNewJobName() : IncrementalName.GetFreeName(m_CurrentJob.Name, GetNames(JobsList));
        }

        /// <summary>
        /// A name no job template has, for a template of the open job.
        /// </summary>
        public string PossibleNameSaveAsJobTemplate()
        {
            string name = m_CurrentJob == null ? Resources.JobsManager_NewJobName : m_CurrentJob.Name;
            return IncrementalName.GetFreeName(name, GetNames(JobTemplatesList));
        }

        #endregion

        #region Jobs

        /// <summary>
        /// Opens the job, closing the open one; the job's first index field becomes current.
        /// </summary>
        public void OpenJob(string jobName)
        {
            if (m_CurrentJob != null && string.Equals(m_CurrentJob.Name, jobName, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            DiskJob job = FindJob(JobsList, jobName);
            if (job == null || !File.Exists(Path.Combine(job.JobPath, DiskJob.c_JobFileName)))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_JOB_NOT_FOUND, jobName);
            }
            CloseJob();

            job = DiskJob.Load(job.JobPath);
            m_JobsList[m_JobsList.FindIndex(item => item.Name == job.Name)] = job;
            job.IsOpened = true;
            IndexField[] indexFields = job.IndexFields;
            job.CurrentIndexField = indexFields.Length > 0 ? indexFields[0] : null;
            m_CurrentJob = job;

            m_AppSettingsManager.LastUsedJob = job.Name;
            m_AppSettingsManager.SaveSettings();

            Raise(CurrentJobChanged);
            Raise(IndexFieldsListChanged);
            Raise(CurrentIndexFieldChanged);
            Raise(CurrentIndexFieldSettingsChanged, new IndexFieldSettingChangedEventArgs(IndexFieldSettingChangedType.ImageArea));
            List<BatchHeader> headers = new List<BatchHeader>();
            foreach (DiskBatch batch in job.Batches)
            {
                headers.Add(batch.Header);
            }
            Dictionary<string, List<BatchHeader>> batches = new Dictionary<string, List<BatchHeader>>();
            batches.Add(job.Name, headers);
            Raise(BatchesListChanged, new BatchesListChangedEventArgs(batches));
        }

        /// <summary>
        /// Closes the open job, and its open batch with its changes written.
        /// </summary>
        public void CloseJob()
        {
            if (m_CurrentJob == null)
            {
                return;
            }
            Raise(CurrentJobClosing);
            CloseBatch(true, true, true, false);
            m_CurrentJob.IsOpened = false;
            m_CurrentJob = null;
            Raise(CurrentJobChanged);
            Raise(IndexFieldsListChanged);
        }

        /// <summary>
        /// Creates an empty job and opens it.
        /// </summary>
        public void NewJob(string jobName)
        {
            CreateJob(jobName, new DiskJob(jobName, Path.Combine(Storage.StorageInfo.JobsPath, jobName)));
        }

        /// <summary>
        /// Creates a job with the definition of the job template and opens it.
        /// </summary>
        public void NewJobFromTemplate(string jobName, string templateName)
        {
            DiskJob template = FindJob(JobTemplatesList, templateName);
            if (template == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_TEMPLATE_NOT_FOUND, templateName);
            }
            CreateJob(jobName, template.CopyDefinition(jobName, Path.Combine(Storage.StorageInfo.JobsPath, jobName)));
        }

        /// <summary>
        /// Writes a new job and opens it.
        /// </summary>
        private void CreateJob(string jobName, DiskJob job)
        {
            CheckName(jobName);
            if (FindJob(JobsList, jobName) != null || Directory.Exists(job.JobPath))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_JOB_EXISTS, jobName);
            }
            job.Save();
            m_JobsList.Add(job);
            Raise(JobCreated, new JobCreatedEventArgs(job));
            OpenJob(jobName);
        }

        /// <summary>
        /// Writes the open job's definition and its open batch.
        /// </summary>
        public void SaveCurrentJob()
        {
            if (m_CurrentJob == null)
            {
                return;
            }
            m_CurrentJob.Save();
            if (m_CurrentJob.CurrentBatch != null)
            {
                m_CurrentJob.CurrentBatch.Save();
            }
        }

        /// <summary>
        /// Makes the open job keep its batches in the given folder.
        /// </summary>
        public void SetCurrentJobBatchesPath(string batchesPath)
        {
            CheckCurrentJob();
            m_CurrentJob.Settings.BatchesPath = batchesPath;
            m_CurrentJob.Save();
            Raise(CurrentJobSettingsChanged);
        }

        /// <summary>
        /// Writes a copy of the open job's definition as the named job, and opens that job. A job of
        /// that name gets the definition when overwrite is true, and keeps its batches.
        /// </summary>
        public void SaveCurrentJobAs(string jobName, bool overwrite)
        {
            CheckCurrentJob();
            CheckName(jobName);
            if (string.Equals(jobName, m_CurrentJob.Name, StringComparison.OrdinalIgnoreCase))
            {
                SaveCurrentJob();
                return;
            }
            DiskJob existing = FindJob(JobsList, jobName);
            if (existing != null && !overwrite)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_JOB_EXISTS, jobName);
            }
            DiskJob job = m_CurrentJob.CopyDefinition(existing == null ? jobName : existing.Name, Path.Combine(Storage.StorageInfo.JobsPath, existing == null ? jobName : existing.Name));
            job.Save();
            if (existing == null)
            {
                m_JobsList.Add(job);
                Raise(JobCreated, new JobCreatedEventArgs(job));
            }
            else
            {
                m_JobsList[m_JobsList.IndexOf(existing)] = job;
            }
            OpenJob(job.Name);
        }

        /// <summary>
        /// Writes the open job's definition as the named job template, replacing one of that name
        /// when overwrite is true.
        /// </summary>
        public void SaveCurrentJobAsTemplate(string templateName, bool overwrite)
        {
            CheckCurrentJob();
            CheckName(templateName);
            DiskJob existing = FindJob(JobTemplatesList, templateName);
            if (existing != null && !overwrite)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_TEMPLATE_EXISTS, templateName);
            }
            string name = existing == null ? templateName : existing.Name;
            DiskJob template = m_CurrentJob.CopyDefinition(name, Path.Combine(Storage.StorageInfo.JobTemplatesPath, name));
            template.Save();
            if (existing != null)
            {
                m_JobTemplatesList.Remove(existing);
            }
            m_JobTemplatesList.Add(template);
            Raise(JobTemplatesListChanged);
        }

        /// <summary>
        /// Deletes the named job template.
        /// </summary>
        public void DeleteJobTemplate(string templateName)
        {
            DiskJob template = FindJob(JobTemplatesList, templateName);
            if (template == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_TEMPLATE_NOT_FOUND, templateName);
            }
            Directory.Delete(template.JobPath, true);
            m_JobTemplatesList.Remove(template);
            Raise(JobTemplatesListChanged);
        }

        /// <summary>
        /// Closes and deletes the open job with its folder.
        /// </summary>
        public void DeleteCurrentJob()
        {
            CheckCurrentJob();
            DiskJob job = m_CurrentJob;
            if (ReleaseManager.GetInstance().IsJobExportingOrQueued(job.Name))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_DELETE_JOB_FAILED, job.Name, Resources.JobsManager_JobExporting);
            }
            CloseJob();
            try
            {
                Directory.Delete(job.JobPath, true);
            }
            catch (Exception exception)
            {
                if (exception is IOException || exception is UnauthorizedAccessException)
                {
                    throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_DELETE_JOB_FAILED, job.Name, exception.Message);
                }
                throw;
            }
            m_JobsList.Remove(job);
            Raise(JobDeleted, new JobDeletedEventArgs(job.Name));
        }

        /// <summary>
        /// Renames the open job, which must have no batch, and opens it under its new name.
        /// </summary>
        public void RenameCurrentJob(string jobName)
        {
            CheckCurrentJob();
            CheckName(jobName);
            DiskJob job = m_CurrentJob;
            if (job.Name == jobName)
            {
                return;
            }
            DiskJob existing = FindJob(JobsList, jobName);
            if (existing != null && existing != job)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_JOB_EXISTS, jobName);
            }
            job.Save();
            CloseJob();
            string jobPath = Path.Combine(Storage.StorageInfo.JobsPath, jobName);
            string movingPath = jobPath + "~";
            Directory.Move(job.JobPath, movingPath);
            Directory.Move(movingPath, jobPath);
            m_JobsList.Remove(job);
            Raise(JobDeleted, new JobDeletedEventArgs(job.Name));
            DiskJob renamed = DiskJob.Load(jobPath);
            m_JobsList.Add(renamed);
            Raise(JobCreated, new JobCreatedEventArgs(renamed));
            OpenJob(jobName);
        }

        /// <summary>
        /// When the open job's definition changed, asks whether to publish the changes: Yes writes
        /// them to the storage, No takes back the definition last written, Cancel leaves all as it
        /// is. Answers the user's choice, or None when there was nothing to ask.
        /// </summary>
        public DialogResult AskAndPublish()
        {
            if (m_CurrentJob == null || !m_CurrentJob.IsModified)
            {
                return DialogResult.None;
            }
            DialogResult result = EclipseMessageBox.ShowMessage(string.Format(Resources.JobsManager_AskPublish, m_CurrentJob.Name),
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                m_CurrentJob.Save();
            }
            else if (result == DialogResult.No)
            {
                m_CurrentJob.Revert();
                IndexField[] indexFields = m_CurrentJob.IndexFields;
                m_CurrentJob.CurrentIndexField = indexFields.Length > 0 ? indexFields[0] : null;
                Raise(IndexFieldsListChanged);
                Raise(CurrentIndexFieldChanged);
            }
            return result;
        }

        private void CheckCurrentJob()
        {
            if (m_CurrentJob == null)
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_NO_CURRENT_JOB);
            }
        }

        #endregion

        #region Index fields

        /// <summary>
        /// Adds an index field to the open job and makes it current.
        /// </summary>
        public void NewIndexField()
        {
            CheckCurrentJob();
            List<string> labels = new List<string>();
            foreach (IndexField field in m_CurrentJob.IndexFields)
            {
                labels.Add(field.Label);
            }
            IndexField indexField = new IndexField(IncrementalName.GetFreeName(Resources.JobsManager_NewIndexFieldLabel, labels));
            m_CurrentJob.AddIndexField(indexField);
            m_CurrentJob.CurrentIndexField = indexField;
            Raise(IndexFieldsListChanged);
            Raise(CurrentIndexFieldChanged);
            Raise(CurrentIndexFieldSettingsChanged, new IndexFieldSettingChangedEventArgs(IndexFieldSettingChangedType.ImageArea));
        }

        /// <summary>
        /// Makes the index field of the given id current.
        /// </summary>
        public void SetCurrentIndexField(Guid indexFieldId)
        {
            CheckCurrentJob();
            IndexField indexField = m_CurrentJob.GetIndexField(indexFieldId);
            if (indexField != m_CurrentJob.CurrentIndexField)
            {
                m_CurrentJob.CurrentIndexField = indexField;
                Raise(CurrentIndexFieldChanged);
            }
        }

        /// <summary>
        /// Sets the label of the current index field; it must be a label no other field has.
        /// </summary>
        public void SetCurrentIndexFieldLabel(string label)
        {
            if (CurrentIndexField != null)
            {
                ValidateIndexField(label);
                ChangeCurrentIndexField(field => field.Label = label, IndexFieldSettingChangedType.Other);
            }
        }

        #endregion
    }
}

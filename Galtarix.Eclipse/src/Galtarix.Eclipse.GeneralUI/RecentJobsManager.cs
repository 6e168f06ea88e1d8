/*
 * Keeps the application menu's recent-jobs list in step with the jobs manager and passes on clicks
 * on its entries. Initialize must run first. It stores the managers, builds a RecentJobsUI over
 * the given container, and subscribes to job, job-list and theme events; Exit detaches from the
 * jobs and themes managers. Each job event is marshalled to the container's UI thread and becomes
 * an insert, a removal or a full rebuild of the list. Every entry carries a tooltip of batch,
 * document and image counts. The pinned count is held below MaximumMRUJobs, and a balloon explains
 * a rejected pin.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.Collections.Generic;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;

    using Galtarix.Eclipse.EclipseTools;
    using JobsManagement;
    using GeneralUI.Properties;

    public class RecentJobsManager
    {
        /// <summary>
        /// Owns the labels inside the container; created by Initialize and cleared by Exit.
        /// </summary>
        private RecentJobsUI m_RecentJobsUI;

        private AppSettingsManager m_AppSettingsManager;
        private JobsManager m_JobsManager;
        private EclipseToolsManager m_EclipseToolsManager;
        private ThemesManager m_ThemesManager;
        /// <summary>
        /// Raised with the clicked label as sender, and only while the container is enabled.
        /// </summary>
        public event EventHandler ItemClicked;

        // Public methods.

        public void Initialize(XtraScrollableControl container, System.Drawing.Image checkedImage, System.Drawing.Image uncheckedImage,
            AppSettingsManager appSettingsManager, JobsManager jobsManager, EclipseToolsManager eclipseToolsManager, ThemesManager themesManager)
        {
            m_AppSettingsManager = appSettingsManager;
            m_JobsManager = jobsManager;
            m_EclipseToolsManager = eclipseToolsManager;
            m_ThemesManager = themesManager;

            // RecentJobsUI takes its own settings from AppSettingsManager.GetInstance(), so only
            // the theme manager is passed in.
            m_RecentJobsUI = new RecentJobsUI(container, checkedImage, uncheckedImage, themesManager);
            m_RecentJobsUI.LabelClicked += new EventHandler(RecentJobsUI_LabelClicked);
            m_RecentJobsUI.LabelChecked += new EventHandler(RecentJobsUI_LabelChecked);

            // Job events may arrive off the UI thread, so each handler below re-invokes itself on
            // the container's thread.
            m_JobsManager.JobCreated += new EventHandler<JobCreatedEventArgs>(RecentJobsManager_JobCreated);
            m_JobsManager.JobDeleted += new EventHandler<JobDeletedEventArgs>(RecentJobsManager_JobDeleted);
            m_JobsManager.CurrentJobChanged += new EventHandler(RecentJobsManager_CurrentJobChanged);
            m_JobsManager.JobsListChanged += new EventHandler<JobsListChangedEventArgs>
                (RecentJobsManager_JobsListChanged);

            m_ThemesManager.ThemeChanged += new EventHandler<EventArgs>(m_ThemesManager_ThemeChanged);
        }

        /// <summary>
        /// Recolors the labels first, then applies the theme's system font to every label.
        /// </summary>
        void m_ThemesManager_ThemeChanged(object sender, EventArgs e)
        {
            m_RecentJobsUI.ThemeUpdated();
            m_RecentJobsUI.ChangeFont(m_ThemesManager.CurrentTheme.SystemFont);
        }

        /// <summary>
        /// Call after Initialize; it undoes the UI click subscription and the jobs and themes
        /// subscriptions made there.
        /// </summary>
        public void Exit()
        {
            if (m_RecentJobsUI != null)
            {
                m_RecentJobsUI.LabelClicked -= new EventHandler(RecentJobsUI_LabelClicked);
                m_RecentJobsUI = null;
            }

            m_JobsManager.JobCreated -= new EventHandler<JobCreatedEventArgs>(RecentJobsManager_JobCreated);
            m_JobsManager.JobDeleted -= new EventHandler<JobDeletedEventArgs>(RecentJobsManager_JobDeleted);
            m_JobsManager.CurrentJobChanged -= new EventHandler(RecentJobsManager_CurrentJobChanged);
            m_JobsManager.JobsListChanged -= new EventHandler<JobsListChangedEventArgs>
                (RecentJobsManager_JobsListChanged);
            m_ThemesManager.ThemeChanged -= new EventHandler<EventArgs>(m_ThemesManager_ThemeChanged);
        }


        // Event Handlers

        private void RecentJobsUI_LabelClicked(object sender, EventArgs e)
        {
            if (ItemClicked != null)
            {
                ItemClicked(sender, e);
            }
        }

        /// <summary>
        /// Counts the pinned labels after a check change. Reaching MaximumMRUJobs means the new pin
        /// would leave no unpinned slot, so the pin is reverted and a balloon explains why.
        /// Example: with a maximum of 5 and four labels pinned, checking a fifth gives a count of
        /// 5, which is undone. Any other count hides a balloon left open.
        /// </summary>
        private void RecentJobsUI_LabelChecked(object sender, EventArgs e)
        {
            int counter = 0;
            foreach (AppMenuFileLabel item in m_RecentJobsUI.container.Controls)
            {
                if (item.Checked)
                {
                    counter++;
                }
            }

            if (counter == m_AppSettingsManager.MaximumMRUJobs)
            {
                // Anchors the balloon near the label's top-right corner. For a label 200 wide at
                // screen point (300, 400), the balloon appears at (490, 410).
                System.Drawing.Point balloonLocation = ((AppMenuFileLabel)sender).PointToScreen(System.Drawing.Point.Empty);
                balloonLocation.Offset(((AppMenuFileLabel)sender).Width - 10, 10);

                ((AppMenuFileLabel)sender).Checked = false;
                m_EclipseToolsManager.RibbonForm.ShowBalloon(Galtarix.Eclipse.GeneralUI.Properties.Resources.RecentJobs_CannotPin, ToolTipLocation.TopCenter, balloonLocation);

            }
            else
            {
                m_EclipseToolsManager.RibbonForm.HideBalloon();
            }
        }

        private void RecentJobsManager_CurrentJobChanged(object sender, EventArgs e)
        {
            // perform all operations on the ui thread
            if (m_RecentJobsUI.container.InvokeRequired)
            {
                // Re-enters this same handler on the UI thread and returns, so the work below only
                // runs there.
                m_RecentJobsUI.container.Invoke(new EventHandler(RecentJobsManager_CurrentJobChanged), sender, e);
                return;
            }

            // make sure the current job is added to most recent jobs
            if (m_JobsManager.CurrentJob != null)
            {
                // The two-argument insert moves an existing entry to the top and keeps its pinned
                // state.
                AddToMostRecentItems(m_JobsManager.CurrentJob.Name);
            }
        }

        private void RecentJobsManager_JobDeleted(object sender,
            JobDeletedEventArgs e)
        {
            // perform all operations on the ui thread
            if (m_RecentJobsUI.container.InvokeRequired)
            {
                m_RecentJobsUI.container.Invoke(new EventHandler<JobDeletedEventArgs>
                    (RecentJobsManager_JobDeleted), sender, e);
                return;
            }

            // The removal renumbers the captions, and the rebuild then re-inserts the remaining
            // jobs with their pins.
            RemoveFromMostRecentItems(e.JobName);

            RefreshRecentJobs();
        }

        private void RecentJobsManager_JobsListChanged(object sender, EventArgs e)
        {
            // perform all operations on the ui thread
            if (m_RecentJobsUI.container.InvokeRequired)
            {
                m_RecentJobsUI.container.Invoke(new EventHandler(RecentJobsManager_JobsListChanged), sender, e);
                return;
            }

            RefreshRecentJobs();
        }

        private void RecentJobsManager_JobCreated(object sender, JobCreatedEventArgs e)
        {
            // perform all operations on the ui thread
            if (m_RecentJobsUI.container.InvokeRequired)
            {
                m_RecentJobsUI.container.Invoke(new EventHandler<JobCreatedEventArgs>(RecentJobsManager_JobCreated), sender, e);
                return;
            }

            // A newly created job goes to the top, unpinned.
            AddToMostRecentItems(e.Job.Name, false);
        }


        // Private (helper) methods.

        private void AddToMostRecentItems(string name, bool isChecked)
        {
            string toolTip = GetJobInfoBy(name);
            m_RecentJobsUI.InsertItem(name, toolTip, isChecked);
        }

        private void AddToMostRecentItems(string name)
        {
            string toolTip = GetJobInfoBy(name);
            m_RecentJobsUI.InsertItem(name, toolTip);
        }

        private void RemoveFromMostRecentItems(string name)
        {
            m_RecentJobsUI.RemoveItem(name);
            // In order to update captions (numbers)
            m_RecentJobsUI.SetItemsRange();
        }

        /// <summary>
        /// Inserts names oldest-first, because each insert goes to the top. Pinned names go in
        /// first with their check set. The pass over all jobs comes next: it walks the newest-first
        /// list from GetJobNamesList backwards and moves each name up again while keeping its
        /// pinned state. As a result, the most recently written job ends on top.
        /// </summary>
        public void InitializeMostRecentItems(string[] checkedNames)
        {
            string[] jobNames = GetJobNamesList();
            if (jobNames == null)
            {
                return;
            }

            // Start from checked
            if (checkedNames != null && checkedNames.Length > 0)
            {
                for (int i = checkedNames.Length - 1; i >= 0; i--)
                {
                    AddToMostRecentItems(checkedNames[i], true);
                }
            }

            // Add the rest
            for (int i = jobNames.Length - 1; i >= 0; i--)
            {
                AddToMostRecentItems(jobNames[i]);
            }

        }

        private void RefreshRecentJobs()
        {
            string checkedItems = GetItemsNames();
            // GetItemsNames puts a comma after each name, so "A,B," splits into A, B and an empty
            // entry, and InsertItem ignores the empty one.
            InitializeMostRecentItems(checkedItems.Split(','));
        }

        public string GetItemsNames()
        {
            return m_RecentJobsUI.GetItemsChecked();
        }
        public void CheckItemsNames(string[] names)
        {
            m_RecentJobsUI.CheckItems(names);
        }

        /// <summary>
        /// Copies the jobs, sorts them by LastWriteTime ascending and fills the array in reverse,
        /// so index 0 is the most recently written job. Example: write times t1 &lt; t2 &lt; t3
        /// give [t3 job, t2 job, t1 job].
        /// </summary>
        private string[] GetJobNamesList()
        {
            List<DiskJob> jobsList = new List<DiskJob>(m_JobsManager.JobsList);

            // Sort them.
            jobsList.Sort(CompareJobByDate);

            string[] jobNamesList = new string[jobsList.Count];

            int counter = jobsList.Count;
            for (int i = 0; i < counter; i++)
            {
                jobNamesList[i] = jobsList[counter - 1 - i].Name;
            }

            return jobNamesList;
        }

        /// <summary>
        /// Orders null jobs before any job, and the rest by LastWriteTime ascending.
        /// </summary>
        private static int CompareJobByDate(DiskJob x, DiskJob y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            return x.LastWriteTime.CompareTo(y.LastWriteTime);
        }

        /// <summary>
        /// Builds the tooltip for the named job, or returns an empty string when no job has that
        /// name. For an opened job with a current batch, the document and page counts are summed
        /// over its batches; otherwise the job's own totals are used.
        /// </summary>
        private string GetJobInfoBy(string jobName)
        {
            string toolTip = string.Empty;
            foreach (DiskJob job in m_JobsManager.JobsList)
            {
                if (jobName == job.Name)
                {
                    int batchCnt = job.BatchCount;
                    int docCnt, pageCnt;
                    if (job.IsOpened && job.CurrentBatch != null)
                    {
                        docCnt = pageCnt = 0;
                        foreach (DiskBatch batch in job.Batches)
                        {
                            docCnt += batch.DocumentCount;
                            pageCnt += batch.PageCount;
                        }
                    }
                    else
                    {
                        docCnt = job.DocumentCount;
                        pageCnt  = job.PageCount;
                    }

                    // The format grows with the counts. No batches shows only the batch part, no
                    // documents shows batches and documents, and otherwise all three parts appear.
                    // Example: 2 batches, 1 document and 3 pages give "2 RecentJobs_Batches, 1
                    // RecentJobs_Document, 3 RecentJobs_Images", each resource name standing for
                    // its text.
                    toolTip = string.Format(
                            batchCnt == 0 ? "{0} {1}" : docCnt == 0
                                        ? "{0} {1}, {2} {3}"
                                        : "{0} {1}, {2} {3}, {4} {5}",
                                batchCnt,
                                batchCnt == 1
                                    ? Galtarix.Eclipse.GeneralUI.Properties.Resources.RecentJobs_Batch
                                    : Galtarix.Eclipse.GeneralUI.Properties.Resources.RecentJobs_Batches,
                                 docCnt,
                                docCnt == 1 ? Galtarix.Eclipse.GeneralUI.Properties.Resources.RecentJobs_Document : Galtarix.Eclipse.GeneralUI.Properties.Resources.RecentJobs_Documents,
                                 pageCnt,
                            pageCnt == 1 ? Galtarix.Eclipse.GeneralUI.Properties.Resources.RecentJobs_Image : Galtarix.Eclipse.GeneralUI.Properties.Resources.RecentJobs_Images);
                    break;
                }
            }

            return toolTip;
        }

        /// <summary>
        /// Hides any pin-limit balloon still showing when the application menu closes.
        /// </summary>
        public void RaiseAppMenuClosed()
        {
            m_EclipseToolsManager.RibbonForm.HideBalloon();
        }
    }
}

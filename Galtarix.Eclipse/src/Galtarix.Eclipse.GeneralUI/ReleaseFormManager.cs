/*
 * A singleton that ties the ReleaseManager's export events to one export window. ShowReleaseForm
 * creates the window and a one-second timer and subscribes to the events. Closing the window
 * unsubscribes, disposes it and clears the reference, so the next ShowReleaseForm call builds a
 * new one. Each handler re-posts itself to the window's thread when called from another thread.
 * The share of pages exported sets the progress bar, the status text and the estimate of total
 * time.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI.Properties;
    using Galtarix.Eclipse.JobsManagement;
    using ReleaseEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseEventArgs;
    using ReleaseProgressEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseProgressEventArgs;
    using ReleaseStopEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseStopEventArgs;
    using ReleaseCancellingEventArgs = Galtarix.Eclipse.JobsManagement.ReleaseManager.ReleaseCancellingEventArgs;

    /// <summary>
    /// Shows the export window: the job and batch being exported, the documents and pages done of
    /// all, the time taken and the time the batch will take, the progress and a log of each
    /// batch's end. Cancel stops the batch being exported, Cancel All the whole queue, Close
    /// closes the window once nothing is exported.
    /// </summary>
    public class ReleaseFormManager
    {
        #region Fields

        /// <summary>
        /// Created by the first GetInstance call.
        /// </summary>
        private static ReleaseFormManager m_Instance;

        /// <summary>
        /// The ReleaseManager handlers are subscribed only while this is not null.
        /// </summary>
        private ReleaseForm m_ReleaseForm;
        private ReleaseManager m_ReleaseManager;
        private Timer m_Timer;
        /// <summary>
        /// Start of the current batch's export and the percentage of its pages done. Both are reset
        /// at each batch start.
        /// </summary>
        private DateTime m_StartTime;
        private double m_dPercent;

        #endregion

        /// <summary>
        /// Raised when the export window closed.
        /// </summary>
        public event EventHandler ReleaseFormClosed;

        protected ReleaseFormManager()
        {
            // The ReleaseManager singleton is fetched once, here, and kept.
            m_ReleaseManager = ReleaseManager.GetInstance();
        }

        /// <summary>
        /// Returns the ReleaseFormManager instance.
        /// </summary>
        public static ReleaseFormManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new ReleaseFormManager();
            }
            return m_Instance;
        }

        /// <summary>
        /// The export window while it shows; null otherwise.
        /// </summary>
        internal ReleaseForm ReleaseForm
        {
            get { return m_ReleaseForm; }
        }

        /// <summary>
        /// Shows the export window, or brings it to the front.
        /// </summary>
        public void ShowReleaseForm()
        {
            // Only one window exists at a time; a second call just brings it forward.
            if (m_ReleaseForm != null)
            {
                m_ReleaseForm.BringToFront();
                return;
            }
            m_ReleaseForm = new ReleaseForm();
            m_ReleaseForm.cancelButton.Click += new EventHandler(cancelButton_Click);
            m_ReleaseForm.cancelAllButton.Click += new EventHandler(cancelAllButton_Click);
            m_ReleaseForm.closeButton.Click += new EventHandler(closeButton_Click);
            m_ReleaseForm.FormClosed += new FormClosedEventHandler(ReleaseForm_FormClosed);
            // A Windows Forms timer ticks on the UI thread. It runs from batch start to batch stop
            // so the times advance between document events.
            m_Timer = new Timer();
            m_Timer.Interval = 1000;
            m_Timer.Tick += new EventHandler(Timer_Tick);

            m_ReleaseManager.BatchQueued += new EventHandler<ReleaseEventArgs>(ReleaseManager_BatchQueued);
            m_ReleaseManager.ReleaseBatchStarted += new EventHandler<ReleaseEventArgs>(ReleaseManager_ReleaseBatchStarted);
            m_ReleaseManager.DocumentReleased += new EventHandler<ReleaseProgressEventArgs>(ReleaseManager_DocumentReleased);
            m_ReleaseManager.ReleaseBatchStopped += new EventHandler<ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped);
            m_ReleaseManager.ReleaseBatchCancelling += new EventHandler<ReleaseCancellingEventArgs>(ReleaseManager_ReleaseBatchCancelling);

            // Set before showing, so the buttons already reflect a batch that is exporting or
            // queued.
            UpdateUI_Buttons();
            IMainForm mainForm = EclipseToolsManager.GetInstance().MainForm;
            // The window is owned by the main form when the tools manager has one, and has no
            // owner otherwise.
            m_ReleaseForm.Show(mainForm == null ? null : mainForm.GetMainForm());
        }

        #region Event handlers

        private void ReleaseManager_BatchQueued(object sender, ReleaseEventArgs e)
        {
            // Re-posts the event with its arguments to the window's thread and returns.
            if (m_ReleaseForm.InvokeRequired)
            {
                m_ReleaseForm.BeginInvoke(new EventHandler<ReleaseEventArgs>(ReleaseManager_BatchQueued), sender, e);
                return;
            }
            UpdateUI_Buttons();
        }

        private void ReleaseManager_ReleaseBatchStarted(object sender, ReleaseEventArgs e)
        {
            if (m_ReleaseForm.InvokeRequired)
            {
                m_ReleaseForm.BeginInvoke(new EventHandler<ReleaseEventArgs>(ReleaseManager_ReleaseBatchStarted), sender, e);
                return;
            }
            // With the percentage at 0, the total time equals the elapsed time until the first
            // document is exported.
            m_StartTime = DateTime.Now;
            m_dPercent = 0;
            m_ReleaseForm.jobNameLabel.Text = e.OfJob.Name;
            m_ReleaseForm.batchNameLabel.Text = e.Batch.Name;
            m_ReleaseForm.docProcessedLabel.Text = "0";
            m_ReleaseForm.pageProcessedLabel.Text = "0";
            m_ReleaseForm.docTotalLabel.Text = e.Batch.DocumentCount.ToString(CultureInfo.CurrentCulture);
            m_ReleaseForm.pageTotalLabel.Text = e.Batch.PageCount.ToString(CultureInfo.CurrentCulture);
            m_ReleaseForm.releaseStatusLabel.Text = e.Batch.Header.Status.Message;
            m_ReleaseForm.releaseProgressBar.EditValue = 0;
            m_Timer.Start();
            UpdateUI_Times();
            UpdateUI_Buttons();
        }

        private void ReleaseManager_DocumentReleased(object sender, ReleaseProgressEventArgs e)
        {
            if (m_ReleaseForm.InvokeRequired)
            {
                m_ReleaseForm.BeginInvoke(new EventHandler<ReleaseProgressEventArgs>(ReleaseManager_DocumentReleased), sender, e);
                return;
            }
            // 30 of 120 pages gives 25. A batch with no pages shows 100, which avoids dividing by
            // zero.
            m_dPercent = e.TotalPageCount == 0 ? 100 : 100.0 * e.ReleasedPageCount / e.TotalPageCount;
            m_ReleaseForm.docProcessedLabel.Text = e.ReleasedDocumentCount.ToString(CultureInfo.CurrentCulture);
            m_ReleaseForm.pageProcessedLabel.Text = e.ReleasedPageCount.ToString(CultureInfo.CurrentCulture);
            // The cast truncates: 99.6 shows as 99.
            m_ReleaseForm.releaseStatusLabel.Text = string.Format(Resources.BatchesListManager_BatchStatus_Releasing, (int)m_dPercent);
            m_ReleaseForm.releaseProgressBar.EditValue = (int)m_dPercent;
            UpdateUI_Times();
        }

        private void ReleaseManager_ReleaseBatchCancelling(object sender, ReleaseCancellingEventArgs e)
        {
            if (m_ReleaseForm.InvokeRequired)
            {
                m_ReleaseForm.BeginInvoke(new EventHandler<ReleaseCancellingEventArgs>(ReleaseManager_ReleaseBatchCancelling), sender, e);
                return;
            }
            m_ReleaseForm.releaseStatusLabel.Text = e.BatchHeader.Status.Message;
        }

        private void ReleaseManager_ReleaseBatchStopped(object sender, ReleaseStopEventArgs e)
        {
            if (m_ReleaseForm.InvokeRequired)
            {
                m_ReleaseForm.BeginInvoke(new EventHandler<ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped), sender, e);
                return;
            }
            // An error message comes first, then the batch's own status if it was cancelled, else
            // the exported text.
            string status = e.Error != null ? e.Error.Message
                : (e.Cancelled ? e.Batch.Header.Status.Message : Resources.ReleaseFormManager_BatchExported_Status);
            m_ReleaseForm.releaseStatusLabel.Text = status;
            AppendLog(string.Format("{0} - {1}: {2}", e.OfJob.Name, e.Batch.Name, status));
            if (e.EmptyDocumentCount > 0)
            {
                AppendLog(Resources.ReleaseFormManager_EmptyDocumentsEncountered);
            }
            // Stopping the timer leaves the times at their final values.
            m_Timer.Stop();
            UpdateUI_Buttons();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            UpdateUI_Times();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // This only asks the ReleaseManager to cancel; the status follows through the
            // Cancelling and Stopped events.
            m_ReleaseManager.CancelCurrent();
        }

        private void cancelAllButton_Click(object sender, EventArgs e)
        {
            m_ReleaseManager.CancelAll();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, where all cleanup happens; closing from the title bar takes
            // the same path.
            m_ReleaseForm.Close();
        }

        private void ReleaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes before disposing, so no later export event reaches a disposed window.
            m_ReleaseManager.BatchQueued -= new EventHandler<ReleaseEventArgs>(ReleaseManager_BatchQueued);
            m_ReleaseManager.ReleaseBatchStarted -= new EventHandler<ReleaseEventArgs>(ReleaseManager_ReleaseBatchStarted);
            m_ReleaseManager.DocumentReleased -= new EventHandler<ReleaseProgressEventArgs>(ReleaseManager_DocumentReleased);
            m_ReleaseManager.ReleaseBatchStopped -= new EventHandler<ReleaseStopEventArgs>(ReleaseManager_ReleaseBatchStopped);
            m_ReleaseManager.ReleaseBatchCancelling -= new EventHandler<ReleaseCancellingEventArgs>(ReleaseManager_ReleaseBatchCancelling);
            m_Timer.Dispose();
            m_ReleaseForm.Dispose();
            // Cleared so ShowReleaseForm builds a new window next time.
            m_ReleaseForm = null;
            if (ReleaseFormClosed != null)
            {
                ReleaseFormClosed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Helpers

        private void AppendLog(string line)
        {
            // The log keeps the lines of every batch exported while this window stays open.
            m_ReleaseForm.releaseLog.Text += line + Environment.NewLine;
        }

        /// <summary>
        /// The time taken since the batch's export started, and the time the whole batch takes at
        /// the pace so far.
        /// </summary>
        private void UpdateUI_Times()
        {
            TimeSpan elapsed = DateTime.Now - m_StartTime;
            // The total is projected from the pace so far: 40 s at 25 % gives 160 s. At 0 % it
            // shows the elapsed time.
            TimeSpan total = m_dPercent > 0 ? TimeSpan.FromSeconds(elapsed.TotalSeconds * 100 / m_dPercent) : elapsed;
            // The colons are escaped, as TimeSpan custom formats require. hh shows the hours part
            // of the span, 0 to 23.
            m_ReleaseForm.timeElapsedLabel.Text = elapsed.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
            m_ReleaseForm.timeTotalLabel.Text = total.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Cancel and Cancel All while batches are exported, Close when none is.
        /// </summary>
        private void UpdateUI_Buttons()
        {
            // One query decides all three buttons, so Close is never enabled together with the
            // Cancel buttons.
            bool exporting = m_ReleaseManager.IsExportingOrQueued();
            m_ReleaseForm.cancelButton.Enabled = exporting;
            m_ReleaseForm.cancelAllButton.Enabled = exporting;
            m_ReleaseForm.closeButton.Enabled = !exporting;
        }

        #endregion
    }
}

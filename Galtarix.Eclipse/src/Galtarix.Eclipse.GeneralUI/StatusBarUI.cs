/*
 * Drives the status bar of a ribbon form: it sets the starting enabled and visible state of the
 * status items, writes the operation, scanner, document and page-count texts, and runs a timed
 * progress bar. Every progress call goes through Progress_SetProgress, which sets the state and
 * then a clamped percent. Each of those two properties raises a private event only when its value
 * really changes. The handlers wired in Initialize then start or stop the form's
 * operation-progress timer and push the percent to the progress item. Initialize must run first,
 * because RibbonForm, the manager and those handlers are all set there.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.EclipseScanManagement;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Repository;
using Galtarix.Eclipse.GeneralUI.Properties;

namespace Galtarix.Eclipse.GeneralUI
{
	#region Delegates

	class ProgressData
	{
		public int Progress = 0;
	}

	#endregion

	/// <summary>
	/// Class for common status bar UI
	/// </summary>
	public class StatusBarUI : RibbonUI
	{
		#region Members

		/// <summary>
		/// Stays null until Initialize; UpdateUI_SetBatchPageCount reads through it without a
		/// check, so it needs a manager with a scan manager.
		/// </summary>
		private StatusBarManager	m_statusBarManager = null;

		/// <summary>
		/// Upper bound for the percent, enforced both by the clamp in Progress_SetProgress and by
		/// the cap in the tick handler.
		/// </summary>
		private const int cm_nMaxInProgressPercent = 100;

		private int m_nTaskProgressPercent = 0;
		/// <summary>
		/// Read only when the state changes to Remain, so it must be set before that change to take
		/// effect.
		/// </summary>
		private int m_nTaskProgressRemainInterval = 0;
		/// <summary>
		/// Starts as Done, so the first move to any other state raises TaskProgressStateChanged.
		/// </summary>
		private TaskProgressState m_taskProgressState = TaskProgressState.Done;
		/// <summary>
		/// Percent added per tick while InProgress, and also the starting percent used by
		/// TaskProgress_Start.
		/// </summary>
		public const int cm_nTaskProgressIncrement = 3;
		/// <summary>
		/// Timer interval in milliseconds while InProgress; from a start at 3, the bar reaches 99
		/// after 32 ticks and 100 on the 33rd, about 16.5 seconds.
		/// </summary>
		public const int cm_nTaskProgressInterval = 500;		

		#endregion

		#region Properties

		public StatusBarManager StatusBarManager
		{
			get
			{
				return m_statusBarManager;
			}
		}

		/// <summary>
		/// Fetched from RibbonForm on every access rather than stored, so it is reachable only
		/// while RibbonForm is set.
		/// </summary>
		private System.Windows.Forms.Timer timerOperationProgress
		{
			get
			{
				return RibbonForm.GetOperationProgressTimer();
			}
		}

		public int TaskProgressPercent
		{
			get
			{
				return m_nTaskProgressPercent;
			}

			set
			{
				// Guarding on change means writing the same value again does not redraw the
				// progress item.
				if (value != m_nTaskProgressPercent)
				{
					m_nTaskProgressPercent = value;

					// Notify the UI watchers

					if (null != TaskProgressPercentChanged)
						TaskProgressPercentChanged(this, new System.EventArgs());
				}
			}
		}

		public int TaskProgressRemainInterval
		{
			get
			{
				return m_nTaskProgressRemainInterval;
			}

			// Not validated here; a Windows Forms timer rejects an interval below 1, so a value of
			// 0 fails once the state becomes Remain.
			set
			{
				m_nTaskProgressRemainInterval = value;
			}
		}

		private TaskProgressState TaskProgressState
		{
			get
			{
				return m_taskProgressState;
			}
			set
			{
				// Because of this guard, re-entering the current state neither restarts the timer
				// nor applies a new interval.
				if (value != m_taskProgressState)
				{
					m_taskProgressState = value;

					// Notify the UI watchers
                    if (null != TaskProgressStateChanged)
                        TaskProgressStateChanged(this, new System.EventArgs());

				}
			}
		}	
		#endregion
        public void Initialize(Galtarix.Eclipse.EclipseTools.IRibbonForm ribbonForm, StatusBarManager statusBarManager)
        {
            // Assigned first, because the timer property used below reads the timer from this
            // form.
            this.RibbonForm = ribbonForm;
            m_statusBarManager = statusBarManager;

            // set default value
            SetEnable(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_SCANNERSGROUP, false);
            SetEnable(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_BATCHGROUP, false);
            SetEnable(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_PAGECOUNTER, false);
			SetEnable(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_ScaleEdit, false);
            SetEnable(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar, false);


			// The document, operation and total-image items start hidden; the UpdateUI methods
			// below reveal some of them later.
			SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_DocumentCount, false);
			SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_DOCUMENTGROUP, false);

			SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_Operation, false);
			SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_OPERATIONGROUP, false);

			SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_PageCount, false);
			SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_TOTALIMAGEGROUP, false);

			// setup events
			this.timerOperationProgress.Tick += new EventHandler(TaskProgressTimer_Tick);

			// Both events are private, so only the property setters in this class raise them.
			this.TaskProgressStateChanged+=new EventHandler(StatusBarUI_TaskProgressStateChanged);
			this.TaskProgressPercentChanged+=new EventHandler(StatusBarUI_TaskProgressPercentChanged);
		}

        /// <summary>
        /// Close window (called when shutdown)
        /// </summary>
        public void Exit()
        {
			// unsubscribe events
			this.timerOperationProgress.Tick -= new EventHandler(TaskProgressTimer_Tick);

            // This ribbon form uses events treatment.
            // Need to remove handler(s) to avoid some memory leak
            this.RibbonForm = null;
        } 

        /// <summary>
        /// Pure lookup needing no instance state: true for the listed status, zoom, view and
        /// view-mode IDs, false for any other ID.
        /// </summary>
        public static bool IsStatusBarItem(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID ribbonToolID)
        {
            switch (ribbonToolID)
            {
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_Operation:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_DocumentCount:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_PageCount:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_VectorFilesCount:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_Progress:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_TrackBar:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_ScaleEdit:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_ACTIVESCANNER:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_OPERATIONGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_ACTIVESCANNERGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_DOCUMENTGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_TOTALIMAGEGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_PROGRESSGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_SCANNERSGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_BATCHGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_PAGECOUNTER:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.ECLIPSESCANMANAGEMENT_SCANNERPOPUPGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.DOCUMENT_STATISTICS_POPUP_GROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.PAGE_STATISTICS_POPUP_GROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_ZOOMPOPUPGROUP:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_View_OriginalViewer:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_View_ProcessedViewer:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_View_IndexingView:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_View_FullScreenAcquire:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TwoImages:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_ViewMode_SingleImage:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_ViewMode_TabView:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_ViewMode_Thumbnails:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_NoZoom:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_BestFit:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitHeight:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_FitWidth:
                case Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Zoom_Custom:
                    return true;
            }
            return false;
        }
		#region Update UI

		internal void UpdateUI_SetOperationText(string strOperationText)
		{
			// Only the text changes; visibility is left as Initialize or later calls set it.
			RibbonForm.SetText(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_Operation, strOperationText);
		}

        internal void UpdateUI_ActiveScannerName(string strScannerName, bool bVisible)
        {
            // The text is formatted and written even when the item ends up hidden.
            RibbonForm.SetText(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_ACTIVESCANNER,
                    string.Format(Resources.StatusBarUI_ActiveScannerNameFormat, strScannerName));

            // Shown only when asked and a name exists; for example ("", true) still hides the
            // item.
            RibbonForm.SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.GENERALUI_STATUSBAR_ACTIVESCANNER, 
                        (bVisible && !(string.IsNullOrEmpty(strScannerName))));
        }

        internal void UpdateUI_SetDocumentCount(int nDocumentCount)
        {
            Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID itemId = Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_DocumentCount;
            string strNewText = string.Format(Resources.StatusBar_DocumentCountFormat, nDocumentCount);
            RibbonForm.SetText(itemId, strNewText);

            // Visibility follows the formatted text, so the item is shown whenever the format
            // yields any characters.
            bool bVisible = (strNewText.Length > 0);
            RibbonForm.SetVisible(itemId, bVisible);
        }

        internal void UpdateUI_SetBatchPageCount(int nBatchPageCount)
        {
            Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID itemId = Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_PageCount;
            string strNewText = string.Format(Resources.StatusBar_TotalImageCountFormat, nBatchPageCount);
            RibbonForm.SetText(itemId, strNewText);

			// Outside scanner mode the text is still updated, but visibility keeps whatever value
			// it had.
			if (this.StatusBarManager.EclipseScanManager.CurrentScanMode == ScanMode.ScannerMode)
			{
                bool bVisible = (strNewText.Length > 0);
                RibbonForm.SetVisible(itemId, bVisible);
            }
        }
		#endregion

		#region Private routines

        private void StatusBarUI_TaskProgressStateChanged(
        object sender, System.EventArgs e)
        {
            // Only InProgress and Remain run the timer; a state not listed here leaves the timer
            // untouched.
            switch (this.TaskProgressState)
            {
                case TaskProgressState.InProgress:
                    timerOperationProgress.Interval = cm_nTaskProgressInterval;
                    timerOperationProgress.Enabled = true;
                    break;

                case TaskProgressState.Remain:
                    timerOperationProgress.Interval = this.TaskProgressRemainInterval;
                    timerOperationProgress.Enabled = true;
                    break;

                case TaskProgressState.Pause:
                case TaskProgressState.Done:
                    timerOperationProgress.Enabled = false;
                    break;
            }
            // The bar stays visible in every state except Initial and Done, so a paused bar
            // remains on screen.
            this.SetVisible(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_Progress,
                (this.TaskProgressState != TaskProgressState.Initial) && (this.TaskProgressState != TaskProgressState.Done));
        }

        private void StatusBarUI_TaskProgressPercentChanged(
        object sender, System.EventArgs e)
        {
            // Runs only after an actual change of the percent, because the setter filters repeats.
            RibbonForm.SetValue(Galtarix.Eclipse.EclipseTools.EclipseRibbonItemID.EclipseRibbonItem_Status_Progress, TaskProgressPercent);
        }

        private void TaskProgressTimer_Tick(object sender, System.EventArgs e)
        {
            switch (this.TaskProgressState)
            {
                case TaskProgressState.InProgress:
                    // Caps the percent instead of overshooting: at 99, adding 3 gives 102, so it
                    // is set to 100. Later ticks keep writing 100, which raises no event.
                    if (TaskProgressPercent + StatusBarUI.cm_nTaskProgressIncrement >
                        StatusBarUI.cm_nMaxInProgressPercent)
                        TaskProgressPercent = StatusBarUI.cm_nMaxInProgressPercent;
                    else
                        TaskProgressPercent += StatusBarUI.cm_nTaskProgressIncrement;
                    break;

                case TaskProgressState.Remain:
                    // Remain works as a one-shot delay: the first tick moves to Done at 100, and
                    // that state change disables the timer.
                    Progress_End();
                    break;

                case TaskProgressState.Pause:
                case TaskProgressState.Done:
                    break;
            }
        }

        internal void TaskProgress_Start()
        {
            // Starts at 3 rather than 0 so the bar shows movement at once. If the state is already
            // InProgress, only the percent resets and the timer keeps running.
            Progress_SetProgress(TaskProgressState.InProgress, StatusBarUI.cm_nTaskProgressIncrement);
        }

        internal void TaskProgress_Pause()
        {
            // Keeps the current percent; the Pause state stops the timer but leaves the bar
            // visible.
            Progress_SetProgress(TaskProgressState.Pause, TaskProgressPercent);
        }

        internal void TaskProgress_Resume()
        {
            // Continues from the held percent at the standard 500 ms interval.
            Progress_SetProgress(TaskProgressState.InProgress, TaskProgressPercent);
        }

        internal void Progress_Stop()
        {
            // Finishes without completing the bar: the timer stops and the item hides at its
            // current percent.
            Progress_SetProgress(TaskProgressState.Done, TaskProgressPercent);
        }

        internal void Progress_End()
        {
            // Finishes at 100, so the final value is pushed before the item hides.
            Progress_SetProgress(TaskProgressState.Done, StatusBarUI.cm_nMaxInProgressPercent);
        }

        //
        // Set the progress to the required taskProgressState and at least the required percent
        // The nPercent will be compared with reset at 100 (cm_nMaxInProgressPercent)
        // and adjusted accordingly.
        //
        private void Progress_SetProgress(TaskProgressState taskProgressState, int nPercent)
        {
            // The state is set before the percent, so the timer and visibility handler runs before
            // the value handler.
            this.TaskProgressState = taskProgressState;

            // Clamps to the range 0 to 100; for example, -5 becomes 0 and 150 becomes 100.
            if (nPercent < 0)
                nPercent = 0;
            if (nPercent > StatusBarUI.cm_nMaxInProgressPercent)
                nPercent = StatusBarUI.cm_nMaxInProgressPercent;
            TaskProgressPercent = nPercent;
        }

		#endregion

		#region Events

		/// <summary>
		/// Occurs when task progress percent changed.
		/// </summary>
		/// <increase version="10.5"/>
		private event EventHandler TaskProgressPercentChanged;

		/// <summary>
		/// Occurs when task progress stage changed.
		/// </summary>
		/// <increase version="10.5"/>
		private event EventHandler TaskProgressStateChanged;

		#endregion

		#region Test functions

        /// <summary>
        /// Moves a track-bar editor to its minimum or maximum. Any other editor type throws
        /// ArgumentException, and a null item fails when its Edit is read.
        /// </summary>
        public void Test_SetTrackBarToMinMaxValue(BarEditItem barEditItem, bool bMin)
        {
            if (barEditItem.Edit is RepositoryItemTrackBar)
            {
                RepositoryItemTrackBar trackbar = (RepositoryItemTrackBar)(barEditItem.Edit);
                if (bMin)
                    barEditItem.EditValue = trackbar.Minimum;
                else
                    barEditItem.EditValue = trackbar.Maximum;
            }
            else
                throw new System.ArgumentException();
        }
		#endregion
	}
}

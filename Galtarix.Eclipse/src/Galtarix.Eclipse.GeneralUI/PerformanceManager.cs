/*
 * Controls a PerformanceUI panel that shows statistics for the current scan batch. Initialize must
 * be called first: it stores the UI and the manager objects that every other member dereferences,
 * subscribes to their events and leaves the panel disabled. Handlers for job, batch, scan, theme
 * and settings events marshal themselves onto the panel's UI thread and then clear or refresh the
 * statistics. On a scan update, figures from the event and the current scan settings are copied
 * into the current batch's BatchPerformance, which is then handed to the panel. Exit detaches the
 * job and scan-manager subscriptions.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Analysis;
using Galtarix.Eclipse.Toolkit.Controllers;
using static Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Subform used to display statistics about scanned batches
    /// </summary>
    public class PerformanceManager
    {
        #region Callback Declarations

        /// <summary>
        /// Matches ScanStatusChangedEventHandler so that handler can queue itself onto the UI
        /// thread.
        /// </summary>
        private delegate void ScanStatusChangedEventHandlerCallback(object sender, ScanStatusChangedEventArgs e);


        /// <summary>
        /// Matches OnThemeChanged for re-entry through BeginInvoke.
        /// </summary>
        private delegate void UpdateThemeCallback(object sender, EventArgs evt);


        /// <summary>
        /// Matches UpdateUI_SetColumnValue for re-entry through BeginInvoke.
        /// </summary>
        private delegate void SetColumnValueCallback(string name, int columnIndex, string value);


        #endregion


        #region Fields

        /// <summary>
        /// Null until Initialize assigns it; every member other than Initialize dereferences it.
        /// </summary>
        private PerformanceUI m_PerformanceUI;
        private AppSettingsManager m_AppSettingsManager;
        private EclipseScanManager m_EclipseScanManager;
        private JobsManager m_JobsManager;
        private ShortcutKeysManager m_ShortcutKeysManager;
        private LogManager m_LogManager;
        private ThemesManager m_ThemesManager;

        #endregion


        #region Properties

        /// <summary>
        /// Forwards to the panel, so reading it before Initialize throws.
        /// </summary>
        public bool ContainsFocus
        {
            get { return m_PerformanceUI.ContainsFocus; }
        }

        #endregion


        #region Control and Object Events

        private void OnThemeChanged(object sender, EventArgs e)
        {
            // Queues the same handler on the UI thread without waiting, then the else branch
            // restyles the rows and the title button there.
            if (m_PerformanceUI.InvokeRequired)
            {
                UpdateThemeCallback d = new UpdateThemeCallback(OnThemeChanged);
                m_PerformanceUI.BeginInvoke(d, sender, e);
            }
            else
            {
                m_PerformanceUI.xtraTreeListPerformance.Appearance.Row.Font = m_ThemesManager.CurrentTheme.SystemFont;
                m_PerformanceUI.xtraTreeListPerformance.Appearance.Row.ForeColor =
                    m_ThemesManager.CurrentTheme.WindowText;
                m_PerformanceUI.btnPerformanceTitle.Font = m_ThemesManager.CurrentTheme.SystemFont;
                // The title button's height can only grow here: a smaller theme font leaves the
                // earlier, taller height in place.
                Size bestSize = m_PerformanceUI.btnPerformanceTitle.CalcBestSize();
                m_PerformanceUI.btnPerformanceTitle.Height = Math.Max(
                    m_PerformanceUI.btnPerformanceTitle.Height, bestSize.Height);

                // Redraw the Images ...
                UpdateUI_UpdateIcons();
            }
        }

        /// <summary>
        /// Update the Thumbs-up/Thumbs-down icons
        /// </summary>
        private void UpdateUI_UpdateIcons()
        {
        }

        /// <summary>
        /// Subscribe to keyboard shortcut events
        /// </summary>
        private void AssignShortcuts()
        {
            // Builds the key-to-action table that the panel uses to raise KeyboardActionRequested.
            ShortcutKeyActionManager shortcuts = new ShortcutKeyActionManager();

            // The Help key comes from the Shared scope and the PageProperties key from the Native
            // scope; the second is mapped to the BatchStats action.
            shortcuts.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.Shared,
                EclipseKeysAction.Help).Keys, EclipseShortcutKeysMappingAction.Help);
            shortcuts.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.Native,
                EclipseKeysAction.PageProperties).Keys, EclipseShortcutKeysMappingAction.BatchStats);

            m_PerformanceUI.SetShorcutsList(shortcuts.m_shortcuts);
        }


        void PerformanceUI_KeyboardActionRequested(object sender, KeyboardActionEventArgs e)
        {
            // Only the Help action is handled, and it copies the statistics; any other action,
            // BatchStats included, falls through with no effect.
            switch (e.Action)
            {
                case EclipseShortcutKeysMappingAction.Help:
                    CopyToClipboard();
                    break;
            }
        }

        /// <summary>
        /// Use these events to popup menus - etc.
        /// </summary>
        private void PerformanceUI_MouseClick(object sender, MouseEventArgs e)
        {
            // Syncs the menu check box with the stored setting before showing the popup, so the
            // menu reflects the persisted value; the click point is converted to screen
            // coordinates for ShowPopup.
            if (e.Button == MouseButtons.Right)
            {
                m_PerformanceUI.ckbAdvancedPerformanceInfo.Checked = m_AppSettingsManager.PerformanceAdvanced;
                m_PerformanceUI.popupPerformanceMenu.ShowPopup(m_PerformanceUI.PointToScreen(e.Location));
            }
        }

        private void PerformanceUI_Enter(object sender, EventArgs e)
        {
        }


        void ckbAdvancedPerformanceInfo_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Stores the choice in the settings and then applies it to the panel through Advanced.
            m_AppSettingsManager.PerformanceAdvanced = ((DevExpress.XtraBars.BarCheckItem) (sender)).Checked;

            Advanced = ((DevExpress.XtraBars.BarCheckItem) (sender)).Checked;
        }


        void btnCopyToClipboard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CopyToClipboard();
        }

        private void CopyToClipboard()
        {
            // Builds one tab-separated line per label. Labels beyond the end of Texts get an empty
            // value: labels ["Sheets","Pages"] with values ["10"] give
            // "Sheets\t10\r\nPages\t\r\n".
            string text = string.Empty;
            string[] values = m_PerformanceUI.Texts;

            int index = 0;
            foreach (string label in m_PerformanceUI.Labels)
            {
                text += (label + "\t" + (index < values.Length ? values[index] : "") + "\r\n");
                index++;
            }

            // Puts the accumulated text on the clipboard as a single string.
            Clipboard.SetDataObject(text);
        }

        /// <summary>
        /// Write-only; affects the tree list and the title button, not the whole panel.
        /// </summary>
        public bool Enabled
        {
            set
            {
                m_PerformanceUI.xtraTreeListPerformance.Enabled = value;
                m_PerformanceUI.btnPerformanceTitle.Enabled = value;
            }
        }


        public bool Advanced
        {
            set { m_PerformanceUI.Advanced = value; }
        }


        /// <summary>
        /// Update Performance settings after the application settings change
        /// </summary>
        private void ApplicationSettingsChanged(object sender, EventArgs e)
        {
            // Re-reads the stored flag whenever the application settings change, so the panel
            // follows changes made elsewhere.
            Advanced = m_AppSettingsManager.PerformanceAdvanced;
        }

        #endregion


        #region Initialization and Cleanup

        private void ScanStatusChangedEventHandler(object sender, ScanStatusChangedEventArgs e)
        {
            // Only Scan and Idle are handled. They toggle the whole panel's Enabled, which is
            // separate from this class's Enabled property, so the panel stays disabled while a
            // scan runs.
            switch (e.Mode)
            {
                case EclipseScanStatus.Scan:
                {
                    if (m_PerformanceUI.InvokeRequired)
                    {
                        ScanStatusChangedEventHandlerCallback d = ScanStatusChangedEventHandler;
                        m_PerformanceUI.BeginInvoke(d, sender, e);
                    }
                    else
                    {
                        m_PerformanceUI.Enabled = false;
                    }
                }
                    break;
                case EclipseScanStatus.Idle:
                {
                    if (m_PerformanceUI.InvokeRequired)
                    {
                        ScanStatusChangedEventHandlerCallback d = ScanStatusChangedEventHandler;
                        m_PerformanceUI.BeginInvoke(d, sender, e);
                    }
                    else
                    {
                        m_PerformanceUI.Enabled = true;
                    }
                }
                    break;
            }
        }

        public void UpdateUI_ClearStatistics()
        {
            m_PerformanceUI.ClearStatistics();
        }

        public void UpdateUI_UpdateStatistics(BatchPerformance batchPerformance)
        {
            m_PerformanceUI.BatchPerformance = batchPerformance;
        }

        /// <summary>
        /// Initialize the Performance interface
        /// </summary>
        public void Initialize(PerformanceUI performanceUI,
                               AppSettingsManager appSettingsManager,
                               JobsManager jobsManager,
                               EclipseScanManager eclipseScanManager,
                               ShortcutKeysManager shortcutKeysManager,
                               LogManager logManager,
                               ThemesManager themesManager)
        {
            // The stored references are used by every handler subscribed below, so they are
            // assigned before any event can arrive.
            m_PerformanceUI = performanceUI;
            m_AppSettingsManager = appSettingsManager;
            m_JobsManager = jobsManager;
            m_EclipseScanManager = eclipseScanManager;
            m_ShortcutKeysManager = shortcutKeysManager;
            m_LogManager = logManager;
            m_ThemesManager = themesManager;

            m_PerformanceUI.ckbAdvancedPerformanceInfo.CheckedChanged +=
                ckbAdvancedPerformanceInfo_CheckedChanged;

            m_PerformanceUI.btnCopyToClipboard.ItemClick += btnCopyToClipboard_ItemClick;

            m_PerformanceUI.KeyboardActionRequested += PerformanceUI_KeyboardActionRequested;
            m_PerformanceUI.xtraTreeListPerformance.MouseClick += PerformanceUI_MouseClick;
            m_PerformanceUI.Enter += PerformanceUI_Enter;

            // Batch changes repopulate the statistics, job changes clear them and set Enabled, and
            // performance updates copy fresh figures.
            m_JobsManager.CurrentBatchChanged += OnCurrentBatchChanged;
            m_JobsManager.CurrentBatchClosing += OnCurrentBatchClosing;
            m_JobsManager.CurrentJobChanged += OnCurrentJobChanged;
            m_EclipseScanManager.PerformanceUpdated += OnPerformanceUpdated;
            m_EclipseScanManager.ScanStatusChanged += ScanStatusChangedEventHandler;
            m_ThemesManager.ThemeChanged += OnThemeChanged;

            m_AppSettingsManager.ApplicationSettingsChanged += ApplicationSettingsChanged;
            // Applies the stored flag once at startup; afterwards ApplicationSettingsChanged keeps
            // it in step.
            Advanced = m_AppSettingsManager.PerformanceAdvanced;

            // Column widths are stored as resource strings; Convert.ToInt32 throws a
            // FormatException if one is not integer text.
            m_PerformanceUI.SetColumnWidth(0,
                Convert.ToInt32(Resources.LeftPanelsWidth_5_Performance_Label));
            m_PerformanceUI.SetColumnWidth(1, Convert.ToInt32(
                Resources.LeftPanelsWidth_6_Performance_Value));

            AssignShortcuts();

            // The panel starts disabled and is enabled by OnCurrentJobChanged once a job exists.
            Enabled = false;
        }

        /// <summary>
        /// Detach existing event handlers.
        /// </summary>
        public void Exit()
        {
            // Removes only the job and scan-manager subscriptions added in Initialize.
            m_JobsManager.CurrentBatchChanged -= OnCurrentBatchChanged;
            m_JobsManager.CurrentBatchClosing -= OnCurrentBatchClosing;
            m_JobsManager.CurrentJobChanged -= OnCurrentJobChanged;
            m_EclipseScanManager.PerformanceUpdated -= OnPerformanceUpdated;
            m_EclipseScanManager.ScanStatusChanged -= ScanStatusChangedEventHandler;
        }

        #endregion

        public void Focus()
        {
            m_PerformanceUI.Focus();
        }

        #region Internal Methods

        /// <summary>
        /// Thread safe version of SetColumnValue
        /// </summary>
        private void UpdateUI_SetColumnValue(string name, int columnIndex, string value)
        {
            // Queues the call on the UI thread without waiting; the else branch does the work
            // there.
            if (m_PerformanceUI.InvokeRequired)
            {
                SetColumnValueCallback d = UpdateUI_SetColumnValue;
                m_PerformanceUI.BeginInvoke(d, new object[] {name, columnIndex, value});
            }
            else
            {
                foreach (TreeListNode row in m_PerformanceUI.xtraTreeListPerformance.Nodes)
                {
                    // The match on column 0 ignores case ("pages" matches "Pages"); only the first
                    // matching row is updated, and an unmatched name changes nothing.
                    if (name.ToUpper() == row[0].ToString().ToUpper())
                    {
                        row.SetValue(columnIndex, value);
                        break;
                    }
                }
            }
        }

        #endregion


        #region Event Handling

        public virtual void OnPerformanceUpdated(object sender, PerformanceUpdatedEventArgs e)
        {
            // Returns early without a scan result, before any cross-thread call is queued.
            if (e.ScanPerformance == null)
            {
                return;
            }

            if (m_PerformanceUI.InvokeRequired)
            {
                m_PerformanceUI.BeginInvoke(
                    new EventHandler<PerformanceUpdatedEventArgs>(OnPerformanceUpdated), sender, e);
            }
            else
            {
                // Get the batch object ...
                DiskBatch batch = m_JobsManager.CurrentBatch;

                // With no current batch or no Performance object, the update is dropped.
                if (batch != null && batch.Performance != null)
                {
                    BatchPerformance performance = batch.Performance;

                    if (e.ScanPerformance != null)
                    {
                        performance.SheetCount = e.ScanPerformance.SheetCount;
                        performance.PageCount = e.ScanPerformance.PageCount;
                        performance.SheetsPerMinute = e.ScanPerformance.SheetsPerMinute;
                        performance.PagesPerMinute = e.ScanPerformance.PagesPerMinute;
                        performance.SecondsPerSheet = e.ScanPerformance.SecondsPerSheet;
                        performance.SecondsPerPage = e.ScanPerformance.SecondsPerPage;
                        performance.TotalTime = e.ScanPerformance.TotalTime;
                        performance.TotalCpuTime = e.ScanPerformance.TotalCpuTime;
                        performance.PercentCPU = e.ScanPerformance.PercentCPU;
                        // Processor cores and server count come from static members of
                        // ScanPerformance, not from this event's data.
                        performance.ProcessorCores = ScanPerformance.ProcessorCount;
                        performance.ServerCount = ScanPerformance.VrsServerCount;
                        performance.ServerTotalTime = e.ScanPerformance.ServerTotalTime;
                        performance.ServerTotalCpuTime = e.ScanPerformance.ServerTotalCpuTime;
                        performance.ServerPercentCPU = e.ScanPerformance.ServerPercentCPU;
                        performance.ScanDPI = e.ScanPerformance.RawDPI;
                    }

                    // Settings-derived fields are copied only when current scan settings exist;
                    // otherwise they keep their previous values.
                    if (m_EclipseScanManager.EScanSettingsManager.CurrentScanSettings != null)
                    {
                        performance.Sides = m_EclipseScanManager.EScanSettingsManager.Sides.Value;
                        performance.OutputColorMode = m_EclipseScanManager.EScanSettingsManager.OutputColorMode.Value;
                        performance.MasterImageColorMode =
                            m_EclipseScanManager.EScanSettingsManager.EffectiveRawImageColorMode;
                        performance.PaperSize = m_EclipseScanManager.EScanSettingsManager.PaperSize.Value;
                        performance.PaperOrientation = m_EclipseScanManager.EScanSettingsManager.PaperOrientation.Value;
                        performance.FrontSideRotation = m_EclipseScanManager.EScanSettingsManager.RotateFront.Value;
                        performance.BackSideRotation = m_EclipseScanManager.EScanSettingsManager.RotateBack.Value;
                    }

                    // Update the UI elements ...
                    UpdateUI_UpdateStatistics(batch.Performance);
                }
            }
        }

        public virtual void OnCurrentBatchChanged(object sender, EventArgs e)
        {
            if (m_PerformanceUI.InvokeRequired)
            {
                // Invoke is synchronous, so the thread raising the event waits until the
                // statistics are cleared and repopulated.
                m_PerformanceUI.Invoke(new EventHandler<EventArgs>(OnCurrentBatchChanged), sender, e);
            }
            else
            {
                // Clear statistics ...
                UpdateUI_ClearStatistics();

                // Get the batch object ...
                DiskBatch batch = m_JobsManager.CurrentBatch;

                // Populate all of the stats based on current batch - if it exists ...
                if (batch != null && batch.Performance != null)
                {
                    // Update the UI elements ...
                    UpdateUI_UpdateStatistics(batch.Performance);
                }
            }
        }

        public virtual void OnCurrentBatchClosing(object sender, EventArgs e)
        {
            if (m_PerformanceUI.InvokeRequired)
            {
                // The raising thread blocks until this handler's queued call has run on the UI
                // thread.
                m_PerformanceUI.Invoke(new EventHandler<EventArgs>(OnCurrentBatchClosing), sender, e);
            }
        }

        private void OnCurrentJobChanged(object sender, EventArgs e)
        {
            if (m_PerformanceUI.InvokeRequired)
            {
                // Invoke is synchronous, so the raising thread waits until the UI has been
                // updated.
                m_PerformanceUI.Invoke(new EventHandler<EventArgs>(OnCurrentJobChanged), sender, e);
            }
            else
            {
                // Clear statistics ...

                UpdateUI_ClearStatistics();

                // The panel is enabled exactly when a current job exists.
                Enabled = m_JobsManager.CurrentJob != null;
            }
        }

        #endregion
    }
}

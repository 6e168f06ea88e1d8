/*
 * Checks the ribbon of the started main window against RibbonBarManager's own tables and handlers,
 * reaching them by reflection where they are not public. Table reads a private array of item IDs
 * by field name, IsAvailable calls the private availability check, and Enabled keeps the IDs whose
 * form item exists and is enabled. The tests step through no job, a job with a batch, a batch
 * scan, index mode and export status, and compare the items' availability and enabled state with
 * the tables for each state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Scanner;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The ribbon of the main window as the start makes it, on a data folder of the test; every
    /// question is answered Yes and every dialog closed.
    /// </summary>
    public class RibbonTests : StartedProgramTests
    {
        private readonly RibbonBarManager m_Ribbon = RibbonBarManager.GetInstance();

        /// <summary>
        /// GetField returns null for a wrong field name, and GetValue then throws. A field of
        /// another type fails the cast.
        /// </summary>
        private EclipseRibbonItemID[] Table(string name)
        {
            return (EclipseRibbonItemID[])typeof(RibbonBarManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Ribbon);
        }

        private bool IsAvailable(EclipseRibbonItemID id)
        {
            // The manager's own verdict, which is compared with, and can differ from, the enabled
            // state of the form item.
            return (bool)typeof(RibbonBarManager).GetMethod("IsRibbonItemAvailable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Ribbon, new object[] { id });
        }

        private IEnumerable<EclipseRibbonItemID> Enabled(IEnumerable<EclipseRibbonItemID> ids)
        {
            // IDs with no form item are skipped rather than counted as disabled.
            return ids.Where(id => m_MainForm.GetRibbonItem(id) != null && m_MainForm.GetRibbonItem(id).Enabled);
        }

        [Fact]
        public void AClickOnAnItemReachesTheRibbonsHandler()
        {
            m_JobsManager.NewJob("Clicked");

            Click(EclipseRibbonItemID.ItemNewBatch);

            Assert.NotNull(m_JobsManager.CurrentBatch);
            Assert.Equal("Clicked", m_JobsManager.CurrentBatch.OfJob.Name);
        }

        [Fact]
        public void EveryItemARoutingRuleTakesReachesACaseOfItsHandler()
        {
            m_JobsManager.NewJob("Routed");
            m_JobsManager.NewBatch(true);
            // Called once to capture the exact text this message uses. Single also checks that
            // exactly one message was shown.
            EclipseToolsManager.GetInstance().FeatureNotAvailable();
            string notAvailable = m_Messages.Single();
            MethodInfo editValueChanged = typeof(RibbonBarManager).GetMethod("RibbonForm_RibbonEditItemEditValueChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            List<string> failures = new List<string>();
            // Distinct drops repeated values of the enum. Only items that a scan settings, VRS
            // scan or VRS corrections rule takes are tried.
            foreach (EclipseRibbonItemID id in Enum.GetValues(typeof(EclipseRibbonItemID)).Cast<EclipseRibbonItemID>().Distinct()
                .Where(id => RibbonBarManager.ScanSettings_IsScanSettingsRibbonItem(id) || RibbonBarManager.Vrs_IsVrsScanRibbonItem(id) || RibbonBarManager.Vrs_IsVrsCorrectionsRibbonItem(id)))
            {
                // Cleared for each item so that a message from one item is not charged to the
                // next.
                m_Messages.Clear();
                try
                {
                    BarItem item = m_MainForm.GetRibbonItem(id);
                    // Edit items are handled through the edit-value-changed handler rather than a
                    // click, so it is invoked directly with the item as sender.
                    if (item is BarEditItem)
                    {
                        editValueChanged.Invoke(m_Ribbon, new object[] { item, EventArgs.Empty });
                    }
                    else
                    {
                        item.PerformClick();
                    }
                    Assert.DoesNotContain(notAvailable, m_Messages);
                }
                catch (Exception exception)
                {
                    // Failures are gathered instead of stopping at the first, so one run lists
                    // every failing item. A handler's exception arrives wrapped in
                    // TargetInvocationException, and its message is recorded.
                    failures.Add(id + ": " + exception.Message);
                }
            }

            Assert.Empty(failures);
        }

        [Fact]
        public void WhatIsAvailableFollowsTheTableOfEachState()
        {
            EclipseRibbonItemID[] always = Table("toolsAlwaysAvailable");
            // Items available with a job open but not without one.
            EclipseRibbonItemID[] jobOnly = Table("toolsAlsoAvailableIfJobOpened").Except(always).ToArray();
            Assert.All(jobOnly, id => Assert.False(IsAvailable(id), id.ToString()));
            m_JobsManager.NewJob("States");
            // An index field and a batch are made so that items needing them can be available.
            m_JobsManager.NewIndexField();
            Click(EclipseRibbonItemID.ItemNewBatch);
            // These four are left out of the check with a job and a batch open.
            EclipseRibbonItemID[] byContext = { EclipseRibbonItemID.QuickAccessUndo, EclipseRibbonItemID.QuickAccessRedo, EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE, EclipseRibbonItemID.DefineAvailableIndexChoices };
            Assert.All(jobOnly.Except(byContext), id => Assert.True(IsAvailable(id), id.ToString()));
            m_JobsManager.CloseJob();
            Assert.All(always, id => Assert.True(IsAvailable(id), id.ToString()));
            // The job is reopened for the scan part of the test.
            m_JobsManager.OpenJob("States");

            string feed = Path.Combine(AppSettingsManager.DataPath, ScannerDriver.DefaultFeedFolderName);
            Directory.CreateDirectory(feed);
            // One blank sheet, so the scan completes with 1 page.
            new Bitmap(200, 300).Save(Path.Combine(feed, "sheet.png"));
            EclipseScanManager.GetInstance().ReserveScanner(ScannerDriver.DefaultScannerName);
            Dictionary<EclipseScanStatus, EclipseRibbonItemID[]> enabledDuringScan = new Dictionary<EclipseScanStatus, EclipseRibbonItemID[]>();
            // Job-only items, minus the status bar, VRS scan, VRS corrections and scan settings
            // items.
            EclipseRibbonItemID[] lockedWhileScanning = jobOnly.Where(id => !StatusBarUI.IsStatusBarItem(id) && !RibbonBarManager.Vrs_IsVrsScanRibbonItem(id)
                && !RibbonBarManager.Vrs_IsVrsCorrectionsRibbonItem(id) && !RibbonBarManager.ScanSettings_IsScanSettingsRibbonItem(id)).ToArray();
            EclipseRibbonItemID[] scanningTools = Table("toolsAvailableDuringScanningBatch");
            // On each status change the enabled items among both lists are stored under that
            // status. A later event with the same status overwrites the earlier one.
            EventHandler<ScanStatusChangedEventArgs> record = (sender, e) => enabledDuringScan[e.Mode] = Enabled(lockedWhileScanning.Concat(scanningTools)).Distinct().ToArray();
            EclipseScanManager.GetInstance().ScanStatusChanged += record;
            Click(EclipseRibbonItemID.ItemScanBatch);
            EclipseScanManager.GetInstance().ScanStatusChanged -= record;
            // When the scan starts, nothing in either list is enabled, not even the scanning
            // tools.
            Assert.Empty(enabledDuringScan[EclipseScanStatus.ScanStarted]);
            // When it completes, exactly the scanning tools are enabled. Equal compares order as
            // well, and Enabled keeps the order of the concatenated lists.
            Assert.Equal(scanningTools.Distinct().ToArray(), enabledDuringScan[EclipseScanStatus.ScanCompleted]);
            Assert.Equal(1, m_JobsManager.CurrentBatch.PageCount);

            // Index mode is switched on to check the key-from-image table, then switched back to
            // viewing.
            EclipseViewersManager.GetInstance().SetCurrentWorkingMode(EclipseWorkingMode.Index, true);
            Assert.All(Table("toolsAvailableDuringKeyfromImage"), id => Assert.True(IsAvailable(id), id.ToString()));
            EclipseViewersManager.GetInstance().SetCurrentWorkingMode(EclipseWorkingMode.Viewing, true);

            EclipseRibbonItemID[] notWhileReleasing = Table("toolsNotAvailableDuringReleasing");
            // Invoked directly with each flag value. With false, none of these items is enabled;
            // with true, an item is enabled exactly when it is available and has a form item.
            MethodInfo byExportStatus = typeof(RibbonBarManager).GetMethod("UpdateUIJobFunctionsByExportStatus", BindingFlags.NonPublic | BindingFlags.Instance);
            byExportStatus.Invoke(m_Ribbon, new object[] { false });
            Assert.Empty(Enabled(notWhileReleasing));
            byExportStatus.Invoke(m_Ribbon, new object[] { true });
            Assert.Equal(notWhileReleasing.Where(IsAvailable).Where(id => m_MainForm.GetRibbonItem(id) != null), Enabled(notWhileReleasing));
        }
    }
}

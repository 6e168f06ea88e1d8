/*
 * Tests that saved settings can be read back, that the chosen role decides which ribbon items,
 * pages and groups show, and the error raised for help. Each test runs against a new random folder
 * under the temp path. The constructor points the static AppSettingsManager.DataPath at that
 * folder, and Dispose restores the path that was saved, so each xUnit test instance starts and
 * ends with the real path. The assembly-level attribute stops tests from running in parallel,
 * because every test shares that static path.
 */
using System;
using System.IO;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galtarix.Eclipse.Tests
{
    public class ShellTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this keeps the path as it was
        /// before the swap.
        /// </summary>
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;

        public ShellTests()
        {
            AppSettingsManager.DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        public void Dispose()
        {
            AppSettingsManager.DataPath = m_strOldDataPath;
        }

        [Fact]
        public void ChangedSettingsAreReadBackByANewManager()
        {
            AppSettingsManager settings = AppSettingsManager.LoadSettings();
            settings.SelectedUILanguage = "fr-FR";
            settings.LogLevel = LogLevel2.DEBUG_LOG_LEVEL;
            // The values are saved and then read by a second LoadSettings call, so the asserts
            // check what was stored and not the same object.
            settings.SaveSettings();

            AppSettingsManager loaded = AppSettingsManager.LoadSettings();

            Assert.Equal("fr-FR", loaded.SelectedUILanguage);
            // The level set as DEBUG_LOG_LEVEL is expected to come back as LogLevel2.Debug.
            Assert.Equal(LogLevel2.Debug, loaded.LogLevel);
        }

        [Fact]
        public void TheStartedRoleDecidesWhatTheRibbonShows()
        {
            AppSettingsManager settings = AppSettingsManager.LoadSettings();
            settings.RoleType = RoleType.Operator;
            Assert.True(settings.GetRibbonItemVisible(EclipseRibbonItemID.ItemPublishJob));

            settings.RoleType = RoleType.Standalone;
            Assert.False(settings.GetRibbonItemVisible(EclipseRibbonItemID.ItemPublishJob));

            AppRole role = AppRole.CreateDefaultAppRole(RoleType.Scanner);
            role.SetRibbonItemIDValue(EclipseRibbonTabID.Rescan.ToString(), true);
            role.Invisible.Add(EclipseRibbonTabGroupID.IndexSetup.ToString());
            // The scanner role file is written into RolesPath of the test folder before the switch
            // to that role, so the Rescan page shows and the IndexSetup group is hidden.
            role.Save(Path.Combine(settings.RolesPath, AppRole.c_ScannerRoleFile));
            settings.RoleType = RoleType.Scanner;
            Assert.True(settings.GetRibbonPageVisible(EclipseRibbonTabID.Rescan));
            Assert.False(settings.GetRibbonPageGroupVisible(EclipseRibbonTabGroupID.IndexSetup));

            settings.RoleType = RoleType.Operator;
            // Switching back to Operator shows IndexSetup again, so the hiding comes only from the
            // scanner role file.
            Assert.True(settings.GetRibbonPageGroupVisible(EclipseRibbonTabGroupID.IndexSetup));
        }

        [Fact]
        public void HelpWithoutAHelpFileRaisesError20481()
        {
            // The fresh data folder holds no help file.
            EclipseCommonException error = Assert.Throws<EclipseCommonException>(() => HelpManager.GetInstance().ShowHelp(HelpID.Help));

            Assert.Equal(20481, error.ErrorCode);
        }
    }
}

using System.IO;
using System.Xml;
using Galtarix.Eclipse.EclipseTools;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class AppRoleTests
    {
        [Fact]
        public void SavedRoleReadsBackWithTheSameVisibility()
        {
            AppRole role = AppRole.CreateDefaultAppRole(RoleType.Standalone);
            role.ShowScanProfileButtons = false;
            role.SetRibbonItemIDValue(EclipseRibbonItemID.ItemExportBatch.ToString(), false);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), AppRole.c_StandaloneRoleFile);

            role.Save(file);
            AppRole loaded = AppRole.Load(File.OpenRead(file));

            Assert.False(loaded.ShowScanProfileButtons);
            Assert.False(loaded.BatchesClose);
            Assert.True(loaded.BatchesRename);
            Assert.False(loaded.GetVisible(EclipseRibbonTabID.Rescan.ToString()));
            Assert.False(loaded.GetVisible(EclipseRibbonItemID.ItemPublishJob.ToString()));
            Assert.True(loaded.GetVisible(EclipseRibbonItemID.barButtonItemPageEditingCropSubmit.ToString()) == role.GetVisible(EclipseRibbonItemID.barButtonItemPageEditingCropSubmit.ToString()));
            Assert.False(loaded.GetRibbonItemIDValue(EclipseRibbonItemID.ItemExportBatch.ToString()));
        }

        [Fact]
        public void VersionOneDataKeepsTheDefaultOfMiniToolbarsSwap()
        {
            AppRole role = AppRole.CreateDefaultAppRole(RoleType.Scanner);
            role.MiniToolbarsSwap = false;
            role.MiniToolbarsSave = false;
            XmlDocument document = new XmlDocument();
            document.Load(role.Stream);
            document.DocumentElement.SetAttribute("ClassVersion", "1");
            MemoryStream stream = new MemoryStream();
            document.Save(stream);
            stream.Position = 0;

            AppRole loaded = AppRole.Load(stream);

            Assert.True(loaded.MiniToolbarsSwap);
            Assert.False(loaded.MiniToolbarsSave);
        }

        [Fact]
        public void InvisibleBeatsShowAllItemsAndShowAllItemsBeatsTheStoredValue()
        {
            AppRole role = AppRole.CreateDefaultAppRole(RoleType.Standalone);
            role.BatchesRename = false;
            role.ShowAllItems = true;

            Assert.False(role.BatchesClose);
            Assert.False(role.GetVisible(EclipseRibbonItemID.ItemExportBatch.ToString()));
            Assert.True(role.BatchesRename);
            Assert.True(role.GetVisible(EclipseRibbonTabID.Rescan.ToString()));
        }
    }
}

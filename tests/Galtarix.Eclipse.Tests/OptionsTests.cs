/*
 * Exercises the options dialog, the activation dialog and export connector registration inside a
 * main window built as at start. Every test gets a random data folder, a message box responder
 * that records each text and answers Yes, and the Administrator role; Dispose undoes all of these.
 * WorkDialog is the way into a modal dialog. It shows the dialog through its manager and drives
 * its controls from Application.Idle once the dialog is visible. The action must close the dialog
 * for the show call to return.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.Tools;
using KfxConfigIO;
using Microsoft.CSharp;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// Read as the instance is built, before the constructor replaces DataPath, so that Dispose
        /// can put the process-wide value back.
        /// </summary>
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        /// <summary>
        /// Texts of every message box shown, filled by the responder the constructor installs.
        /// </summary>
        private readonly List<string> m_Messages = new List<string>();
        private readonly AppSettingsManager m_Settings = AppSettingsManager.GetInstance();
        private MainForm m_MainForm;

        public OptionsTests()
        {
            // Set before the role is assigned and the main window is built, so settings and role
            // files land in the fresh folder.
            AppSettingsManager.DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Answering Yes lets confirmation prompts go on without a user; the texts are kept for
            // later asserts.
            EclipseMessageBox.Responder = (text, buttons, icon) => { m_Messages.Add(text); return DialogResult.Yes; };
            m_Settings.RoleType = RoleType.Administrator;
            StartMainWindow();
        }

        public void Dispose()
        {
            // The main window goes first; then the ribbon form reference, role, responder and data
            // path are restored.
            m_MainForm.Dispose();
            EclipseToolsManager.GetInstance().RibbonForm = null;
            m_Settings.RoleType = RoleType.NotSupport;
            EclipseMessageBox.Responder = null;
            AppSettingsManager.DataPath = m_strOldDataPath;
        }

        /// <summary>
        /// Builds the main window from the role, as the start does.
        /// </summary>
        private void StartMainWindow()
        {
            // Any previous window is disposed, so only the latest one is open and registered as
            // the ribbon form.
            if (m_MainForm != null)
            {
                m_MainForm.Dispose();
            }
            // The window is built from the role the settings hold now, so a role change shows only
            // after the next build.
            m_MainForm = new MainForm(m_Settings.Role);
            EclipseToolsManager.GetInstance().RibbonForm = m_MainForm;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls. Single throws unless exactly one control has the name,
            // and the cast throws on a wrong type.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Shows a dialog through its manager and works it, once it shows, with the given action.
        /// </summary>
        private static void WorkDialog<TForm>(Func<DialogResult> show, Action<TForm> work) where TForm : Form
        {
            // The handler removes itself before running the action, so the work happens only once
            // even though Idle keeps firing while the modal loop runs.
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // Idle can fire before the dialog exists or shows, so the handler waits until a
                // visible instance of TForm is open.
                TForm dialog = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    Application.Idle -= idle;
                    work(dialog);
                }
            };
            Application.Idle += idle;
            // Blocks in the modal loop until the action closes the dialog; an action that never
            // closes it leaves this call hanging.
            show();
        }

        [Fact]
        public void TheUserInterfacePageKeepsItsRulesAndItsRoleShowsAtTheNextStart()
        {
            WorkDialog<AppOptionsDialog>(new AppOptionsDialogManager().ShowDialog, dialog =>
            {
                CheckEdit cut = Find<CheckEdit>(dialog, "ckbQATCut");
                CheckEdit copyPaste = Find<CheckEdit>(dialog, "ckbQATCopy_Paste");
                // Cut and copy-paste are coupled: clearing copy-paste clears cut, and checking cut
                // checks copy-paste again.
                copyPaste.Checked = false;
                Assert.False(cut.Checked);
                cut.Checked = true;
                Assert.True(copyPaste.Checked);

                Find<RadioGroup>(dialog, "radioGroupUI").SelectedIndex = 1;
                // Clearing a ribbon tab disables the checks for its own groups, while the groups
                // of other tabs stay enabled.
                Find<CheckEdit>(dialog, "tabScanSettings").Checked = false;
                Assert.False(Find<CheckEdit>(dialog, "groupScanSettings_Scan").Enabled);
                Assert.False(Find<CheckEdit>(dialog, "groupScanSettings_Detail").Enabled);
                Assert.True(Find<CheckEdit>(dialog, "groupHome_Scan").Enabled);
                Find<CheckEdit>(dialog, "tabHelp").Checked = false;
                dialog.btnOK.PerformClick();
            });

            // OK writes the administrator role file to the roles folder; the rebuilt window must
            // then hide the cleared Help tab and keep Home.
            Assert.True(File.Exists(Path.Combine(m_Settings.RolesPath, AppRole.c_AdministratorRoleFile)));
            m_Settings.RoleType = RoleType.Administrator;
            StartMainWindow();
            Assert.False(m_MainForm.GetRibbonTab(EclipseRibbonTabID.Help).Visible);
            Assert.True(m_MainForm.GetRibbonTab(EclipseRibbonTabID.Home).Visible);
        }

        [Fact]
        public void AScannerMeetsOnlyTheGeneralPageAndNoTabHeaderLeadsToAnother()
        {
            // The Scanner role may reach only the General page: the user interface button is
            // hidden and no tab header has an area.
            m_Settings.RoleType = RoleType.Scanner;
            WorkDialog<AppOptionsDialog>(new AppOptionsDialogManager().ShowDialog, dialog =>
            {
                Assert.False(Find<SimpleButton>(dialog, "btnUserInterface").Visible);
                DevExpress.XtraTab.XtraTabControl pages = Find<DevExpress.XtraTab.XtraTabControl>(dialog, "tabControl");
                // A header with zero width or height is drawn nowhere, so clicking cannot reach
                // its page.
                Assert.DoesNotContain(Enumerable.Range(0, pages.TabCount), i => pages.GetTabRect(i).Width > 0 && pages.GetTabRect(i).Height > 0);
                dialog.btnCancel.PerformClick();
            });
        }

        [Fact]
        public void TheLanguageIsSavedToTheConfigurationStoreAndReadBackByTheDialog()
        {
            WorkDialog<AppOptionsDialog>(new AppOptionsDialogManager().ShowDialog, dialog =>
            {
                // The combo's item index matches the VrsLanguage value, so casting the enum picks
                // the entry.
                Find<ComboBoxEdit>(dialog, "comboBoxEditLanguages").SelectedIndex = (int)VrsLanguage.UI_LANG_FRANCES;
                dialog.btnOK.PerformClick();
            });

            // OK stores the language as the enum's name under the VRSLanguage parameter and maps
            // it to the culture "fr-FR".
            Assert.Equal(VrsLanguage.UI_LANG_FRANCES.ToString(), KCIOConfigParam.GetConfigParamStr(Utils.VirtualRescanCategory, "VRSLanguage"));
            Assert.Equal("fr-FR", m_Settings.SelectedUILanguage);
            int selected = -1;
            // A second dialog must read the saved language back as its selection.
            WorkDialog<AppOptionsDialog>(new AppOptionsDialogManager().ShowDialog, dialog =>
            {
                selected = Find<ComboBoxEdit>(dialog, "comboBoxEditLanguages").SelectedIndex;
                dialog.btnCancel.PerformClick();
            });
            Assert.Equal((int)VrsLanguage.UI_LANG_FRANCES, selected);
        }

        [Fact]
        public void AConnectorBuiltHereIsRegisteredListedAndExportsForItsJobs()
        {
            // The connector assembly is compiled into the data folder, referencing the assemblies
            // of IReleaseScript and IDocument, and must build without errors.
            Directory.CreateDirectory(AppSettingsManager.DataPath);
            string package = Path.Combine(AppSettingsManager.DataPath, "TestConnector.dll");
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", typeof(IReleaseScript).Assembly.Location, typeof(Galtarix.EclipseModule.IDocument).Assembly.Location }, package);
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "public class TextConnector : Galtarix.Eclipse.JobsManagement.IReleaseScript {" +
                " public System.Guid Id { get { return new System.Guid(\"5D2C7A61-0E3B-4F7A-9C11-2B6E8D4A9F03\"); } }" +
                " public string Name { get { return \"Text connector\"; } }" +
                " public string Description { get { return string.Empty; } }" +
                " public void ReleaseDocument(Galtarix.Eclipse.JobsManagement.DiskDocument document, string exportFolder) { } }");
            Assert.Empty(results.Errors);

            KCECRegManager manager = KCECRegManager.Instance;
            // ListConnectors must find exactly one connector, the single IReleaseScript class in
            // the package.
            ExportConnectorInfo connector = manager.ListConnectors(package).Single();
            manager.RegisterConnector(connector);
            // After registering, RefreshConnectors reloads the list. The connector then shows
            // under its Id with its Name and can be fetched as a release script from the jobs
            // manager.
            manager.RefreshConnectors();

            Assert.Equal("Text connector", manager.Connectors[connector.Id].LocalizedName);
            Assert.Equal("Text connector", JobsManager.GetInstance().GetReleaseScript(connector.Id).Name);
            object listed = null;
            WorkDialog<AppOptionsDialog>(new AppOptionsDialogManager().ShowDialog, dialog =>
            {
                // The data source is read inside the action, while the dialog is still open.
                listed = Find<ListBoxControl>(dialog, "listBoxControlExportConnectors").DataSource;
                dialog.btnCancel.PerformClick();
            });
            Assert.Contains("Text connector", (List<string>)listed);

            // Unregistering the only connector empties the list again.
            manager.UnRegisterConnector(connector);
            Assert.Empty(manager.Connectors);
        }

        [Fact]
        public void AFileThatIsNoAssemblyOffersNoConnectorToInstall()
        {
            Directory.CreateDirectory(AppSettingsManager.DataPath);
            string file = Path.Combine(AppSettingsManager.DataPath, "Notes.dll");
            // A file with a .dll name but text content must yield an empty list and a disabled
            // Install button.
            File.WriteAllText(file, "No assembly");

            using (AddExportConnectorsDialog dialog = new AddExportConnectorsDialog(file))
            {
                Assert.Empty((List<ExportConnectorInfo>)Find<ListBoxControl>(dialog, "listBoxControlExportConnectors").DataSource);
                Assert.False(Find<SimpleButton>(dialog, "btnInstall").Enabled);
            }
        }

        [Fact]
        public void TheLicenceServerRefusesTheActivationDialogAndTheLevelStaysNone()
        {
            LicenseServer.Server server = new LicenseServer.Server(new IPEndPoint(IPAddress.Loopback, 0));
            server.Start();
            try
            {
                ToolkitManager.TheLicenseManager.ServerAddress = server.LocalEndPoint.ToString();
                ActivationDialogManager manager = new ActivationDialogManager();
                WorkDialog<ActivationDialog>(manager.ShowDialog, dialog =>
                {
                    // The control names are "textEdit" plus each field name, and the values pair
                    // with the fields by index.
                    string[] fields = { "Name", "Company", "Email", "PartNumber1", "PartNumber2", "PartNumber3", "SerialNumber", "ProductCode" };
                    string[] values = { "Test User", "Test", "test@example.org", "AB", "1234", "5678", "SN1", "PC1" };
                    for (int i = 0; i < fields.Length; i++)
                    {
                        Find<TextEdit>(dialog, "textEdit" + fields[i]).Text = values[i];
                    }
                    Find<SimpleButton>(dialog, "simpleButtonActivate").PerformClick();
                });

                // A refused activation closes the dialog with Abort and shows the server's refusal
                // as the only message box.
                Assert.Equal(DialogResult.Abort, manager.DialogResult);
                Assert.Contains("refuses the request \"ACTIVATE\"", m_Messages.Single());
                // The three part number boxes are joined with dashes: "AB", "1234" and "5678" give
                // "AB-1234-5678".
                Assert.Equal("AB-1234-5678", manager.ActivationState.PartNumber);
                Assert.Equal(EclipseLicenseLevel.None, ToolkitManager.GetLicenseLevel(true));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}

/*
 * Drives indexing end to end against a real storage in a temporary data folder made for each test.
 * Each test builds index fields on a fresh job, then keys values through a live key-from-image
 * panel, calls validation and look-up code directly, or runs OCR, and finally checks what the
 * batch keeps. Message boxes are answered Yes and their text is collected, so a prompt such as a
 * trim offer appears as an entry in the list. The JobsManager is a shared singleton, so the
 * constructor and Dispose set up and close its job, and the panel helper resets every manager it
 * touches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.GeneralUI.Dialog_boxes;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Scripting;
using Galtarix.Eclipse.Scripting.NetScript;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.DatabaseLookup.UI.Controls;
using Galtarix.VRS.UI.Common.Tools;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// Indexing: index values keyed and checked, choice lists, database look-ups (through the ODBC
    /// data source EclipseTest that .ci/run creates), zonal OCR and validation scripts.
    /// </summary>
    public class IndexingTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the data path in
        /// force before the test replaces it, for Dispose to restore.
        /// </summary>
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        /// <summary>
        /// xUnit creates one instance per test, so each test gets a new random folder under the
        /// temp path and never sees another test's jobs.
        /// </summary>
        private readonly string m_strDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<string> m_Messages = new List<string>();
        private readonly JobsManager m_JobsManager = JobsManager.GetInstance();

        public IndexingTests()
        {
            AppSettingsManager.DataPath = m_strDataPath;
            // Every message box returns Yes without showing, and its text is kept so tests can
            // assert on the prompts the code raised.
            EclipseMessageBox.Responder = (text, buttons, icon) => { m_Messages.Add(text); return DialogResult.Yes; };
            // The data path is set just above, before storage initialises, so storage opens in the
            // temporary folder.
            Storage.Initialize(AppSettingsManager.GetInstance());
            m_JobsManager.RefreshJobsList();
            m_JobsManager.NewJob("Indexing");
        }

        /// <summary>
        /// Closing the job and clearing the responder undoes the constructor's changes to
        /// process-wide state that other test classes share.
        /// </summary>
        public void Dispose()
        {
            m_JobsManager.CloseJob();
            AppSettingsManager.DataPath = m_strOldDataPath;
            EclipseMessageBox.Responder = null;
        }

        /// <summary>
        /// NewIndexField leaves the new field current, which is what lets the label and type set
        /// just after apply to it.
        /// </summary>
        private IndexField NewIndexField(string label, IndexFieldInfo.Type fieldType)
        {
            m_JobsManager.NewIndexField();
            m_JobsManager.SetCurrentIndexFieldLabel(label);
            m_JobsManager.CurrentIndexField.FieldType = fieldType;
            return m_JobsManager.CurrentIndexField;
        }

        /// <summary>
        /// Assert.Throws requires exactly EclipseCommonException, not a subclass, and fails the
        /// test if nothing is thrown.
        /// </summary>
        private static int ErrorCode(Action action)
        {
            return Assert.Throws<EclipseCommonException>(action).ErrorCode;
        }

        /// <summary>
        /// Builds the expected text through the same factory that raises the error, so assertions
        /// hold whatever the resource wording is.
        /// </summary>
        private static string Message(IndexFieldErrors error, params object[] args)
        {
            return ExceptionFactory.CreateException(error, args).Message;
        }

        /// <summary>
        /// Runs the action on the key-from-image panel of a main window, in indexing mode on the
        /// first document of a new batch of the given number of documents.
        /// </summary>
        private void InKeyFromImagePanel(int documentCount, Action<KeyFromImageUI, KeyFromImageManager> action)
        {
            // Document numbers start at 1. With two or more documents, moving past the last field
            // of the first one shows up as a change of current document.
            m_JobsManager.NewBatch(true);
            for (int i = 0; i < documentCount; i++)
            {
                m_JobsManager.NewDocument();
            }
            m_JobsManager.SetCurrentDocument(1);
            EclipseToolsManager toolsManager = EclipseToolsManager.GetInstance();
            EclipseViewersManager viewersManager = EclipseViewersManager.GetInstance();
            KeyFromImageManager keyFromImageManager = KeyFromImageManager.GetInstance();
            using (MainForm mainForm = new MainForm(AppSettingsManager.GetInstance().Role))
            {
                // The forms are handed to the tools manager and the panel is docked before the
                // managers are initialised with them. The assertion below confirms that indexing
                // mode then makes that dock panel visible.
                toolsManager.RibbonForm = mainForm;
                toolsManager.MainForm = mainForm;
                KeyFromImageUI keyFromImageUI = new KeyFromImageUI();
                mainForm.GetDockPanel(EclipseDockPanelID.KeyFromImage).ControlContainer.Controls.Add(keyFromImageUI);
                viewersManager.Initialize(m_JobsManager);
                keyFromImageManager.Initialize(keyFromImageUI, toolsManager, AppSettingsManager.GetInstance(), LogManager.GetInstance(), ShortcutKeysManager.GetInstance(), m_JobsManager, viewersManager);
                mainForm.Show();
                // The application is marked initialised only after the window is shown, and the
                // finally block sets it back.
                toolsManager.ApplicationInitStatus = InitStatus.Initialized;
                try
                {
                    viewersManager.SetCurrentWorkingMode(EclipseWorkingMode.Indexing);
                    Assert.True(mainForm.GetDockPanel(EclipseDockPanelID.KeyFromImage).Visible);
                    action(keyFromImageUI, keyFromImageManager);
                }
                finally
                {
                    // This cleanup runs even when an assertion in the action fails. It returns to
                    // viewing mode, exits both managers and clears the tools manager's forms, so
                    // the next test starts with no window attached.
                    viewersManager.SetCurrentWorkingMode(EclipseWorkingMode.Viewing);
                    keyFromImageManager.Exit();
                    viewersManager.Exit();
                    toolsManager.ApplicationInitStatus = InitStatus.NotInitialized;
                    toolsManager.RibbonForm = null;
                    toolsManager.MainForm = null;
                }
            }
        }

        [Fact]
        public void ValuesKeyedInTheKeyFromImagePanelAreSavedAndARequiredOrWronglyTypedValueIsRefused()
        {
            // Amount must be a number and is required, and Note takes at most four characters.
            IndexField amount = NewIndexField("Amount", IndexFieldInfo.Type.Decimal);
            amount.Required = true;
            IndexField note = NewIndexField("Note", IndexFieldInfo.Type.Regular);
            note.MaximumLength = 4;
            InKeyFromImagePanel(2, (keyFromImageUI, keyFromImageManager) =>
            {
                IIndexFieldUI amountUI = keyFromImageUI.GetIndexField(amount.Id);
                IIndexFieldUI noteUI = keyFromImageUI.GetIndexField(note.Id);
                // With nothing keyed yet, the required field already shows its error.
                Assert.Equal(Message(IndexFieldErrors.INDEX_FIELD_VALUE_REQUIRED), amountUI.ErrorMessage);

                bool closePanel = false;
                amountUI.Value = "twelve";
                // GoToNextField validates the current field, and "twelve" is refused as not a
                // number.
                keyFromImageManager.GoToNextField(ref closePanel);
                Assert.Equal(Message(IndexFieldErrors.INDEX_FIELD_VALUE_NOT_A_NUMBER, "twelve"), amountUI.ErrorMessage);

                // Makes Amount current again, so the next GoToNextField validates Amount rather
                // than Note.
                m_JobsManager.SetCurrentIndexField(amount.Id, true);
                amountUI.Value = "12.50";
                keyFromImageManager.GoToNextField(ref closePanel);
                Assert.Null(amountUI.ErrorMessage);
                // "paid " is five characters against a limit of four, but it fits once trimmed.
                // The panel offers the trim and the responder answers Yes, so the trimmed value is
                // kept. Because Note is the last field, the second document then becomes current.
                noteUI.Value = "paid ";
                keyFromImageManager.GoToNextField(ref closePanel);
                Assert.Contains(string.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.KeyFromImage_IndexFieldNeedTrim, "Note", "paid ", "paid"), m_Messages);
                Assert.Equal(2, m_JobsManager.CurrentDocumentNumber);
            });
            // Closing and reopening the batch makes the final check read the values back from disk
            // rather than from memory.
            m_JobsManager.CloseBatch(true, true, true, false);
            m_JobsManager.OpenBatch("Batch 1");
            DiskDocument document = m_JobsManager.CurrentBatch.GetDocument(1);
            Assert.Equal(new[] { "12.50", "paid" }, new[] { document.GetIndexValueData(amount.Id).Value, document.GetIndexValueData(note.Id).Value });
        }

        [Fact]
        public void AChoiceListSetUpThroughItsDialogRefusesADuplicate()
        {
            IndexField status = NewIndexField("Status", IndexFieldInfo.Type.ChoiceList);
            using (ChoiceListSetupDialog dialog = ChoiceListSetupDialog.Instance(status))
            {
                dialog.Show();
                // Rows are written key;text. "open" differs from "OPEN" only in case and is still
                // refused as an existing key, so keys compare without regard to case.
                dialog.Values = new[] { "OPEN;Open", "", "open;open" };
                dialog.btnOK.PerformClick();
                // A DialogResult of None means the dialog stays open after the refused OK.
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.Equal(new[] { string.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.ChoiceListSetup_Error_KeyExists, "open;open") }, m_Messages);

                // With the duplicate replaced, OK closes the dialog and the blank row is dropped
                // from the saved values.
                dialog.Values = new[] { "OPEN;Open", "", "PAID;Paid" };
                dialog.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(new[] { "OPEN;Open", "PAID;Paid" }, dialog.Values);
            }
        }

        [Fact]
        public void AChoiceListFieldShowsNothingWhileEmptyAndRefusesATypedTextThatIsInNoneOfItsRows()
        {
            IndexField wood = NewIndexField("Wood", IndexFieldInfo.Type.ChoiceList);
            wood.Required = true;
            // Sets the rows of the current field, which is still Wood. Note is added afterwards,
            // so Wood is not the last field.
            m_JobsManager.SetCurrentIndexFieldAvailableValues(new[] { "Oak;Oak wood", "Pine;Pine wood" });
            NewIndexField("Note", IndexFieldInfo.Type.Regular);
            InKeyFromImagePanel(1, (keyFromImageUI, keyFromImageManager) =>
            {
                IIndexFieldUI woodUI = keyFromImageUI.GetIndexField(wood.Id);
                // The look-up editor sits inside the field control's first child, and the text box
                // inside the editor is where a user's typing lands.
                LookUpEdit editor = ((Control)woodUI).Controls[0].Controls.OfType<LookUpEdit>().Single();
                TextBox typed = editor.Controls.OfType<TextBox>().Single();
                // The required field starts with empty text rather than showing a first row.
                Assert.Equal(string.Empty, typed.Text);

                bool closePanel = false;
                // "Walnut" matches no row, so the field is left without a value. It reports the
                // required error, not a separate not-in-list error.
                typed.Text = "Walnut";
                keyFromImageManager.GoToNextField(ref closePanel);
                Assert.Equal(Message(IndexFieldErrors.INDEX_FIELD_VALUE_REQUIRED), woodUI.ErrorMessage);

                m_JobsManager.SetCurrentIndexField(wood.Id, true);
                // "Pine" is a row key and is accepted, and the document stores the key, not the
                // row's text.
                typed.Text = "Pine";
                keyFromImageManager.GoToNextField(ref closePanel);
                Assert.Null(woodUI.ErrorMessage);
            });
            Assert.Equal("Pine", m_JobsManager.CurrentBatch.GetDocument(1).GetIndexValueData(wood.Id).Value);
        }

        [Fact]
        public void ADatabaseLookUpFillsItsFieldAndTheFieldsOfItsRowAndCapsTheRowsItReads()
        {
            IndexField vendor = NewIndexField("Vendor", IndexFieldInfo.Type.Database);
            IndexField city = NewIndexField("City", IndexFieldInfo.Type.Regular);
            DataObjectController controller = DataObjectController.Instance();
            DataSourceObject dataSource = new DataSourceObject(DataSourceType.Odbc);
            // The data source reaches the database only through the ODBC DSN. Schema generation
            // first reads the tables, then the columns of the chosen table.
            dataSource.Connection.AddProperty("dsn", "EclipseTest");
            Assert.True(controller.GenerateSchema(dataSource, false));
            dataSource.ActiveTableName = "vendors";
            controller.GenerateTableSchema(dataSource, dataSource.ActiveTable, false);
            Assert.Equal(new[] { "code", "name", "city" }, dataSource.ActiveTable.Fields);
            // The code column is the one matched against the field's value to pick a row.
            dataSource.ActiveTable.IndexField = "code";
            // The field is given the compacted data source. CreateDefaultValueOdbc and the tag for
            // the city column then tie City's default to the matched row.
            vendor.DataSource = controller.CompactDataSource(dataSource);
            vendor.CreateDefaultValueOdbc();
            city.Default = m_JobsManager.CurrentJob.DefaultIndexValue.Odbc.TagOf("city");

            InKeyFromImagePanel(1, (keyFromImageUI, keyFromImageManager) =>
            {
                SmartLookup lookup = ((DataLookupUI)keyFromImageUI.GetIndexField(vendor.Id)).Lookup;
                // Setting the look-up value picks row V002, and that row's city fills the City
                // field at once.
                lookup.Value = "V002";
                Assert.Equal("Nantes", keyFromImageUI.GetIndexField(city.Id).Value);
                // Reflection reaches the look-up's private popup editor and the protected
                // OnKeyPress, sending one character as a keystroke would. The checks after the
                // panel closes show the saved values are unchanged by it.
                Control editor = (Control)typeof(LookupControl).GetField("popupContainerEdit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lookup);
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { new KeyPressEventArgs('\uD55C') });
            });
            DiskDocument document = m_JobsManager.CurrentDocument;
            Assert.Equal(new[] { "V002", "Nantes" }, new[] { document.GetIndexValueData(vendor.Id).Value, document.GetIndexValueData(city.Id).Value });
            // The other columns of the matched row are kept on the document, keyed by column name.
            Assert.Equal("Borel Ink", document.OdbcIndexValues["name"]);
            // A code that has no matching row is refused with error 137.
            Assert.Equal(137, ErrorCode(() => document.CheckMatchingRowValue(vendor.Id, "V999")));

            // A fill capped at 2 rows is refused with error 133, while a cap of 3 loads three rows
            // into the table.
            Assert.Equal(133, ErrorCode(() => controller.FillDataSource(dataSource, "vendors", true, 2, "code", "name")));
            controller.FillDataSource(dataSource, "vendors", true, 3, "code", "name");
            Assert.Equal(3, dataSource.ActiveTable.Data.Rows.Count);
        }

        [Fact]
        public void AValidationScriptCompiledFromSourceRefusesAValueAndItsDocumentPostProcessingRuns()
        {
            IndexField amount = NewIndexField("Amount", IndexFieldInfo.Type.Decimal);
            IndexField status = NewIndexField("Status", IndexFieldInfo.Type.Regular);
            DiskJob job = m_JobsManager.CurrentJob;
            // Adds a validation script to the job's profile, the only one, read just below at
            // index 0.
            m_JobsManager.NewValidationScript(job, ScriptType.ValidationScript);

            ValidationScript script = job.Profile.ValidationScripts[0];
            INetScriptGenerator generator = new NetScriptGenerator();
            // The generator returns the path of the script's generated source file inside the
            // storage's scripts folder.
            string source = generator.GetDocumentScriptSourceFile(Storage.StorageInfo.ScriptsPath, script.ProjectName, script.ScriptID);
            // Line endings are normalised to \n first, so the search patterns, which are written
            // with \n, can match. If a pattern is not found, the source stays as it was and -3
            // would be accepted. The edits make FieldPostProcessing throw for an Amount of zero or
            // less, and make DocumentPostProcessing write "Checked " plus the amount into Status.
            File.WriteAllText(source, File.ReadAllText(source).Replace("\r\n", "\n")
                .Replace("public void FieldPostProcessing(IndexField field)\n    {",
                    "public void FieldPostProcessing(IndexField field)\n    {\n        if (field.Name == \"Amount\" && decimal.Parse(field.Value) <= 0) throw new ValidationErrorException(\"Amount must be positive\", field);")
                .Replace("public void DocumentPostProcessing(bool dataAccepted)\n    {",
                    "public void DocumentPostProcessing(bool dataAccepted)\n    {\n        GetIndexField(\"Status\").Value = \"Checked \" + GetIndexField(\"Amount\").Value;"));
            // The script is compiled before the panel opens, and the assertion confirms the job
            // sees a compiled document script.
            generator.CompileDocumentScript(Storage.StorageInfo.ScriptsPath, script.ProjectName, script.ProjectName, script.ScriptID);
            Assert.True(m_JobsManager.IsValidationScriptCompiled(job, ScriptType.Document));

            InKeyFromImagePanel(2, (keyFromImageUI, keyFromImageManager) =>
            {
                IIndexFieldUI amountUI = keyFromImageUI.GetIndexField(amount.Id);
                bool closePanel = false;
                amountUI.Value = "-3";
                keyFromImageManager.GoToNextField(ref closePanel);
                // The exception text becomes the field's error, and the current field stays on
                // Amount.
                Assert.Equal("Amount must be positive", amountUI.ErrorMessage);
                Assert.Equal(amount, m_JobsManager.CurrentIndexField);

                amountUI.Value = "12.50";
                keyFromImageManager.GoToNextField(ref closePanel);
                Assert.Equal(status, m_JobsManager.CurrentIndexField);
                // Leaving Status, the last field, finishes document 1 and makes document 2
                // current. The check on document 1's stored Status after the panel closes shows
                // that its post-processing ran.
                keyFromImageManager.GoToNextField(ref closePanel);
                Assert.Equal(2, m_JobsManager.CurrentDocumentNumber);
            });
            Assert.Equal("Checked 12.50", m_JobsManager.CurrentBatch.GetDocument(1).GetIndexValueData(status.Id).Value);
        }

        [Fact]
        public void ZonalOCRReadsTheZoneOfAFieldOnAPageDrawnHere()
        {
            IndexField invoice = NewIndexField("Invoice", IndexFieldInfo.Type.Regular);
            // CreateDirectory does nothing if storage already made the folder.
            Directory.CreateDirectory(m_strDataPath);
            string pageFile = Path.Combine(m_strDataPath, "page.png");
            // Draws an 800 by 400 white page with TOTAL near the top and INV2041 starting at y
            // 220.
            using (Bitmap page = new Bitmap(800, 400))
            using (Graphics graphics = Graphics.FromImage(page))
            using (Font font = new Font(FontFamily.GenericSansSerif, 36))
            {
                graphics.Clear(Color.White);
                graphics.DrawString("TOTAL", font, Brushes.Black, 20, 40);
                graphics.DrawString("INV2041", font, Brushes.Black, 20, 220);
                page.Save(pageFile, ImageFormat.Png);
            }
            // The zone spans y 200 to 320, covering the INV2041 line but not TOTAL, so the result
            // shows that only the zone was read.
            invoice.Zone = new Rectangle(0, 200, 800, 120);
            m_JobsManager.NewBatch(true);
            DiskDocument document = m_JobsManager.NewDocument();
            document.AddPage(pageFile);
            List<bool> completed = new List<bool>();
            EventHandler<OcrEventArgs> onCompleted = (sender, e) => completed.Add(e.OnlyCurrentZone);
            // JobsManager is a singleton, so the handler is removed in finally to keep it from
            // firing in later tests.
            m_JobsManager.OcrCompleted += onCompleted;
            try
            {
                // For a run over all fields of document 1, the event fires once, with
                // OnlyCurrentZone false.
                m_JobsManager.OcrAllIndexFields(1, false);
            }
            finally
            {
                m_JobsManager.OcrCompleted -= onCompleted;
            }
            Assert.Equal("INV2041", document.GetIndexValueData(invoice.Id).Value);
            Assert.Equal(new[] { false }, completed);
        }

        [Fact]
        public void ValuesAreRefusedWithTheCodesThePanelShowsAndATrimIsOfferedOnlyWhereItHelps()
        {
            IndexField amount = NewIndexField("Amount", IndexFieldInfo.Type.Decimal);
            amount.Required = true;
            IndexField code = NewIndexField("Code", IndexFieldInfo.Type.Regular);
            code.MaximumLength = 4;
            DiskJob job = m_JobsManager.CurrentJob;
            // Error 130 is raised for a required Amount holding only spaces, and 131 for text that
            // is not a number.
            Assert.Equal(130, ErrorCode(() => job.ValidateValue(amount.Id, "  ")));
            Assert.Equal(131, ErrorCode(() => job.ValidateValue(amount.Id, "twelve")));
            // "AB  " is four characters, exactly at the limit, so it passes.
            job.ValidateValue(code.Id, "AB  ");
            // "ABCD " is five characters but only four once trimmed, so it gets 132. "ABCDE" is
            // over the limit either way and gets 135.
            Assert.Equal(132, ErrorCode(() => job.ValidateValue(code.Id, "ABCD ")));
            Assert.Equal(135, ErrorCode(() => job.ValidateValue(code.Id, "ABCDE")));
        }
    }
}

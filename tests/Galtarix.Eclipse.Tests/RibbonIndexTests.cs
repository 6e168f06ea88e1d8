using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The index setup, validation script, key-from-image and zonal OCR items of the ribbon, on the
    /// main window as the start makes it and a data folder of the test; every question is
    /// answered Yes and every dialog closed.
    /// </summary>
    public class RibbonIndexTests : StartedProgramTests
    {
        public override void Dispose()
        {
            EclipseViewersManager.GetInstance().SetCurrentWorkingMode(EclipseWorkingMode.Viewing, true);
            base.Dispose();
        }

        private void Edit(EclipseRibbonItemID id, object value)
        {
            ((BarEditItem)m_MainForm.GetRibbonItem(id)).EditValue = value;
        }

        private static IEnumerable<PictureBox> Pictures(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(Pictures).Concat(control.Controls.OfType<PictureBox>());
        }

        private static void Mouse(PictureBox picture, string onMouse, Point point)
        {
            typeof(Control).GetMethod(onMouse, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(picture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        private IndexField NewFieldInBatch(string jobName)
        {
            m_JobsManager.NewJob(jobName);
            Click(EclipseRibbonItemID.AddIndexField);
            m_JobsManager.NewBatch(true);
            m_JobsManager.NewDocument();
            return m_JobsManager.CurrentIndexField;
        }

        [Fact]
        public void TheIndexSetupItemsSetUpTheFieldWhoseDefaultValueNamesTheDocumentAndWhoseValuesKeepItsFormat()
        {
            m_JobsManager.NewJob("Invoices");
            Click(EclipseRibbonItemID.AddIndexField);
            Click(EclipseRibbonItemID.ItemSetupBatchClassField);
            Edit(EclipseRibbonItemID.EditIndexFieldLabel, "Reference");
            Edit(EclipseRibbonItemID.EditIndexFieldFormat, "@@@@@@@@-####");
            Edit(EclipseRibbonItemID.CheckDisplayIndexFieldInDocTitle, true);
            BarItem jobName = ((BarSubItem)m_MainForm.GetRibbonItem(EclipseRibbonItemID.Index_Set_Up_Default_Value_Sub_Menu)).ItemLinks.Cast<BarItemLink>()
                .Select(link => link.Item).Single(item => DefaultIndexValue.JobName.Tag.Equals(item.Tag));
            jobName.PerformClick();
            Edit(EclipseRibbonItemID.EditIndexFieldDefaultValue, m_MainForm.GetText(EclipseRibbonItemID.EditIndexFieldDefaultValue) + "-{PageCountP}");

            IndexField field = m_JobsManager.CurrentJob.IndexFields.Single();
            Assert.Equal(new object[] { "Reference", "{JobName}-{PageCountP}", 13 }, new object[] { field.Label, field.Default, field.MaximumLength });
            Assert.True(m_MainForm.GetRibbonItem(EclipseRibbonItemID.IndexSetupIndexFieldFormatSetupDatesSubItem).Enabled);
            m_JobsManager.NewBatch(true);
            m_JobsManager.NewDocument();
            DiskDocument document = m_JobsManager.CurrentBatch.GetDocument(1);
            m_JobsManager.CurrentBatch.CalculateAllUnevaluatedIndexFields();
            Assert.Equal("Document 1 - Invoices-0000", document.Title);
            EclipseCommonException refused = Assert.Throws<EclipseCommonException>(() => m_JobsManager.CurrentJob.ValidateValue(field.Id, "Invoices-00A"));
            Assert.Equal((int)IndexFieldErrors.INDEX_FIELD_VALUE_NOT_IN_FORMAT, refused.ErrorCode);

            Edit(EclipseRibbonItemID.EditIndexFieldDefaultValue, "\t{JobName} ");
            Assert.Equal("{JobName}", field.Default);

            IndexFieldInfo.Type choiceList = IndexFieldInfo.Type.ChoiceList;
            Edit(EclipseRibbonItemID.EditIndexFieldType, IndexField.GetTypeName(choiceList) + " - " + IndexField.GetTypeDescription(choiceList));
            ((BarSubItem)m_MainForm.GetRibbonItem(EclipseRibbonItemID.Index_Set_Up_Default_Value_Sub_Menu)).ItemLinks.Cast<BarItemLink>()
                .Select(link => link.Item).Single(item => DefaultIndexValue.Clear.Tag.Equals(item.Tag)).PerformClick();
            Assert.Equal(string.Empty, field.Default);
        }

        [Fact]
        public void KeyFromImageTurnsIndexingOnAndTheValidationScriptIsDeletedWhenAsked()
        {
            NewFieldInBatch("Scripts");
            m_JobsManager.CurrentJob.Profile.ValidationScripts.Add(new ValidationScript(ScriptType.ValidationScript, "ValidationScript"));

            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            Assert.Equal(EclipseWorkingMode.Indexing, EclipseViewersManager.GetInstance().WorkingMode);
            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            Click(EclipseRibbonItemID.ItemSetupValidationDelete);

            Assert.Equal(EclipseWorkingMode.Viewing, EclipseViewersManager.GetInstance().WorkingMode);
            Assert.False(m_JobsManager.ValidationScriptExists(m_JobsManager.CurrentJob, ScriptType.ValidationScript));
        }

        [Fact]
        public void KeyIndexValuesStaysAvailableAfterIndexingTheJobsOnlyBatchIsLeft()
        {
            NewFieldInBatch("Only");

            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);

            Assert.Equal(EclipseWorkingMode.Viewing, EclipseViewersManager.GetInstance().WorkingMode);
            Assert.True(m_MainForm.GetRibbonItem(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE).Enabled);
        }

        [Fact]
        public void TemplateModeTakesTheSavedZonesAndRemoveZoneClearsTheMemorizedZoneWhileIndexing()
        {
            IndexField field = NewFieldInBatch("Zones");
            Click(EclipseRibbonItemID.CheckZonalOCRTemplateMode);
            Assert.False(m_JobsManager.CurrentJob.Profile.OCRSettings.TemplateZones);
            field.Zone = new Rectangle(10, 10, 200, 40);
            m_JobsManager.CurrentDocument.GetOrAddIndexValueData(field.Id).Zone = field.Zone;

            Click(EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR);
            Click(EclipseRibbonItemID.CheckZonalOCRTemplateMode);
            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            Click(EclipseRibbonItemID.ItemRemoveZonalOCR);

            Assert.True(m_JobsManager.CurrentJob.Profile.OCRSettings.TemplateZones);
            Assert.True(field.Zone.IsEmpty);
            Assert.True(m_JobsManager.CurrentDocument.GetIndexValueData(field.Id).Zone.IsEmpty);
        }

        /// <summary>
        /// A page that reads "INVOICE" and the number, the number within (400, 20, 300, 100).
        /// </summary>
        private static string InvoicePage(string number)
        {
            string pageFile = Path.Combine(AppSettingsManager.DataPath, number + ".png");
            using (Font font = new Font(FontFamily.GenericSansSerif, 36))
            using (Bitmap page = ScanTests.MakePage(800, 400, graphics =>
            {
                graphics.DrawString("INVOICE", font, Brushes.Black, 20, 40);
                graphics.DrawString(number, font, Brushes.Black, 420, 40);
            }))
            {
                page.Save(pageFile, ImageFormat.Png);
            }
            return pageFile;
        }

        private string PanelValue(IndexField field)
        {
            KeyFromImageUI keyFromImageUI = (KeyFromImageUI)m_MainForm.GetDockPanel(EclipseDockPanelID.KeyFromImage).ControlContainer.Controls[0];
            return keyFromImageUI.GetIndexField(field.Id).Value;
        }

        [Fact]
        public void TheFirstDocumentShowsTheTextReadInTheZoneTheJobKeptAsIndexingStarts()
        {
            IndexField field = NewFieldInBatch("Kept");
            Click(EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR);
            field.Zone = new Rectangle(400, 20, 300, 100);
            m_JobsManager.CurrentDocument.AddPage(InvoicePage("1002"));

            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            Application.DoEvents();

            Assert.Equal("1002", m_JobsManager.CurrentDocument.GetIndexValueData(field.Id).Value);
            Assert.Equal("1002", PanelValue(field));
        }

        [Fact]
        public void ARectangleDraggedOnThePageWhileIndexingIsTheCurrentFieldsZoneThereAndFillsItWithItsText()
        {
            IndexField field = NewFieldInBatch("Dragged");
            string pageFile = InvoicePage("1001");
            m_JobsManager.CurrentDocument.AddPage(pageFile);
            m_JobsManager.CurrentDocument.AddPage(pageFile);
            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            m_JobsManager.SetCurrentPage(new PageID(1, 2));
            Control viewer = StatusBarManager.GetInstance().GetImageViewersManager(EclipseImageViewerID.ORIGINAL).ImageViewerUI;
            PictureBox picture = Pictures(viewer).First(item => item.Visible && item.Image != null);
            Assert.NotEqual(picture.Image.Width, picture.Width);

            Rectangle zone = new Rectangle(400, 20, 300, 100);
            double scale = (double)picture.Width / picture.Image.Width;
            Mouse(picture, "OnMouseDown", new Point((int)(zone.Left * scale), (int)(zone.Top * scale)));
            Mouse(picture, "OnMouseMove", new Point(0, 0));
            Mouse(picture, "OnMouseUp", new Point((int)(zone.Right * scale), (int)(zone.Bottom * scale)));

            IndexValueData value = m_JobsManager.CurrentDocument.GetIndexValueData(field.Id);
            Assert.Equal("1001", value.Value);
            Assert.Equal(2, field.OnPage);
            Assert.True(Rectangle.Inflate(zone, 3, 3).Contains(value.Zone) && value.Zone.Contains(Rectangle.Inflate(zone, -3, -3)));
            Assert.True(field.Zone.IsEmpty);
            Application.DoEvents();
            Assert.Equal("1001", PanelValue(field));

            Assert.True(m_MainForm.GetRibbonItem(EclipseRibbonItemID.ItemRemoveZonalOCR).Enabled);
            Click(EclipseRibbonItemID.ItemRemoveZonalOCR);
            Assert.True(m_JobsManager.CurrentDocument.GetIndexValueData(field.Id).Zone.IsEmpty);
            Assert.False(m_MainForm.GetRibbonItem(EclipseRibbonItemID.ItemRemoveZonalOCR).Enabled);
        }
    }
}

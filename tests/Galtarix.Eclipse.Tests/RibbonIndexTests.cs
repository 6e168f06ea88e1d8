using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.Tools;
using Xunit;

namespace Galtarix.Eclipse.Tests
{
    /// <summary>
    /// The index setup, validation script, key-from-image and zonal OCR items of the ribbon, on the
    /// main window as the start makes it and a data folder of the test; every question is
    /// answered Yes and every dialog closed.
    /// </summary>
    public class RibbonIndexTests : System.IDisposable
    {
        private readonly string m_strOldDataPath = AppSettingsManager.DataPath;
        private readonly List<string> m_Messages = new List<string>();
        private readonly Timer m_DialogCloser = new Timer { Interval = 100 };
        private readonly JobsManager m_JobsManager = JobsManager.GetInstance();
        private readonly MainForm m_MainForm;

        public RibbonIndexTests()
        {
            AppSettingsManager.DataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            m_JobsManager.CloseJob();
            EclipseMessageBox.Responder = (text, buttons, icon) => { m_Messages.Add(text); return DialogResult.Yes; };
            m_DialogCloser.Tick += delegate { Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList().ForEach(form => form.Close()); };
            m_DialogCloser.Start();
            m_MainForm = (MainForm)typeof(Program).GetMethod("CreateParts", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { AppSettingsManager.GetInstance(), new SplashScreenStatusManager() });
            m_MainForm.Show();
        }

        public void Dispose()
        {
            EclipseViewersManager.GetInstance().SetCurrentWorkingMode(EclipseWorkingMode.Viewing, true);
            m_DialogCloser.Dispose();
            m_MainForm.Close();
            EclipseToolsManager.GetInstance().RibbonForm = null;
            EclipseToolsManager.GetInstance().MainForm = null;
            EclipseMessageBox.Responder = null;
            AppSettingsManager.DataPath = m_strOldDataPath;
        }

        private void Click(EclipseRibbonItemID id)
        {
            m_MainForm.GetRibbonItem(id).PerformClick();
        }

        private void Edit(EclipseRibbonItemID id, object value)
        {
            ((BarEditItem)m_MainForm.GetRibbonItem(id)).EditValue = value;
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
        public void TemplateModeTakesTheSavedZonesAndRemoveZoneClearsTheMemorizedZoneWhileIndexing()
        {
            IndexField field = NewFieldInBatch("Zones");
            Click(EclipseRibbonItemID.CheckZonalOCRTemplateMode);
            Assert.False(m_JobsManager.CurrentJob.Profile.OCRSettings.TemplateZones);
            field.Zone = new Rectangle(10, 10, 200, 40);

            Click(EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR);
            Click(EclipseRibbonItemID.CheckZonalOCRTemplateMode);
            Click(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            Click(EclipseRibbonItemID.ItemRemoveZonalOCR);

            Assert.True(m_JobsManager.CurrentJob.Profile.OCRSettings.TemplateZones);
            Assert.True(field.Zone.IsEmpty);
        }
    }
}

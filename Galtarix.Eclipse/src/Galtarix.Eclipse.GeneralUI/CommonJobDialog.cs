/*
 * Builds a fixed-size modal dialog with a job name box, a template combo box and a read-only list
 * of jobs showing name, modified time and batch, document and page counts. Text and layout come
 * from the form's resources, and the OK and Cancel buttons close it by setting its result.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Data;
    using DevExpress.XtraTreeList.Nodes;
    using Galtarix.Eclipse.EclipseTools;

    [Help(HelpID.CommonJob_Dialog)]
    public class CommonJobDialog : FormBase
    {
        private IContainer components;
        private TreeListColumn nameColumn;
        private TreeListColumn dateColumn;
        private TreeListColumn batchCountColumn;
        private TreeListColumn docCountColumn;
        private TreeListColumn pageCountColumn;
        protected internal SimpleButton cancel;
        protected internal SimpleButton ok;
        protected internal TextEdit jobName;
        protected internal TreeList jobsList;
        protected internal LabelControl jobsListLabel;
        protected internal LabelControl jobNameLabel;
        protected internal ComboBoxEdit jobListCombo;
        protected internal LabelControl jobTemplatesLabel;

        public CommonJobDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the container's components only on an explicit dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit is paired with an EndInit after all properties are set, so the editors
        /// apply them together before layout resumes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(CommonJobDialog));
            this.cancel = new SimpleButton();
            this.ok = new SimpleButton();
            this.jobName = new TextEdit();
            this.jobsList = new TreeList();
            this.nameColumn = new TreeListColumn();
            this.dateColumn = new TreeListColumn();
            this.batchCountColumn = new TreeListColumn();
            this.docCountColumn = new TreeListColumn();
            this.pageCountColumn = new TreeListColumn();
            this.jobsListLabel = new LabelControl();
            this.jobNameLabel = new LabelControl();
            this.jobListCombo = new ComboBoxEdit();
            this.jobTemplatesLabel = new LabelControl();
            this.jobName.Properties.BeginInit();
            this.jobsList.BeginInit();
            this.jobListCombo.Properties.BeginInit();
            base.SuspendLayout();
            this.cancel.DialogResult = DialogResult.Cancel;
            manager.ApplyResources(this.cancel, "cancel");
            this.cancel.Name = "cancel";
            this.ok.DialogResult = DialogResult.OK;
            manager.ApplyResources(this.ok, "ok");
            this.ok.Name = "ok";
            manager.ApplyResources(this.jobName, "jobName");
            this.jobName.Name = "jobName";
            this.jobsList.Columns.AddRange(new TreeListColumn[] { this.nameColumn, this.dateColumn, this.batchCountColumn, this.docCountColumn, this.pageCountColumn });
            manager.ApplyResources(this.jobsList, "jobsList");
            this.jobsList.Name = "jobsList";
            this.jobsList.OptionsBehavior.Editable = false;
            this.jobsList.OptionsBehavior.ResizeNodes = false;
            this.jobsList.OptionsFind.AllowIncrementalSearch = true;
            this.jobsList.OptionsMenu.EnableColumnMenu = false;
            this.jobsList.OptionsMenu.EnableFooterMenu = false;
            this.jobsList.OptionsNavigation.UseTabKey = false;
            this.jobsList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.jobsList.OptionsView.EnableAppearanceEvenRow = true;
            this.jobsList.OptionsView.EnableAppearanceOddRow = true;
            this.jobsList.OptionsView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            this.jobsList.OptionsView.ShowIndicator = false;
            this.jobsList.OptionsView.ShowRoot = false;
            manager.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.FieldName = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowFocus = false;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.nameColumn.OptionsColumn.ReadOnly = true;
            this.nameColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.nameColumn.UnboundType = UnboundColumnType.String;
            manager.ApplyResources(this.dateColumn, "dateColumn");
            this.dateColumn.FieldName = "Modified";
            this.dateColumn.Format.FormatString = "G";
            this.dateColumn.Format.FormatType = FormatType.DateTime;
            this.dateColumn.Name = "dateColumn";
            this.dateColumn.OptionsColumn.AllowEdit = false;
            this.dateColumn.OptionsColumn.AllowFocus = false;
            this.dateColumn.OptionsColumn.AllowMove = false;
            this.dateColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.dateColumn.OptionsColumn.ReadOnly = true;
            this.dateColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.dateColumn.UnboundType = UnboundColumnType.DateTime;
            manager.ApplyResources(this.batchCountColumn, "batchCountColumn");
            this.batchCountColumn.FieldName = "Batch";
            this.batchCountColumn.Name = "batchCountColumn";
            this.batchCountColumn.OptionsColumn.AllowEdit = false;
            this.batchCountColumn.OptionsColumn.AllowFocus = false;
            this.batchCountColumn.OptionsColumn.AllowMove = false;
            this.batchCountColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.batchCountColumn.OptionsColumn.ReadOnly = true;
            this.batchCountColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.batchCountColumn.UnboundType = UnboundColumnType.Integer;
            manager.ApplyResources(this.docCountColumn, "docCountColumn");
            this.docCountColumn.FieldName = "Document";
            this.docCountColumn.Name = "docCountColumn";
            this.docCountColumn.OptionsColumn.AllowEdit = false;
            this.docCountColumn.OptionsColumn.AllowFocus = false;
            this.docCountColumn.OptionsColumn.AllowMove = false;
            this.docCountColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.docCountColumn.OptionsColumn.ReadOnly = true;
            this.docCountColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.docCountColumn.UnboundType = UnboundColumnType.Integer;

            manager.ApplyResources(this.pageCountColumn, "pageCountColumn");
            this.pageCountColumn.FieldName = "Page";
            this.pageCountColumn.Name = "pageCountColumn";
            this.pageCountColumn.OptionsColumn.AllowEdit = false;
            this.pageCountColumn.OptionsColumn.AllowFocus = false;
            this.pageCountColumn.OptionsColumn.AllowMove = false;
            this.pageCountColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.pageCountColumn.OptionsColumn.ReadOnly = true;
            this.pageCountColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.pageCountColumn.UnboundType = UnboundColumnType.Integer;
            manager.ApplyResources(this.jobsListLabel, "jobsListLabel");
            this.jobsListLabel.Name = "jobsListLabel";
            manager.ApplyResources(this.jobNameLabel, "jobNameLabel");
            this.jobNameLabel.Name = "jobNameLabel";
            manager.ApplyResources(this.jobListCombo, "jobListCombo");
            this.jobListCombo.Name = "jobListCombo";
            this.jobListCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) manager.GetObject("jobListCombo.Properties.Buttons"))});
            this.jobListCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            manager.ApplyResources(this.jobTemplatesLabel, "jobTemplatesLabel");
            this.jobTemplatesLabel.Name = "jobTemplatesLabel";
            base.AcceptButton = this.cancel;
            this.Appearance.Options.UseFont = true;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cancel;
            base.Controls.Add(this.jobTemplatesLabel);
            base.Controls.Add(this.jobListCombo);
            base.Controls.Add(this.jobNameLabel);
            base.Controls.Add(this.jobsListLabel);
            base.Controls.Add(this.jobsList);
            base.Controls.Add(this.jobName);
            base.Controls.Add(this.ok);
            base.Controls.Add(this.cancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "CommonJobDialog";
            base.ShowInTaskbar = false;
            this.jobName.Properties.EndInit();
            this.jobsList.EndInit();
            this.jobListCombo.Properties.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

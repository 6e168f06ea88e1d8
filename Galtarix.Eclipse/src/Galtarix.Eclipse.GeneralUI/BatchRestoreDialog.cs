/*
 * Builds the dialog's controls from its resources, then sets the prompt and batch text and hides
 * the restore button when there is no backup. The caller reads the chosen button's DialogResult;
 * Escape also gives Cancel through CancelButton.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.GeneralUI.Properties;

    /// <summary>
    /// Offers what to do with a batch whose data cannot be read: restore it from its backup (Yes,
    /// offered only when there is one), delete it (No) or leave it (Cancel).
    /// </summary>
    public class BatchRestoreDialog : FormBase
    {
        private LabelControl promptLabel;
        private LabelControl batchLabel;
        private SimpleButton restore;
        private SimpleButton delete;
        private SimpleButton cancel;

        /// <summary>
        /// Dialog for the named batch of the named job, with its backup if available.
        /// </summary>
        public BatchRestoreDialog(string jobName, string batchName, bool backupAvailable, DateTime backupDate)
        {
            InitializeComponent();
            promptLabel.Text = backupAvailable ? Resources.BatchRestoreDialog_RestoreOrDeletePrompt : Resources.BatchRestoreDialog_RestoreOrDeletePrompt_WithoutBackup;
            // With a backup, the batchLabel text from resources is the format string, with job
            // name, batch name and backup date as arguments 0, 1 and 2. Without one, the label
            // reads "job - batch".
            batchLabel.Text = string.Format(backupAvailable ? batchLabel.Text : "{0} - {1}", jobName, batchName, backupDate);
            restore.Visible = backupAvailable;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BatchRestoreDialog));
            this.promptLabel = new LabelControl();
            this.batchLabel = new LabelControl();
            this.restore = new SimpleButton();
            this.delete = new SimpleButton();
            this.cancel = new SimpleButton();
            this.SuspendLayout();
            resources.ApplyResources(this.promptLabel, "promptLabel");
            this.promptLabel.Name = "promptLabel";
            resources.ApplyResources(this.batchLabel, "batchLabel");
            this.batchLabel.Name = "batchLabel";
            resources.ApplyResources(this.restore, "restore");
            this.restore.DialogResult = DialogResult.Yes;
            this.restore.Name = "restore";
            resources.ApplyResources(this.delete, "delete");
            this.delete.DialogResult = DialogResult.No;
            this.delete.Name = "delete";
            resources.ApplyResources(this.cancel, "cancel");
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Name = "cancel";
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancel;
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.batchLabel);
            this.Controls.Add(this.restore);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchRestoreDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}

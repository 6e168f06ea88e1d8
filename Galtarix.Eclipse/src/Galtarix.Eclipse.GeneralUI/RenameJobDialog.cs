/*
 * Renames the open job through JobsManager from a modal form. ShowRename declines to open when no
 * job is current. The constructor fills the prompt and box from the current name, the text handler
 * enables OK for a changed, non-empty trimmed name, and the OK click performs the rename, keeping
 * the form open on EclipseException.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Asks for the new name of the open job and renames it; a name that cannot be taken is
    /// reported and the dialog stays open.
    /// </summary>
    public class RenameJobDialog : FormBase
    {
        private LabelControl promptLabel;
        private TextEdit jobName;
        private SimpleButton ok;
        private SimpleButton cancel;

        /// <summary>
        /// Dialog renaming the open job.
        /// </summary>
        public RenameJobDialog()
        {
            InitializeComponent();
            // CurrentJob is read without a null check, so the form must only be built while a job
            // is open, as ShowRename checks.
            string currentName = JobsManager.GetInstance().CurrentJob.Name;
            promptLabel.Text = string.Format(promptLabel.Text, currentName);
            jobName.Text = currentName;
            jobName.TextChanged += new EventHandler(jobName_TextChanged);
            ok.Click += new EventHandler(ok_Click);
        }

        /// <summary>
        /// Shows the dialog for the open job, if a job is open.
        /// </summary>
        /// <returns>The dialog result</returns>
        public static DialogResult ShowRename()
        {
            if (JobsManager.GetInstance().CurrentJob == null)
            {
                return DialogResult.Cancel;
            }
            using (RenameJobDialog dialog = new RenameJobDialog())
            {
                return dialog.ShowDialog();
            }
        }

        private void jobName_TextChanged(object sender, EventArgs e)
        {
            string name = jobName.Text.Trim();
            // The current name is re-read on every edit rather than cached. The comparison is
            // case-sensitive, so "Job" against "job" enables OK.
            ok.Enabled = name.Length > 0 && name != JobsManager.GetInstance().CurrentJob.Name;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            try
            {
                JobsManager.GetInstance().RenameCurrentJob(jobName.Text.Trim());
            }
            catch (EclipseException exception)
            {
                EclipseMessageBox.ShowException(this, exception);
                // OK carries DialogResult.OK, so resetting to None keeps the form open for another
                // try. Exceptions other than EclipseException are not caught here.
                DialogResult = DialogResult.None;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RenameJobDialog));
            this.promptLabel = new LabelControl();
            this.jobName = new TextEdit();
            this.ok = new SimpleButton();
            this.cancel = new SimpleButton();
            this.SuspendLayout();
            resources.ApplyResources(this.promptLabel, "promptLabel");
            this.promptLabel.Name = "promptLabel";
            resources.ApplyResources(this.jobName, "jobName");
            this.jobName.Name = "jobName";
            resources.ApplyResources(this.ok, "ok");
            this.ok.DialogResult = DialogResult.OK;
            this.ok.Enabled = false;
            this.ok.Name = "ok";
            resources.ApplyResources(this.cancel, "cancel");
            this.cancel.DialogResult = DialogResult.Cancel;
            this.cancel.Name = "cancel";
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.ok;
            this.CancelButton = this.cancel;
            this.Controls.Add(this.promptLabel);
            this.Controls.Add(this.jobName);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameJobDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}

/*
 * Collects a new batch name in a modal form and renames nothing itself. The prompt's resource text
 * is filled with the batch and job names. OK is enabled on each edit only when the trimmed text is
 * non-empty and differs from the starting name. The caller reads NewBatchName after an OK result.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.EclipseTools;

    /// <summary>
    /// Asks for the new name of a batch; OK is offered once a name other than the batch's own is
    /// typed.
    /// </summary>
    public class RenameBatchDialog : FormBase
    {
        private LabelControl promptLabel;
        private TextEdit batchName;
        private SimpleButton ok;
        private SimpleButton cancel;
        private string m_strOldBatchName;

        /// <summary>
        /// Dialog renaming the named batch of the named job.
        /// </summary>
        public RenameBatchDialog(string jobName, string batchName)
        {
            InitializeComponent();
            m_strOldBatchName = batchName;
            promptLabel.Text = string.Format(promptLabel.Text, batchName, jobName);
            this.batchName.Text = batchName;
            // Subscribed after the box is pre-filled, so that assignment leaves OK disabled until
            // the user edits.
            this.batchName.TextChanged += new EventHandler(batchName_TextChanged);
        }

        /// <summary>
        /// The name typed, without leading and trailing blanks.
        /// </summary>
        public string NewBatchName
        {
            get { return batchName.Text.Trim(); }
        }

        private void batchName_TextChanged(object sender, EventArgs e)
        {
            // The comparison is case-sensitive. With the old name Batch1, typing " Batch1 " keeps
            // OK off, while "batch1" turns it on.
            ok.Enabled = NewBatchName.Length > 0 && NewBatchName != m_strOldBatchName;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RenameBatchDialog));
            this.promptLabel = new LabelControl();
            this.batchName = new TextEdit();
            this.ok = new SimpleButton();
            this.cancel = new SimpleButton();
            this.SuspendLayout();
            resources.ApplyResources(this.promptLabel, "promptLabel");
            this.promptLabel.Name = "promptLabel";
            resources.ApplyResources(this.batchName, "batchName");
            this.batchName.Name = "batchName";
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
            this.Controls.Add(this.batchName);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameBatchDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}

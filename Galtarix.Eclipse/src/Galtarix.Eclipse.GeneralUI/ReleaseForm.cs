/*
 * A DevExpress WinForms dialog that shows release progress with a progress bar, a status label, a
 * read-only log and a five-row table of job and batch names plus document, page and time counts.
 * Protected internal fields let code elsewhere in the assembly or subclasses update these controls
 * and wire up the buttons. Text, sizes and positions come from the form's resources. While the
 * close button is disabled, command keys are swallowed.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;

namespace Galtarix.Eclipse.GeneralUI
{
    public class ReleaseForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        protected internal MyHideCaretDevxMemoEdit releaseLog;
        protected internal LabelControl releaseStatusLabel;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        protected internal DevExpress.XtraEditors.ProgressBarControl releaseProgressBar;
        protected internal LabelControl docProcessedLabel;
        protected internal LabelControl pageProcessedLabel;
        protected internal LabelControl docTotalLabel;
        protected internal LabelControl pageTotalLabel;
        private LabelControl labelControl9;
        private LabelControl labelControl11;
        protected internal DevExpress.XtraEditors.SimpleButton cancelButton;
        protected internal LabelControl timeElapsedLabel;
        protected internal LabelControl timeTotalLabel;
        private LabelControl labelControl3;
        protected internal LabelControl batchNameLabel;
        protected internal SimpleButton cancelAllButton;
        private DevExpress.Utils.Layout.TablePanel tablePanelBatchInfo;
        private LabelControl labelControl4;
        protected internal LabelControl jobNameLabel;
        protected internal DevExpress.XtraEditors.SimpleButton closeButton;

        public ReleaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true marks the key as handled, so shortcut and dialog keys do nothing until
        /// closeButton is enabled again.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!closeButton.Enabled)
                return true;
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReleaseForm));
            this.releaseProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.releaseStatusLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.docProcessedLabel = new DevExpress.XtraEditors.LabelControl();
            this.pageProcessedLabel = new DevExpress.XtraEditors.LabelControl();
            this.docTotalLabel = new DevExpress.XtraEditors.LabelControl();
            this.pageTotalLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.timeElapsedLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.timeTotalLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.batchNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.cancelAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.releaseLog = new Galtarix.Eclipse.GeneralUI.MyHideCaretDevxMemoEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.jobNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.tablePanelBatchInfo = new DevExpress.Utils.Layout.TablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.releaseProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelBatchInfo)).BeginInit();
            this.tablePanelBatchInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // releaseProgressBar
            // 
            resources.ApplyResources(this.releaseProgressBar, "releaseProgressBar");
            this.releaseProgressBar.Name = "releaseProgressBar";
            // 
            // releaseStatusLabel
            // 
            resources.ApplyResources(this.releaseStatusLabel, "releaseStatusLabel");
            this.releaseStatusLabel.Appearance.Options.UseTextOptions = true;
            this.releaseStatusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.releaseStatusLabel.AutoEllipsis = true;
            this.releaseStatusLabel.Name = "releaseStatusLabel";
            // 
            // labelControl1
            // 
            this.tablePanelBatchInfo.SetColumn(this.labelControl1, 0);
            this.tablePanelBatchInfo.SetColumnSpan(this.labelControl1, 2);
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            this.tablePanelBatchInfo.SetRow(this.labelControl1, 2);
            // 
            // labelControl2
            // 
            this.tablePanelBatchInfo.SetColumn(this.labelControl2, 0);
            this.tablePanelBatchInfo.SetColumnSpan(this.labelControl2, 2);
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            this.tablePanelBatchInfo.SetRow(this.labelControl2, 3);
            // 
            // docProcessedLabel
            // 
            this.docProcessedLabel.Appearance.Options.UseTextOptions = true;
            this.docProcessedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.docProcessedLabel, "docProcessedLabel");
            this.tablePanelBatchInfo.SetColumn(this.docProcessedLabel, 2);
            this.docProcessedLabel.Name = "docProcessedLabel";
            this.tablePanelBatchInfo.SetRow(this.docProcessedLabel, 2);
            // 
            // pageProcessedLabel
            // 
            this.pageProcessedLabel.Appearance.Options.UseTextOptions = true;
            this.pageProcessedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.pageProcessedLabel, "pageProcessedLabel");
            this.tablePanelBatchInfo.SetColumn(this.pageProcessedLabel, 2);
            this.pageProcessedLabel.Name = "pageProcessedLabel";
            this.tablePanelBatchInfo.SetRow(this.pageProcessedLabel, 3);
            // 
            // docTotalLabel
            // 
            resources.ApplyResources(this.docTotalLabel, "docTotalLabel");
            this.tablePanelBatchInfo.SetColumn(this.docTotalLabel, 4);
            this.docTotalLabel.Name = "docTotalLabel";
            this.tablePanelBatchInfo.SetRow(this.docTotalLabel, 2);
            // 
            // pageTotalLabel
            // 
            resources.ApplyResources(this.pageTotalLabel, "pageTotalLabel");
            this.tablePanelBatchInfo.SetColumn(this.pageTotalLabel, 4);
            this.pageTotalLabel.Name = "pageTotalLabel";
            this.tablePanelBatchInfo.SetRow(this.pageTotalLabel, 3);
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.tablePanelBatchInfo.SetColumn(this.labelControl7, 3);
            this.labelControl7.Name = "labelControl7";
            this.tablePanelBatchInfo.SetRow(this.labelControl7, 2);
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.tablePanelBatchInfo.SetColumn(this.labelControl8, 3);
            this.labelControl8.Name = "labelControl8";
            this.tablePanelBatchInfo.SetRow(this.labelControl8, 3);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // labelControl9
            // 
            this.tablePanelBatchInfo.SetColumn(this.labelControl9, 0);
            this.tablePanelBatchInfo.SetColumnSpan(this.labelControl9, 2);
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            this.tablePanelBatchInfo.SetRow(this.labelControl9, 4);
            // 
            // timeElapsedLabel
            // 
            this.timeElapsedLabel.Appearance.Options.UseTextOptions = true;
            this.timeElapsedLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.timeElapsedLabel, "timeElapsedLabel");
            this.tablePanelBatchInfo.SetColumn(this.timeElapsedLabel, 2);
            this.timeElapsedLabel.Name = "timeElapsedLabel";
            this.tablePanelBatchInfo.SetRow(this.timeElapsedLabel, 4);
            // 
            // labelControl11
            // 
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.tablePanelBatchInfo.SetColumn(this.labelControl11, 3);
            this.labelControl11.Name = "labelControl11";
            this.tablePanelBatchInfo.SetRow(this.labelControl11, 4);
            // 
            // timeTotalLabel
            // 
            resources.ApplyResources(this.timeTotalLabel, "timeTotalLabel");
            this.tablePanelBatchInfo.SetColumn(this.timeTotalLabel, 4);
            this.timeTotalLabel.Name = "timeTotalLabel";
            this.tablePanelBatchInfo.SetRow(this.timeTotalLabel, 4);
            // 
            // labelControl3
            // 
            this.tablePanelBatchInfo.SetColumn(this.labelControl3, 0);
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            this.tablePanelBatchInfo.SetRow(this.labelControl3, 1);
            // 
            // batchNameLabel
            // 
            this.batchNameLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("batchNameLabel.Appearance.Font")));
            this.batchNameLabel.Appearance.Options.UseFont = true;
            this.tablePanelBatchInfo.SetColumn(this.batchNameLabel, 1);
            this.tablePanelBatchInfo.SetColumnSpan(this.batchNameLabel, 4);
            resources.ApplyResources(this.batchNameLabel, "batchNameLabel");
            this.batchNameLabel.Name = "batchNameLabel";
            this.tablePanelBatchInfo.SetRow(this.batchNameLabel, 1);
            // 
            // cancelAllButton
            // 
            resources.ApplyResources(this.cancelAllButton, "cancelAllButton");
            this.cancelAllButton.Name = "cancelAllButton";
            // 
            // releaseLog
            // 
            resources.ApplyResources(this.releaseLog, "releaseLog");
            this.releaseLog.Name = "releaseLog";
            this.releaseLog.Properties.ReadOnly = true;
            // 
            // labelControl4
            // 
            this.tablePanelBatchInfo.SetColumn(this.labelControl4, 0);
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            this.tablePanelBatchInfo.SetRow(this.labelControl4, 0);
            // 
            // jobNameLabel
            // 
            this.jobNameLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("jobNameLabel.Appearance.Font")));
            this.jobNameLabel.Appearance.Options.UseFont = true;
            this.tablePanelBatchInfo.SetColumn(this.jobNameLabel, 1);
            this.tablePanelBatchInfo.SetColumnSpan(this.jobNameLabel, 4);
            resources.ApplyResources(this.jobNameLabel, "jobNameLabel");
            this.jobNameLabel.Name = "jobNameLabel";
            this.tablePanelBatchInfo.SetRow(this.jobNameLabel, 0);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            // 
            // tablePanelBatchInfo
            // 
            this.tablePanelBatchInfo.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 30.2F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 34.84F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 48.11F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 7.16F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 89.69F)});
            this.tablePanelBatchInfo.Controls.Add(this.labelControl4);
            this.tablePanelBatchInfo.Controls.Add(this.labelControl3);
            this.tablePanelBatchInfo.Controls.Add(this.jobNameLabel);
            this.tablePanelBatchInfo.Controls.Add(this.batchNameLabel);
            this.tablePanelBatchInfo.Controls.Add(this.timeTotalLabel);
            this.tablePanelBatchInfo.Controls.Add(this.labelControl1);
            this.tablePanelBatchInfo.Controls.Add(this.labelControl11);
            this.tablePanelBatchInfo.Controls.Add(this.docProcessedLabel);
            this.tablePanelBatchInfo.Controls.Add(this.timeElapsedLabel);
            this.tablePanelBatchInfo.Controls.Add(this.labelControl7);
            this.tablePanelBatchInfo.Controls.Add(this.labelControl9);
            this.tablePanelBatchInfo.Controls.Add(this.docTotalLabel);
            this.tablePanelBatchInfo.Controls.Add(this.labelControl2);
            this.tablePanelBatchInfo.Controls.Add(this.pageTotalLabel);
            this.tablePanelBatchInfo.Controls.Add(this.labelControl8);
            this.tablePanelBatchInfo.Controls.Add(this.pageProcessedLabel);
            resources.ApplyResources(this.tablePanelBatchInfo, "tablePanelBatchInfo");
            this.tablePanelBatchInfo.Name = "tablePanelBatchInfo";
            this.tablePanelBatchInfo.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            // 
            // ReleaseForm
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanelBatchInfo);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.releaseLog);
            this.Controls.Add(this.cancelAllButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.releaseStatusLabel);
            this.Controls.Add(this.releaseProgressBar);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReleaseForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.releaseProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.releaseLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanelBatchInfo)).EndInit();
            this.tablePanelBatchInfo.ResumeLayout(false);
            this.tablePanelBatchInfo.PerformLayout();
            this.ResumeLayout(false);

        }
    }

    public class MyHideCaretDevxMemoEdit : MemoEdit
    {
        /// <summary>
        /// The base handler runs first so the message is processed normally, then any caret it
        /// showed is hidden, keeping the read-only log free of a blinking cursor.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            base.WndProc(ref msg);
            base.HideCaret();
        }
    }
}

/*
 * Shows a modal About box whose text and colors come from the OEM resource manager and the
 * toolkit's license queries. The static ShowDialog builds the form, fills its labels, recolors
 * them with the OEM fore color and blocks until the user closes it. OnPaint draws the OEM image
 * over the whole client area, and the transparent labels and panels let that image show through.
 * The Legal Notices button opens a second modal form owned by this one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.OEMBase;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// About dialog showing the OEM product, version, scanner and license information.
    /// </summary>
    [Help(HelpID.AboutDialog)]
    public class OEMAboutDialog : DevExpress.XtraEditors.XtraForm
    {
        // ImageObject for logo image
        private Image AboutImage;

        /// <summary>
        /// Constructor
        /// </summary>
        public OEMAboutDialog()
        {
            InitializeComponent();

            // The two layout panels switch to right-to-left only when the form itself is set to
            // Yes, which mirrors their caption and value columns.
            if (RightToLeft == RightToLeft.Yes)
            {
                tableLayoutPanelInfo.RightToLeft = RightToLeft.Yes;
                tableLayoutPanelCopyright.RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Show this dialog.
        /// </summary>
        /// <param name="VRSVersion">VRS version number.</param>
        /// <param name="scannerModel">Scanner model name.</param>
        /// 
        public static void ShowDialog(string VRSVersion, string scannerModel) {

            OEMResourceManager OEMRes = Galtarix.VRS.UI.Common.OEMBase.OEMResourceManager.GetInstance();
            OEMAboutDialog oEMAboutDlg = new OEMAboutDialog();

            oEMAboutDlg.AboutImage = OEMRes.AboutImage;

            // The title loaded from resources serves as a format string, so a {0} in it is
            // replaced by the application name.
            oEMAboutDlg.Text = String.Format(oEMAboutDlg.Text, OEMRes.ApplicationName);
            oEMAboutDlg.VRSVersion.Text = VRSVersion;
            // The chained assignment hides both the VRS version value and its caption, even though
            // the text was filled in on the line above.
            oEMAboutDlg.VRSVersion.Visible = oEMAboutDlg.VRSVersionLabel.Visible = false;
            oEMAboutDlg.LicenseLevel.Text = Toolkit.ToolkitManager.AboutBoxLicenseLevel();
            oEMAboutDlg.LicenseState.Text = Toolkit.ToolkitManager.AboutBoxLicenseState();
            oEMAboutDlg.ScannerModel.Text = scannerModel; // NOTE: ScannerModel is in sentence case instead of camel case (to match other Label control names)
            oEMAboutDlg.ProductVersion.Text = OEMRes.ProductVersion;
            oEMAboutDlg.Copyright.Text = OEMRes.Copyright;
            // The OEM fore color replaces the black that the designer sets, on captions and values
            // alike.
            Color foreColor = OEMRes.AboutForeColor;
            Color backColor = OEMRes.AboutBackColor;
            oEMAboutDlg.LicenceLevelLabel.ForeColor = foreColor;
            oEMAboutDlg.LicenseLevel.ForeColor = foreColor;
            oEMAboutDlg.LicenseStateLabel.ForeColor = foreColor;
            oEMAboutDlg.LicenseState.ForeColor = foreColor;
            oEMAboutDlg.ProductVersionLabel.ForeColor = foreColor;
            oEMAboutDlg.ProductVersion.ForeColor = foreColor;
            oEMAboutDlg.VRSVersionLabel.ForeColor = foreColor;
            oEMAboutDlg.VRSVersion.ForeColor = foreColor;
            oEMAboutDlg.ScannerModelLabel.ForeColor = foreColor;
            oEMAboutDlg.ScannerModel.ForeColor = foreColor;
            oEMAboutDlg.Copyright.ForeColor = foreColor;

            // Blocks until the dialog closes; Ok carries DialogResult.OK and is also the
            // CancelButton, so pressing Esc closes the dialog as well.
            oEMAboutDlg.ShowDialog();
        }

        /// <summary>
        /// Override OnPaint to draw the image
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is drawn until ShowDialog has set the image; once set, the image is
            // stretched to the client size, so its aspect ratio follows the dialog's shape.
            if (this.AboutImage != null)
            {
                e.Graphics.DrawImage(this.AboutImage, 0, 0, this.ClientSize.Width, this.ClientSize.Height);
            }

        }

        /// <summary>
        /// User clicked Legal Notices button.
        /// </summary>
        /// <param name="sender">Object sending the message.</param>
        /// <param name="e">EventArgs</param>
        private void btnLegalNotices_Click(object sender, EventArgs e) {
            // The notices form is owned by this dialog and is disposed by the using block once it
            // closes.
            OEMResourceManager oemResources = OEMResourceManager.GetInstance();
            using (LegalNoticesForm dialog = new LegalNoticesForm(oemResources)) {
                dialog.ShowDialog(this);
            }
        }

        #region Designer-generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label ProductVersionLabel;
        private System.Windows.Forms.Label ScannerModelLabel;
        private System.Windows.Forms.Label VRSVersionLabel;
        private DevExpress.XtraEditors.BaseButton Ok;
        private System.Windows.Forms.Label ProductVersion;
        private System.Windows.Forms.Label VRSVersion;
        private System.Windows.Forms.Label ScannerModel;
        private System.Windows.Forms.Label LicenseLevel;
        private System.Windows.Forms.Label LicenceLevelLabel;
        private System.Windows.Forms.Label Copyright;
        private System.Windows.Forms.Label LicenseStateLabel;
        private System.Windows.Forms.Label LicenseState;
        private DevExpress.XtraEditors.BaseButton btnLegalNotices;
        private DevExpress.Utils.Layout.TablePanel tableLayoutPanelInfo;
        private DevExpress.Utils.Layout.TablePanel tableLayoutPanelCopyright;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OEMAboutDialog));
            this.ProductVersionLabel = new System.Windows.Forms.Label();
            this.ScannerModelLabel = new System.Windows.Forms.Label();
            this.VRSVersionLabel = new System.Windows.Forms.Label();
            this.Ok = new DevExpress.XtraEditors.BaseButton();
            this.ProductVersion = new System.Windows.Forms.Label();
            this.VRSVersion = new System.Windows.Forms.Label();
            this.ScannerModel = new System.Windows.Forms.Label();
            this.LicenseLevel = new System.Windows.Forms.Label();
            this.LicenceLevelLabel = new System.Windows.Forms.Label();
            this.Copyright = new System.Windows.Forms.Label();
            this.LicenseStateLabel = new System.Windows.Forms.Label();
            this.LicenseState = new System.Windows.Forms.Label();
            this.btnLegalNotices = new DevExpress.XtraEditors.BaseButton();
            this.tableLayoutPanelInfo = new DevExpress.Utils.Layout.TablePanel();
            this.tableLayoutPanelCopyright = new DevExpress.Utils.Layout.TablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanelInfo)).BeginInit();
            this.tableLayoutPanelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanelCopyright)).BeginInit();
            this.tableLayoutPanelCopyright.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProductVersionLabel
            // 
            resources.ApplyResources(this.ProductVersionLabel, "ProductVersionLabel");
            this.ProductVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.ProductVersionLabel, 0);
            this.ProductVersionLabel.ForeColor = System.Drawing.Color.Black;
            this.ProductVersionLabel.Name = "ProductVersionLabel";
            this.tableLayoutPanelInfo.SetRow(this.ProductVersionLabel, 2);
            // 
            // ScannerModelLabel
            // 
            resources.ApplyResources(this.ScannerModelLabel, "ScannerModelLabel");
            this.ScannerModelLabel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.ScannerModelLabel, 0);
            this.ScannerModelLabel.ForeColor = System.Drawing.Color.Black;
            this.ScannerModelLabel.Name = "ScannerModelLabel";
            this.tableLayoutPanelInfo.SetRow(this.ScannerModelLabel, 3);
            // 
            // VRSVersionLabel
            // 
            resources.ApplyResources(this.VRSVersionLabel, "VRSVersionLabel");
            this.VRSVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.VRSVersionLabel, 0);
            this.VRSVersionLabel.ForeColor = System.Drawing.Color.Black;
            this.VRSVersionLabel.Name = "VRSVersionLabel";
            this.tableLayoutPanelInfo.SetRow(this.VRSVersionLabel, 4);
            // 
            // Ok
            // 
            resources.ApplyResources(this.Ok, "Ok");
            this.tableLayoutPanelCopyright.SetColumn(this.Ok, 2);
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Name = "Ok";
            this.tableLayoutPanelCopyright.SetRow(this.Ok, 1);
            // 
            // ProductVersion
            // 
            resources.ApplyResources(this.ProductVersion, "ProductVersion");
            this.ProductVersion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.ProductVersion, 1);
            this.ProductVersion.ForeColor = System.Drawing.Color.Black;
            this.ProductVersion.Name = "ProductVersion";
            this.tableLayoutPanelInfo.SetRow(this.ProductVersion, 2);
            // 
            // VRSVersion
            // 
            resources.ApplyResources(this.VRSVersion, "VRSVersion");
            this.VRSVersion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.VRSVersion, 1);
            this.VRSVersion.ForeColor = System.Drawing.Color.Black;
            this.VRSVersion.Name = "VRSVersion";
            this.tableLayoutPanelInfo.SetRow(this.VRSVersion, 4);
            // 
            // ScannerModel
            // 
            resources.ApplyResources(this.ScannerModel, "ScannerModel");
            this.ScannerModel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.ScannerModel, 1);
            this.ScannerModel.ForeColor = System.Drawing.Color.Black;
            this.ScannerModel.Name = "ScannerModel";
            this.tableLayoutPanelInfo.SetRow(this.ScannerModel, 3);
            // 
            // LicenseLevel
            // 
            resources.ApplyResources(this.LicenseLevel, "LicenseLevel");
            this.LicenseLevel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.LicenseLevel, 1);
            this.LicenseLevel.ForeColor = System.Drawing.Color.Black;
            this.LicenseLevel.Name = "LicenseLevel";
            this.tableLayoutPanelInfo.SetRow(this.LicenseLevel, 0);
            // 
            // LicenceLevelLabel
            // 
            resources.ApplyResources(this.LicenceLevelLabel, "LicenceLevelLabel");
            this.LicenceLevelLabel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.LicenceLevelLabel, 0);
            this.LicenceLevelLabel.ForeColor = System.Drawing.Color.Black;
            this.LicenceLevelLabel.Name = "LicenceLevelLabel";
            this.tableLayoutPanelInfo.SetRow(this.LicenceLevelLabel, 0);
            // 
            // Copyright
            // 
            resources.ApplyResources(this.Copyright, "Copyright");
            this.Copyright.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelCopyright.SetColumn(this.Copyright, 0);
            this.tableLayoutPanelCopyright.SetColumnSpan(this.Copyright, 3);
            this.Copyright.ForeColor = System.Drawing.Color.Black;
            this.Copyright.Name = "Copyright";
            this.tableLayoutPanelCopyright.SetRow(this.Copyright, 0);
            // 
            // LicenseStateLabel
            // 
            resources.ApplyResources(this.LicenseStateLabel, "LicenseStateLabel");
            this.LicenseStateLabel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.LicenseStateLabel, 0);
            this.LicenseStateLabel.ForeColor = System.Drawing.Color.Black;
            this.LicenseStateLabel.Name = "LicenseStateLabel";
            this.tableLayoutPanelInfo.SetRow(this.LicenseStateLabel, 1);
            // 
            // LicenseState
            // 
            resources.ApplyResources(this.LicenseState, "LicenseState");
            this.LicenseState.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.SetColumn(this.LicenseState, 1);
            this.LicenseState.ForeColor = System.Drawing.Color.Black;
            this.LicenseState.Name = "LicenseState";
            this.tableLayoutPanelInfo.SetRow(this.LicenseState, 1);
            // 
            // btnLegalNotices
            // 
            resources.ApplyResources(this.btnLegalNotices, "btnLegalNotices");
            this.tableLayoutPanelCopyright.SetColumn(this.btnLegalNotices, 1);
            this.btnLegalNotices.Name = "btnLegalNotices";
            this.tableLayoutPanelCopyright.SetRow(this.btnLegalNotices, 1);
            this.btnLegalNotices.Click += new System.EventHandler(this.btnLegalNotices_Click);
            // 
            // tableLayoutPanelInfo
            // 
            this.tableLayoutPanelInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelInfo.Appearance.Options.UseBackColor = true;
            this.tableLayoutPanelInfo.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.tableLayoutPanelInfo.Controls.Add(this.VRSVersion);
            this.tableLayoutPanelInfo.Controls.Add(this.VRSVersionLabel);
            this.tableLayoutPanelInfo.Controls.Add(this.ProductVersion);
            this.tableLayoutPanelInfo.Controls.Add(this.ScannerModelLabel);
            this.tableLayoutPanelInfo.Controls.Add(this.ScannerModel);
            this.tableLayoutPanelInfo.Controls.Add(this.LicenseState);
            this.tableLayoutPanelInfo.Controls.Add(this.ProductVersionLabel);
            this.tableLayoutPanelInfo.Controls.Add(this.LicenseLevel);
            this.tableLayoutPanelInfo.Controls.Add(this.LicenseStateLabel);
            this.tableLayoutPanelInfo.Controls.Add(this.LicenceLevelLabel);
            resources.ApplyResources(this.tableLayoutPanelInfo, "tableLayoutPanelInfo");
            this.tableLayoutPanelInfo.Name = "tableLayoutPanelInfo";
            this.tableLayoutPanelInfo.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            // 
            // tableLayoutPanelCopyright
            // 
            this.tableLayoutPanelCopyright.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelCopyright.Appearance.Options.UseBackColor = true;
            this.tableLayoutPanelCopyright.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 37.13F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 58.25F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 54.62F)});
            this.tableLayoutPanelCopyright.Controls.Add(this.Ok);
            this.tableLayoutPanelCopyright.Controls.Add(this.Copyright);
            this.tableLayoutPanelCopyright.Controls.Add(this.btnLegalNotices);
            resources.ApplyResources(this.tableLayoutPanelCopyright, "tableLayoutPanelCopyright");
            this.tableLayoutPanelCopyright.Name = "tableLayoutPanelCopyright";
            this.tableLayoutPanelCopyright.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            // 
            // OEMAboutDialog
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Ok;
            this.Controls.Add(this.tableLayoutPanelCopyright);
            this.Controls.Add(this.tableLayoutPanelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OEMAboutDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanelInfo)).EndInit();
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableLayoutPanelCopyright)).EndInit();
            this.tableLayoutPanelCopyright.ResumeLayout(false);
            this.tableLayoutPanelCopyright.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion // Designer-generated code
    }
}

using System;

namespace Galtarix.Eclipse.GeneralUI
{
  partial class AddExportConnectorsDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddExportConnectorsDialog));
      this.listBoxControlExportConnectors = new DevExpress.XtraEditors.ListBoxControl();
      this.btnInstall = new DevExpress.XtraEditors.SimpleButton();
      this.btnClose = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.listBoxControlExportConnectors)).BeginInit();
      this.SuspendLayout();
      // 
      // listBoxControlExportConnectors
      // 
      resources.ApplyResources(this.listBoxControlExportConnectors, "listBoxControlExportConnectors");
      this.listBoxControlExportConnectors.Name = "listBoxControlExportConnectors";
      this.listBoxControlExportConnectors.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.listBoxControlExportConnectors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxControlExportConnectors_MouseDoubleClick);
      // 
      // btnInstall
      // 
      resources.ApplyResources(this.btnInstall, "btnInstall");
      this.btnInstall.Name = "btnInstall";
      this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // AddExportConnectorsDialog
      // 
      this.AcceptButton = this.btnInstall;
      this.Appearance.Options.UseFont = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnClose;
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnInstall);
      this.Controls.Add(this.listBoxControlExportConnectors);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AddExportConnectorsDialog";
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.listBoxControlExportConnectors)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    private DevExpress.XtraEditors.ListBoxControl listBoxControlExportConnectors;
    private DevExpress.XtraEditors.SimpleButton btnInstall;
    private DevExpress.XtraEditors.SimpleButton btnClose;
  }
}

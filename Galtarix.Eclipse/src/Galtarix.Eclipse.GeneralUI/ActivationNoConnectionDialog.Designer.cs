namespace Galtarix.Eclipse.GeneralUI
{
  partial class ActivationNoConnectionDialog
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationNoConnectionDialog));
      labelControl1 = new DevExpress.XtraEditors.LabelControl();
      labelControl3 = new DevExpress.XtraEditors.LabelControl();
      textEditLicenseFile = new DevExpress.XtraEditors.TextEdit();
      labelControl4 = new DevExpress.XtraEditors.LabelControl();
      labelControl5 = new DevExpress.XtraEditors.LabelControl();
      labelControl6 = new DevExpress.XtraEditors.LabelControl();
      hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
      simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
      labelControl2 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)textEditLicenseFile.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)hyperLinkEdit1.Properties).BeginInit();
      SuspendLayout();
      // 
      // labelControl1
      // 
      labelControl1.Appearance.Options.UseTextOptions = true;
      labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(labelControl1, "labelControl1");
      labelControl1.Name = "labelControl1";
      // 
      // labelControl3
      // 
      resources.ApplyResources(labelControl3, "labelControl3");
      labelControl3.Name = "labelControl3";
      // 
      // textEditLicenseFile
      // 
      resources.ApplyResources(textEditLicenseFile, "textEditLicenseFile");
      textEditLicenseFile.Name = "textEditLicenseFile";
      textEditLicenseFile.Properties.ReadOnly = true;
      // 
      // labelControl4
      // 
      labelControl4.Appearance.Options.UseTextOptions = true;
      labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(labelControl4, "labelControl4");
      labelControl4.Name = "labelControl4";
      // 
      // labelControl5
      // 
      labelControl5.Appearance.Options.UseTextOptions = true;
      labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(labelControl5, "labelControl5");
      labelControl5.Name = "labelControl5";
      // 
      // labelControl6
      // 
      resources.ApplyResources(labelControl6, "labelControl6");
      labelControl6.Name = "labelControl6";
      // 
      // hyperLinkEdit1
      // 
      resources.ApplyResources(hyperLinkEdit1, "hyperLinkEdit1");
      hyperLinkEdit1.Name = "hyperLinkEdit1";
      hyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
      hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      // 
      // simpleButtonOK
      // 
      resources.ApplyResources(simpleButtonOK, "simpleButtonOK");
      simpleButtonOK.Name = "simpleButtonOK";
      simpleButtonOK.Click += simpleButtonOK_Click;
      // 
      // labelControl2
      // 
      labelControl2.Appearance.Options.UseTextOptions = true;
      labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(labelControl2, "labelControl2");
      labelControl2.Name = "labelControl2";
      // 
      // ActivationNoConnectionDialog
      // 
      AcceptButton = simpleButtonOK;
      Appearance.Options.UseFont = true;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(simpleButtonOK);
      Controls.Add(hyperLinkEdit1);
      Controls.Add(labelControl6);
      Controls.Add(labelControl5);
      Controls.Add(labelControl4);
      Controls.Add(textEditLicenseFile);
      Controls.Add(labelControl3);
      Controls.Add(labelControl2);
      Controls.Add(labelControl1);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("ActivationNoConnectionDialog.IconOptions.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ActivationNoConnectionDialog";
      ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)textEditLicenseFile.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)hyperLinkEdit1.Properties).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    private Galtarix.Eclipse.Toolkit.ActivationNoConnectionDialogManager m_DialogManager;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.TextEdit textEditLicenseFile;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
    private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
    private DevExpress.XtraEditors.LabelControl labelControl2;
  }
}

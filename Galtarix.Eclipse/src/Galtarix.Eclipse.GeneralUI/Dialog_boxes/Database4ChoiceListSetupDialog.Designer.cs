namespace Galtarix.Eclipse.GeneralUI.Dialog_boxes
{
    partial class Database4ChoiceListSetupDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Database4ChoiceListSetupDialog));
            this.lblOdbcDataSource = new DevExpress.XtraEditors.LabelControl();
            this.lblTable = new DevExpress.XtraEditors.LabelControl();
            this.lblLookupField = new DevExpress.XtraEditors.LabelControl();
            this.ecomboOdbcDataSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ecomboTable = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ecomboLookupField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.groupLookupInformation = new DevExpress.XtraEditors.GroupControl();
            this.lblDescriptionField = new DevExpress.XtraEditors.LabelControl();
            this.ecomboDescriptionField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupDataSourceInformation = new DevExpress.XtraEditors.GroupControl();
            this.lblWorkgroupFile = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkgroupFile = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new Galtarix.VRS.UI.Common.Tools.CustomTextEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseWorkgroupFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialogSelectWorkgroupFile = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboOdbcDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboLookupField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLookupInformation)).BeginInit();
            this.groupLookupInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboDescriptionField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataSourceInformation)).BeginInit();
            this.groupDataSourceInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkgroupFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOdbcDataSource
            // 
            resources.ApplyResources(this.lblOdbcDataSource, "lblOdbcDataSource");
            this.lblOdbcDataSource.Name = "lblOdbcDataSource";
            // 
            // lblTable
            // 
            resources.ApplyResources(this.lblTable, "lblTable");
            this.lblTable.Name = "lblTable";
            // 
            // lblLookupField
            // 
            resources.ApplyResources(this.lblLookupField, "lblLookupField");
            this.lblLookupField.Name = "lblLookupField";
            // 
            // ecomboOdbcDataSource
            // 
            resources.ApplyResources(this.ecomboOdbcDataSource, "ecomboOdbcDataSource");
            this.ecomboOdbcDataSource.Name = "ecomboOdbcDataSource";
            this.ecomboOdbcDataSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboOdbcDataSource.Properties.Buttons"))))});
            this.ecomboOdbcDataSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboOdbcDataSource.Tag = "dsn";
            this.ecomboOdbcDataSource.EditValueChanged += new System.EventHandler(this.ecomboOdbcDataSource_EditValueChanged);
            // 
            // ecomboTable
            // 
            resources.ApplyResources(this.ecomboTable, "ecomboTable");
            this.ecomboTable.Name = "ecomboTable";
            this.ecomboTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboTable.Properties.Buttons"))))});
            this.ecomboTable.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboTable.EditValueChanged += new System.EventHandler(this.ecomboTable_EditValueChanged);
            // 
            // ecomboLookupField
            // 
            resources.ApplyResources(this.ecomboLookupField, "ecomboLookupField");
            this.ecomboLookupField.Name = "ecomboLookupField";
            this.ecomboLookupField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboLookupField.Properties.Buttons"))))});
            this.ecomboLookupField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboLookupField.EditValueChanged += new System.EventHandler(this.ecomboLookupField_EditValueChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // groupLookupInformation
            // 
            resources.ApplyResources(this.groupLookupInformation, "groupLookupInformation");
            this.groupLookupInformation.Controls.Add(this.lblDescriptionField);
            this.groupLookupInformation.Controls.Add(this.ecomboLookupField);
            this.groupLookupInformation.Controls.Add(this.lblTable);
            this.groupLookupInformation.Controls.Add(this.ecomboDescriptionField);
            this.groupLookupInformation.Controls.Add(this.ecomboTable);
            this.groupLookupInformation.Controls.Add(this.lblLookupField);
            this.groupLookupInformation.Name = "groupLookupInformation";
            // 
            // lblDescriptionField
            // 
            resources.ApplyResources(this.lblDescriptionField, "lblDescriptionField");
            this.lblDescriptionField.Name = "lblDescriptionField";
            // 
            // ecomboDescriptionField
            // 
            resources.ApplyResources(this.ecomboDescriptionField, "ecomboDescriptionField");
            this.ecomboDescriptionField.Name = "ecomboDescriptionField";
            this.ecomboDescriptionField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboDescriptionField.Properties.Buttons"))))});
            this.ecomboDescriptionField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboDescriptionField.EditValueChanged += new System.EventHandler(this.ecomboDescriptionField_EditValueChanged);
            // 
            // groupDataSourceInformation
            // 
            this.groupDataSourceInformation.Controls.Add(this.lblOdbcDataSource);
            this.groupDataSourceInformation.Controls.Add(this.lblWorkgroupFile);
            this.groupDataSourceInformation.Controls.Add(this.lblPassword);
            this.groupDataSourceInformation.Controls.Add(this.txtWorkgroupFile);
            this.groupDataSourceInformation.Controls.Add(this.txtPassword);
            this.groupDataSourceInformation.Controls.Add(this.ecomboOdbcDataSource);
            this.groupDataSourceInformation.Controls.Add(this.txtUserName);
            this.groupDataSourceInformation.Controls.Add(this.lblUserName);
            this.groupDataSourceInformation.Controls.Add(this.btnBrowseWorkgroupFile);
            this.groupDataSourceInformation.Controls.Add(this.btnConnect);
            this.groupDataSourceInformation.Controls.Add(this.btnRefresh);
            resources.ApplyResources(this.groupDataSourceInformation, "groupDataSourceInformation");
            this.groupDataSourceInformation.Name = "groupDataSourceInformation";
            // 
            // lblWorkgroupFile
            // 
            resources.ApplyResources(this.lblWorkgroupFile, "lblWorkgroupFile");
            this.lblWorkgroupFile.Name = "lblWorkgroupFile";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtWorkgroupFile
            // 
            resources.ApplyResources(this.txtWorkgroupFile, "txtWorkgroupFile");
            this.txtWorkgroupFile.Name = "txtWorkgroupFile";
            this.txtWorkgroupFile.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Tag = "pwd";
            this.txtPassword.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Tag = "uid";
            this.txtUserName.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // btnBrowseWorkgroupFile
            // 
            resources.ApplyResources(this.btnBrowseWorkgroupFile, "btnBrowseWorkgroupFile");
            this.btnBrowseWorkgroupFile.Name = "btnBrowseWorkgroupFile";
            this.btnBrowseWorkgroupFile.Click += new System.EventHandler(this.btnBrowseWorkgroupFile_Click);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // openFileDialogSelectWorkgroupFile
            // 
            this.openFileDialogSelectWorkgroupFile.FileName = "system.mdw";
            resources.ApplyResources(this.openFileDialogSelectWorkgroupFile, "openFileDialogSelectWorkgroupFile");
            this.openFileDialogSelectWorkgroupFile.InitialDirectory = "C:\\";
            // 
            // Database4ChoiceListSetupDialog
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupLookupInformation);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupDataSourceInformation);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Database4ChoiceListSetupDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DatabaseLookupSetupDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Database4ChoiceListSetupDialog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ecomboOdbcDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboLookupField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLookupInformation)).EndInit();
            this.groupLookupInformation.ResumeLayout(false);
            this.groupLookupInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboDescriptionField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataSourceInformation)).EndInit();
            this.groupDataSourceInformation.ResumeLayout(false);
            this.groupDataSourceInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkgroupFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblOdbcDataSource;
        private DevExpress.XtraEditors.LabelControl lblTable;
        private DevExpress.XtraEditors.LabelControl lblLookupField;
        private DevExpress.XtraEditors.ComboBoxEdit ecomboOdbcDataSource;
        private DevExpress.XtraEditors.ComboBoxEdit ecomboTable;
        private DevExpress.XtraEditors.ComboBoxEdit ecomboLookupField;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.LabelControl lblDescriptionField;
        private DevExpress.XtraEditors.ComboBoxEdit ecomboDescriptionField;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl lblUserName;
        private DevExpress.XtraEditors.GroupControl groupDataSourceInformation;
        private DevExpress.XtraEditors.GroupControl groupLookupInformation;
        private DevExpress.XtraEditors.LabelControl lblWorkgroupFile;
        private DevExpress.XtraEditors.TextEdit txtWorkgroupFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowseWorkgroupFile;
        private DevExpress.XtraEditors.SimpleButton btnConnect;
        private System.Windows.Forms.OpenFileDialog openFileDialogSelectWorkgroupFile;
    }
}

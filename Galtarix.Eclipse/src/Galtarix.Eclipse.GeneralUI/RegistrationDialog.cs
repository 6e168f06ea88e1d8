/*
 * Shows a registration form whose buttons and text boxes are each bound to a controller owned by a
 * RegistrationDialogManager. The constructor hands the manager this form, binds every control to
 * its controller, then calls Initialize. Button clicks call Push on the matching controller. The
 * Register click first copies the trimmed name, company, email and dongle serial into the
 * RegistrationState it shares with the manager. Every controller change ends in CommonChanged,
 * which mirrors the controller's enabled state onto its control and copies the manager's
 * DialogResult onto the form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;

using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.GeneralUI
{
    [Help( HelpID.Registration )]
    public class RegistrationDialog : FormBase
    {
        RegistrationDialogManager m_DialogManager;
        /// <summary>
        /// The same object as the manager's RegistrationState, so values written here by the
        /// Register click are visible through the manager.
        /// </summary>
        RegistrationState m_RegistrationState;

        public RegistrationDialog( RegistrationDialogManager mgr )
            : base()
        {
            InitializeComponent();

            // Runs in the constructor, before the form is shown or placed in any container.
            PositionDialog();

            m_RegistrationState = mgr.RegistrationState;

            m_DialogManager = mgr;
            // The form is assigned and the controllers bound before Initialize, so changes raised
            // during Initialize already reach the controls through the handlers.
            m_DialogManager.Form = this;
            HookupDialogManagerControllers();

            m_DialogManager.Initialize();

            // The caption resource is a format string; the OEM name fills its placeholder.
            this.Text = string.Format( GeneralUI.Properties.Resources.RegisterDialogCaption, m_RegistrationState.OEMName );
        }

        /// <summary>
        /// Buttons only need enable and result syncing, so they use CommonChanged alone. Text
        /// controllers get handlers that first copy the controller's Value into the box. The
        /// version and scanner boxes are read-only, so the controllers are their only source.
        /// </summary>
        private void HookupDialogManagerControllers()
        {
            m_DialogManager.RegisterButton.AddControl( simpleButtonRegister, CommonChanged );
            m_DialogManager.WhyRegisterButton.AddControl( simpleButtonWhy, CommonChanged );
            m_DialogManager.RemindLaterButton.AddControl( simpleButtonRemind, CommonChanged );

            m_DialogManager.UserName.AddControl( textEditName, NameChanged );
            m_DialogManager.Company.AddControl( textEditCompany, CompanyChanged );
            m_DialogManager.Email.AddControl( textEditEmail, EmailChanged );
            m_DialogManager.DongleSerialNumber.AddControl( textEditDongleSN, DongleSNChanged );
            m_DialogManager.EclipseVersion.AddControl( textEditAppVersion, AppVersionChanged );
            m_DialogManager.VrsVersion.AddControl( textEditVrsVersion, VrsVersionChanged );
            m_DialogManager.Scanner.AddControl( textEditScanner, ScannerChanged );
        }

        private void PositionDialog()
        {
            if( Parent != null )
            {
                CenterToParent();
            }
            else
            {
                CenterToScreen();
            }
        }

        private void simpleButtonWhy_Click( object sender, EventArgs e )
        {
            m_DialogManager.WhyRegisterButton.Push();
        }

        /// <summary>
        /// Each field is trimmed before storing, e.g. "  abc  " becomes "abc". The state is filled
        /// before Push so whatever Push triggers finds the typed values.
        /// </summary>
        private void simpleButtonRegister_Click( object sender, EventArgs e )
        {
            m_RegistrationState.UserName = textEditName.Text.Trim();
            m_RegistrationState.Company = textEditCompany.Text.Trim();
            m_RegistrationState.Email = textEditEmail.Text.Trim();
            m_RegistrationState.DongleSN = textEditDongleSN.Text.Trim();
   
            m_DialogManager.RegisterButton.Push();
        }

        /// <summary>
        /// This button is also the form's CancelButton and carries DialogResult.Cancel, so Esc
        /// activates it too.
        /// </summary>
        private void simpleButtonRemind_Click( object sender, EventArgs e )
        {
            m_DialogManager.RemindLaterButton.Push();
        }

        private void RegistrationDialog_FormClosing( object sender, FormClosingEventArgs e )
        {
            if( e.CloseReason == CloseReason.UserClosing )
            {
                // if user tries to close the dialog using the X button, we want to
                // uphold the "Remind me later" logic.
                m_DialogManager.RemindLaterButton.Push();
            }
        }

        #region Controller Changed Handlers
        /// <summary>
        /// Each handler pushes the controller's Value into its box, then applies the shared enable
        /// and result logic.
        /// </summary>
        private void NameChanged( object sender, ChangedEventArgs e )
        {
            textEditName.Text = m_DialogManager.UserName.Value;
            CommonChanged( sender, e );
        }

        private void CompanyChanged( object sender, ChangedEventArgs e )
        {
            textEditCompany.Text = m_DialogManager.Company.Value;
            CommonChanged( sender, e );
        }

        private void EmailChanged( object sender, ChangedEventArgs e )
        {
            textEditEmail.Text = m_DialogManager.Email.Value;
            CommonChanged( sender, e );
        }

        private void DongleSNChanged( object sender, ChangedEventArgs e )
        {
            textEditDongleSN.Text = m_DialogManager.DongleSerialNumber.Value;
            CommonChanged( sender, e );
        }

        private void AppVersionChanged( object sender, ChangedEventArgs e )
        {
            textEditAppVersion.Text = m_DialogManager.EclipseVersion.Value;
            CommonChanged( sender, e );
        }

        private void VrsVersionChanged( object sender, ChangedEventArgs e )
        {
            textEditVrsVersion.Text = m_DialogManager.VrsVersion.Value;
            CommonChanged( sender, e );
        }

        private void ScannerChanged( object sender, ChangedEventArgs e )
        {
            textEditScanner.Text = m_DialogManager.Scanner.Value;
            CommonChanged( sender, e );
        }

        /// <summary>
        /// e.Control is the control that was passed to AddControl for this controller. DialogResult
        /// is reassigned on every change; a value other than None closes a modally shown form.
        /// </summary>
        private void CommonChanged( object sender, ChangedEventArgs e )
        {
            Control ctrl = (Control)e.Control;
            ctrl.Enabled = e.Controller.Enabled;
            DialogResult = m_DialogManager.DialogResult;
        }
        #endregion

        #region Generated Code
        /// <summary>
        /// Releases the designer component container, if any, before the base form's cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: control text and placement come from resources. Register is the
        /// AcceptButton, so Enter clicks it. FormClosing is wired to the close handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RegistrationDialog ) );
            this.simpleButtonWhy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRegister = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemind = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlUserID = new DevExpress.XtraEditors.GroupControl();
            this.labelControlEmail = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCompany = new DevExpress.XtraEditors.LabelControl();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.textEditEmail = new DevExpress.XtraEditors.TextEdit();
            this.textEditCompany = new DevExpress.XtraEditors.TextEdit();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.groupControlProductId = new DevExpress.XtraEditors.GroupControl();
            this.labelControlScanner = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVrsVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAppVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDongleSN = new DevExpress.XtraEditors.LabelControl();
            this.textEditScanner = new DevExpress.XtraEditors.TextEdit();
            this.textEditVrsVersion = new DevExpress.XtraEditors.TextEdit();
            this.textEditAppVersion = new DevExpress.XtraEditors.TextEdit();
            this.textEditDongleSN = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUserID)).BeginInit();
            this.groupControlUserID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProductId)).BeginInit();
            this.groupControlProductId.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditScanner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditVrsVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAppVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDongleSN.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonWhy
            // 
            resources.ApplyResources( this.simpleButtonWhy, "simpleButtonWhy" );
            this.simpleButtonWhy.Name = "simpleButtonWhy";
            this.simpleButtonWhy.Click += new System.EventHandler( this.simpleButtonWhy_Click );
            // 
            // simpleButtonRegister
            // 
            resources.ApplyResources( this.simpleButtonRegister, "simpleButtonRegister" );
            this.simpleButtonRegister.Name = "simpleButtonRegister";
            this.simpleButtonRegister.Click += new System.EventHandler( this.simpleButtonRegister_Click );
            // 
            // simpleButtonRemind
            // 
            this.simpleButtonRemind.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources( this.simpleButtonRemind, "simpleButtonRemind" );
            this.simpleButtonRemind.Name = "simpleButtonRemind";
            this.simpleButtonRemind.Click += new System.EventHandler( this.simpleButtonRemind_Click );
            // 
            // groupControlUserID
            // 
            this.groupControlUserID.Controls.Add( this.labelControlEmail );
            this.groupControlUserID.Controls.Add( this.labelControlCompany );
            this.groupControlUserID.Controls.Add( this.labelControlName );
            this.groupControlUserID.Controls.Add( this.textEditEmail );
            this.groupControlUserID.Controls.Add( this.textEditCompany );
            this.groupControlUserID.Controls.Add( this.textEditName );
            resources.ApplyResources( this.groupControlUserID, "groupControlUserID" );
            this.groupControlUserID.Name = "groupControlUserID";
            // 
            // labelControlEmail
            // 
            resources.ApplyResources( this.labelControlEmail, "labelControlEmail" );
            this.labelControlEmail.Name = "labelControlEmail";
            // 
            // labelControlCompany
            // 
            resources.ApplyResources( this.labelControlCompany, "labelControlCompany" );
            this.labelControlCompany.Name = "labelControlCompany";
            // 
            // labelControlName
            // 
            resources.ApplyResources( this.labelControlName, "labelControlName" );
            this.labelControlName.Name = "labelControlName";
            // 
            // textEditEmail
            // 
            resources.ApplyResources( this.textEditEmail, "textEditEmail" );
            this.textEditEmail.Name = "textEditEmail";
            // 
            // textEditCompany
            // 
            resources.ApplyResources( this.textEditCompany, "textEditCompany" );
            this.textEditCompany.Name = "textEditCompany";
            // 
            // textEditName
            // 
            resources.ApplyResources( this.textEditName, "textEditName" );
            this.textEditName.Name = "textEditName";
            // 
            // groupControlProductId
            // 
            this.groupControlProductId.Controls.Add( this.labelControlScanner );
            this.groupControlProductId.Controls.Add( this.labelControlVrsVersion );
            this.groupControlProductId.Controls.Add( this.labelControlAppVersion );
            this.groupControlProductId.Controls.Add( this.labelControlDongleSN );
            this.groupControlProductId.Controls.Add( this.textEditScanner );
            this.groupControlProductId.Controls.Add( this.textEditVrsVersion );
            this.groupControlProductId.Controls.Add( this.textEditAppVersion );
            this.groupControlProductId.Controls.Add( this.textEditDongleSN );
            resources.ApplyResources( this.groupControlProductId, "groupControlProductId" );
            this.groupControlProductId.Name = "groupControlProductId";
            // 
            // labelControlScanner
            // 
            resources.ApplyResources( this.labelControlScanner, "labelControlScanner" );
            this.labelControlScanner.Name = "labelControlScanner";
            // 
            // labelControlVrsVersion
            // 
            resources.ApplyResources( this.labelControlVrsVersion, "labelControlVrsVersion" );
            this.labelControlVrsVersion.Name = "labelControlVrsVersion";
            // 
            // labelControlAppVersion
            // 
            resources.ApplyResources( this.labelControlAppVersion, "labelControlAppVersion" );
            this.labelControlAppVersion.Name = "labelControlAppVersion";
            // 
            // labelControlDongleSN
            // 
            resources.ApplyResources( this.labelControlDongleSN, "labelControlDongleSN" );
            this.labelControlDongleSN.Name = "labelControlDongleSN";
            // 
            // textEditScanner
            // 
            resources.ApplyResources( this.textEditScanner, "textEditScanner" );
            this.textEditScanner.Name = "textEditScanner";
            this.textEditScanner.Properties.ReadOnly = true;
            this.textEditScanner.TabStop = false;
            // 
            // textEditVrsVersion
            // 
            resources.ApplyResources( this.textEditVrsVersion, "textEditVrsVersion" );
            this.textEditVrsVersion.Name = "textEditVrsVersion";
            this.textEditVrsVersion.Properties.ReadOnly = true;
            this.textEditVrsVersion.TabStop = false;
            // 
            // textEditAppVersion
            // 
            resources.ApplyResources( this.textEditAppVersion, "textEditAppVersion" );
            this.textEditAppVersion.Name = "textEditAppVersion";
            this.textEditAppVersion.Properties.ReadOnly = true;
            this.textEditAppVersion.TabStop = false;
            // 
            // textEditDongleSN
            // 
            resources.ApplyResources( this.textEditDongleSN, "textEditDongleSN" );
            this.textEditDongleSN.Name = "textEditDongleSN";
            // 
            // RegistrationDialog
            // 
            this.AcceptButton = this.simpleButtonRegister;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonRemind;
            this.Controls.Add( this.groupControlProductId );
            this.Controls.Add( this.groupControlUserID );
            this.Controls.Add( this.simpleButtonRemind );
            this.Controls.Add( this.simpleButtonRegister );
            this.Controls.Add( this.simpleButtonWhy );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.RegistrationDialog_FormClosing );
            ((System.ComponentModel.ISupportInitialize)(this.groupControlUserID)).EndInit();
            this.groupControlUserID.ResumeLayout( false );
            this.groupControlUserID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProductId)).EndInit();
            this.groupControlProductId.ResumeLayout( false );
            this.groupControlProductId.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditScanner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditVrsVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAppVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDongleSN.Properties)).EndInit();
            this.ResumeLayout( false );

        }
        #endregion

        #region Control Members
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton simpleButtonWhy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRegister;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemind;
        private DevExpress.XtraEditors.GroupControl groupControlUserID;
        private DevExpress.XtraEditors.TextEdit textEditEmail;
        private DevExpress.XtraEditors.TextEdit textEditCompany;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.GroupControl groupControlProductId;
        private DevExpress.XtraEditors.TextEdit textEditScanner;
        private DevExpress.XtraEditors.TextEdit textEditVrsVersion;
        private DevExpress.XtraEditors.TextEdit textEditAppVersion;
        private DevExpress.XtraEditors.TextEdit textEditDongleSN;
        private DevExpress.XtraEditors.LabelControl labelControlEmail;
        private DevExpress.XtraEditors.LabelControl labelControlCompany;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.LabelControl labelControlScanner;
        private DevExpress.XtraEditors.LabelControl labelControlVrsVersion;
        private DevExpress.XtraEditors.LabelControl labelControlAppVersion;
        private DevExpress.XtraEditors.LabelControl labelControlDongleSN;
        #endregion
    }
}

#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;


#endregion
namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Summary description for DeactivationNoConnectionDialog.
	/// </summary>
	[Help(Galtarix.Eclipse.EclipseTools.HelpID.ID_LicenseDialog)]
	public class DeactivationNoConnectionDialog : FormBase
	{
		/// <summary>
		/// The dialog manager.
		/// </summary>
		private DeactivationNoConnectionDialogManager m_DialogManager;

		#region Data members

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Label control to present static text.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControl1;

		/// <summary>
		/// Text Edit control to provide the file path.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit textEditLicenseFile;

		/// <summary>
		/// Label control to present static text.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControl3;

		/// <summary>
		/// Label control to present static text.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControl4;

		/// <summary>
		/// Hyper link control to present URL.
		/// </summary>
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEditWebSite;

		/// <summary>
		/// Cancel button.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;

		/// <summary>
		/// Deactivate button.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton simpleButtonDeactivate;
		#endregion

		#region Creating this dialog

		/// <summary>
		/// Initializes a new instance of the <see cref="T:DeactivationNoConnectionDialog"/> class.
		/// </summary>
		/// <param name="mgr">The manager.</param>
		public DeactivationNoConnectionDialog(DeactivationNoConnectionDialogManager mgr)
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// 
			// Position the dialog box.
			//
			PositionDialog();

			//
			// Hook up the dialog manager.
			//
			m_DialogManager = mgr;
			// Same order as the other dialog: form first, then controls, then Initialize, so
			// values set during initialization can reach the handlers.
			m_DialogManager.Form = this;
			HookupDialogManagerControllers();
			m_DialogManager.Initialize();
		}

		/// <summary>
		/// Associates the dialog control objects with the respective controller objects.
		/// </summary>
		private void HookupDialogManagerControllers()
		{
			//
			// Associate the dialog controls with the respective controllers.
			//
			m_DialogManager.DeactivateButton.AddControl(simpleButtonDeactivate, CommonChanged);
			// Both buttons share CommonChanged, so their captions stay as designed. Only their
			// enabled state and the dialog result follow the controllers.
			m_DialogManager.CancelButton.AddControl(simpleButtonCancel, CommonChanged);
			m_DialogManager.LicenseFile.AddControl(textEditLicenseFile, LicenseFileChanged);
		}

		/// <summary>
		/// Positions the dialog box.
		/// </summary>
		private void PositionDialog()
		{
			if (this.Parent != null)
			{
				this.CenterToParent();
			}
			else
			{
				this.CenterToScreen();
			}
		}
		#endregion

		#region Event associated with dialog controls

		/// <summary>
		/// Handles the Click event of the simpleButtonDeactivate control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event data.</param>
		private void simpleButtonDeactivate_Click(object sender, System.EventArgs e)
		{
			// AcceptButton and CancelButton both name this button, so Enter and Escape arrive here
			// as well as clicks. The designer also gives it DialogResult.Cancel, which closes the
			// form after the push.
			m_DialogManager.DeactivateButton.Push();
		}

		/// <summary>
		/// Handles the Click event of the simpleButtonCancel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event data.</param>
		private void simpleButtonCancel_Click(object sender, System.EventArgs e)
		{
			// The designer gives this button DialogResult.Cancel too, so both buttons leave the
			// form with the same result unless CommonChanged replaces it.
			m_DialogManager.CancelButton.Push();
		}

		/// <summary>
		/// Handles the FormClosed event of the DeactivationNoConnectionDialog control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
		private void DeactivationNoConnectionDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Closing through the title bar or Alt+F4 reports UserClosing, so the licence is
			// deactivated even without a button press. Windows shutdown, an owner form closing or
			// Application.Exit report other reasons and skip the push.
			if(e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				// push the deactivate button when dialog is closed by user.

				m_DialogManager.DeactivateButton.Push();
			}
		}

		/// <summary>
		/// Handles the Changed event of the LicenseFile control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs"/> instance containing the event data.</param>
		private void LicenseFileChanged(object sender, ChangedEventArgs e)
		{
			// The text box is read-only, so the path shown comes only from the controller value.
			textEditLicenseFile.Text = m_DialogManager.LicenseFile.Value;
			CommonChanged(sender, e);
		}


		/// <summary>
		/// Catch all common changes. Shared with all controls.
		/// It will undo any conflicting enable/disable actions and restore everything to
		/// the proper enable/disable state.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs"/> instance containing the event data.</param>
		private void CommonChanged(object sender, ChangedEventArgs e)
		{
			Control control = (Control)e.Control;
			control.Enabled = e.Controller.Enabled;
			// On a modal form, any result other than None closes it, so a change from either
			// button's controller can end the dialog.
			this.DialogResult = m_DialogManager.DialogResult;
		}
		#endregion

		#region Clean-up code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeactivationNoConnectionDialog));
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.textEditLicenseFile = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.hyperLinkEditWebSite = new DevExpress.XtraEditors.HyperLinkEdit();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDeactivate = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.textEditLicenseFile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditWebSite.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// textEditLicenseFile
			// 
			resources.ApplyResources(this.textEditLicenseFile, "textEditLicenseFile");
			this.textEditLicenseFile.Name = "textEditLicenseFile";
			this.textEditLicenseFile.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.textEditLicenseFile.Properties.Appearance.Options.UseBackColor = true;
			this.textEditLicenseFile.Properties.ReadOnly = true;
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Name = "labelControl3";
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Name = "labelControl4";
			// 
			// hyperLinkEditWebSite
			// 
			resources.ApplyResources(this.hyperLinkEditWebSite, "hyperLinkEditWebSite");
			this.hyperLinkEditWebSite.Name = "hyperLinkEditWebSite";
			this.hyperLinkEditWebSite.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEditWebSite.Properties.ReadOnly = true;
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
			// 
			// simpleButtonDeactivate
			// 
			resources.ApplyResources(this.simpleButtonDeactivate, "simpleButtonDeactivate");
			this.simpleButtonDeactivate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonDeactivate.Name = "simpleButtonDeactivate";
			this.simpleButtonDeactivate.Click += new System.EventHandler(this.simpleButtonDeactivate_Click);
			// 
			// DeactivationNoConnectionDialog
			// 
			this.AcceptButton = this.simpleButtonDeactivate;
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonDeactivate;
			this.Controls.Add(this.simpleButtonDeactivate);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.hyperLinkEditWebSite);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.textEditLicenseFile);
			this.Controls.Add(this.labelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("DeactivationNoConnectionDialog.IconOptions.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeactivationNoConnectionDialog";
			this.ShowInTaskbar = false;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeactivationNoConnectionDialog_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.textEditLicenseFile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditWebSite.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

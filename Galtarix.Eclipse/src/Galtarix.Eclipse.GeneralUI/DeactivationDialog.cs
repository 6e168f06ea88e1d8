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
	/// Summary description for DeactivationDialog.
	/// </summary>
	[Help(Galtarix.Eclipse.EclipseTools.HelpID.ID_LicenseDialog)]
	public class DeactivationDialog : FormBase
	{
		/// <summary>
		/// The dialog manager.
		/// </summary>
		private DeactivationDialogManager m_DialogManager;


		#region Data members

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Label control to show top message.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControlTop;

		/// <summary>
		/// Memo Edit control to show license information.
		/// </summary>
		private DevExpress.XtraEditors.MemoEdit memoEditLicenseInfo;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDeactivate;
		private DevExpress.XtraEditors.LabelControl labelControlBottom;
		#endregion

		#region Creating this dialog

		/// <summary>
		/// Initializes a new instance of the <see cref="T:DeactivationDialog"/> class.
		/// </summary>
		/// <param name="mgr">The manager.</param>
		public DeactivationDialog(DeactivationDialogManager mgr)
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
			// The manager gets the form first and the controls are registered next. Initialize
			// runs only after that, so any values the manager sets while initializing can reach
			// the Changed handlers below.
			m_DialogManager.Form = this;
			HookupDialogManagerControllers();
			m_DialogManager.Initialize();
			// The caption resource is a format string, and Application.ProductName fills its
			// argument.
			this.Text = String.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.DeactivationDialogCaption, Application.ProductName);
		}

		/// <summary>
		/// Associates the dialog control objects with the respective controller objects.
		/// </summary>
		private void HookupDialogManagerControllers()
		{
			//
			// Associate the dialog controls with the respective controllers.
			//
			m_DialogManager.LicenseInfo.AddControl(memoEditLicenseInfo, LicenseInfoChanged);
			m_DialogManager.TopLabel.AddControl(labelControlTop, TopLabelChanged);
			m_DialogManager.BottomLabel.AddControl(labelControlBottom, BottomLabelChanged);
			// This handler copies the controller's Name onto the button caption. It does not go
			// through CommonChanged, so this controller does not refresh the button's enabled
			// state or the dialog result.
			m_DialogManager.DeactivateButton.AddControl(simpleButtonDeactivate, DeactivateButtonChanged);
			// Cancel keeps its designer caption. Only its enabled state and the dialog result
			// follow the controller.
			m_DialogManager.CancelButton.AddControl(simpleButtonCancel, CommonChanged);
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
			// Neither button has a DialogResult in the designer, so a click does not close the
			// form by itself. The dialog closes when the manager's result reaches CommonChanged.
			m_DialogManager.DeactivateButton.Push();
		}

		/// <summary>
		/// Handles the Click event of the simpleButtonCancel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event data.</param>
		private void simpleButtonCancel_Click(object sender, System.EventArgs e)
		{
			m_DialogManager.CancelButton.Push();
		}

		/// <summary>
		/// Handles the Changed event of the LicenseInfo control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs"/> instance containing the event data.</param>
		private void LicenseInfoChanged(object sender, ChangedEventArgs e)
		{
			// Text flows one way, from controller to control. The memo is read-only, so the user
			// cannot edit the licence details.
			memoEditLicenseInfo.Text = m_DialogManager.LicenseInfo.Value;
			CommonChanged(sender, e);
		}

		/// <summary>
		/// Handles the Changed event of the TopLabel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs"/> instance containing the event data.</param>
		private void TopLabelChanged(object sender, ChangedEventArgs e)
		{
			labelControlTop.Text = m_DialogManager.TopLabel.Value;
			CommonChanged(sender, e);
		}

		/// <summary>
		/// Handles the Changed event of the BottomLabel control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs"/> instance containing the event data.</param>
		private void BottomLabelChanged(object sender, ChangedEventArgs e)
		{
			labelControlBottom.Text = m_DialogManager.BottomLabel.Value;
			CommonChanged(sender, e);
		}

		/// <summary>
		/// Handles the Changed event of the DeactivateButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs"/> instance containing the event data.</param>
		private void DeactivateButtonChanged(object sender, ChangedEventArgs e)
		{
			simpleButtonDeactivate.Text = m_DialogManager.DeactivateButton.Name;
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
			// Every control registered above is a Windows Forms control, so this cast holds for
			// each of them.
			Control control = (Control)e.Control;
			control.Enabled = e.Controller.Enabled;
			// Assigning any DialogResult other than None closes a modal form. Once the manager
			// holds a result, the next change notification from any control closes the dialog.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeactivationDialog));
			this.labelControlTop = new DevExpress.XtraEditors.LabelControl();
			this.memoEditLicenseInfo = new DevExpress.XtraEditors.MemoEdit();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDeactivate = new DevExpress.XtraEditors.SimpleButton();
			this.labelControlBottom = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.memoEditLicenseInfo.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControlTop
			// 
			this.labelControlTop.Appearance.Options.UseTextOptions = true;
			this.labelControlTop.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.labelControlTop, "labelControlTop");
			this.labelControlTop.Name = "labelControlTop";
			// 
			// memoEditLicenseInfo
			// 
			resources.ApplyResources(this.memoEditLicenseInfo, "memoEditLicenseInfo");
			this.memoEditLicenseInfo.Name = "memoEditLicenseInfo";
			this.memoEditLicenseInfo.Properties.ReadOnly = true;
			this.memoEditLicenseInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
			// 
			// simpleButtonDeactivate
			// 
			resources.ApplyResources(this.simpleButtonDeactivate, "simpleButtonDeactivate");
			this.simpleButtonDeactivate.Name = "simpleButtonDeactivate";
			this.simpleButtonDeactivate.Click += new System.EventHandler(this.simpleButtonDeactivate_Click);
			// 
			// labelControlBottom
			// 
			this.labelControlBottom.Appearance.Options.UseTextOptions = true;
			this.labelControlBottom.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.labelControlBottom, "labelControlBottom");
			this.labelControlBottom.Name = "labelControlBottom";
			// 
			// DeactivationDialog
			// 
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelControlBottom);
			this.Controls.Add(this.simpleButtonDeactivate);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.memoEditLicenseInfo);
			this.Controls.Add(this.labelControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("DeactivationDialog.IconOptions.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeactivationDialog";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.memoEditLicenseInfo.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}

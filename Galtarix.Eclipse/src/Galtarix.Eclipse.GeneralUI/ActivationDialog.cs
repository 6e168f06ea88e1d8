/*
 * Shows a DevExpress form that collects user details, a three-part part number, serial number,
 * product code and license code, and displays read-only version, scanner and machine values, so
 * that an ActivationDialogManager can activate or update a license. The manager's controllers hold
 * the values. Each controller is given one editor and a handler; the handler copies the
 * controller's Value, and for some fields its ReadOnly flag and Tooltip, into that editor, then
 * runs CommonChanged to set the enabled state and DialogResult. The constructor sets the manager's
 * Form and hooks up the controllers before calling Initialize. On a button click, UpdateState
 * copies the edited text into the ActivationState before the matching controller button is pushed.
 * Each edit recomputes whether Activate is enabled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.Utils;

using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.VRS.UI.Common.Tools;
using LogLevel = Galtarix.VRS.UI.Common.Tools.LogLevel2;

namespace Galtarix.Eclipse.GeneralUI
{
    [Help(HelpID.Activation)]
    public class ActivationDialog : FormBase
    {
		/// <summary>
		/// Created and laid out by InitializeComponent; the handlers below only change their Text,
		/// ReadOnly, ToolTip and Enabled values.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit textEditCompany;
		private DevExpress.XtraEditors.TextEdit textEditName;
		private DevExpress.XtraEditors.LabelControl labelControlEmail;
		private DevExpress.XtraEditors.LabelControl labelControlCompany;
		private DevExpress.XtraEditors.LabelControl labelControlName;
		private DevExpress.XtraEditors.TextEdit textEditEmail;
		private DevExpress.XtraEditors.TextEdit textEditScanner;
		private DevExpress.XtraEditors.TextEdit textEditVersion;
		private DevExpress.XtraEditors.TextEdit textEditProductCode;
		private DevExpress.XtraEditors.TextEdit textEditSerialNumber;
		/// <summary>
		/// First of the three part number editors, limited to 2, 4 and 4 characters and uppercased;
		/// UpdateState joins their texts with hyphens and PartNumberChanged splits them again.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit textEditPartNumber1;
		private DevExpress.XtraEditors.LabelControl labelControlPartNumber;
		private DevExpress.XtraEditors.LabelControl labelControlScanner;
		private DevExpress.XtraEditors.LabelControl labelControlVersion;
		private DevExpress.XtraEditors.LabelControl labelControlProductCode;
		private DevExpress.XtraEditors.LabelControl labelControlSerialNumber;
		private DevExpress.XtraEditors.LabelControl labelControlLicenseCode;
		private DevExpress.XtraEditors.TextEdit textEditLicenseCode;
		private DevExpress.XtraEditors.TextEdit textEditMachineID;
		private DevExpress.XtraEditors.LabelControl labelControlMachineID;
		private DevExpress.XtraEditors.SimpleButton simpleButtonActivate;
		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private DevExpress.XtraEditors.TextEdit textEditPartNumber3;
		private DevExpress.XtraEditors.LabelControl labelControlPartNumberHyphen2;
		private DevExpress.XtraEditors.TextEdit textEditPartNumber2;
		private DevExpress.XtraEditors.LabelControl labelControlPartNumberHyphen1;
		private DevExpress.XtraEditors.GroupControl groupControlUserInfo;
		private DevExpress.XtraEditors.GroupControl groupControlSystemInfo;
		private DevExpress.XtraEditors.GroupControl groupControlProductInfo;
		private DevExpress.XtraEditors.GroupControl groupControlLicenseCode;
		private DevExpress.XtraEditors.SimpleButton simpleButtonProductInfoHelp;
		private DevExpress.XtraEditors.SimpleButton simpleButtonLicenseCodeHelp;
		private DevExpress.XtraEditors.TextEdit textEditVrsVersion;
		private DevExpress.XtraEditors.LabelControl labelControlVrsVersion;
		/// <summary>
		/// Shares LicenseCodeLabelChanged with labelControlLicenseCode, so a change to either label
		/// controller rewrites both labels.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl labelControlLicenseCodeActive;

        // DialogManager for this dialog
		private ActivationDialogManager m_DialogManager;
		/// <summary>
		/// Taken from the manager in the constructor; UpdateState fills it from the editors before
		/// a button push, and SetActivateButtonEnabledFlag reads its LicenseActive flag.
		/// </summary>
		private ActivationState m_ActivationState;

        // Tooltip Controller for ActivateButton tooltip
		private ToolTipController toolTipController;
        /// <summary>
        /// True while the disabled-Activate hint is showing, so MouseMove does not call ShowHint
        /// again on every pointer move over the button.
        /// </summary>
        private bool bToolTipShown;

		///<summary>
		/// Required designer variable.
		///</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the controls only; the manager-taking constructor chains to it and does the rest
		/// of the setup.
		/// </summary>
		public ActivationDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        public ActivationDialog(ActivationDialogManager mgr)
            : this()
        {
            // Centers on the parent if one is set at this point, otherwise on the screen.
            PositionDialog();
            m_ActivationState = mgr.ActivationState;

            // Hook up the DialogManager controls
            m_DialogManager = mgr;
            // The handlers are registered before Initialize so they are already in place for any
            // values Initialize sets.
            m_DialogManager.Form = this;
            HookupDialogManagerControllers();

            m_DialogManager.Initialize();

            // The caption is chosen by LicenseActive: the update caption if a license is active,
            // otherwise the activate caption, each formatted with the OEM name.
            this.Text = m_ActivationState.LicenseActive ? string.Format(Properties.Resources.UpdateActivationDialogCaption, m_ActivationState.OEMName) :
                string.Format(Properties.Resources.ActivateDialogCaption, m_ActivationState.OEMName);

            toolTipController = new ToolTipController();

            // The tooltip controller is not added to components; its pop-up time comes from the
            // BalloonDelay setting, cast to int.
            toolTipController.AutoPopDelay = (int)AppSettingsManager.BalloonDelay;
        }

        // Hooks the ActivationDialog controls to the ActivationDialogManager controllers
        private void HookupDialogManagerControllers()
        {
            // User info hookups
            m_DialogManager.UserName.AddControl(textEditName, NameChanged);
            // User info handlers set only Text and then call CommonChanged; ReadOnly and Tooltip
            // are not copied for these fields.
            m_DialogManager.Company.AddControl(textEditCompany, CompanyChanged);
            m_DialogManager.Email.AddControl(textEditEmail, EmailChanged);

            // Product info hookups
            m_DialogManager.PartNumber.AddControl(textEditPartNumber1, PartNumberChanged);
            // All three part number controllers use PartNumberChanged, which always re-splits
            // PartNumber.Value, so a change to any of them refreshes all three editors.
            m_DialogManager.PartNumber2.AddControl(textEditPartNumber2, PartNumberChanged);
            m_DialogManager.PartNumber3.AddControl(textEditPartNumber3, PartNumberChanged);
            m_DialogManager.SerialNumber.AddControl(textEditSerialNumber, SerialNumberChanged);
            m_DialogManager.ProductCode.AddControl(textEditProductCode, ProductCodeChanged);
            m_DialogManager.Version.AddControl(textEditVersion,VersionChanged);
            m_DialogManager.VrsVersion.AddControl(textEditVrsVersion, VrsVersionChanged);

            // System info hookups
            m_DialogManager.Scanner.AddControl(textEditScanner, ScannerChanged);
            // Scanner and MachineID editors are read-only by design, so these values only flow
            // from the manager to the form.
            m_DialogManager.MachineID.AddControl(textEditMachineID, MachineIDChanged);

            // License code hookup
            m_DialogManager.LicenseCode.AddControl(textEditLicenseCode, LicenseCodeChanged);
            m_DialogManager.LicenseCodeLabel.AddControl(labelControlLicenseCode, LicenseCodeLabelChanged);
            // Both label controllers share one handler that sets both labels from their
            // controllers.
            m_DialogManager.LicenseCodeLabelActive.AddControl(labelControlLicenseCodeActive, LicenseCodeLabelChanged); // reuse the existing handler

            // Button hookups
            m_DialogManager.ActivateButton.AddControl(simpleButtonActivate, ActivateButtonChanged);
            // These buttons need no value copying, so CommonChanged is used directly to set
            // enabled state and DialogResult.
            m_DialogManager.CancelButton.AddControl(simpleButtonCancel, CommonChanged);
            m_DialogManager.ProdInfoHelpButton.AddControl(simpleButtonProductInfoHelp, CommonChanged);
            m_DialogManager.LicenseCodeHelpButton.AddControl(simpleButtonLicenseCodeHelp, CommonChanged);
        }

        // Position the dialog according to its parent
        private void PositionDialog()
        {
            // Parent is checked when the constructor runs, not when the dialog is later shown.
            if(this.Parent != null)
            {
                CenterToParent();
            }
            else
            {
                CenterToScreen();
            }
        }

		#region Event Handlers
        private void simpleButtonActivate_Click(object sender, EventArgs e)
        {
            // Copy values from insensitive controls into activation state, then push the button
            UpdateState();
            // UpdateState must run first, because the push acts on the ActivationState and the
            // editor text is not copied into it any other way.
            m_DialogManager.ActivateButton.Push();
        }

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			// Copy values from insensitive controls into activation state, then push the button
			UpdateState();
            // Cancel also copies the editor text before the push, the same as Activate.
            m_DialogManager.CancelButton.Push();
		}

        private void simpleButtonProductInfoHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the product info help topic.
                HelpManager.GetInstance().ShowHelp(HelpID.ActivationProductInfo);
            }
            catch (EclipseException eclipseError)
            {
                // Only EclipseException is caught here, logged at error level and shown in a
                // message box; any other exception passes on to the caller.
                LogManager.GetInstance().Log(this, eclipseError.Message, LogLevel.Error);
                EclipseMessageBox.ShowException(this, eclipseError);
            }
        }

        private void simpleButtonLicenseCodeHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the license code help topic.
                HelpManager.GetInstance().ShowHelp(HelpID.ActivationLicenseCode);
            }
            catch (EclipseException eclipseError)
            {
                LogManager.GetInstance().Log(this, eclipseError.Message, LogLevel.Error);
                EclipseMessageBox.ShowException(this, eclipseError);
            }
        }

		private void textEditName_EditValueChanged(object sender, EventArgs e)
		{
			// Each editable field only recomputes the Activate button state; its value reaches the
			// ActivationState later, in UpdateState.
			SetActivateButtonEnabledFlag();
		}

		private void textEditCompany_EditValueChanged(object sender, EventArgs e)
		{
			SetActivateButtonEnabledFlag();
		}

		private void textEditEmail_EditValueChanged(object sender, EventArgs e)
		{
			SetActivateButtonEnabledFlag();
		}

		private void textEditPartNumber1_EditValueChanged(object sender, EventArgs e)
		{
			// Auto-advance: with MaxLength 2, typing a second character puts SelectionStart at 2,
			// so 2 >= 2 moves focus to the middle box.
			int cursorPosition = textEditPartNumber1.SelectionStart;
			if (cursorPosition >= textEditPartNumber1.Properties.MaxLength)
			{
				textEditPartNumber2.Focus();
			}
			SetActivateButtonEnabledFlag();
		}

		private void textEditPartNumber2_EditValueChanged(object sender, EventArgs e)
		{
			int cursorPosition = textEditPartNumber2.SelectionStart;
			// Same rule with MaxLength 4: after the fourth character, focus moves to the last box.
			if (cursorPosition >= textEditPartNumber2.Properties.MaxLength)
			{
				textEditPartNumber3.Focus();
			}
			SetActivateButtonEnabledFlag();
		}

		private void textEditPartNumber3_EditValueChanged(object sender, EventArgs e)
		{
			SetActivateButtonEnabledFlag();
		}

		private void textEditSerialNumber_EditValueChanged(object sender, EventArgs e)
		{
			SetActivateButtonEnabledFlag();
		}

		private void textEditProductCode_EditValueChanged(object sender, EventArgs e)
		{
			SetActivateButtonEnabledFlag();
		}
		#endregion

		#region Controller Event Handlers
        // Generic controller event handler for Name setting
        private void NameChanged(object sender, ChangedEventArgs e)
        {
            // Pushes the controller value into the editor; this can raise EditValueChanged, which
            // recomputes the Activate button state.
            textEditName.Text = m_DialogManager.UserName.Value;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for Company setting
        private void CompanyChanged(object sender, ChangedEventArgs e)
        {
            textEditCompany.Text = m_DialogManager.Company.Value;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for Email setting
        private void EmailChanged(object sender, ChangedEventArgs e)
        {
            textEditEmail.Text = m_DialogManager.Email.Value;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for PartNumber setting
        // PartNumber Setting is actually three separate edit controls containing
        // the first 2, middle 4, and last 4 characters of the part number
        private void PartNumberChanged(object sender, ChangedEventArgs e)
        {
            // Break the part number into three parts before updating the UI
            string partNumber = m_DialogManager.PartNumber.Value;
            // A null or empty part number clears all three boxes.
            if (string.IsNullOrEmpty(partNumber))
            {
                textEditPartNumber1.Text = null;
                textEditPartNumber2.Text = null;
                textEditPartNumber3.Text = null;
            }
            else
            {
                // The value must hold two hyphens. For "AB-CDEF-GHIJ", firstHyphen is 2 and
                // secondHyphen is 7, giving Substring(0,2) "AB", Substring(3,4) "CDEF" and
                // Substring(8,4) "GHIJ". Without a hyphen, firstHyphen is -1 and Substring(0,-1)
                // throws.
                int firstHyphen = partNumber.IndexOf("-");
                int secondHyphen = partNumber.IndexOf("-", firstHyphen + 1);
                textEditPartNumber1.Text = partNumber.Substring(0, firstHyphen);
                textEditPartNumber2.Text = partNumber.Substring(firstHyphen + 1, secondHyphen - firstHyphen - 1);
                textEditPartNumber3.Text = partNumber.Substring(secondHyphen + 1, partNumber.Length - secondHyphen - 1);
            }
            // Update read only and tooltips
            textEditPartNumber1.Properties.ReadOnly = m_DialogManager.PartNumber.ReadOnly;
            textEditPartNumber2.Properties.ReadOnly = m_DialogManager.PartNumber2.ReadOnly;
            textEditPartNumber3.Properties.ReadOnly = m_DialogManager.PartNumber3.ReadOnly;
            textEditPartNumber1.ToolTip = m_DialogManager.PartNumber.Tooltip;
            textEditPartNumber2.ToolTip = m_DialogManager.PartNumber2.Tooltip;
            textEditPartNumber3.ToolTip = m_DialogManager.PartNumber3.Tooltip;

            CommonChanged(sender, e);
        }

        // Generic controller event handler for SerialNumber setting
        private void SerialNumberChanged(object sender, ChangedEventArgs e)
        {
            // Unlike the user info fields, serial number, product code and license code also take
            // ReadOnly and tooltip from their controllers.
            textEditSerialNumber.Text = m_DialogManager.SerialNumber.Value;
            textEditSerialNumber.Properties.ReadOnly = m_DialogManager.SerialNumber.ReadOnly;
            textEditSerialNumber.ToolTip = m_DialogManager.SerialNumber.Tooltip;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for ProductCode setting
        private void ProductCodeChanged(object sender, ChangedEventArgs e)
        {
            textEditProductCode.Text = m_DialogManager.ProductCode.Value;
            textEditProductCode.Properties.ReadOnly = m_DialogManager.ProductCode.ReadOnly;
            textEditProductCode.ToolTip = m_DialogManager.ProductCode.Tooltip;
            CommonChanged(sender, e);
        }

		// Generic controller event handler for version setting
        private void VersionChanged(object sender, ChangedEventArgs e)
        {
            // Version and VrsVersion editors are read-only, so only Text is copied.
            textEditVersion.Text = m_DialogManager.Version.Value;
            CommonChanged(sender, e);
        }

		/// <summary>
		/// Handler for vrs version changed events
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void VrsVersionChanged(object sender, ChangedEventArgs e)
		{
			textEditVrsVersion.Text = m_DialogManager.VrsVersion.Value;
			CommonChanged(sender, e);
		}

        // Generic controller event handler for Scanner setting
        private void ScannerChanged(object sender, ChangedEventArgs e)
        {
            textEditScanner.Text = m_DialogManager.Scanner.Value;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for MachineID setting
        private void MachineIDChanged(object sender, ChangedEventArgs e)
        {
            textEditMachineID.Text = m_DialogManager.MachineID.Value;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for LicenseCode setting
        private void LicenseCodeChanged(object sender, ChangedEventArgs e)
        {
            textEditLicenseCode.Text = m_DialogManager.LicenseCode.Value;
            textEditLicenseCode.Properties.ReadOnly = m_DialogManager.LicenseCode.ReadOnly;
            textEditLicenseCode.ToolTip = m_DialogManager.LicenseCode.Tooltip;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for LicenseCodeLabel setting
        private void LicenseCodeLabelChanged(object sender, ChangedEventArgs e)
        {
            // Both labels are refreshed whichever controller raised the change.
            labelControlLicenseCode.Text = m_DialogManager.LicenseCodeLabel.Value;
            labelControlLicenseCodeActive.Text = m_DialogManager.LicenseCodeLabelActive.Value;
            CommonChanged(sender, e);
        }

        // Generic controller event handler for Activate button setting
        private void ActivateButtonChanged(object sender, ChangedEventArgs e)
        {
            // The caption comes from the controller's Name; UpdateState compares it with the
            // Activate resource string to tell an activation from an update.
            simpleButtonActivate.Text = m_DialogManager.ActivateButton.Name;
        }

        // Generic controller event handler - sets enabled status, flag, and dialog result for nearly every
        // DialogManager change event
        private void CommonChanged(object sender, ChangedEventArgs e)
        {
            // Each control passed to AddControl must be a Control, or this cast fails; its Enabled
            // state follows its controller.
            Control control = (Control)e.Control;
            control.Enabled = e.Controller.Enabled;

            // Update the AllControlsEnabled flag
            SetActivateButtonEnabledFlag();

            // Runs on every change; in a modal dialog, setting DialogResult to any value but None
            // closes the form.
            this.DialogResult = m_DialogManager.DialogResult;
        }
		#endregion

		#region Private Methods
        // Copies the settings from the edit controls into the ActivationState before calling the DialogManager
        // i.e.  pressing UpdateLicense, which calls ActivateButton.Push(), does not update these
        // controls before calling this function
        private void UpdateState()
        {
            // User info is saved trimmed for both activation and update.
            m_ActivationState.UserName = textEditName.Text.Trim();
            m_ActivationState.Company = textEditCompany.Text.Trim();
            m_ActivationState.Email = textEditEmail.Text.Trim();

            // Only fill in the License code and update state data if this is an activation,
            // not an update
            if (simpleButtonActivate.Text == Properties.Resources.ButtonText_Activate)
            {
                // Rebuilt in the hyphenated form that PartNumberChanged splits; for boxes "AB",
                // "CDEF" and "GHIJ" this gives "AB-CDEF-GHIJ".
                m_ActivationState.PartNumber = textEditPartNumber1.Text.Trim() + "-" +
                                               textEditPartNumber2.Text.Trim() + "-" +
                                               textEditPartNumber3.Text.Trim();
                m_ActivationState.SerialNumber = textEditSerialNumber.Text.Trim();
                m_ActivationState.ProductCode = textEditProductCode.Text.Trim();
                m_ActivationState.LicenseCode = textEditLicenseCode.Text.Trim();
            }
        }

        // Checks the User Info controls and, if no license is active, the Product Info controls to
        // see if any are empty, disables the Activate button if they are
        private void SetActivateButtonEnabledFlag()
        {
            // Name, company and email are always required; part number boxes, serial number and
            // product code are required only when LicenseActive is false. The check uses the
            // untrimmed text.
            if(string.IsNullOrEmpty(textEditName.Text) ||
                string.IsNullOrEmpty(textEditCompany.Text) ||
                string.IsNullOrEmpty(textEditEmail.Text) ||
                (!m_ActivationState.LicenseActive &&
                    (string.IsNullOrEmpty(textEditPartNumber1.Text) ||
                    string.IsNullOrEmpty(textEditPartNumber2.Text) ||
                    string.IsNullOrEmpty(textEditPartNumber3.Text) ||
                    string.IsNullOrEmpty(textEditSerialNumber.Text) ||
                    string.IsNullOrEmpty(textEditProductCode.Text))))
            {
                // The tooltip set on the disabled button is the same text that MouseMove shows as
                // a hint.
                simpleButtonActivate.Enabled = false;
                simpleButtonActivate.ToolTip = Properties.Resources.ActivateDialogActivateButtonTooltip;
            }
            else
            {
                simpleButtonActivate.Enabled = true;
                // With all required fields filled, the tooltip is cleared.
                simpleButtonActivate.ToolTip = "";
            }
        }

        private void ActivationDialog_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hides any hint when focus leaves the dialog and resets the flag, so the hint can show
        /// again later.
        /// </summary>
        private void ActivationDialog_Deactivate(object sender, EventArgs e)
        {
            // Hide the tooltip
            toolTipController.HideHint();
            bToolTipShown = false;
        }

        /// <summary>
        /// A disabled button gets no mouse events of its own, so the form's MouseMove finds the
        /// direct child under the pointer and compares its Name with the Activate button's.
        /// </summary>
        private void ActivationDialog_MouseMove(object sender, MouseEventArgs e)
        {
            // Show/hide the ToolTip if the pointer moves over/off the Activate button
            Control control = this.GetChildAtPoint(e.Location);

            // Is the pointer at the location of the ActivateButton
            if (control != null &&
                control.Name == simpleButtonActivate.Name &&
                !control.Enabled)
            {
                // Show the ToolTip for the disabled control
                if (bToolTipShown == false)
                    toolTipController.ShowHint(Properties.Resources.ActivateDialogActivateButtonTooltip, this.PointToScreen(new Point(e.X, e.Y)));
                // The hint is shown once at the pointer's screen position; the flag keeps it from
                // being reissued while the pointer stays on the button.
                bToolTipShown = true;
            }

            else
            {
                // Turn off the tooltip for all other locations
                toolTipController.HideHint();
                // Any other position, or an enabled button, hides the hint.
                bToolTipShown = false;
            }
        }
		#endregion

		#region Disposing

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the components container only on an explicit Dispose; the base class runs
			// in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationDialog));
			this.textEditEmail = new DevExpress.XtraEditors.TextEdit();
			this.textEditCompany = new DevExpress.XtraEditors.TextEdit();
			this.textEditName = new DevExpress.XtraEditors.TextEdit();
			this.labelControlEmail = new DevExpress.XtraEditors.LabelControl();
			this.labelControlCompany = new DevExpress.XtraEditors.LabelControl();
			this.labelControlName = new DevExpress.XtraEditors.LabelControl();
			this.textEditPartNumber3 = new DevExpress.XtraEditors.TextEdit();
			this.labelControlPartNumberHyphen2 = new DevExpress.XtraEditors.LabelControl();
			this.textEditPartNumber2 = new DevExpress.XtraEditors.TextEdit();
			this.labelControlPartNumberHyphen1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlProductCode = new DevExpress.XtraEditors.LabelControl();
			this.labelControlSerialNumber = new DevExpress.XtraEditors.LabelControl();
			this.textEditProductCode = new DevExpress.XtraEditors.TextEdit();
			this.textEditSerialNumber = new DevExpress.XtraEditors.TextEdit();
			this.textEditPartNumber1 = new DevExpress.XtraEditors.TextEdit();
			this.labelControlPartNumber = new DevExpress.XtraEditors.LabelControl();
			this.labelControlScanner = new DevExpress.XtraEditors.LabelControl();
			this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
			this.textEditScanner = new DevExpress.XtraEditors.TextEdit();
			this.textEditVersion = new DevExpress.XtraEditors.TextEdit();
			this.textEditLicenseCode = new DevExpress.XtraEditors.TextEdit();
			this.labelControlLicenseCode = new DevExpress.XtraEditors.LabelControl();
			this.textEditMachineID = new DevExpress.XtraEditors.TextEdit();
			this.labelControlMachineID = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonActivate = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.groupControlUserInfo = new DevExpress.XtraEditors.GroupControl();
			this.groupControlSystemInfo = new DevExpress.XtraEditors.GroupControl();
			this.groupControlProductInfo = new DevExpress.XtraEditors.GroupControl();
			this.labelControlVrsVersion = new DevExpress.XtraEditors.LabelControl();
			this.textEditVrsVersion = new DevExpress.XtraEditors.TextEdit();
			this.simpleButtonProductInfoHelp = new DevExpress.XtraEditors.SimpleButton();
			this.groupControlLicenseCode = new DevExpress.XtraEditors.GroupControl();
			this.labelControlLicenseCodeActive = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonLicenseCodeHelp = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPartNumber3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPartNumber2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditProductCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPartNumber1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditScanner.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditLicenseCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditMachineID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlUserInfo)).BeginInit();
			this.groupControlUserInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlSystemInfo)).BeginInit();
			this.groupControlSystemInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlProductInfo)).BeginInit();
			this.groupControlProductInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditVrsVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlLicenseCode)).BeginInit();
			this.groupControlLicenseCode.SuspendLayout();
			this.SuspendLayout();
			// 
			// textEditEmail
			// 
			resources.ApplyResources(this.textEditEmail, "textEditEmail");
			this.textEditEmail.Name = "textEditEmail";
			this.textEditEmail.EditValueChanged += new System.EventHandler(this.textEditEmail_EditValueChanged);
			// 
			// textEditCompany
			// 
			resources.ApplyResources(this.textEditCompany, "textEditCompany");
			this.textEditCompany.Name = "textEditCompany";
			this.textEditCompany.EditValueChanged += new System.EventHandler(this.textEditCompany_EditValueChanged);
			// 
			// textEditName
			// 
			resources.ApplyResources(this.textEditName, "textEditName");
			this.textEditName.Name = "textEditName";
			this.textEditName.EditValueChanged += new System.EventHandler(this.textEditName_EditValueChanged);
			// 
			// labelControlEmail
			// 
			resources.ApplyResources(this.labelControlEmail, "labelControlEmail");
			this.labelControlEmail.Name = "labelControlEmail";
			// 
			// labelControlCompany
			// 
			resources.ApplyResources(this.labelControlCompany, "labelControlCompany");
			this.labelControlCompany.Name = "labelControlCompany";
			// 
			// labelControlName
			// 
			resources.ApplyResources(this.labelControlName, "labelControlName");
			this.labelControlName.Name = "labelControlName";
			// 
			// textEditPartNumber3
			// 
			resources.ApplyResources(this.textEditPartNumber3, "textEditPartNumber3");
			this.textEditPartNumber3.Name = "textEditPartNumber3";
			this.textEditPartNumber3.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textEditPartNumber3.Properties.MaxLength = 4;
			this.textEditPartNumber3.EditValueChanged += new System.EventHandler(this.textEditPartNumber3_EditValueChanged);
			// 
			// labelControlPartNumberHyphen2
			// 
			resources.ApplyResources(this.labelControlPartNumberHyphen2, "labelControlPartNumberHyphen2");
			this.labelControlPartNumberHyphen2.Name = "labelControlPartNumberHyphen2";
			// 
			// textEditPartNumber2
			// 
			resources.ApplyResources(this.textEditPartNumber2, "textEditPartNumber2");
			this.textEditPartNumber2.Name = "textEditPartNumber2";
			this.textEditPartNumber2.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textEditPartNumber2.Properties.MaxLength = 4;
			this.textEditPartNumber2.EditValueChanged += new System.EventHandler(this.textEditPartNumber2_EditValueChanged);
			// 
			// labelControlPartNumberHyphen1
			// 
			resources.ApplyResources(this.labelControlPartNumberHyphen1, "labelControlPartNumberHyphen1");
			this.labelControlPartNumberHyphen1.Name = "labelControlPartNumberHyphen1";
			// 
			// labelControlProductCode
			// 
			resources.ApplyResources(this.labelControlProductCode, "labelControlProductCode");
			this.labelControlProductCode.Name = "labelControlProductCode";
			// 
			// labelControlSerialNumber
			// 
			resources.ApplyResources(this.labelControlSerialNumber, "labelControlSerialNumber");
			this.labelControlSerialNumber.Name = "labelControlSerialNumber";
			// 
			// textEditProductCode
			// 
			resources.ApplyResources(this.textEditProductCode, "textEditProductCode");
			this.textEditProductCode.Name = "textEditProductCode";
			this.textEditProductCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textEditProductCode.EditValueChanged += new System.EventHandler(this.textEditProductCode_EditValueChanged);
			// 
			// textEditSerialNumber
			// 
			resources.ApplyResources(this.textEditSerialNumber, "textEditSerialNumber");
			this.textEditSerialNumber.Name = "textEditSerialNumber";
			this.textEditSerialNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textEditSerialNumber.EditValueChanged += new System.EventHandler(this.textEditSerialNumber_EditValueChanged);
			// 
			// textEditPartNumber1
			// 
			resources.ApplyResources(this.textEditPartNumber1, "textEditPartNumber1");
			this.textEditPartNumber1.Name = "textEditPartNumber1";
			this.textEditPartNumber1.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textEditPartNumber1.Properties.MaxLength = 2;
			this.textEditPartNumber1.EditValueChanged += new System.EventHandler(this.textEditPartNumber1_EditValueChanged);
			// 
			// labelControlPartNumber
			// 
			resources.ApplyResources(this.labelControlPartNumber, "labelControlPartNumber");
			this.labelControlPartNumber.Name = "labelControlPartNumber";
			// 
			// labelControlScanner
			// 
			resources.ApplyResources(this.labelControlScanner, "labelControlScanner");
			this.labelControlScanner.Name = "labelControlScanner";
			// 
			// labelControlVersion
			// 
			resources.ApplyResources(this.labelControlVersion, "labelControlVersion");
			this.labelControlVersion.Name = "labelControlVersion";
			// 
			// textEditScanner
			// 
			resources.ApplyResources(this.textEditScanner, "textEditScanner");
			this.textEditScanner.Name = "textEditScanner";
			this.textEditScanner.Properties.ReadOnly = true;
			// 
			// textEditVersion
			// 
			resources.ApplyResources(this.textEditVersion, "textEditVersion");
			this.textEditVersion.Name = "textEditVersion";
			this.textEditVersion.Properties.ReadOnly = true;
			// 
			// textEditLicenseCode
			// 
			resources.ApplyResources(this.textEditLicenseCode, "textEditLicenseCode");
			this.textEditLicenseCode.Name = "textEditLicenseCode";
			this.textEditLicenseCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			// 
			// labelControlLicenseCode
			// 
			resources.ApplyResources(this.labelControlLicenseCode, "labelControlLicenseCode");
			this.labelControlLicenseCode.Name = "labelControlLicenseCode";
			// 
			// textEditMachineID
			// 
			resources.ApplyResources(this.textEditMachineID, "textEditMachineID");
			this.textEditMachineID.Name = "textEditMachineID";
			this.textEditMachineID.Properties.ReadOnly = true;
			// 
			// labelControlMachineID
			// 
			resources.ApplyResources(this.labelControlMachineID, "labelControlMachineID");
			this.labelControlMachineID.Name = "labelControlMachineID";
			// 
			// simpleButtonActivate
			// 
			resources.ApplyResources(this.simpleButtonActivate, "simpleButtonActivate");
			this.simpleButtonActivate.Name = "simpleButtonActivate";
			this.simpleButtonActivate.Click += new System.EventHandler(this.simpleButtonActivate_Click);
			// 
			// simpleButtonCancel
			// 
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
			// 
			// groupControlUserInfo
			// 
			this.groupControlUserInfo.Controls.Add(this.textEditName);
			this.groupControlUserInfo.Controls.Add(this.textEditCompany);
			this.groupControlUserInfo.Controls.Add(this.labelControlEmail);
			this.groupControlUserInfo.Controls.Add(this.labelControlCompany);
			this.groupControlUserInfo.Controls.Add(this.labelControlName);
			this.groupControlUserInfo.Controls.Add(this.textEditEmail);
			resources.ApplyResources(this.groupControlUserInfo, "groupControlUserInfo");
			this.groupControlUserInfo.Name = "groupControlUserInfo";
			// 
			// groupControlSystemInfo
			// 
			this.groupControlSystemInfo.Controls.Add(this.textEditMachineID);
			this.groupControlSystemInfo.Controls.Add(this.textEditScanner);
			this.groupControlSystemInfo.Controls.Add(this.labelControlMachineID);
			this.groupControlSystemInfo.Controls.Add(this.labelControlScanner);
			resources.ApplyResources(this.groupControlSystemInfo, "groupControlSystemInfo");
			this.groupControlSystemInfo.Name = "groupControlSystemInfo";
			// 
			// groupControlProductInfo
			// 
			this.groupControlProductInfo.Controls.Add(this.labelControlVrsVersion);
			this.groupControlProductInfo.Controls.Add(this.textEditVrsVersion);
			this.groupControlProductInfo.Controls.Add(this.simpleButtonProductInfoHelp);
			this.groupControlProductInfo.Controls.Add(this.textEditPartNumber1);
			this.groupControlProductInfo.Controls.Add(this.textEditSerialNumber);
			this.groupControlProductInfo.Controls.Add(this.textEditProductCode);
			this.groupControlProductInfo.Controls.Add(this.textEditPartNumber3);
			this.groupControlProductInfo.Controls.Add(this.labelControlProductCode);
			this.groupControlProductInfo.Controls.Add(this.labelControlPartNumberHyphen2);
			this.groupControlProductInfo.Controls.Add(this.labelControlSerialNumber);
			this.groupControlProductInfo.Controls.Add(this.textEditPartNumber2);
			this.groupControlProductInfo.Controls.Add(this.labelControlPartNumber);
			this.groupControlProductInfo.Controls.Add(this.labelControlPartNumberHyphen1);
			this.groupControlProductInfo.Controls.Add(this.textEditVersion);
			this.groupControlProductInfo.Controls.Add(this.labelControlVersion);
			resources.ApplyResources(this.groupControlProductInfo, "groupControlProductInfo");
			this.groupControlProductInfo.Name = "groupControlProductInfo";
			// 
			// labelControlVrsVersion
			// 
			resources.ApplyResources(this.labelControlVrsVersion, "labelControlVrsVersion");
			this.labelControlVrsVersion.Name = "labelControlVrsVersion";
			// 
			// textEditVrsVersion
			// 
			resources.ApplyResources(this.textEditVrsVersion, "textEditVrsVersion");
			this.textEditVrsVersion.Name = "textEditVrsVersion";
			this.textEditVrsVersion.Properties.ReadOnly = true;
			// 
			// simpleButtonProductInfoHelp
			// 
			this.simpleButtonProductInfoHelp.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButtonProductInfoHelp.Appearance.Font")));
			this.simpleButtonProductInfoHelp.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.simpleButtonProductInfoHelp, "simpleButtonProductInfoHelp");
			this.simpleButtonProductInfoHelp.Name = "simpleButtonProductInfoHelp";
			this.simpleButtonProductInfoHelp.Click += new System.EventHandler(this.simpleButtonProductInfoHelp_Click);
			// 
			// groupControlLicenseCode
			// 
			this.groupControlLicenseCode.Controls.Add(this.labelControlLicenseCodeActive);
			this.groupControlLicenseCode.Controls.Add(this.simpleButtonLicenseCodeHelp);
			this.groupControlLicenseCode.Controls.Add(this.textEditLicenseCode);
			this.groupControlLicenseCode.Controls.Add(this.labelControlLicenseCode);
			resources.ApplyResources(this.groupControlLicenseCode, "groupControlLicenseCode");
			this.groupControlLicenseCode.Name = "groupControlLicenseCode";
			// 
			// labelControlLicenseCodeActive
			// 
			resources.ApplyResources(this.labelControlLicenseCodeActive, "labelControlLicenseCodeActive");
			this.labelControlLicenseCodeActive.Name = "labelControlLicenseCodeActive";
			// 
			// simpleButtonLicenseCodeHelp
			// 
			this.simpleButtonLicenseCodeHelp.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("simpleButtonLicenseCodeHelp.Appearance.Font")));
			this.simpleButtonLicenseCodeHelp.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.simpleButtonLicenseCodeHelp, "simpleButtonLicenseCodeHelp");
			this.simpleButtonLicenseCodeHelp.Name = "simpleButtonLicenseCodeHelp";
			this.simpleButtonLicenseCodeHelp.Click += new System.EventHandler(this.simpleButtonLicenseCodeHelp_Click);
			// 
			// ActivationDialog
			// 
			this.AcceptButton = this.simpleButtonActivate;
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonCancel;
			this.Controls.Add(this.groupControlLicenseCode);
			this.Controls.Add(this.groupControlProductInfo);
			this.Controls.Add(this.groupControlSystemInfo);
			this.Controls.Add(this.groupControlUserInfo);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.simpleButtonActivate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ActivationDialog.IconOptions.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationDialog";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.ActivationDialog_Deactivate);
			this.Load += new System.EventHandler(this.ActivationDialog_Load);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ActivationDialog_MouseMove);
			((System.ComponentModel.ISupportInitialize)(this.textEditEmail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPartNumber3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPartNumber2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditProductCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPartNumber1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditScanner.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditLicenseCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditMachineID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlUserInfo)).EndInit();
			this.groupControlUserInfo.ResumeLayout(false);
			this.groupControlUserInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlSystemInfo)).EndInit();
			this.groupControlSystemInfo.ResumeLayout(false);
			this.groupControlSystemInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlProductInfo)).EndInit();
			this.groupControlProductInfo.ResumeLayout(false);
			this.groupControlProductInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditVrsVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlLicenseCode)).EndInit();
			this.groupControlLicenseCode.ResumeLayout(false);
			this.groupControlLicenseCode.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

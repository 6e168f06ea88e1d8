using System;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.GeneralUI
{
  // Eclipse Help ID = EclipseHelpID.HelpID_TheFunctionalAdministrator_FunctionalActivationDialog
  [global::Galtarix.Eclipse.EclipseTools.Help(Galtarix.Eclipse.EclipseTools.HelpID.HelpID_TheFunctionalAdministrator_FunctionalActivationDialog)]
  public partial class ActivationNoConnectionDialog : FormBase
  {
    /// <summary>
    /// Creates a new ActivationNoConnectionDialog to act as the user interface part of
    /// the given ActivationNoConnectionDialogManager.
    /// </summary>
    public ActivationNoConnectionDialog(Toolkit.ActivationNoConnectionDialogManager mgr)
      :
      base()
    {
      InitializeComponent();
      PositionDialog();

      // Set the dialog manager, associate it with this dialog, and wire it up.
      m_DialogManager = mgr;
      // The field is set before hooking up, since the change handlers read m_DialogManager.
      m_DialogManager.Form = this;
      HookupDialogManagerControllers();
      // Initialize runs last, after the controls are registered with the controllers.
      m_DialogManager.Initialize();
    }

    /// <summary>
    /// Associates operations in the ActivationNoConnectionDialogManager with UI controls.
    /// </summary>
    private void HookupDialogManagerControllers()
    {
      // Hook up the buttons.
      m_DialogManager.OKButton.AddControl(simpleButtonOK, this.CommonChanged);

      // Hook up the other controllers.
      m_DialogManager.LicenseFile.AddControl(textEditLicenseFile, this.LicenseFileChanged);
    }
    #region Centering
    /// <summary>
    /// Make the dialog appear in the middle of the parent, if it exists,
    /// or the screen, otherwise.
    /// </summary>
    private void PositionDialog()
    {
      if (this.Parent != null)
      {
        CenterToParent();
      }
      else
      {
        CenterToScreen();
      }
    }
    #endregion

    #region Event handlers

    /// <summary>
    /// The button has no DialogResult of its own; the form's result is copied from the manager in
    /// CommonChanged.
    /// </summary>
    private void simpleButtonOK_Click(object sender, EventArgs e)
    {
      m_DialogManager.OKButton.Push();
    }

    #region Update to changes in the dialog manager
    private void LicenseFileChanged(object sender, ChangedEventArgs e)
    {
      this.textEditLicenseFile.Text = m_DialogManager.LicenseFile.Value;
      this.CommonChanged(sender, e);
    }
    private void CommonChanged(object sender, ChangedEventArgs e)
    {
      // Every control passed to AddControl must be a Control, or this cast throws.
      Control c = (Control)e.Control;
      c.Enabled = e.Controller.Enabled;
      // A modal form closes as soon as DialogResult is set to anything but None.
      this.DialogResult = m_DialogManager.DialogResult;
    }
    #endregion

    #endregion
  }
}

/*
 * Lists the export connectors the shared KCECRegManager finds for a file, preselects all of them,
 * and registers the ones the user selects. Install and a double-click both call
 * InstallSelectedConnectors.
 */
using System;
using System.Collections.Generic;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.EclipseTools;

namespace Galtarix.Eclipse.GeneralUI
{
  public partial class AddExportConnectorsDialog : FormBase
  {

    private KCECRegManager kcecManager;

    public AddExportConnectorsDialog(string fileName)
    {
      InitializeComponent();

      kcecManager = KCECRegManager.Instance;

      List<ExportConnectorInfo> connectorList = kcecManager.ListConnectors(fileName);
      listBoxControlExportConnectors.DisplayMember = "LocalizedName";
      listBoxControlExportConnectors.DataSource = connectorList;
      // With all items preselected, Enter (the accept button) registers every listed connector.
      listBoxControlExportConnectors.SelectAll();

      btnInstall.Enabled = connectorList.Count>0;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void btnInstall_Click(object sender, EventArgs e)
    {
      InstallSelectedConnectors();
    }


    private void listBoxControlExportConnectors_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      InstallSelectedConnectors();
    }

    private void InstallSelectedConnectors()
    {
      try
      {
        // An empty selection does nothing, so the dialog stays open with no message.
        if (listBoxControlExportConnectors.SelectedItems.Count == 0) return;

        foreach (ExportConnectorInfo connectorInfo in listBoxControlExportConnectors.SelectedItems)
        {
          kcecManager.RegisterConnector(connectorInfo);
        }
        EclipseMessageBox.ShowMessage(this, Properties.Resources.SuccessAddExportConnector);

        // This is reached only if every registration succeeds. An exception stops the loop,
        // leaving earlier connectors registered and the dialog open.
        Close();
      }
      catch (Exception ex)
      {
        LogManager.GetInstance().Log(this, ex);
        EclipseMessageBox.ShowMessage(ex.Message);
      }
    }
  }
}

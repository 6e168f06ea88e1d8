using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using Galtarix.Eclipse.EclipseTools;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace Galtarix.Eclipse.GeneralUI
{
	public partial class AppOptionsDialog : FormBase
	{
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Galtarix.Eclipse.GeneralUI.AppOptionsDialog));
			this.btnUserInterface = new DevExpress.XtraEditors.SimpleButton();
			this.btnGeneral = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			this.tabGeneral = new DevExpress.XtraTab.XtraTabPage();
			this.panelControlGeneral = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanelLogFile = new System.Windows.Forms.TableLayoutPanel();
			this.lblLogFile = new DevExpress.XtraEditors.LabelControl();
			this.lblLogFileFolder = new DevExpress.XtraEditors.LabelControl();
			this.LogFileFolder = new DevExpress.XtraEditors.TextEdit();
			this.labelNotesForLogDetails = new DevExpress.XtraEditors.LabelControl();
			this.btnOpenLogFile = new DevExpress.XtraEditors.SimpleButton();
			this.checkboxLogDetails = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanelLanguage = new System.Windows.Forms.TableLayoutPanel();
			this.labelKXPLanguage = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEditLanguages = new DevExpress.XtraEditors.ComboBoxEdit();
			this.tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
			this.ckbAutoRefreshBatchesList = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditAutoSavePages = new DevExpress.XtraEditors.CheckEdit();
			this.ckbAutoSave = new DevExpress.XtraEditors.CheckEdit();
			this.lblGeneral = new DevExpress.XtraEditors.LabelControl();
			this.ckbOpenLastUsedJob = new DevExpress.XtraEditors.CheckEdit();
			this.textEditAutoSaveBatch = new DevExpress.XtraEditors.TextEdit();
			this.textEditAutoSaveTimeout = new DevExpress.XtraEditors.TextEdit();
			this.tabExportConnectors = new DevExpress.XtraTab.XtraTabPage();
			this.tableLayoutPanelExports = new System.Windows.Forms.TableLayoutPanel();
			this.lblExportConnectors = new DevExpress.XtraEditors.LabelControl();
			this.lblExportPermissionElevated = new DevExpress.XtraEditors.LabelControl();
			this.listBoxControlExportConnectors = new DevExpress.XtraEditors.ListBoxControl();
			this.btnAddExportConnector = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemoveExportConnector = new DevExpress.XtraEditors.SimpleButton();
			this.tabUserInterface = new DevExpress.XtraTab.XtraTabPage();
			this.flowUserInterface = new System.Windows.Forms.FlowLayoutPanel();
			this.radioGroupUI = new DevExpress.XtraEditors.RadioGroup();
			this.lblAppMenu = new DevExpress.XtraEditors.LabelControl();
			this.ckbAppMenuNew = new DevExpress.XtraEditors.CheckEdit();
			this.ckbAppMenuSave = new DevExpress.XtraEditors.CheckEdit();
			this.ckbPublish = new DevExpress.XtraEditors.CheckEdit();
			this.ckbAppMenuDelete = new DevExpress.XtraEditors.CheckEdit();
			this.lblQAT = new DevExpress.XtraEditors.LabelControl();
			this.ckbQATLockContent = new DevExpress.XtraEditors.CheckEdit();
			this.ckbQATCut = new DevExpress.XtraEditors.CheckEdit();
			this.ckbQATCopy_Paste = new DevExpress.XtraEditors.CheckEdit();
			this.lblScanProfiles = new DevExpress.XtraEditors.LabelControl();
			this.ckbProfilesSelectionList = new DevExpress.XtraEditors.CheckEdit();
			this.ckbProfilesTools = new DevExpress.XtraEditors.CheckEdit();
			this.lblBatches = new DevExpress.XtraEditors.LabelControl();
			this.ckbBatchesRename = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchesDelete = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchesStartExport = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchesStopExport = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchesClose = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchesSuspend = new DevExpress.XtraEditors.CheckEdit();
			this.lblBatchStateFilter = new DevExpress.XtraEditors.LabelControl();
			this.ckbBatchStateFilterScan = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchStateFilterIndex = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchStateFilterExport = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchStateFilterExported = new DevExpress.XtraEditors.CheckEdit();
			this.ckbBatchStateFilterError = new DevExpress.XtraEditors.CheckEdit();
			this.lblViewers = new DevExpress.XtraEditors.LabelControl();
			this.ckbViewersMove = new DevExpress.XtraEditors.CheckEdit();
			this.lblMiniToolbars = new DevExpress.XtraEditors.LabelControl();
			this.ckbMiniToolbarsSave = new DevExpress.XtraEditors.CheckEdit();
			this.lblRibbon = new DevExpress.XtraEditors.LabelControl();
			this.tabHome = new DevExpress.XtraEditors.CheckEdit();
			this.groupHome_Batch = new DevExpress.XtraEditors.CheckEdit();
			this.groupHome_Scan = new DevExpress.XtraEditors.CheckEdit();
			this.groupHome_Document = new DevExpress.XtraEditors.CheckEdit();
			this.groupHome_Index = new DevExpress.XtraEditors.CheckEdit();
			this.groupHome_ZonalOCR = new DevExpress.XtraEditors.CheckEdit();
			this.groupHome_Release = new DevExpress.XtraEditors.CheckEdit();
			this.tabScanSettings = new DevExpress.XtraEditors.CheckEdit();
			this.StandardScanSettings = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_Detail = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_Feeder = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_Sides = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_PaperSize = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_Orientation = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_AutoResolve = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_Scanner = new DevExpress.XtraEditors.CheckEdit();
			this.VrsScanSettings = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsScanSettings_AutoCorrections = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsScanSettings_Clarity = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsScanSettings_BWFilters = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsScanSettings_Reset = new DevExpress.XtraEditors.CheckEdit();
			this.VrsScanColorSettings = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsScanColorSettings_ColorDetection = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsScanColorSettings_Background = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsScanColorSettings_Reset = new DevExpress.XtraEditors.CheckEdit();
			this.groupScanSettings_Scan = new DevExpress.XtraEditors.CheckEdit();
			this.tabRescan = new DevExpress.XtraEditors.CheckEdit();
			this.groupRescan_Rescan = new DevExpress.XtraEditors.CheckEdit();
			this.groupRescan_RescanSettings = new DevExpress.XtraEditors.CheckEdit();
			this.tabDocument = new DevExpress.XtraEditors.CheckEdit();
			this.groupDocument_Current = new DevExpress.XtraEditors.CheckEdit();
			this.groupDocument_Corrections = new DevExpress.XtraEditors.CheckEdit();
			this.tabVrsCorrections = new DevExpress.XtraEditors.CheckEdit();
			this.VrsCorrectionSettings = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsCorrections_AutomaticCorrections = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsCorrections_ManualCorrections = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsCorrections_Clarity = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsCorrections_BWFilters = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsCorrections_Reset = new DevExpress.XtraEditors.CheckEdit();
			this.VrsCorrectionColorSettings = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsColorCorrections_Background = new DevExpress.XtraEditors.CheckEdit();
			this.groupVrsColorCorrections_Reset = new DevExpress.XtraEditors.CheckEdit();
			this.tabJobSetup = new DevExpress.XtraEditors.CheckEdit();
			this.groupJobSetup_Destination = new DevExpress.XtraEditors.CheckEdit();
			this.groupJobSetup_Profile = new DevExpress.XtraEditors.CheckEdit();
			this.groupJobSetup_Raw = new DevExpress.XtraEditors.CheckEdit();
			this.groupJobSetup_Separation = new DevExpress.XtraEditors.CheckEdit();
			this.groupJobSetup_Release = new DevExpress.XtraEditors.CheckEdit();
			this.tabBarCodes = new DevExpress.XtraEditors.CheckEdit();
			this.groupBarCodes_Separation = new DevExpress.XtraEditors.CheckEdit();
			this.groupBarCodes_BarCodes = new DevExpress.XtraEditors.CheckEdit();
			this.groupBarCodes_DefineBarCodes = new DevExpress.XtraEditors.CheckEdit();
			this.groupBarCodes_LinkIndexSetup = new DevExpress.XtraEditors.CheckEdit();
			this.tabIndexSetup = new DevExpress.XtraEditors.CheckEdit();
			this.groupIndexSetup_IndexFields = new DevExpress.XtraEditors.CheckEdit();
			this.groupIndexSetup_DefineIndexFields = new DevExpress.XtraEditors.CheckEdit();
			this.groupJobSetup_OCR = new DevExpress.XtraEditors.CheckEdit();
			this.groupIndexSetup_ValidationScript = new DevExpress.XtraEditors.CheckEdit();
			this.tabHelp = new DevExpress.XtraEditors.CheckEdit();
			this.groupHelp_Support = new DevExpress.XtraEditors.CheckEdit();
			this.groupHelp_License = new DevExpress.XtraEditors.CheckEdit();
			this.groupHelp_Themes = new DevExpress.XtraEditors.CheckEdit();
			this.tabRestore = new DevExpress.XtraTab.XtraTabPage();
			this.panelControlRestore = new DevExpress.XtraEditors.PanelControl();
			this.btnRestorePredefinedJobTemplates = new DevExpress.XtraEditors.SimpleButton();
			this.btnRestorePredefinedJobs = new DevExpress.XtraEditors.SimpleButton();
			this.btnRestorePredefinedScanProfiles = new DevExpress.XtraEditors.SimpleButton();
			this.btnRestorePredefinedRoles = new DevExpress.XtraEditors.SimpleButton();
			this.tabControlMenu = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageMenu = new DevExpress.XtraTab.XtraTabPage();
			this.panelControlMenu = new DevExpress.XtraEditors.PanelControl();
			this.btnExportConnectors = new DevExpress.XtraEditors.SimpleButton();
			this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlGeneral)).BeginInit();
			this.panelControlGeneral.SuspendLayout();
			this.tableLayoutPanelLogFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LogFileFolder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkboxLogDetails.Properties)).BeginInit();
			this.tableLayoutPanelLanguage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLanguages.Properties)).BeginInit();
			this.tableLayoutPanelGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckbAutoRefreshBatchesList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAutoSavePages.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAutoSave.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbOpenLastUsedJob.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAutoSaveBatch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAutoSaveTimeout.Properties)).BeginInit();
			this.tabExportConnectors.SuspendLayout();
			this.tableLayoutPanelExports.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControlExportConnectors)).BeginInit();
			this.tabUserInterface.SuspendLayout();
			this.flowUserInterface.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupUI.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAppMenuNew.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAppMenuSave.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbPublish.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAppMenuDelete.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbQATLockContent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbQATCut.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbQATCopy_Paste.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbProfilesSelectionList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbProfilesTools.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesRename.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesDelete.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesStartExport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesStopExport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesClose.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesSuspend.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterScan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterIndex.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterExport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterExported.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterError.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbViewersMove.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbMiniToolbarsSave.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabHome.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Batch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Scan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Document.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Index.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_ZonalOCR.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Release.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabScanSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StandardScanSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Detail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Feeder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Sides.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_PaperSize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Orientation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_AutoResolve.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Scanner.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsScanSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_AutoCorrections.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_Clarity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_BWFilters.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_Reset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsScanColorSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanColorSettings_ColorDetection.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanColorSettings_Background.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanColorSettings_Reset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Scan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabRescan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRescan_Rescan.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRescan_RescanSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabDocument.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupDocument_Current.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupDocument_Corrections.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabVrsCorrections.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsCorrectionSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_AutomaticCorrections.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_ManualCorrections.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_Clarity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_BWFilters.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_Reset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsCorrectionColorSettings.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsColorCorrections_Background.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsColorCorrections_Reset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabJobSetup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Destination.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Profile.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Raw.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Separation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Release.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabBarCodes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_Separation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_BarCodes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_DefineBarCodes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_LinkIndexSetup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabIndexSetup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupIndexSetup_IndexFields.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupIndexSetup_DefineIndexFields.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_OCR.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupIndexSetup_ValidationScript.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabHelp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHelp_Support.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHelp_License.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHelp_Themes.Properties)).BeginInit();
			this.tabRestore.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlRestore)).BeginInit();
			this.panelControlRestore.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControlMenu)).BeginInit();
			this.tabControlMenu.SuspendLayout();
			this.tabPageMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlMenu)).BeginInit();
			this.panelControlMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnUserInterface
			// 
			this.btnUserInterface.Appearance.Options.UseTextOptions = true;
			this.btnUserInterface.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.btnUserInterface, "btnUserInterface");
			this.btnUserInterface.Name = "btnUserInterface";
			this.btnUserInterface.TabStop = false;
			this.btnUserInterface.Tag = "tabUserInterface";
			// 
			// btnGeneral
			// 
			this.btnGeneral.Appearance.Options.UseTextOptions = true;
			this.btnGeneral.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.btnGeneral, "btnGeneral");
			this.btnGeneral.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.btnGeneral.LookAndFeel.UseWindowsXPTheme = true;
			this.btnGeneral.Name = "btnGeneral";
			this.btnGeneral.TabStop = false;
			this.btnGeneral.Tag = "tabGeneral";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Appearance.Options.UseFont = true;
			this.tabControl.AppearancePage.PageClient.Options.UseFont = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedTabPage = this.tabGeneral;
			this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabGeneral,
            this.tabExportConnectors,
            this.tabUserInterface,
            this.tabRestore});
			this.tabControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TabControl_KeyUp);
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.panelControlGeneral);
			this.tabGeneral.Name = "tabGeneral";
			resources.ApplyResources(this.tabGeneral, "tabGeneral");
			// 
			// panelControlGeneral
			// 
			this.panelControlGeneral.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlGeneral.Controls.Add(this.tableLayoutPanelLogFile);
			this.panelControlGeneral.Controls.Add(this.tableLayoutPanelLanguage);
			this.panelControlGeneral.Controls.Add(this.tableLayoutPanelGeneral);
			resources.ApplyResources(this.panelControlGeneral, "panelControlGeneral");
			this.panelControlGeneral.Name = "panelControlGeneral";
			// 
			// tableLayoutPanelLogFile
			// 
			resources.ApplyResources(this.tableLayoutPanelLogFile, "tableLayoutPanelLogFile");
			this.tableLayoutPanelLogFile.Controls.Add(this.lblLogFile, 0, 0);
			this.tableLayoutPanelLogFile.Controls.Add(this.lblLogFileFolder, 1, 1);
			this.tableLayoutPanelLogFile.Controls.Add(this.LogFileFolder, 1, 2);
			this.tableLayoutPanelLogFile.Controls.Add(this.labelNotesForLogDetails, 1, 4);
			this.tableLayoutPanelLogFile.Controls.Add(this.btnOpenLogFile, 2, 2);
			this.tableLayoutPanelLogFile.Controls.Add(this.checkboxLogDetails, 1, 3);
			this.tableLayoutPanelLogFile.Name = "tableLayoutPanelLogFile";
			// 
			// lblLogFile
			// 
			this.lblLogFile.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblLogFile.Appearance.Font")));
			this.lblLogFile.Appearance.Options.UseFont = true;
			this.tableLayoutPanelLogFile.SetColumnSpan(this.lblLogFile, 2);
			resources.ApplyResources(this.lblLogFile, "lblLogFile");
			this.lblLogFile.Name = "lblLogFile";
			// 
			// lblLogFileFolder
			// 
			resources.ApplyResources(this.lblLogFileFolder, "lblLogFileFolder");
			this.lblLogFileFolder.Name = "lblLogFileFolder";
			// 
			// LogFileFolder
			// 
			resources.ApplyResources(this.LogFileFolder, "LogFileFolder");
			this.LogFileFolder.Name = "LogFileFolder";
			// Make the control read-only so the user cannot type in the path.
			this.LogFileFolder.Properties.ReadOnly = true;
			// 
			// labelNotesForLogDetails
			// 
			this.labelNotesForLogDetails.Appearance.ForeColor = System.Drawing.Color.Red;
			this.labelNotesForLogDetails.Appearance.Options.UseForeColor = true;
			this.tableLayoutPanelLogFile.SetColumnSpan(this.labelNotesForLogDetails, 2);
			resources.ApplyResources(this.labelNotesForLogDetails, "labelNotesForLogDetails");
			this.labelNotesForLogDetails.Name = "labelNotesForLogDetails";
			// 
			// btnOpenLogFile
			// 
			resources.ApplyResources(this.btnOpenLogFile, "btnOpenLogFile");
			this.btnOpenLogFile.Name = "btnOpenLogFile";
			this.btnOpenLogFile.Click += new System.EventHandler(this.OpenLogFile_Click);
			// 
			// checkboxLogDetails
			// 
			resources.ApplyResources(this.checkboxLogDetails, "checkboxLogDetails");
			this.checkboxLogDetails.Name = "checkboxLogDetails";
			this.checkboxLogDetails.Properties.Caption = resources.GetString("checkboxLogDetails.Properties.Caption");
			// 
			// tableLayoutPanelLanguage
			// 
			resources.ApplyResources(this.tableLayoutPanelLanguage, "tableLayoutPanelLanguage");
			this.tableLayoutPanelLanguage.Controls.Add(this.labelKXPLanguage, 0, 0);
			this.tableLayoutPanelLanguage.Controls.Add(this.comboBoxEditLanguages, 1, 1);
			this.tableLayoutPanelLanguage.Name = "tableLayoutPanelLanguage";
			// 
			// labelKXPLanguage
			// 
			this.labelKXPLanguage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelKXPLanguage.Appearance.Font")));
			this.labelKXPLanguage.Appearance.Options.UseFont = true;
			this.tableLayoutPanelLanguage.SetColumnSpan(this.labelKXPLanguage, 2);
			resources.ApplyResources(this.labelKXPLanguage, "labelKXPLanguage");
			this.labelKXPLanguage.Name = "labelKXPLanguage";
			// 
			// comboBoxEditLanguages
			// 
			resources.ApplyResources(this.comboBoxEditLanguages, "comboBoxEditLanguages");
			this.comboBoxEditLanguages.Name = "comboBoxEditLanguages";
			this.comboBoxEditLanguages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditLanguages.Properties.Buttons"))))});
			this.comboBoxEditLanguages.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditLanguages.Properties.Items"),
            resources.GetString("comboBoxEditLanguages.Properties.Items1"),
            resources.GetString("comboBoxEditLanguages.Properties.Items2"),
            resources.GetString("comboBoxEditLanguages.Properties.Items3"),
            resources.GetString("comboBoxEditLanguages.Properties.Items4"),
            resources.GetString("comboBoxEditLanguages.Properties.Items5"),
            resources.GetString("comboBoxEditLanguages.Properties.Items6"),
            resources.GetString("comboBoxEditLanguages.Properties.Items7"),
            resources.GetString("comboBoxEditLanguages.Properties.Items8"),
            resources.GetString("comboBoxEditLanguages.Properties.Items9"),
            resources.GetString("comboBoxEditLanguages.Properties.Items10"),
            resources.GetString("comboBoxEditLanguages.Properties.Items11")});
			this.comboBoxEditLanguages.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditLanguages.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditLanguages_SelectedIndexChanged);
			// 
			// tableLayoutPanelGeneral
			// 
			resources.ApplyResources(this.tableLayoutPanelGeneral, "tableLayoutPanelGeneral");
			this.tableLayoutPanelGeneral.Controls.Add(this.ckbAutoRefreshBatchesList, 1, 4);
			this.tableLayoutPanelGeneral.Controls.Add(this.checkEditAutoSavePages, 1, 3);
			this.tableLayoutPanelGeneral.Controls.Add(this.ckbAutoSave, 1, 2);
			this.tableLayoutPanelGeneral.Controls.Add(this.lblGeneral, 0, 0);
			this.tableLayoutPanelGeneral.Controls.Add(this.ckbOpenLastUsedJob, 1, 1);
			this.tableLayoutPanelGeneral.Controls.Add(this.textEditAutoSaveBatch, 2, 3);
			this.tableLayoutPanelGeneral.Controls.Add(this.textEditAutoSaveTimeout, 2, 2);
			this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
			// 
			// ckbAutoRefreshBatchesList
			// 
			resources.ApplyResources(this.ckbAutoRefreshBatchesList, "ckbAutoRefreshBatchesList");
			this.ckbAutoRefreshBatchesList.Name = "ckbAutoRefreshBatchesList";
			this.ckbAutoRefreshBatchesList.Properties.AutoWidth = true;
			this.ckbAutoRefreshBatchesList.Properties.Caption = resources.GetString("ckbAutoRefreshBatchesList.Properties.Caption");
			// 
			// checkEditAutoSavePages
			// 
			resources.ApplyResources(this.checkEditAutoSavePages, "checkEditAutoSavePages");
			this.checkEditAutoSavePages.Name = "checkEditAutoSavePages";
			this.checkEditAutoSavePages.Properties.AutoWidth = true;
			this.checkEditAutoSavePages.Properties.Caption = resources.GetString("checkEditAutoSavePages.Properties.Caption");
			this.checkEditAutoSavePages.CheckedChanged += new System.EventHandler(this.EditAutoSavePages_CheckedChanged);
			// 
			// ckbAutoSave
			// 
			resources.ApplyResources(this.ckbAutoSave, "ckbAutoSave");
			this.ckbAutoSave.Name = "ckbAutoSave";
			this.ckbAutoSave.Properties.AutoWidth = true;
			this.ckbAutoSave.Properties.Caption = resources.GetString("ckbAutoSave.Properties.Caption");
			this.ckbAutoSave.CheckedChanged += new System.EventHandler(this.AutoSave_CheckedChanged);
			// 
			// lblGeneral
			// 
			this.lblGeneral.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblGeneral.Appearance.Font")));
			this.lblGeneral.Appearance.Options.UseFont = true;
			this.tableLayoutPanelGeneral.SetColumnSpan(this.lblGeneral, 3);
			resources.ApplyResources(this.lblGeneral, "lblGeneral");
			this.lblGeneral.Name = "lblGeneral";
			// 
			// ckbOpenLastUsedJob
			// 
			resources.ApplyResources(this.ckbOpenLastUsedJob, "ckbOpenLastUsedJob");
			this.ckbOpenLastUsedJob.Name = "ckbOpenLastUsedJob";
			this.ckbOpenLastUsedJob.Properties.AutoWidth = true;
			this.ckbOpenLastUsedJob.Properties.Caption = resources.GetString("ckbOpenLastUsedJob.Properties.Caption");
			// 
			// textEditAutoSaveBatch
			// 
			resources.ApplyResources(this.textEditAutoSaveBatch, "textEditAutoSaveBatch");
			this.textEditAutoSaveBatch.Name = "textEditAutoSaveBatch";
			this.textEditAutoSaveBatch.Properties.Mask.EditMask = resources.GetString("textEditAutoSaveBatch.Properties.Mask.EditMask");
			this.textEditAutoSaveBatch.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAutoSaveBatch.Properties.Mask.MaskType")));
			// 
			// textEditAutoSaveTimeout
			// 
			resources.ApplyResources(this.textEditAutoSaveTimeout, "textEditAutoSaveTimeout");
			this.textEditAutoSaveTimeout.Name = "textEditAutoSaveTimeout";
			this.textEditAutoSaveTimeout.Properties.Mask.EditMask = resources.GetString("textEditAutoSaveTimeout.Properties.Mask.EditMask");
			this.textEditAutoSaveTimeout.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditAutoSaveTimeout.Properties.Mask.MaskType")));
			// 
			// tabExportConnectors
			// 
			resources.ApplyResources(this.tabExportConnectors, "tabExportConnectors");
			this.tabExportConnectors.Controls.Add(this.tableLayoutPanelExports);
			this.tabExportConnectors.Name = "tabExportConnectors";
			// 
			// tableLayoutPanelExports
			// 
			resources.ApplyResources(this.tableLayoutPanelExports, "tableLayoutPanelExports");
			this.tableLayoutPanelExports.Controls.Add(this.lblExportConnectors, 0, 0);
			this.tableLayoutPanelExports.Controls.Add(this.lblExportPermissionElevated, 0, 4);
			this.tableLayoutPanelExports.Controls.Add(this.listBoxControlExportConnectors, 0, 1);
			this.tableLayoutPanelExports.Controls.Add(this.btnAddExportConnector, 0, 2);
			this.tableLayoutPanelExports.Controls.Add(this.btnRemoveExportConnector, 1, 2);
			this.tableLayoutPanelExports.Name = "tableLayoutPanelExports";
			// 
			// lblExportConnectors
			// 
			this.lblExportConnectors.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblExportConnectors.Appearance.Font")));
			this.lblExportConnectors.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblExportConnectors, "lblExportConnectors");
			this.lblExportConnectors.Name = "lblExportConnectors";
			// 
			// lblExportPermissionElevated
			// 
			resources.ApplyResources(this.lblExportPermissionElevated, "lblExportPermissionElevated");
			this.lblExportPermissionElevated.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lblExportPermissionElevated.Appearance.Options.UseForeColor = true;
			this.tableLayoutPanelExports.SetColumnSpan(this.lblExportPermissionElevated, 2);
			this.lblExportPermissionElevated.Name = "lblExportPermissionElevated";
			// 
			// listBoxControlExportConnectors
			// 
			this.tableLayoutPanelExports.SetColumnSpan(this.listBoxControlExportConnectors, 2);
			resources.ApplyResources(this.listBoxControlExportConnectors, "listBoxControlExportConnectors");
			this.listBoxControlExportConnectors.Name = "listBoxControlExportConnectors";
			this.listBoxControlExportConnectors.SelectedIndexChanged += new System.EventHandler(this.ListBoxControlExportConnectors_SelectedIndexChanged);
			// 
			// btnAddExportConnector
			// 
			resources.ApplyResources(this.btnAddExportConnector, "btnAddExportConnector");
			this.btnAddExportConnector.Name = "btnAddExportConnector";
			this.btnAddExportConnector.Click += new System.EventHandler(this.AddExportConnector_Click);
			// 
			// btnRemoveExportConnector
			// 
			resources.ApplyResources(this.btnRemoveExportConnector, "btnRemoveExportConnector");
			this.btnRemoveExportConnector.Name = "btnRemoveExportConnector";
			this.btnRemoveExportConnector.Click += new System.EventHandler(this.RemoveExportConnector_Click);
			// 
			// tabUserInterface
			// 
			this.tabUserInterface.Appearance.PageClient.Options.UseFont = true;
			resources.ApplyResources(this.tabUserInterface, "tabUserInterface");
			this.tabUserInterface.Controls.Add(this.flowUserInterface);
			this.tabUserInterface.Name = "tabUserInterface";
			// 
			// flowUserInterface
			// 
			resources.ApplyResources(this.flowUserInterface, "flowUserInterface");
			this.flowUserInterface.Controls.Add(this.radioGroupUI);
			this.flowUserInterface.Controls.Add(this.lblAppMenu);
			this.flowUserInterface.Controls.Add(this.ckbAppMenuNew);
			this.flowUserInterface.Controls.Add(this.ckbAppMenuSave);
			this.flowUserInterface.Controls.Add(this.ckbPublish);
			this.flowUserInterface.Controls.Add(this.ckbAppMenuDelete);
			this.flowUserInterface.Controls.Add(this.lblQAT);
			this.flowUserInterface.Controls.Add(this.ckbQATLockContent);
			this.flowUserInterface.Controls.Add(this.ckbQATCut);
			this.flowUserInterface.Controls.Add(this.ckbQATCopy_Paste);
			this.flowUserInterface.Controls.Add(this.lblScanProfiles);
			this.flowUserInterface.Controls.Add(this.ckbProfilesSelectionList);
			this.flowUserInterface.Controls.Add(this.ckbProfilesTools);
			this.flowUserInterface.Controls.Add(this.lblBatches);
			this.flowUserInterface.Controls.Add(this.ckbBatchesRename);
			this.flowUserInterface.Controls.Add(this.ckbBatchesDelete);
			this.flowUserInterface.Controls.Add(this.ckbBatchesStartExport);
			this.flowUserInterface.Controls.Add(this.ckbBatchesStopExport);
			this.flowUserInterface.Controls.Add(this.ckbBatchesClose);
			this.flowUserInterface.Controls.Add(this.ckbBatchesSuspend);
			this.flowUserInterface.Controls.Add(this.lblBatchStateFilter);
			this.flowUserInterface.Controls.Add(this.ckbBatchStateFilterScan);
			this.flowUserInterface.Controls.Add(this.ckbBatchStateFilterIndex);
			this.flowUserInterface.Controls.Add(this.ckbBatchStateFilterExport);
			this.flowUserInterface.Controls.Add(this.ckbBatchStateFilterExported);
			this.flowUserInterface.Controls.Add(this.ckbBatchStateFilterError);
			this.flowUserInterface.Controls.Add(this.lblViewers);
			this.flowUserInterface.Controls.Add(this.ckbViewersMove);
			this.flowUserInterface.Controls.Add(this.lblMiniToolbars);
			this.flowUserInterface.Controls.Add(this.ckbMiniToolbarsSave);
			this.flowUserInterface.Controls.Add(this.lblRibbon);
			this.flowUserInterface.Controls.Add(this.tabHome);
			this.flowUserInterface.Controls.Add(this.groupHome_Batch);
			this.flowUserInterface.Controls.Add(this.groupHome_Scan);
			this.flowUserInterface.Controls.Add(this.groupHome_Document);
			this.flowUserInterface.Controls.Add(this.groupHome_Index);
			this.flowUserInterface.Controls.Add(this.groupHome_ZonalOCR);
			this.flowUserInterface.Controls.Add(this.groupHome_Release);
			this.flowUserInterface.Controls.Add(this.tabScanSettings);
			this.flowUserInterface.Controls.Add(this.StandardScanSettings);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_Detail);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_Feeder);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_Sides);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_PaperSize);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_Orientation);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_AutoResolve);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_Scanner);
			this.flowUserInterface.Controls.Add(this.VrsScanSettings);
			this.flowUserInterface.Controls.Add(this.groupVrsScanSettings_AutoCorrections);
			this.flowUserInterface.Controls.Add(this.groupVrsScanSettings_Clarity);
			this.flowUserInterface.Controls.Add(this.groupVrsScanSettings_BWFilters);
			this.flowUserInterface.Controls.Add(this.groupVrsScanSettings_Reset);
			this.flowUserInterface.Controls.Add(this.VrsScanColorSettings);
			this.flowUserInterface.Controls.Add(this.groupVrsScanColorSettings_ColorDetection);
			this.flowUserInterface.Controls.Add(this.groupVrsScanColorSettings_Background);
			this.flowUserInterface.Controls.Add(this.groupVrsScanColorSettings_Reset);
			this.flowUserInterface.Controls.Add(this.groupScanSettings_Scan);
			this.flowUserInterface.Controls.Add(this.tabRescan);
			this.flowUserInterface.Controls.Add(this.groupRescan_Rescan);
			this.flowUserInterface.Controls.Add(this.groupRescan_RescanSettings);
			this.flowUserInterface.Controls.Add(this.tabDocument);
			this.flowUserInterface.Controls.Add(this.groupDocument_Current);
			this.flowUserInterface.Controls.Add(this.groupDocument_Corrections);
			this.flowUserInterface.Controls.Add(this.tabVrsCorrections);
			this.flowUserInterface.Controls.Add(this.VrsCorrectionSettings);
			this.flowUserInterface.Controls.Add(this.groupVrsCorrections_AutomaticCorrections);
			this.flowUserInterface.Controls.Add(this.groupVrsCorrections_ManualCorrections);
			this.flowUserInterface.Controls.Add(this.groupVrsCorrections_Clarity);
			this.flowUserInterface.Controls.Add(this.groupVrsCorrections_BWFilters);
			this.flowUserInterface.Controls.Add(this.groupVrsCorrections_Reset);
			this.flowUserInterface.Controls.Add(this.VrsCorrectionColorSettings);
			this.flowUserInterface.Controls.Add(this.groupVrsColorCorrections_Background);
			this.flowUserInterface.Controls.Add(this.groupVrsColorCorrections_Reset);
			this.flowUserInterface.Controls.Add(this.tabJobSetup);
			this.flowUserInterface.Controls.Add(this.groupJobSetup_Destination);
			this.flowUserInterface.Controls.Add(this.groupJobSetup_Profile);
			this.flowUserInterface.Controls.Add(this.groupJobSetup_Raw);
			this.flowUserInterface.Controls.Add(this.groupJobSetup_Separation);
			this.flowUserInterface.Controls.Add(this.groupJobSetup_Release);
			this.flowUserInterface.Controls.Add(this.tabBarCodes);
			this.flowUserInterface.Controls.Add(this.groupBarCodes_Separation);
			this.flowUserInterface.Controls.Add(this.groupBarCodes_BarCodes);
			this.flowUserInterface.Controls.Add(this.groupBarCodes_DefineBarCodes);
			this.flowUserInterface.Controls.Add(this.groupBarCodes_LinkIndexSetup);
			this.flowUserInterface.Controls.Add(this.tabIndexSetup);
			this.flowUserInterface.Controls.Add(this.groupIndexSetup_IndexFields);
			this.flowUserInterface.Controls.Add(this.groupIndexSetup_DefineIndexFields);
			this.flowUserInterface.Controls.Add(this.groupJobSetup_OCR);
			this.flowUserInterface.Controls.Add(this.groupIndexSetup_ValidationScript);
			this.flowUserInterface.Controls.Add(this.tabHelp);
			this.flowUserInterface.Controls.Add(this.groupHelp_Support);
			this.flowUserInterface.Controls.Add(this.groupHelp_License);
			this.flowUserInterface.Controls.Add(this.groupHelp_Themes);
			this.flowUserInterface.Name = "flowUserInterface";
			// 
			// radioGroupUI
			// 
			resources.ApplyResources(this.radioGroupUI, "radioGroupUI");
			this.radioGroupUI.Name = "radioGroupUI";
			this.radioGroupUI.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupUI.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupUI.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupUI.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupUI.Properties.Items"), resources.GetString("radioGroupUI.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupUI.Properties.Items2"), resources.GetString("radioGroupUI.Properties.Items3"))});
			this.radioGroupUI.SelectedIndexChanged += new System.EventHandler(this.RadioGroupUI_SelectedIndexChanged);
			// 
			// lblAppMenu
			// 
			this.lblAppMenu.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblAppMenu.Appearance.Font")));
			this.lblAppMenu.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblAppMenu, "lblAppMenu");
			this.lblAppMenu.Name = "lblAppMenu";
			// 
			// ckbAppMenuNew
			// 
			resources.ApplyResources(this.ckbAppMenuNew, "ckbAppMenuNew");
			this.ckbAppMenuNew.Name = "ckbAppMenuNew";
			this.ckbAppMenuNew.Properties.Caption = resources.GetString("ckbAppMenuNew.Properties.Caption");
			// 
			// ckbAppMenuSave
			// 
			resources.ApplyResources(this.ckbAppMenuSave, "ckbAppMenuSave");
			this.ckbAppMenuSave.Name = "ckbAppMenuSave";
			this.ckbAppMenuSave.Properties.Caption = resources.GetString("ckbAppMenuSave.Properties.Caption");
			// 
			// ckbPublish
			// 
			resources.ApplyResources(this.ckbPublish, "ckbPublish");
			this.ckbPublish.Name = "ckbPublish";
			this.ckbPublish.Properties.Caption = resources.GetString("ckbPublish.Properties.Caption");
			// 
			// ckbAppMenuDelete
			// 
			resources.ApplyResources(this.ckbAppMenuDelete, "ckbAppMenuDelete");
			this.ckbAppMenuDelete.Name = "ckbAppMenuDelete";
			this.ckbAppMenuDelete.Properties.Caption = resources.GetString("ckbAppMenuDelete.Properties.Caption");
			// 
			// lblQAT
			// 
			this.lblQAT.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblQAT.Appearance.Font")));
			this.lblQAT.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblQAT, "lblQAT");
			this.lblQAT.Name = "lblQAT";
			// 
			// ckbQATLockContent
			// 
			resources.ApplyResources(this.ckbQATLockContent, "ckbQATLockContent");
			this.ckbQATLockContent.Name = "ckbQATLockContent";
			this.ckbQATLockContent.Properties.Caption = resources.GetString("ckbQATLockContent.Properties.Caption");
			// 
			// ckbQATCut
			// 
			resources.ApplyResources(this.ckbQATCut, "ckbQATCut");
			this.ckbQATCut.Name = "ckbQATCut";
			this.ckbQATCut.Properties.Caption = resources.GetString("ckbQATCut.Properties.Caption");
			this.ckbQATCut.CheckedChanged += new System.EventHandler(this.QATCut_CheckedChanged);
			// 
			// ckbQATCopy_Paste
			// 
			resources.ApplyResources(this.ckbQATCopy_Paste, "ckbQATCopy_Paste");
			this.ckbQATCopy_Paste.Name = "ckbQATCopy_Paste";
			this.ckbQATCopy_Paste.Properties.Caption = resources.GetString("ckbQATCopy_Paste.Properties.Caption");
			this.ckbQATCopy_Paste.CheckedChanged += new System.EventHandler(this.QATCopy_Paste_CheckedChanged);
			// 
			// lblScanProfiles
			// 
			this.lblScanProfiles.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblScanProfiles.Appearance.Font")));
			this.lblScanProfiles.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblScanProfiles, "lblScanProfiles");
			this.lblScanProfiles.Name = "lblScanProfiles";
			// 
			// ckbProfilesSelectionList
			// 
			resources.ApplyResources(this.ckbProfilesSelectionList, "ckbProfilesSelectionList");
			this.ckbProfilesSelectionList.Name = "ckbProfilesSelectionList";
			this.ckbProfilesSelectionList.Properties.Caption = resources.GetString("ckbProfilesSelectionList.Properties.Caption");
			this.ckbProfilesSelectionList.CheckedChanged += new System.EventHandler(this.ProfilesSelectionList_CheckedChanged);
			// 
			// ckbProfilesTools
			// 
			resources.ApplyResources(this.ckbProfilesTools, "ckbProfilesTools");
			this.ckbProfilesTools.Name = "ckbProfilesTools";
			this.ckbProfilesTools.Properties.Caption = resources.GetString("ckbProfilesTools.Properties.Caption");
			this.ckbProfilesTools.CheckedChanged += new System.EventHandler(this.ProfilesTools_CheckedChanged);
			// 
			// lblBatches
			// 
			this.lblBatches.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblBatches.Appearance.Font")));
			this.lblBatches.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblBatches, "lblBatches");
			this.lblBatches.Name = "lblBatches";
			// 
			// ckbBatchesRename
			// 
			resources.ApplyResources(this.ckbBatchesRename, "ckbBatchesRename");
			this.ckbBatchesRename.Name = "ckbBatchesRename";
			this.ckbBatchesRename.Properties.Caption = resources.GetString("ckbBatchesRename.Properties.Caption");
			// 
			// ckbBatchesDelete
			// 
			resources.ApplyResources(this.ckbBatchesDelete, "ckbBatchesDelete");
			this.ckbBatchesDelete.Name = "ckbBatchesDelete";
			this.ckbBatchesDelete.Properties.Caption = resources.GetString("ckbBatchesDelete.Properties.Caption");
			// 
			// ckbBatchesStartExport
			// 
			resources.ApplyResources(this.ckbBatchesStartExport, "ckbBatchesStartExport");
			this.ckbBatchesStartExport.Name = "ckbBatchesStartExport";
			this.ckbBatchesStartExport.Properties.Caption = resources.GetString("ckbBatchesStartExport.Properties.Caption");
			// 
			// ckbBatchesStopExport
			// 
			resources.ApplyResources(this.ckbBatchesStopExport, "ckbBatchesStopExport");
			this.ckbBatchesStopExport.Name = "ckbBatchesStopExport";
			this.ckbBatchesStopExport.Properties.Caption = resources.GetString("ckbBatchesStopExport.Properties.Caption");
			// 
			// ckbBatchesClose
			// 
			resources.ApplyResources(this.ckbBatchesClose, "ckbBatchesClose");
			this.ckbBatchesClose.Name = "ckbBatchesClose";
			this.ckbBatchesClose.Properties.Caption = resources.GetString("ckbBatchesClose.Properties.Caption");
			// 
			// ckbBatchesSuspend
			// 
			resources.ApplyResources(this.ckbBatchesSuspend, "ckbBatchesSuspend");
			this.ckbBatchesSuspend.Name = "ckbBatchesSuspend";
			this.ckbBatchesSuspend.Properties.Caption = resources.GetString("ckbBatchesSuspend.Properties.Caption");
			// 
			// lblBatchStateFilter
			// 
			this.lblBatchStateFilter.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblBatchStateFilter.Appearance.Font")));
			this.lblBatchStateFilter.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblBatchStateFilter, "lblBatchStateFilter");
			this.lblBatchStateFilter.Name = "lblBatchStateFilter";
			// 
			// ckbBatchStateFilterScan
			// 
			resources.ApplyResources(this.ckbBatchStateFilterScan, "ckbBatchStateFilterScan");
			this.ckbBatchStateFilterScan.Name = "ckbBatchStateFilterScan";
			this.ckbBatchStateFilterScan.Properties.Caption = resources.GetString("ckbBatchStateFilterScan.Properties.Caption");
			// 
			// ckbBatchStateFilterIndex
			// 
			resources.ApplyResources(this.ckbBatchStateFilterIndex, "ckbBatchStateFilterIndex");
			this.ckbBatchStateFilterIndex.Name = "ckbBatchStateFilterIndex";
			this.ckbBatchStateFilterIndex.Properties.Caption = resources.GetString("ckbBatchStateFilterIndex.Properties.Caption");
			// 
			// ckbBatchStateFilterExport
			// 
			resources.ApplyResources(this.ckbBatchStateFilterExport, "ckbBatchStateFilterExport");
			this.ckbBatchStateFilterExport.Name = "ckbBatchStateFilterExport";
			this.ckbBatchStateFilterExport.Properties.Caption = resources.GetString("ckbBatchStateFilterExport.Properties.Caption");
			// 
			// ckbBatchStateFilterExported
			// 
			resources.ApplyResources(this.ckbBatchStateFilterExported, "ckbBatchStateFilterExported");
			this.ckbBatchStateFilterExported.Name = "ckbBatchStateFilterExported";
			this.ckbBatchStateFilterExported.Properties.Caption = resources.GetString("ckbBatchStateFilterExported.Properties.Caption");
			// 
			// ckbBatchStateFilterError
			// 
			resources.ApplyResources(this.ckbBatchStateFilterError, "ckbBatchStateFilterError");
			this.ckbBatchStateFilterError.Name = "ckbBatchStateFilterError";
			this.ckbBatchStateFilterError.Properties.Caption = resources.GetString("ckbBatchStateFilterError.Properties.Caption");
			// 
			// lblViewers
			// 
			this.lblViewers.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblViewers.Appearance.Font")));
			this.lblViewers.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblViewers, "lblViewers");
			this.lblViewers.Name = "lblViewers";
			// 
			// ckbViewersMove
			// 
			this.ckbViewersMove.AllowDrop = true;
			resources.ApplyResources(this.ckbViewersMove, "ckbViewersMove");
			this.ckbViewersMove.Name = "ckbViewersMove";
			this.ckbViewersMove.Properties.Caption = resources.GetString("ckbViewersMove.Properties.Caption");
			// 
			// lblMiniToolbars
			// 
			this.lblMiniToolbars.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblMiniToolbars.Appearance.Font")));
			this.lblMiniToolbars.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblMiniToolbars, "lblMiniToolbars");
			this.lblMiniToolbars.Name = "lblMiniToolbars";
			// 
			// ckbMiniToolbarsSave
			// 
			resources.ApplyResources(this.ckbMiniToolbarsSave, "ckbMiniToolbarsSave");
			this.ckbMiniToolbarsSave.Name = "ckbMiniToolbarsSave";
			this.ckbMiniToolbarsSave.Properties.Caption = resources.GetString("ckbMiniToolbarsSave.Properties.Caption");
			// 
			// lblRibbon
			// 
			this.lblRibbon.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblRibbon.Appearance.Font")));
			this.lblRibbon.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblRibbon, "lblRibbon");
			this.lblRibbon.Name = "lblRibbon";
			// 
			// tabHome
			// 
			resources.ApplyResources(this.tabHome, "tabHome");
			this.tabHome.Name = "tabHome";
			this.tabHome.Properties.Caption = resources.GetString("tabHome.Properties.Caption");
			// 
			// groupHome_Batch
			// 
			resources.ApplyResources(this.groupHome_Batch, "groupHome_Batch");
			this.groupHome_Batch.Name = "groupHome_Batch";
			this.groupHome_Batch.Properties.Caption = resources.GetString("groupHome_Batch.Properties.Caption");
			// 
			// groupHome_Scan
			// 
			resources.ApplyResources(this.groupHome_Scan, "groupHome_Scan");
			this.groupHome_Scan.Name = "groupHome_Scan";
			this.groupHome_Scan.Properties.Caption = resources.GetString("groupHome_Scan.Properties.Caption");
			// 
			// groupHome_Document
			// 
			resources.ApplyResources(this.groupHome_Document, "groupHome_Document");
			this.groupHome_Document.Name = "groupHome_Document";
			this.groupHome_Document.Properties.Caption = resources.GetString("groupHome_Document.Properties.Caption");
			// 
			// groupHome_Index
			// 
			resources.ApplyResources(this.groupHome_Index, "groupHome_Index");
			this.groupHome_Index.Name = "groupHome_Index";
			this.groupHome_Index.Properties.Caption = resources.GetString("groupHome_Index.Properties.Caption");
			// 
			// groupHome_ZonalOCR
			// 
			resources.ApplyResources(this.groupHome_ZonalOCR, "groupHome_ZonalOCR");
			this.groupHome_ZonalOCR.Name = "groupHome_ZonalOCR";
			this.groupHome_ZonalOCR.Properties.Caption = resources.GetString("groupHome_ZonalOCR.Properties.Caption");
			// 
			// groupHome_Release
			// 
			resources.ApplyResources(this.groupHome_Release, "groupHome_Release");
			this.groupHome_Release.Name = "groupHome_Release";
			this.groupHome_Release.Properties.Caption = resources.GetString("groupHome_Release.Properties.Caption");
			// 
			// tabScanSettings
			// 
			resources.ApplyResources(this.tabScanSettings, "tabScanSettings");
			this.tabScanSettings.Name = "tabScanSettings";
			this.tabScanSettings.Properties.Caption = resources.GetString("tabScanSettings.Properties.Caption");
			// 
			// StandardScanSettings
			// 
			resources.ApplyResources(this.StandardScanSettings, "StandardScanSettings");
			this.StandardScanSettings.Name = "StandardScanSettings";
			this.StandardScanSettings.Properties.Caption = resources.GetString("StandardScanSettings.Properties.Caption");
			// 
			// groupScanSettings_Detail
			// 
			resources.ApplyResources(this.groupScanSettings_Detail, "groupScanSettings_Detail");
			this.groupScanSettings_Detail.Name = "groupScanSettings_Detail";
			this.groupScanSettings_Detail.Properties.Caption = resources.GetString("groupScanSettings_Detail.Properties.Caption");
			// 
			// groupScanSettings_Feeder
			// 
			resources.ApplyResources(this.groupScanSettings_Feeder, "groupScanSettings_Feeder");
			this.groupScanSettings_Feeder.Name = "groupScanSettings_Feeder";
			this.groupScanSettings_Feeder.Properties.Caption = resources.GetString("groupScanSettings_Feeder.Properties.Caption");
			// 
			// groupScanSettings_Sides
			// 
			resources.ApplyResources(this.groupScanSettings_Sides, "groupScanSettings_Sides");
			this.groupScanSettings_Sides.Name = "groupScanSettings_Sides";
			this.groupScanSettings_Sides.Properties.Caption = resources.GetString("groupScanSettings_Sides.Properties.Caption");
			// 
			// groupScanSettings_PaperSize
			// 
			resources.ApplyResources(this.groupScanSettings_PaperSize, "groupScanSettings_PaperSize");
			this.groupScanSettings_PaperSize.Name = "groupScanSettings_PaperSize";
			this.groupScanSettings_PaperSize.Properties.Caption = resources.GetString("groupScanSettings_PaperSize.Properties.Caption");
			// 
			// groupScanSettings_Orientation
			// 
			resources.ApplyResources(this.groupScanSettings_Orientation, "groupScanSettings_Orientation");
			this.groupScanSettings_Orientation.Name = "groupScanSettings_Orientation";
			this.groupScanSettings_Orientation.Properties.Caption = resources.GetString("groupScanSettings_Orientation.Properties.Caption");
			// 
			// groupScanSettings_AutoResolve
			// 
			resources.ApplyResources(this.groupScanSettings_AutoResolve, "groupScanSettings_AutoResolve");
			this.groupScanSettings_AutoResolve.Name = "groupScanSettings_AutoResolve";
			this.groupScanSettings_AutoResolve.Properties.Caption = resources.GetString("groupScanSettings_AutoResolve.Properties.Caption");
			// 
			// groupScanSettings_Scanner
			// 
			resources.ApplyResources(this.groupScanSettings_Scanner, "groupScanSettings_Scanner");
			this.groupScanSettings_Scanner.Name = "groupScanSettings_Scanner";
			this.groupScanSettings_Scanner.Properties.Caption = resources.GetString("groupScanSettings_Scanner.Properties.Caption");
			// 
			// VrsScanSettings
			// 
			resources.ApplyResources(this.VrsScanSettings, "VrsScanSettings");
			this.VrsScanSettings.Name = "VrsScanSettings";
			this.VrsScanSettings.Properties.Caption = resources.GetString("VrsScanSettings.Properties.Caption");
			// 
			// groupVrsScanSettings_AutoCorrections
			// 
			resources.ApplyResources(this.groupVrsScanSettings_AutoCorrections, "groupVrsScanSettings_AutoCorrections");
			this.groupVrsScanSettings_AutoCorrections.Name = "groupVrsScanSettings_AutoCorrections";
			this.groupVrsScanSettings_AutoCorrections.Properties.Caption = resources.GetString("groupVrsScanSettings_AutoCorrections.Properties.Caption");
			// 
			// groupVrsScanSettings_Clarity
			// 
			resources.ApplyResources(this.groupVrsScanSettings_Clarity, "groupVrsScanSettings_Clarity");
			this.groupVrsScanSettings_Clarity.Name = "groupVrsScanSettings_Clarity";
			this.groupVrsScanSettings_Clarity.Properties.Caption = resources.GetString("groupVrsScanSettings_Clarity.Properties.Caption");
			// 
			// groupVrsScanSettings_BWFilters
			// 
			resources.ApplyResources(this.groupVrsScanSettings_BWFilters, "groupVrsScanSettings_BWFilters");
			this.groupVrsScanSettings_BWFilters.Name = "groupVrsScanSettings_BWFilters";
			this.groupVrsScanSettings_BWFilters.Properties.Caption = resources.GetString("groupVrsScanSettings_BWFilters.Properties.Caption");
			// 
			// groupVrsScanSettings_Reset
			// 
			resources.ApplyResources(this.groupVrsScanSettings_Reset, "groupVrsScanSettings_Reset");
			this.groupVrsScanSettings_Reset.Name = "groupVrsScanSettings_Reset";
			this.groupVrsScanSettings_Reset.Properties.Caption = resources.GetString("groupVrsScanSettings_Reset.Properties.Caption");
			// 
			// VrsScanColorSettings
			// 
			resources.ApplyResources(this.VrsScanColorSettings, "VrsScanColorSettings");
			this.VrsScanColorSettings.Name = "VrsScanColorSettings";
			this.VrsScanColorSettings.Properties.Caption = resources.GetString("VrsScanColorSettings.Properties.Caption");
			// 
			// groupVrsScanColorSettings_ColorDetection
			// 
			resources.ApplyResources(this.groupVrsScanColorSettings_ColorDetection, "groupVrsScanColorSettings_ColorDetection");
			this.groupVrsScanColorSettings_ColorDetection.Name = "groupVrsScanColorSettings_ColorDetection";
			this.groupVrsScanColorSettings_ColorDetection.Properties.Caption = resources.GetString("groupVrsScanColorSettings_ColorDetection.Properties.Caption");
			// 
			// groupVrsScanColorSettings_Background
			// 
			resources.ApplyResources(this.groupVrsScanColorSettings_Background, "groupVrsScanColorSettings_Background");
			this.groupVrsScanColorSettings_Background.Name = "groupVrsScanColorSettings_Background";
			this.groupVrsScanColorSettings_Background.Properties.Caption = resources.GetString("groupVrsScanColorSettings_Background.Properties.Caption");
			// 
			// groupVrsScanColorSettings_Reset
			// 
			resources.ApplyResources(this.groupVrsScanColorSettings_Reset, "groupVrsScanColorSettings_Reset");
			this.groupVrsScanColorSettings_Reset.Name = "groupVrsScanColorSettings_Reset";
			this.groupVrsScanColorSettings_Reset.Properties.Caption = resources.GetString("groupVrsScanColorSettings_Reset.Properties.Caption");
			// 
			// groupScanSettings_Scan
			// 
			resources.ApplyResources(this.groupScanSettings_Scan, "groupScanSettings_Scan");
			this.groupScanSettings_Scan.Name = "groupScanSettings_Scan";
			this.groupScanSettings_Scan.Properties.Caption = resources.GetString("groupScanSettings_Scan.Properties.Caption");
			// 
			// tabRescan
			// 
			resources.ApplyResources(this.tabRescan, "tabRescan");
			this.tabRescan.Name = "tabRescan";
			this.tabRescan.Properties.Caption = resources.GetString("tabRescan.Properties.Caption");
			// 
			// groupRescan_Rescan
			// 
			resources.ApplyResources(this.groupRescan_Rescan, "groupRescan_Rescan");
			this.groupRescan_Rescan.Name = "groupRescan_Rescan";
			this.groupRescan_Rescan.Properties.Caption = resources.GetString("groupRescan_Rescan.Properties.Caption");
			// 
			// groupRescan_RescanSettings
			// 
			resources.ApplyResources(this.groupRescan_RescanSettings, "groupRescan_RescanSettings");
			this.groupRescan_RescanSettings.Name = "groupRescan_RescanSettings";
			this.groupRescan_RescanSettings.Properties.Caption = resources.GetString("groupRescan_RescanSettings.Properties.Caption");
			// 
			// tabDocument
			// 
			resources.ApplyResources(this.tabDocument, "tabDocument");
			this.tabDocument.Name = "tabDocument";
			this.tabDocument.Properties.Caption = resources.GetString("tabDocument.Properties.Caption");
			// 
			// groupDocument_Current
			// 
			resources.ApplyResources(this.groupDocument_Current, "groupDocument_Current");
			this.groupDocument_Current.Name = "groupDocument_Current";
			this.groupDocument_Current.Properties.Caption = resources.GetString("groupDocument_Current.Properties.Caption");
			// 
			// groupDocument_Corrections
			// 
			resources.ApplyResources(this.groupDocument_Corrections, "groupDocument_Corrections");
			this.groupDocument_Corrections.Name = "groupDocument_Corrections";
			this.groupDocument_Corrections.Properties.Caption = resources.GetString("groupDocument_Corrections.Properties.Caption");
			// 
			// tabVrsCorrections
			// 
			resources.ApplyResources(this.tabVrsCorrections, "tabVrsCorrections");
			this.tabVrsCorrections.Name = "tabVrsCorrections";
			this.tabVrsCorrections.Properties.Caption = resources.GetString("tabVrsCorrections.Properties.Caption");
			// 
			// VrsCorrectionSettings
			// 
			resources.ApplyResources(this.VrsCorrectionSettings, "VrsCorrectionSettings");
			this.VrsCorrectionSettings.Name = "VrsCorrectionSettings";
			this.VrsCorrectionSettings.Properties.Caption = resources.GetString("VrsCorrectionSettings.Properties.Caption");
			// 
			// groupVrsCorrections_AutomaticCorrections
			// 
			resources.ApplyResources(this.groupVrsCorrections_AutomaticCorrections, "groupVrsCorrections_AutomaticCorrections");
			this.groupVrsCorrections_AutomaticCorrections.Name = "groupVrsCorrections_AutomaticCorrections";
			this.groupVrsCorrections_AutomaticCorrections.Properties.Caption = resources.GetString("groupVrsCorrections_AutomaticCorrections.Properties.Caption");
			// 
			// groupVrsCorrections_ManualCorrections
			// 
			resources.ApplyResources(this.groupVrsCorrections_ManualCorrections, "groupVrsCorrections_ManualCorrections");
			this.groupVrsCorrections_ManualCorrections.Name = "groupVrsCorrections_ManualCorrections";
			this.groupVrsCorrections_ManualCorrections.Properties.Caption = resources.GetString("groupVrsCorrections_ManualCorrections.Properties.Caption");
			// 
			// groupVrsCorrections_Clarity
			// 
			resources.ApplyResources(this.groupVrsCorrections_Clarity, "groupVrsCorrections_Clarity");
			this.groupVrsCorrections_Clarity.Name = "groupVrsCorrections_Clarity";
			this.groupVrsCorrections_Clarity.Properties.Caption = resources.GetString("groupVrsCorrections_Clarity.Properties.Caption");
			// 
			// groupVrsCorrections_BWFilters
			// 
			resources.ApplyResources(this.groupVrsCorrections_BWFilters, "groupVrsCorrections_BWFilters");
			this.groupVrsCorrections_BWFilters.Name = "groupVrsCorrections_BWFilters";
			this.groupVrsCorrections_BWFilters.Properties.Caption = resources.GetString("groupVrsCorrections_BWFilters.Properties.Caption");
			// 
			// groupVrsCorrections_Reset
			// 
			resources.ApplyResources(this.groupVrsCorrections_Reset, "groupVrsCorrections_Reset");
			this.groupVrsCorrections_Reset.Name = "groupVrsCorrections_Reset";
			this.groupVrsCorrections_Reset.Properties.Caption = resources.GetString("groupVrsCorrections_Reset.Properties.Caption");
			// 
			// VrsCorrectionColorSettings
			// 
			resources.ApplyResources(this.VrsCorrectionColorSettings, "VrsCorrectionColorSettings");
			this.VrsCorrectionColorSettings.Name = "VrsCorrectionColorSettings";
			this.VrsCorrectionColorSettings.Properties.Caption = resources.GetString("VrsCorrectionColorSettings.Properties.Caption");
			// 
			// groupVrsColorCorrections_Background
			// 
			resources.ApplyResources(this.groupVrsColorCorrections_Background, "groupVrsColorCorrections_Background");
			this.groupVrsColorCorrections_Background.Name = "groupVrsColorCorrections_Background";
			this.groupVrsColorCorrections_Background.Properties.Caption = resources.GetString("groupVrsColorCorrections_Background.Properties.Caption");
			// 
			// groupVrsColorCorrections_Reset
			// 
			resources.ApplyResources(this.groupVrsColorCorrections_Reset, "groupVrsColorCorrections_Reset");
			this.groupVrsColorCorrections_Reset.Name = "groupVrsColorCorrections_Reset";
			this.groupVrsColorCorrections_Reset.Properties.Caption = resources.GetString("groupVrsColorCorrections_Reset.Properties.Caption");
			// 
			// tabJobSetup
			// 
			resources.ApplyResources(this.tabJobSetup, "tabJobSetup");
			this.tabJobSetup.Name = "tabJobSetup";
			this.tabJobSetup.Properties.Caption = resources.GetString("tabJobSetup.Properties.Caption");
			// 
			// groupJobSetup_Destination
			// 
			resources.ApplyResources(this.groupJobSetup_Destination, "groupJobSetup_Destination");
			this.groupJobSetup_Destination.Name = "groupJobSetup_Destination";
			this.groupJobSetup_Destination.Properties.Caption = resources.GetString("groupJobSetup_Destination.Properties.Caption");
			// 
			// groupJobSetup_Profile
			// 
			resources.ApplyResources(this.groupJobSetup_Profile, "groupJobSetup_Profile");
			this.groupJobSetup_Profile.Name = "groupJobSetup_Profile";
			this.groupJobSetup_Profile.Properties.Caption = resources.GetString("groupJobSetup_Profile.Properties.Caption");
			// 
			// groupJobSetup_Raw
			// 
			resources.ApplyResources(this.groupJobSetup_Raw, "groupJobSetup_Raw");
			this.groupJobSetup_Raw.Name = "groupJobSetup_Raw";
			this.groupJobSetup_Raw.Properties.Caption = resources.GetString("groupJobSetup_Raw.Properties.Caption");
			// 
			// groupJobSetup_Separation
			// 
			resources.ApplyResources(this.groupJobSetup_Separation, "groupJobSetup_Separation");
			this.groupJobSetup_Separation.Name = "groupJobSetup_Separation";
			this.groupJobSetup_Separation.Properties.Caption = resources.GetString("groupJobSetup_Separation.Properties.Caption");
			// 
			// groupJobSetup_Release
			// 
			resources.ApplyResources(this.groupJobSetup_Release, "groupJobSetup_Release");
			this.groupJobSetup_Release.Name = "groupJobSetup_Release";
			this.groupJobSetup_Release.Properties.Caption = resources.GetString("groupJobSetup_Release.Properties.Caption");
			// 
			// tabBarCodes
			// 
			resources.ApplyResources(this.tabBarCodes, "tabBarCodes");
			this.tabBarCodes.Name = "tabBarCodes";
			this.tabBarCodes.Properties.Caption = resources.GetString("tabBarCodes.Properties.Caption");
			// 
			// groupBarCodes_Separation
			// 
			resources.ApplyResources(this.groupBarCodes_Separation, "groupBarCodes_Separation");
			this.groupBarCodes_Separation.Name = "groupBarCodes_Separation";
			this.groupBarCodes_Separation.Properties.Caption = resources.GetString("groupBarCodes_Separation.Properties.Caption");
			// 
			// groupBarCodes_BarCodes
			// 
			resources.ApplyResources(this.groupBarCodes_BarCodes, "groupBarCodes_BarCodes");
			this.groupBarCodes_BarCodes.Name = "groupBarCodes_BarCodes";
			this.groupBarCodes_BarCodes.Properties.Caption = resources.GetString("groupBarCodes_BarCodes.Properties.Caption");
			// 
			// groupBarCodes_DefineBarCodes
			// 
			resources.ApplyResources(this.groupBarCodes_DefineBarCodes, "groupBarCodes_DefineBarCodes");
			this.groupBarCodes_DefineBarCodes.Name = "groupBarCodes_DefineBarCodes";
			this.groupBarCodes_DefineBarCodes.Properties.Caption = resources.GetString("groupBarCodes_DefineBarCodes.Properties.Caption");
			// 
			// groupBarCodes_LinkIndexSetup
			// 
			resources.ApplyResources(this.groupBarCodes_LinkIndexSetup, "groupBarCodes_LinkIndexSetup");
			this.groupBarCodes_LinkIndexSetup.Name = "groupBarCodes_LinkIndexSetup";
			this.groupBarCodes_LinkIndexSetup.Properties.Caption = resources.GetString("groupBarCodes_LinkIndexSetup.Properties.Caption");
			// 
			// tabIndexSetup
			// 
			resources.ApplyResources(this.tabIndexSetup, "tabIndexSetup");
			this.tabIndexSetup.Name = "tabIndexSetup";
			this.tabIndexSetup.Properties.Caption = resources.GetString("tabIndexSetup.Properties.Caption");
			// 
			// groupIndexSetup_IndexFields
			// 
			resources.ApplyResources(this.groupIndexSetup_IndexFields, "groupIndexSetup_IndexFields");
			this.groupIndexSetup_IndexFields.Name = "groupIndexSetup_IndexFields";
			this.groupIndexSetup_IndexFields.Properties.Caption = resources.GetString("groupIndexSetup_IndexFields.Properties.Caption");
			// 
			// groupIndexSetup_DefineIndexFields
			// 
			resources.ApplyResources(this.groupIndexSetup_DefineIndexFields, "groupIndexSetup_DefineIndexFields");
			this.groupIndexSetup_DefineIndexFields.Name = "groupIndexSetup_DefineIndexFields";
			this.groupIndexSetup_DefineIndexFields.Properties.Caption = resources.GetString("groupIndexSetup_DefineIndexFields.Properties.Caption");
			// 
			// groupJobSetup_OCR
			// 
			resources.ApplyResources(this.groupJobSetup_OCR, "groupJobSetup_OCR");
			this.groupJobSetup_OCR.Name = "groupJobSetup_OCR";
			this.groupJobSetup_OCR.Properties.Caption = resources.GetString("groupJobSetup_OCR.Properties.Caption");
			// 
			// groupIndexSetup_ValidationScript
			// 
			resources.ApplyResources(this.groupIndexSetup_ValidationScript, "groupIndexSetup_ValidationScript");
			this.groupIndexSetup_ValidationScript.Name = "groupIndexSetup_ValidationScript";
			this.groupIndexSetup_ValidationScript.Properties.Caption = resources.GetString("groupIndexSetup_ValidationScript.Properties.Caption");
			// 
			// tabHelp
			// 
			resources.ApplyResources(this.tabHelp, "tabHelp");
			this.tabHelp.Name = "tabHelp";
			this.tabHelp.Properties.Caption = resources.GetString("tabHelp.Properties.Caption");
			// 
			// groupHelp_Support
			// 
			resources.ApplyResources(this.groupHelp_Support, "groupHelp_Support");
			this.groupHelp_Support.Name = "groupHelp_Support";
			this.groupHelp_Support.Properties.Caption = resources.GetString("groupHelp_Support.Properties.Caption");
			// 
			// groupHelp_License
			// 
			resources.ApplyResources(this.groupHelp_License, "groupHelp_License");
			this.groupHelp_License.Name = "groupHelp_License";
			this.groupHelp_License.Properties.Caption = resources.GetString("groupHelp_License.Properties.Caption");
			// 
			// groupHelp_Themes
			// 
			resources.ApplyResources(this.groupHelp_Themes, "groupHelp_Themes");
			this.groupHelp_Themes.Name = "groupHelp_Themes";
			this.groupHelp_Themes.Properties.Caption = resources.GetString("groupHelp_Themes.Properties.Caption");
			// 
			// tabRestore
			// 
			this.tabRestore.Controls.Add(this.panelControlRestore);
			this.tabRestore.Name = "tabRestore";
			resources.ApplyResources(this.tabRestore, "tabRestore");
			// 
			// panelControlRestore
			// 
			this.panelControlRestore.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlRestore.Controls.Add(this.btnRestorePredefinedJobTemplates);
			this.panelControlRestore.Controls.Add(this.btnRestorePredefinedJobs);
			this.panelControlRestore.Controls.Add(this.btnRestorePredefinedScanProfiles);
			resources.ApplyResources(this.panelControlRestore, "panelControlRestore");
			this.panelControlRestore.Name = "panelControlRestore";
			// 
			// btnRestorePredefinedJobTemplates
			// 
			resources.ApplyResources(this.btnRestorePredefinedJobTemplates, "btnRestorePredefinedJobTemplates");
			this.btnRestorePredefinedJobTemplates.Name = "btnRestorePredefinedJobTemplates";
			this.btnRestorePredefinedJobTemplates.Click += new System.EventHandler(this.RestorePredefinedJobTemplates_Click);
			// 
			// btnRestorePredefinedJobs
			// 
			resources.ApplyResources(this.btnRestorePredefinedJobs, "btnRestorePredefinedJobs");
			this.btnRestorePredefinedJobs.Name = "btnRestorePredefinedJobs";
			this.btnRestorePredefinedJobs.Click += new System.EventHandler(this.RestorePredefinedJobs_Click);
			// 
			// btnRestorePredefinedScanProfiles
			// 
			resources.ApplyResources(this.btnRestorePredefinedScanProfiles, "btnRestorePredefinedScanProfiles");
			this.btnRestorePredefinedScanProfiles.Name = "btnRestorePredefinedScanProfiles";
			this.btnRestorePredefinedScanProfiles.Click += new System.EventHandler(this.RestorePredefinedScanProfiles_Click);
			// 
			// btnRestorePredefinedRoles
			// 
			resources.ApplyResources(this.btnRestorePredefinedRoles, "btnRestorePredefinedRoles");
			this.btnRestorePredefinedRoles.Name = "btnRestorePredefinedRoles";
			// 
			// tabControlMenu
			// 
			resources.ApplyResources(this.tabControlMenu, "tabControlMenu");
			this.tabControlMenu.Name = "tabControlMenu";
			this.tabControlMenu.SelectedTabPage = this.tabPageMenu;
			this.tabControlMenu.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMenu});
			this.tabControlMenu.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TabControlMenu_KeyUp);
			// 
			// tabPageMenu
			// 
			this.tabPageMenu.Controls.Add(this.panelControlMenu);
			this.tabPageMenu.Name = "tabPageMenu";
			resources.ApplyResources(this.tabPageMenu, "tabPageMenu");
			// 
			// panelControlMenu
			// 
			this.panelControlMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlMenu.Controls.Add(this.btnExportConnectors);
			this.panelControlMenu.Controls.Add(this.btnGeneral);
			this.panelControlMenu.Controls.Add(this.btnUserInterface);
			this.panelControlMenu.Controls.Add(this.btnRestore);
			resources.ApplyResources(this.panelControlMenu, "panelControlMenu");
			this.panelControlMenu.Name = "panelControlMenu";
			// 
			// btnExportConnectors
			// 
			this.btnExportConnectors.Appearance.Options.UseTextOptions = true;
			this.btnExportConnectors.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.btnExportConnectors, "btnExportConnectors");
			this.btnExportConnectors.Name = "btnExportConnectors";
			this.btnExportConnectors.TabStop = false;
			this.btnExportConnectors.Tag = "tabExportConnectors";
			// 
			// btnRestore
			// 
			this.btnRestore.Appearance.Options.UseTextOptions = true;
			this.btnRestore.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.btnRestore, "btnRestore");
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.TabStop = false;
			this.btnRestore.Tag = "tabRestore";
			// 
			// openFileDialog1
			// 
			resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
			// 
			// AppOptionsDialog
			// 
			this.AcceptButton = this.btnOK;
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tabControlMenu);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AppOptionsDialog";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppOptionsDialog_FormClosing);
			this.Load += new System.EventHandler(this.AppOptionsDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlGeneral)).EndInit();
			this.panelControlGeneral.ResumeLayout(false);
			this.tableLayoutPanelLogFile.ResumeLayout(false);
			this.tableLayoutPanelLogFile.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LogFileFolder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkboxLogDetails.Properties)).EndInit();
			this.tableLayoutPanelLanguage.ResumeLayout(false);
			this.tableLayoutPanelLanguage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLanguages.Properties)).EndInit();
			this.tableLayoutPanelGeneral.ResumeLayout(false);
			this.tableLayoutPanelGeneral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckbAutoRefreshBatchesList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAutoSavePages.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAutoSave.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbOpenLastUsedJob.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAutoSaveBatch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditAutoSaveTimeout.Properties)).EndInit();
			this.tabExportConnectors.ResumeLayout(false);
			this.tableLayoutPanelExports.ResumeLayout(false);
			this.tableLayoutPanelExports.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControlExportConnectors)).EndInit();
			this.tabUserInterface.ResumeLayout(false);
			this.flowUserInterface.ResumeLayout(false);
			this.flowUserInterface.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupUI.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAppMenuNew.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAppMenuSave.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbPublish.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbAppMenuDelete.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbQATLockContent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbQATCut.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbQATCopy_Paste.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbProfilesSelectionList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbProfilesTools.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesRename.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesDelete.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesStartExport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesStopExport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesClose.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchesSuspend.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterScan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterIndex.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterExport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterExported.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbBatchStateFilterError.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbViewersMove.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckbMiniToolbarsSave.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabHome.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Batch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Scan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Document.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Index.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_ZonalOCR.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHome_Release.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabScanSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StandardScanSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Detail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Feeder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Sides.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_PaperSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Orientation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_AutoResolve.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Scanner.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsScanSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_AutoCorrections.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_Clarity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_BWFilters.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanSettings_Reset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsScanColorSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanColorSettings_ColorDetection.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanColorSettings_Background.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsScanColorSettings_Reset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupScanSettings_Scan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabRescan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRescan_Rescan.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRescan_RescanSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabDocument.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupDocument_Current.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupDocument_Corrections.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabVrsCorrections.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsCorrectionSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_AutomaticCorrections.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_ManualCorrections.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_Clarity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_BWFilters.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsCorrections_Reset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VrsCorrectionColorSettings.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsColorCorrections_Background.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupVrsColorCorrections_Reset.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabJobSetup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Destination.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Profile.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Raw.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Separation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_Release.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabBarCodes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_Separation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_BarCodes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_DefineBarCodes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBarCodes_LinkIndexSetup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabIndexSetup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupIndexSetup_IndexFields.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupIndexSetup_DefineIndexFields.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupJobSetup_OCR.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupIndexSetup_ValidationScript.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabHelp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHelp_Support.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHelp_License.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupHelp_Themes.Properties)).EndInit();
			this.tabRestore.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlRestore)).EndInit();
			this.panelControlRestore.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControlMenu)).EndInit();
			this.tabControlMenu.ResumeLayout(false);
			this.tabPageMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlMenu)).EndInit();
			this.panelControlMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}

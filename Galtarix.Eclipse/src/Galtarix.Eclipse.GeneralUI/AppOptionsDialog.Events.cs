/*
 * Event handlers for the application options dialog. They switch ribbon groups and tabs on or off,
 * and save the dialog's settings through m_AppSettingsManager when OK is pressed. They also write
 * the VRS language to the configuration store, route Tab and Shift+Tab between the menu panel and
 * the tab pages, and restore predefined scan profiles, job templates and jobs. Several handlers
 * keep pairs of check boxes consistent, and others add or remove export connectors. Shared state
 * is m_SelectedButtonMenuName for focus and saving, and m_VrsLanguage, which the language combo
 * sets and SaveVrsLanguage reads.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.JobsManagement.KCECRelease;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.Tools;
using System.Data;
using Galtarix.KXPPredefinedCreation;
using KfxConfigIO;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.Base;
using System.Linq;

namespace Galtarix.Eclipse.GeneralUI
{
	public partial class AppOptionsDialog : FormBase
	{
		/// <summary>
		/// Sets Enabled on every control group of the chosen ribbon group type; any enum value
		/// without a case leaves all groups unchanged.
		/// </summary>
		private void SetRibbonGroupItemsStatus(EclipseRibbonGroupType ribbonGroupType, bool bEnable)
		{
			switch (ribbonGroupType)
			{
				case EclipseRibbonGroupType.Scan:
					groupScanSettings_AutoResolve.Enabled = groupScanSettings_Scanner.Enabled = groupScanSettings_Orientation.Enabled = groupScanSettings_PaperSize.Enabled = groupScanSettings_Sides.Enabled = groupScanSettings_Feeder.Enabled = groupScanSettings_Detail.Enabled = bEnable;
					break;

				case EclipseRibbonGroupType.VRSScan:
					groupVrsScanSettings_Reset.Enabled = groupVrsScanSettings_BWFilters.Enabled = groupVrsScanSettings_Clarity.Enabled = groupVrsScanSettings_AutoCorrections.Enabled = bEnable;
					break;

				case EclipseRibbonGroupType.VRSScanColor:
					groupVrsScanColorSettings_Reset.Enabled = groupVrsScanColorSettings_Background.Enabled = groupVrsScanColorSettings_ColorDetection.Enabled = bEnable;
					break;

				case EclipseRibbonGroupType.VRSCorrection:
					groupVrsCorrections_Reset.Enabled = groupVrsCorrections_BWFilters.Enabled = groupVrsCorrections_Clarity.Enabled = groupVrsCorrections_ManualCorrections.Enabled = groupVrsCorrections_AutomaticCorrections.Enabled = bEnable;
					break;

				case EclipseRibbonGroupType.VRSCorrColor:
					groupVrsColorCorrections_Reset.Enabled = groupVrsColorCorrections_Background.Enabled = bEnable;
                    break;
			}
		}

		/// <summary>
		/// Index 1 means custom mode, which enables the other check edits and the ribbon tabs.
		/// Index 0 sets ShowAllItems to true; for example index 1 gives bCustom true and
		/// ShowAllItems false, and any other index gives false for both.
		/// </summary>
		private void RadioGroupUI_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool bCustom = (sender as RadioGroup).SelectedIndex == 1;
			SetOtherCheckEditsStatus( bCustom );
			SetRibbonTabsStatus( bCustom );

			bool isComplete  = radioGroupUI.SelectedIndex == 0;
			m_AppSettingsManager.Role.ShowAllItems = isComplete;

			// Runs after ShowAllItems is assigned so the refreshed interface settings reflect the
			// new mode.
			ShowInterfaceSettings();
		}

		private void OpenLogFile_Click(object sender, EventArgs e)
		{
			// Only EclipseException is caught here; any other exception from opening the log
			// leaves the handler unhandled.
			try
			{
				Eclipse.EclipseTools.URLManager.Open(m_LogManager.LogFullFileName);
			}
			catch (EclipseException detail)
			{
				m_LogManager.Log(this, detail.Message, LogLevel2.ERR);
				EclipseMessageBox.ShowException(this, detail);
			}
		}

		/// <summary>
		/// Each tab saver writes into m_AppSettingsManager before SaveSettings persists it, so the
		/// order of the calls below matters.
		/// </summary>
		private void ButtonOK_Click(object sender, EventArgs e)
		{
			m_AppSettingsManager.SelectedButtonMenuName = m_SelectedButtonMenuName;
			// general
			SaveTabGeneral();
			// export
			SaveTabExport();
			//user interface
			SaveTabUserInterface();

			// VRS is a special case, stored directly in the configuration
			SaveVrsLanguage();

			m_AppSettingsManager.SaveSettings();
			// Raised only after SaveSettings, so listeners read the values that were just stored.
			m_AppSettingsManager.RaiseApplicationSettingsChanged();
			// A failure saving the role is logged and shown, but the dialog still closes with OK
			// and the other settings stay saved.
			try
			{
				m_AppSettingsManager.Role.Save(m_AppSettingsManager.RoleType, m_AppSettingsManager.RolesPath);
			}
			catch (Exception ex)
			{
				m_LogManager.Log(this, ex.Message, LogLevel2.ERR);
				EclipseMessageBox.ShowException(this, ex);
			}
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// UI_LANG_NONE clears the entry by writing an empty name and ID 0; any other value stores
		/// the enum's name and its culture id cast to int.
		/// </summary>
		private void SaveVrsLanguage()
		{
			if (m_VrsLanguage == VrsLanguage.UI_LANG_NONE)
			{
                KCIOConfigParam.SetConfigParamStr(Utils.VirtualRescanCategory, "VRSLanguage", System.String.Empty);
                KCIOConfigParam.SetConfigParamInt(Utils.VirtualRescanCategory, "VRSLanguageID", 0);

			}
			else
			{
                KCIOConfigParam.SetConfigParamStr(Utils.VirtualRescanCategory, "VRSLanguage", m_VrsLanguage.ToString());
                KCIOConfigParam.SetConfigParamInt(Utils.VirtualRescanCategory, "VRSLanguageID", (int)Galtarix.VRS.UI.Common.Tools.Utilities.GetCultureId(m_VrsLanguage));
			}
		}

		private void AppOptionsDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// otherwise inside the layout panel the regular scroll bar and the custom scroll bar are visible at the same time
			flowUserInterface.AutoScroll = false;
			flowUserInterface.Update();
		}

		/// <summary>
		/// Gives focus to the menu button whose Name matches m_SelectedButtonMenuName; if no
		/// control matches, focus is left as it is.
		/// </summary>
		private void AppOptionsDialog_Load(object sender, EventArgs e)
		{
			foreach (Control ctrl in panelControlMenu.Controls)
			{
				if (ctrl.Name == m_SelectedButtonMenuName)
				{
					ctrl.Focus();
					ctrl.Select();
					break;
				}
			}
		}

		/// <summary>
		/// On key release, exactly Shift plus Tab (ModifierKeys must equal Shift alone) sends focus
		/// back to the selected menu button. A plain Tab is forwarded as another Tab keystroke
		/// through SendKeys.
		/// </summary>
		private void TabControl_KeyUp(object sender, KeyEventArgs e)
		{
			if (Control.ModifierKeys == Keys.Shift)
			{
				if (e.KeyCode == Keys.Tab)
				{
					foreach (Control ctrl in panelControlMenu.Controls)
					{
						if (ctrl.Name == m_SelectedButtonMenuName)
						{
							// TabStop is switched on so the button can hold focus and be reached
							// by tabbing from now on.
							ctrl.TabStop = true;
							ctrl.Focus();
							break;
						}
					}
				}
			}
			else
			{
				if (e.KeyCode == Keys.Tab)
				{
					System.Windows.Forms.SendKeys.Send("{TAB}");
				}
			}
		}

		/// <summary>
		/// From the menu tab control, Shift+Tab jumps back to Cancel and Tab moves to the selected
		/// menu button, closing the tab cycle opposite to TabControl_KeyUp.
		/// </summary>
		private void TabControlMenu_KeyUp(object sender, KeyEventArgs e)
		{
			if (Control.ModifierKeys == Keys.Shift)
			{
				if (e.KeyCode == Keys.Tab)
				{
					btnCancel.Focus();
				}
			}
			else
			{
				if (e.KeyCode == Keys.Tab)
				{
					foreach (Control ctrl in panelControlMenu.Controls)
					{
						if (ctrl.Name == m_SelectedButtonMenuName)
						{
							ctrl.TabStop = true;
							ctrl.Focus();
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Restores profiles, then job templates, then jobs, refreshing each list after its
		/// restore. Later items may depend on earlier ones, and restoring jobs can overwrite
		/// templates.
		/// </summary>
		private void RestorePredefinedJobs_Click(object sender, EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			try
			{
				// check if job currently open was a predefined one 
				string jobName = (null != m_JobsManager.CurrentJob) ? m_JobsManager.CurrentJob.Name : String.Empty;
				
				if (DialogResult.No == EclipseMessageBox.ShowMessage(Resources.Msg_RestorePredefinedJobs, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					// Returning inside try still runs finally, so the wait cursor is reset even
					// when the user declines.
					return;
				}

				//make sure profiles used by predefined jobs are restored first
				RestoreFacade.RestorePredefineProfiles(false);
				EclipseScanManager.GetInstance().EScanSettingsManager.RefreshScanProfilesList();
				
				// restore predefined job templates - they could be overwritten with restore of jobs
				RestoreFacade.RestorePredefinedJobTemplates(false);
				m_JobsManager.RefreshJobTemplatesList();

				// If the open job is predefined it is closed before its files are replaced and
				// reopened by the saved name afterwards. Other jobs stay open during the restore.
				if (RestoreFacade.IsPredefinedJob(jobName))
				{
					m_JobsManager.CloseJob(); // temporarily close the job (to resolve the file sharing violation on backing storage objects - scanned images, exported images...)
					// restore predefined jobs
					RestoreFacade.RestorePredefinedJobs(false);
					m_JobsManager.RefreshJobsList();
					m_JobsManager.OpenJob(jobName);    // reopen the predefined job
				}
				else
				{
					// restore predefined jobs
					RestoreFacade.RestorePredefinedJobs(false);
					m_JobsManager.RefreshJobsList();
				}

				EclipseMessageBox.ShowMessage(Resources.AppOptionDialog_PredefinedJobsRestored, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, null);
			}
			catch (EclipseException detail)
			{
				m_LogManager.Log(this, detail.Message, LogLevel2.ERR);
				EclipseMessageBox.ShowException(this, detail);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Restores the profiles first and then the templates, matching the first two steps of
		/// RestorePredefinedJobs_Click.
		/// </summary>
		private void RestorePredefinedJobTemplates_Click(object sender, EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				if (DialogResult.No == EclipseMessageBox.ShowMessage(Resources.Msg_RestorePredefinedJobTemplates, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					return;
				}

				//make sure profiles used by predefined jobs are restored first
				RestoreFacade.RestorePredefineProfiles(false);
				EclipseScanManager.GetInstance().EScanSettingsManager.RefreshScanProfilesList();

				// restore predefined job templates 
				RestoreFacade.RestorePredefinedJobTemplates(false);
				m_JobsManager.RefreshJobTemplatesList();

				EclipseMessageBox.ShowMessage(Resources.AppOptionDialog_PredefinedJobTemplatesRestored, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, null);
			}
			catch (EclipseException detail)
			{
				m_LogManager.Log(this, detail.Message, LogLevel2.ERR);
				EclipseMessageBox.ShowException(this, detail);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Together with QATCopy_Paste_CheckedChanged this keeps the rule that Cut can be checked
		/// only while Copy_Paste is checked. Checking Cut checks Copy_Paste, and unchecking
		/// Copy_Paste unchecks Cut.
		/// </summary>
		private void QATCut_CheckedChanged(object sender, EventArgs e)
		{
			if (ckbQATCut.Checked && !ckbQATCopy_Paste.Checked)
			{
				ckbQATCopy_Paste.Checked = true;
			}
		}

		private void QATCopy_Paste_CheckedChanged(object sender, EventArgs e)
		{
			if (!ckbQATCopy_Paste.Checked && ckbQATCut.Checked)
			{
				ckbQATCut.Checked = false;
			}
		}

		/// <summary>
		/// Same confirm, restore, refresh and cursor pattern as the other restore handlers, limited
		/// to scan profiles.
		/// </summary>
		private void RestorePredefinedScanProfiles_Click(object sender, EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				if (DialogResult.No == EclipseMessageBox.ShowMessage(Resources.Msg_RestorePredefinedScanProfiles, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					return;
				}
				RestoreFacade.RestorePredefineProfiles(false);
				EclipseScanManager.GetInstance().EScanSettingsManager.RefreshScanProfilesList();

				EclipseMessageBox.ShowMessage(Resources.AppOptionDialog_PredefinedScanProfilesRestored, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, null);
			}
			catch (EclipseException detail)
			{
				m_LogManager.Log(this, detail.Message, LogLevel2.ERR);
				EclipseMessageBox.ShowException(this, detail);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Keeps the rule that Tools implies Selection List: clearing Selection List clears Tools,
		/// and checking Tools checks Selection List in ProfilesTools_CheckedChanged.
		/// </summary>
		private void ProfilesSelectionList_CheckedChanged(object sender, EventArgs e)
		{
			if (!ckbProfilesSelectionList.Checked)
			{
				ckbProfilesTools.Checked = false;
			}
		}

		private void ProfilesTools_CheckedChanged(object sender, EventArgs e)
		{
			if (ckbProfilesTools.Checked)
			{
				ckbProfilesSelectionList.Checked = true;
			}
		}

		/// <summary>
		/// The connector list is refreshed after the add dialog closes whatever it returned,
		/// because its result is not checked.
		/// </summary>
		private void AddExportConnector_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				using (AddExportConnectorsDialog dlg = new AddExportConnectorsDialog(openFileDialog1.FileName))
				{
					dlg.ShowDialog(this);
					UpdateUI_TabExportConnectors();
				}
			}
		}

		/// <summary>
		/// Does nothing when no item is selected. Otherwise it finds the first registered connector
		/// whose LocalizedName equals the list text.
		/// </summary>
		private void RemoveExportConnector_Click(object sender, EventArgs e)
		{
			if (listBoxControlExportConnectors.SelectedIndex < 0)
			{
				return;
			}

			string connectorName = listBoxControlExportConnectors.SelectedItem.ToString();
			KCECRegManager manager = KCECRegManager.Instance;
			ExportConnectorInfo ExpConnInfo = manager.Connectors.Values.FirstOrDefault(item => (item.LocalizedName == connectorName));
			// If no connector matches, nothing is unregistered but the list is still refreshed.
			if(ExpConnInfo!=null)
			{
				try
				{
					manager.UnRegisterConnector(ExpConnInfo);
				}
				catch (Exception Ex)
				{
					// Unregister errors are logged and shown as a message, and the list refresh
					// below still runs.
					LogManager.GetInstance().Log(this, Ex, LogLevel2.ERR);
					EclipseMessageBox.ShowMessage(Ex.Message);
				}
			}
			UpdateUI_TabExportConnectors();
		}

		/// <summary>
		/// Remove is enabled only when the selected name matches no built-in release script and
		/// m_bProcessElevated is true; a null selection leaves the button as it was.
		/// </summary>
		private void ListBoxControlExportConnectors_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listBoxControlExportConnectors.SelectedItem == null)
			{
				return;
			}
			string selected = listBoxControlExportConnectors.SelectedItem.ToString();
			IReleaseScript _ReleaseScript = JobsManager.GetInstance().ReleaseScriptsBuildin.FirstOrDefault(r => r.Name == selected);
			btnRemoveExportConnector.Enabled = (_ReleaseScript == null) && m_bProcessElevated;
		}

		/// <summary>
		/// The timeout box is editable only while auto save is checked.
		/// </summary>
		private void AutoSave_CheckedChanged(object sender, EventArgs e)
		{
			textEditAutoSaveTimeout.Enabled = ckbAutoSave.Checked;
		}

		private void EditAutoSavePages_CheckedChanged(object sender, EventArgs e)
		{
			textEditAutoSaveBatch.Enabled = checkEditAutoSavePages.Checked;
		}

		/// <summary>
		/// The check is made on the previous language before m_VrsLanguage is overwritten. The
		/// warning therefore shows only when switching from a language outside the five into one of
		/// them. For example, moving to UI_LANG_JAPONES from a language outside the set warns, but
		/// moving to it from UI_LANG_CHINO does not.
		/// </summary>
		private void ComboBoxEditLanguages_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool bLangExpSupported =    (m_VrsLanguage == VrsLanguage.UI_LANG_COREANO)   ||
                                        (m_VrsLanguage == VrsLanguage.UI_LANG_CHINO)     ||
                                        (m_VrsLanguage == VrsLanguage.UI_LANG_JAPONES)   ||
                                        (m_VrsLanguage == VrsLanguage.UI_LANG_ARABE)     ||
                                        (m_VrsLanguage == VrsLanguage.UI_LANG_PERSA);

			// The combo index is cast straight to VrsLanguage, so the item order in the combo must
			// match the enum's numbering.
			m_VrsLanguage = (VrsLanguage)comboBoxEditLanguages.SelectedIndex;

            // The UI language setting is updated at once, but the VRS configuration entry is
            // written only by SaveVrsLanguage when OK is pressed.
            m_AppSettingsManager.SelectedUILanguage = Utilities.GetCultureName(m_VrsLanguage);

			if (!bLangExpSupported)
			{
				if ((m_VrsLanguage == VrsLanguage.UI_LANG_COREANO) ||
					(m_VrsLanguage == VrsLanguage.UI_LANG_CHINO) ||
					(m_VrsLanguage == VrsLanguage.UI_LANG_JAPONES) ||
					(m_VrsLanguage == VrsLanguage.UI_LANG_ARABE) ||
					(m_VrsLanguage == VrsLanguage.UI_LANG_PERSA))
				{
					EclipseMessageBox.ShowWarning(Resources.Warning_ExpressLanguage, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				}
			}
		}
	}
}

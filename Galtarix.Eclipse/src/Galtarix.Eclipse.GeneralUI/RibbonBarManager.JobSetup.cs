/*
 * Keeps the index-setup, job-setup, zonal OCR and barcode-format parts of the ribbon in step with
 * JobsManager and EScanSettingsManager, in both directions. IndexSetupRibbonItem_ValueChanged
 * takes an edited ribbon value, sorts it by runtime type and writes it to the current index field
 * or to the scan settings. The jobsManager_* handlers react to model events by moving onto the
 * main form's thread and calling the UpdateUI_* refresh methods. Each validating edit box sets
 * m_RibbonItemID4EditMenuException, then m_Color4EditMenuException, and only then enables
 * m_timer4EditMenuException. The barcode format menu is rebuilt from FormatLanguagesManager on
 * every refresh and numbered with key tips from GetKeyTipStartNumber.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Toolkit.Controllers;
using static Galtarix.Eclipse.EclipseTools.EclipseToolsManager;
using Galtarix.VRS.UI.Common.Tools;


namespace Galtarix.Eclipse.GeneralUI
{
	public partial class RibbonBarManager
	{
		/// <summary>
		/// Handles value changes of the Index Setup ribbon items
		/// </summary>
		/// <param name="ribbonItemID">Item ID</param>
		/// <param name="oValue">Value</param>
		private void IndexSetupRibbonItem_ValueChanged(EclipseRibbonItemID ribbonItemID, object oValue)
		{
			// Only EclipseException reaches the outer handler, which logs it and shows its
			// message; exceptions of other types propagate to the caller.
			try
			{
				// Each value keeps its default (false, -1 or empty) unless oValue has the matching
				// runtime type, so a null or other-typed value leaves all three at their defaults
				// and the switch acts on those.
				bool bValue = false;
				int iValue = -1;
				string sValue = string.Empty;
				if (oValue is bool)
				{
					bValue = (bool)oValue;
				}
				else if (oValue is decimal)
				{
					// Spin editors may deliver a decimal; Convert.ToInt32 rounds it to the nearest
					// integer, with halves going to the even neighbour, so 2.5 becomes 2.
					iValue = Convert.ToInt32(oValue);
				}
				else if (oValue is int)
				{
					iValue = (int)oValue;
				}
				else if (oValue is string)
				{
					sValue = (string)oValue;
				}

				switch (ribbonItemID)
				{
					case EclipseRibbonItemID.CheckDisplayIndexFieldInDocTitle:
						JobsManager.SetCurrentIndexFieldShowInDocTitle(bValue);
						break;
					case EclipseRibbonItemID.CheckIndexFieldReadOnly:
						JobsManager.SetCurrentIndexFieldReadOnly(bValue);
						break;
					case EclipseRibbonItemID.EditIndexFieldLabel:
						// Any failure, not only EclipseException, is swallowed here. The edit box
						// is reset to the label the current field still holds and refocused, so
						// the user can try again.
						try
						{
							if (sValue != null)
							{
								// Trimming before saving means "  Name " is stored as "Name".
								sValue = sValue.Trim();
							}

							JobsManager.SetCurrentIndexFieldLabel(sValue);
							// The page group and the field-type list are refreshed only after the
							// label was accepted; a rejected label goes to the catch instead.
							UpdateUI_IndexSetupPageGroup();
							UpdateUI_IndexFieldTypes();
						}
						catch
						{
							RibbonForm.SetValue(ribbonItemID, JobsManager.CurrentIndexField.Label);
							RibbonForm.SetFocus(ribbonItemID);
						}

						break;
					case EclipseRibbonItemID.EditIndexFieldDefaultValue:
						RibbonForm.HideBalloon();
						// trimed records whether trimming changed the text, whether or not the
						// user accepted the change; the finally block uses it to write the value
						// back.
						bool trimed = false;
						try
						{
							// Trimming is offered only for a non-Check field whose stored default
							// differs from the new text. Otherwise, including when there is no
							// current field, sValue goes to SetCurrentIndexFieldDefault unchanged.
							if (JobsManager.CurrentIndexField != null
								&& JobsManager.CurrentIndexField.FieldType != IndexFieldInfo.Type.Check
								&& !JobsManager.CurrentIndexField.Default.Equals(sValue))
							{
								string sValueTrimed = sValue;
								// Removes whitespace that follows any number of leading double quotes.
								// Each pass removes the first whitespace character in the string, so quotes are
								// kept. For example, "\" a" becomes "\"a". The loop stops once no
								// quote-then-whitespace prefix is left.
								while(Regex.IsMatch(sValueTrimed, "^(\"*\\s)"))
								{
									int index = Regex.Match(sValueTrimed, "\\s").Index;
									sValueTrimed = sValueTrimed.Remove(index, 1);
								}
								// This is the mirror of the loop above for trailing whitespace
								// that comes before closing quotes. Each pass removes the last
								// whitespace character.
								while(Regex.IsMatch(sValueTrimed, "(\\s\"*)$"))
								{
									// Plain trailing spaces match too, with zero quotes: "a \""
									// becomes "a\"", and "a  " loses one space per pass until it
									// is "a".
									int index = Regex.Match(sValueTrimed, "\\s", RegexOptions.RightToLeft).Index;
									sValueTrimed = sValueTrimed.Remove(index, 1);
								}
								trimed = !sValue.Equals(sValueTrimed);
								if (trimed)
								{
									// The warning shows the field label, the typed value and the
									// trimmed value; Yes, the default button, adopts the trimmed
									// text and No keeps the typed text.
									DialogResult dr = EclipseMessageBox.ShowWarning(string.Format(Galtarix.Eclipse.GeneralUI.Properties.Resources.RibbonBarManager_DefaultIndexValueNeedTrim,JobsManager.CurrentIndexField.Label,sValue,sValueTrimed), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
									if (dr == DialogResult.Yes)
									{
										sValue = sValueTrimed;
									}
								}
							}
							JobsManager.SetCurrentIndexFieldDefault(sValue);

						}
						catch (EclipseCommonException ee)
						{
							// An invalid default is expected input and is swallowed so the finally
							// block can mark it by color; any other error code is rethrown.
							if (ee.ErrorCode != (int)IndexFieldErrors.DefaultValueIsInvalid)
							{
								throw;
							}
						}
						finally
						{
							// The finally block runs on success, on a swallowed invalid value and
							// on a rethrow alike, so the mask and the color feedback are refreshed
							// in every case.
							if(JobsManager.CurrentIndexField != null)
							{
								JobsManager.SetCurrentIndexFieldDefaultValueMask(JobsManager.CurrentIndexField.FieldType);
							}
							// The item and its color are stored before the timer is enabled, so
							// both already hold this edit's values by the time the timer runs.
							m_RibbonItemID4EditMenuException = EclipseRibbonItemID.EditIndexFieldDefaultValue;
							m_Color4EditMenuException = IndexSetupDefaultValueColor(sValue);
							m_timer4EditMenuException.Enabled = true;
							// When trimming changed the text, the edit box is rewritten with
							// sValue and refocused: the trimmed text after Yes, the typed text
							// after No.
							if (trimed)
							{
								RibbonForm.SetValue(ribbonItemID, sValue);
								RibbonForm.SetFocus(ribbonItemID);
							}
						}
						break;
					case EclipseRibbonItemID.SpinIndexFieldPage:
						// iValue is -1 here if oValue was neither an int nor a decimal.
						JobsManager.SetCurrentIndexFieldOnPage(iValue);
						break;
					case EclipseRibbonItemID.EditIndexFieldFormat:
						// Same pattern as the default value. A format rejected as invalid, or with
						// invalid match criteria, is swallowed and shown by color through
						// FormatColor; any other code is rethrown.
						RibbonForm.HideBalloon();
						try
						{
							JobsManager.SetCurrentIndexFieldFormat(sValue);
						}
						catch (EclipseCommonException ee)
						{
							if (ee.ErrorCode != (int)IndexFieldErrors.FormatIsInvalid
								&& ee.ErrorCode != (int)IndexFieldErrors.MatchCriteriaIsInvalid)
							{
								throw;
							}
						}
						finally
						{
							m_RibbonItemID4EditMenuException = EclipseRibbonItemID.EditIndexFieldFormat;
							m_Color4EditMenuException = FormatColor(sValue);
							m_timer4EditMenuException.Enabled = true;
						}
						break;
					// The match quality spin writes the field's minimum length.
					case EclipseRibbonItemID.SpinMatchQuality:
						JobsManager.SetCurrentIndexFieldMinimumLength(iValue);
						break;
					case EclipseRibbonItemID.EditIndexFieldType:
						// The list entries read "Name - Description", and the chosen text is
						// compared with that string for every field type. On a match the box is
						// cut back to the bare name, the type is applied, and the read-only check
						// is disabled for Auto fields. A value that matches no entry, such as a
						// bare name, changes nothing.
						foreach (IndexFieldInfo.Type fieldType in Enum.GetValues(typeof(IndexFieldInfo.Type)))
						{
							if (sValue == string.Format("{0} - {1}", IndexField.GetTypeName(fieldType), IndexField.GetTypeDescription(fieldType)))
							{
								RibbonForm.SetValue(EclipseRibbonItemID.EditIndexFieldType, IndexField.GetTypeName(fieldType));
								JobsManager.SetCurrentIndexFieldType(fieldType);
								RibbonForm.SetEnable(EclipseRibbonItemID.CheckIndexFieldReadOnly, fieldType != IndexFieldInfo.Type.Auto);
								break;
							}
						}

						break;
					case EclipseRibbonItemID.CheckIndexDataRequired:
						// Reads the check state from the ribbon instead of from bValue.
						JobsManager.SetCurrentIndexFieldRequired(RibbonForm.IsChecked(ribbonItemID));
						break;
					case EclipseRibbonItemID.EditIndexSetupBarCodeFormat:
						RibbonForm.HideBalloon();
						try
						{
							// The barcode format is stored in the scan settings, not on the index
							// field; only IndexSetupBarCodeFormatErr is swallowed and shown by
							// color.
							EScanSettingsManager.SetValue(ScanSettingsID.BarcodeFormat, sValue);
						}
						catch (EclipseCommonException ee)
						{
							if (ee.ErrorCode != (int)IndexFieldErrors.IndexSetupBarCodeFormatErr)
							{
								throw ee;
							}
						}
						finally
						{
							m_RibbonItemID4EditMenuException = EclipseRibbonItemID.EditIndexSetupBarCodeFormat;
							m_Color4EditMenuException = FormatColor(sValue);
							m_timer4EditMenuException.Enabled = true;
						}
						break;
				}
			}
			catch (EclipseException eclipseException)
			{
				LogManager.Log(this, eclipseException.Message, LogLevel2.Error);
				EclipseMessageBox.ShowError(eclipseException.Message);
			}
		}

		private void jobsManager_CurrentIndexFieldChanged(object sender, EventArgs e)
		{
			// Model events may arrive off the UI thread. Invoke re-enters this handler
			// synchronously on the main form's thread, where the ribbon is updated.
			if (RibbonForm.GetMainForm().InvokeRequired)
			{
				RibbonForm.GetMainForm().Invoke(new EventHandler(this.jobsManager_CurrentIndexFieldChanged), new object[] { sender, e });
			}
			else
			{
				UpdateUI_IndexSetupPageGroup_SelectedIndex();
			}
		}

		private void jobsManager_CurrentIndexFieldSettingsChanged(object sender, IndexFieldSettingChangedEventArgs e)
		{
			// Same thread handling as jobsManager_CurrentIndexFieldChanged.
			if (RibbonForm.GetMainForm().InvokeRequired)
			{
				RibbonForm.GetMainForm().Invoke(new EventHandler<IndexFieldSettingChangedEventArgs>(this.jobsManager_CurrentIndexFieldSettingsChanged), new object[] { sender, e });
			}
			else
			{
				// Every settings change refreshes the define-index-setup and validation-script
				// groups. The default-value menu is rebuilt only for image area, page or zonal OCR
				// changes.
				UpdateUI_IndexSetupDefineIndexSetupPageGroup();
				UpdateUI_ValidationScriptPageGroup();
				
				if (e.ChangedType == IndexFieldSettingChangedType.ImageArea ||
					e.ChangedType == IndexFieldSettingChangedType.OnPage ||
					e.ChangedType == IndexFieldSettingChangedType.UseZonalOCR)
				{
					UpdateUI_IndexSetupIndexFieldDefaultMenu();
				}

				// Zone buttons follow the zones in zoning and index mode, and only when the change
				// affects zones.
				if (ViewersManager.WorkingMode == EclipseWorkingMode.Zoneing || ViewersManager.WorkingMode == EclipseWorkingMode.Index)
				{
					if (e.ChangedType == IndexFieldSettingChangedType.ImageArea ||
						e.ChangedType == IndexFieldSettingChangedType.ZoneCount)
					{
						// All three zone buttons follow the same JobsManager.CanRemoveZone result.
						RibbonForm.SetEnable(EclipseRibbonItemID.ItemRemoveZonalOCR, JobsManager.CanRemoveZone());
						RibbonForm.SetEnable(EclipseRibbonItemID.ButtonZoneRemove_ImageContext, JobsManager.CanRemoveZone());
						RibbonForm.SetEnable(EclipseRibbonItemID.ButtonZoneClear, JobsManager.CanRemoveZone());
					}
				}
			}
		}

		private void CheckToShowColorDropOutWarningBalloonMessage()
		{
			// The dropout warning balloon is shown only when raw images are in color mode and an
			// effective dropout color other than none is set; otherwise nothing is shown or
			// hidden.
			if (EScanSettingsManager.ERawImageColorMode.Value == ColorMode.Color 
				&& EScanSettingsManager.GetEffectiveDropoutColor() != ScannerSetting.ColorDropout.ColorDropout_None)
			{
				EclipseToolsManager.RibbonForm.ShowBalloonEx(Galtarix.Eclipse.GeneralUI.Properties.Resources.RibbonBarManager_ColorDropOutWarningBalloonMessage, ToolTipLocation.TopCenter);
			}
		}

		private void jobsManager_CurrentJobSettingsChanged(object sender, EventArgs e)
		{
			if (RibbonForm.GetMainForm().InvokeRequired)
			{
				RibbonForm.GetMainForm().Invoke(new EventHandler(this.jobsManager_CurrentJobSettingsChanged), new object[] { sender, e });
			}
			else
			{
				// A job settings change refreshes job setup, the barcode group and the
				// validation-script group, in that order.
				UpdateUI_JobSetup();
				UpdateUI_IndexSetupDefineBarCodePageGroup();
				UpdateUI_ValidationScriptPageGroup();
			}
		}
		
		/// <summary>
		/// Updates Job Setup UI
		/// </summary>
		private void UpdateUI_JobSetup()
		{
			DiskJob job = JobsManager.CurrentJob;
			// Returns without touching the ribbon if there is no current job or no current scan
			// settings.
			if (job == null || EScanSettingsManager.CurrentScanSettings == null)
			{
				return;
			}
				
			// Check states and the sheet count come straight from the scan settings and the job
			// profile.
			RibbonForm.SetCheck(EclipseRibbonItemID.enableDocSeparation, EScanSettingsManager.DocumentSeparationEnable.Value);
			RibbonForm.SetCheck(EclipseRibbonItemID.ID_PG_INDEX_FIELDS_CURRENT_FIELD_DELETE_FIRST_PAGE, JobsManager.CurrentJob.Profile.DeleteFirstPageWhenReleasing);
			RibbonForm.SetCheck(EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_DELETE_BATCH_AFTER_EXPORT, JobsManager.CurrentJob.Profile.IsDeleteBatchAfterExport);
			RibbonForm.SetCheck(EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_CREATE_NEW_BATCH_AFTER_EXPORT, JobsManager.CurrentJob.Profile.IsCreateBatchAfterExport);
			RibbonForm.SetCheck(EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_EXPORT_DOCS_IN_BACKGROUND, JobsManager.CurrentJob.Profile.IsBackgroundExport);
			RibbonForm.SetValue(EclipseRibbonItemID.ID_PG_RELEASE_XPORT_FIRST_PAGE, EScanSettingsManager.DocumentSeparationSheetCount.Value);

			UpdateUI_PatchCode();
			UpdateUI_DocumentSeperationBarcodeType();
			EclipseRibbonItemID eJobMode;
			// Maps the separation mode to its ribbon item, and the blank-sheet mode also refreshes
			// its own settings. Any other mode yields NONE, so no mode item is checked and
			// enableDocSeparation keeps its image and text.
			switch (EScanSettingsManager.DocumentSeparationMode.Value)
			{
				case DocumentSeparationMode.BlankSheet:
					eJobMode = EclipseRibbonItemID.dsBlankPage;
					UpdateUI_DocumentSeparationBlankSheet();
					break;
				case DocumentSeparationMode.DoubleSheet:
					eJobMode = EclipseRibbonItemID.CheckSeparationDoubleSheets;
					break;
				case DocumentSeparationMode.PatchCode:
					eJobMode = EclipseRibbonItemID.dsPatchcode;
					break;
				case DocumentSeparationMode.BarCode:
					eJobMode = EclipseRibbonItemID.dsBarcode;
					break;
				default:
					eJobMode = EclipseRibbonItemID.NONE;
					break;
			}
			if (eJobMode != EclipseRibbonItemID.NONE)
			{
				this.RibbonForm.SetCheck(eJobMode, true);
				RibbonForm.SetImageAndTextFromRibbonItem(EclipseRibbonItemID.enableDocSeparation, eJobMode, true, false);
			}
			//files path
			RibbonForm.SetText(EclipseRibbonItemID.EditJobsBatchesPath, JobsManager.CurrentJob.Header.JobsBatchesPath);
			
			
			RibbonForm.SetCheck(EclipseRibbonItemID.ID_PG_RELEASE_XPORT_BARCODE_WHEN_VALUE_CHANGES, EScanSettingsManager.DocumentSeparationBarcodeWhenValueChanges.Value);
		}
	
		/// <summary>
		/// Updates Zonal OCR UI
		/// </summary>
		private void UpdateUI_ZonalOCRPageGroup()
		{
			bool bEnableOperateGrp = false;
			bool bEnableZonalPropertyGrp = false;			
			// bEnable means zoning mode. Zone_Operations is shown only then, and only if the admin
			// settings allow it; OCR_settings is shown in every other mode.
			bool bEnable = (ViewersManager.WorkingMode == EclipseWorkingMode.Zoneing);
			RibbonPageGroup zonalOCRGroup = RibbonForm.GetRibbonTabGroup(EclipseRibbonTabGroupID.Zone_Operations);
			//Check if the ribbonPageGroup is visible by AdminSettings
			bool ribbonPageGroupVisible = AppSettingsManager.GetRibbonPageGroupVisible(EclipseRibbonTabGroupID.Zone_Operations);
			if (zonalOCRGroup != null)
			{
				zonalOCRGroup.Visible = bEnable && ribbonPageGroupVisible;
				bEnableZonalPropertyGrp = zonalOCRGroup.Visible;
				// The visibility of an item is set only while its group is visible.
				if(bEnableZonalPropertyGrp)
				{
					RibbonForm.SetVisible(EclipseRibbonItemID.ButtonReOCR, bEnable);
					RibbonForm.SetVisible(EclipseRibbonItemID.ItemRemoveZonalOCR, bEnable);
					// Zone clear also needs production mode or an administrator role.
					RibbonForm.SetVisible(EclipseRibbonItemID.ButtonZoneClear, (bEnable && (Storage.AppMode == AppMode.Production || AppSettingsManager.RoleType == RoleType.Administrator)));
				}
			}
			RibbonPageGroup operationGroup = RibbonForm.GetRibbonTabGroup(EclipseRibbonTabGroupID.OCR_settings);
			if (operationGroup != null)
			{
				operationGroup.Visible = !bEnable;
				bEnableOperateGrp = operationGroup.Visible;
				if(bEnableOperateGrp)
				{
					RibbonForm.SetVisible(EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR, !bEnable);
					RibbonForm.SetVisible(EclipseRibbonItemID.BeforeZonalOCRTemplateMode, !bEnable);
					RibbonForm.SetVisible(EclipseRibbonItemID.CheckZonalOCRTemplateMode, !bEnable);
					RibbonForm.SetVisible(EclipseRibbonItemID.ButtonZoneRemove_ImageContext, (!bEnable || (bEnable && (Storage.AppMode == AppMode.Production || AppSettingsManager.RoleType == RoleType.Administrator))));
				}
			}
		}
		
		/// <summary>
		/// Updates SpellCheck/Verification/ValidationScript UI
		/// </summary>
		private void UpdateUI_ValidationScriptPageGroup()
		{
			// The group is shown only when the current job has at least one index field; when
			// ribbon customization is allowed, the admin setting can still hide it.
			bool bEnabled = JobsManager.CurrentJob != null && JobsManager.CurrentJob.IndexFields.Length > 0;
			if (bEnabled && IsAllowCustomizeRibbonItemVisible())
			{
				bEnabled = AppSettingsManager.GetRibbonPageGroupVisible(EclipseRibbonTabGroupID.SpellCheckVerificationValidationScript);
			}
			
			RibbonPageGroup group = RibbonForm.GetRibbonTabGroup(EclipseRibbonTabGroupID.SpellCheckVerificationValidationScript);
			group.Visible = bEnabled;
			// Item enablement is refreshed even when the group is hidden.
			UpdateUI_ValidationScriptPageGroupItems();
		}

		private void UpdateUI_ValidationScriptPageGroupItems()
		{
			UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ButtonCustomizeValidationScript);
			UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ButtonUpdateValidationScript);
			UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ButtonRemoveValidationScript);
		}

		/// <summary>
		/// Refresh Zonal OCR Settings
		/// </summary>
		private void UpdateUI_ZonalOCRSettings()
		{
			if (JobsManager.CurrentJob == null)
			{
				return;
			}
			this.RibbonForm.SetCheck(EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR, JobsManager.CurrentJob.Profile.OCRSettings.MemorizeZones);
			// Memorizing zones is disabled in template mode. The two mode checks are set as
			// opposites, so exactly one of them is checked.
			this.RibbonForm.SetEnable(EclipseRibbonItemID.CheckBatchClassMemorizeZonalOCR, !JobsManager.CurrentJob.Profile.OCRSettings.TemplateZones);
			this.RibbonForm.SetCheck(EclipseRibbonItemID.BeforeZonalOCRTemplateMode, !JobsManager.CurrentJob.Profile.OCRSettings.TemplateZones);
			this.RibbonForm.SetCheck(EclipseRibbonItemID.CheckZonalOCRTemplateMode, JobsManager.CurrentJob.Profile.OCRSettings.TemplateZones);
		}
		
		/// <summary>
		/// Updates Index Setup/Define Barcode UI
		/// </summary>
		private void UpdateUI_IndexSetupDefineBarCodePageGroup()
		{
			DiskJob job = JobsManager.CurrentJob;
			
			if (job == null)
			{
				return;
			}
			string sBarcodeFormat = EScanSettingsManager.BarcodeFormat.Value;
			RibbonForm.SetValue(EclipseRibbonItemID.EditIndexSetupBarCodeFormat, sBarcodeFormat);
			// The fore color from FormatColor marks the stored format the same way as after an
			// edit.
			RibbonForm.SetEditForeColor(EclipseRibbonItemID.EditIndexSetupBarCodeFormat, FormatColor(sBarcodeFormat));
			
			bool bRibbonPageGroupVisibility = true;
			if (IsAllowCustomizeRibbonItemVisible())
			{
				//Check ribbonPageGroup visibility by administrator
				bRibbonPageGroupVisibility = AppSettingsManager.GetRibbonPageGroupVisible(EclipseRibbonTabGroupID.IndexSetupDefineBarCode);
			}
			
			// Visibility is written only when it differs from the current state.
			if (RibbonForm.GetRibbonTabGroup(EclipseRibbonTabGroupID.IndexSetupDefineBarCode).Visible != bRibbonPageGroupVisibility)
			{
				RibbonForm.GetRibbonTabGroup(EclipseRibbonTabGroupID.IndexSetupDefineBarCode).Visible = bRibbonPageGroupVisibility;
			}

			UpdateUI_BarcodeSetupBarcodeFormatMenu();
		}

		/// <summary>
		/// For get the start key tip number  in the context of given number of elements
		/// </summary>
		/// <param name="len">total number of elements</param>
		/// <returns>key tip start number</returns>
		private Int32 GetKeyTipStartNumber(Int32 len)
		{
			// Finds the largest power of ten not above len, and the key tips that follow start
			// from it. For len 7 the loop stops at i = 1 and returns 1, giving tips 1 to 7. For
			// len 12 it stops at i = 2 and returns 10, giving 10 to 21. For len 0 or less the loop
			// never runs, and Math.Pow(10, -1) = 0.1 truncates to 0.
			Int32 i = 0;
			while (len >= Math.Pow(10, i))
			{
				i++;
			}
			return ((Int32)Math.Pow(10, (i - 1)));
		}

		/// <summary>
		/// Updates Index Setup-Define IndexSetup UI BarcodeSetupBarcodeFormatMenu
		/// </summary>
		private void UpdateUI_BarcodeSetupBarcodeFormatMenu()
		{
			
			DevExpress.XtraBars.Ribbon.RibbonBarManager ribbonBarManager = EclipseToolsManager.RibbonForm.GetRibbonControl().Manager;
			// itemList collects the button items currently linked under the menus, which are
			// removed from the ribbon manager only at the end, after the new buttons are built.
			// Sub-item links are not collected, so Dates and Times themselves are reused.
			List<BarItem> itemList = new List<BarItem>();
			BarSubItem barSubItemIndexSetupBarCodeFormat = (BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.SUBITEM_IndexSetupBarCodeFormat);
			foreach (BarItemLink barItemLink in barSubItemIndexSetupBarCodeFormat.ItemLinks)
			{
				if (barItemLink is BarButtonItemLink)
				{
					itemList.Add(barItemLink.Item);
				}
			}
			barSubItemIndexSetupBarCodeFormat.ClearLinks();

			DiskJob job = JobsManager.CurrentJob;

			// With no current job the menu is left empty.
			if (job == null)
			{
				return;
			}
			//Common Group
			for (int i = 0; i < FormatLanguagesManager.FormatCommonGroup.Length; i++)
			{
				// Common entries are plain buttons whose Tag holds the sample; all buttons built
				// here use the same click handler and differ only in Caption and Tag.
				BarButtonItem barButtonItemNew = new BarButtonItem();
				barButtonItemNew.Caption = FormatLanguagesManager.FormatCommonGroup[i].Description;
				barButtonItemNew.Tag = FormatLanguagesManager.FormatCommonGroup[i].Sample;
				barButtonItemNew.ItemClick += new ItemClickEventHandler(this.barSubItemIndexSetupBarCodeFormat_SubItemClick);
				barSubItemIndexSetupBarCodeFormat.AddItem(barButtonItemNew);
			}

			//Dates
			BarSubItem barSubItemDates = (BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.SUBITEM_IndexSetupBarCodeFormat_Dates);
			foreach (BarItemLink barItemLink in barSubItemDates.ItemLinks)
			{
				if (barItemLink is BarButtonItemLink)
				{
					itemList.Add(barItemLink.Item);
				}
			}
			barSubItemDates.ClearLinks();

			// Dates is linked after the common entries and before Times, which fixes the order of
			// the top-level menu.
			barSubItemIndexSetupBarCodeFormat.AddItem(barSubItemDates);

			//特殊日期Special Dates
			for (int i = 0; i <= FormatLanguagesManager.FormatSpecialDatesGroup.GetUpperBound(0); i++)
			{
				// The special-date and date tables are two-dimensional: each row's Description
				// column becomes the caption and its Offset column the Tag. Special dates are
				// added before ordinary dates, and the same holds for times below.
				BarButtonItem barButtonItemNew = new BarButtonItem();
				barButtonItemNew.Caption = FormatLanguagesManager.FormatSpecialDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Description];
				barButtonItemNew.Tag = FormatLanguagesManager.FormatSpecialDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Offset];
				barButtonItemNew.ItemClick += new ItemClickEventHandler(this.barSubItemIndexSetupBarCodeFormat_SubItemClick);
				barSubItemDates.AddItem(barButtonItemNew);
			}

			//日期Dates
			for (int i = 0; i <= FormatLanguagesManager.FormatDatesGroup.GetUpperBound(0); i++)
			{
				BarButtonItem barButtonItemNew = new BarButtonItem();
				barButtonItemNew.Caption = FormatLanguagesManager.FormatDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Description];
				barButtonItemNew.Tag = FormatLanguagesManager.FormatDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Offset];
				barButtonItemNew.ItemClick += new ItemClickEventHandler(this.barSubItemIndexSetupBarCodeFormat_SubItemClick);
				barSubItemDates.AddItem(barButtonItemNew);
			}

			//Times
			BarSubItem barSubItemTimes = (BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.SUBITEM_IndexSetupBarCodeFormat_Times);
			foreach (BarItemLink barItemLink in barSubItemTimes.ItemLinks)
			{
				if (barItemLink is BarButtonItemLink)
				{
					itemList.Add(barItemLink.Item);
				}
			}
			barSubItemTimes.ClearLinks();

			barSubItemIndexSetupBarCodeFormat.AddItem(barSubItemTimes);

			//特殊时间Special Times
			for (int i = 0; i <= FormatLanguagesManager.FormatSpecialTimesGroup.GetUpperBound(0); i++)
			{
				BarButtonItem barButtonItemNew = new BarButtonItem();
				barButtonItemNew.Caption = FormatLanguagesManager.FormatSpecialTimesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Description];
				barButtonItemNew.Tag = FormatLanguagesManager.FormatSpecialTimesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Offset];
				barButtonItemNew.ItemClick += new ItemClickEventHandler(this.barSubItemIndexSetupBarCodeFormat_SubItemClick);
				barSubItemTimes.AddItem(barButtonItemNew);
			}

			//时间Times
			for (int i = 0; i < FormatLanguagesManager.FormatTimesGroup.Length; i++)
			{
				// Like the common group, ordinary times come from a one-dimensional array of
				// entries with Description and Sample.
				BarButtonItem barButtonItemNew = new BarButtonItem();
				barButtonItemNew.Caption = FormatLanguagesManager.FormatTimesGroup[i].Description;
				barButtonItemNew.Tag = FormatLanguagesManager.FormatTimesGroup[i].Sample;
				barButtonItemNew.ItemClick += new ItemClickEventHandler(this.barSubItemIndexSetupBarCodeFormat_SubItemClick);
				barSubItemTimes.AddItem(barButtonItemNew);
			}

			//set keyTip for date and time
			Int32 iStart = GetKeyTipStartNumber(barSubItemDates.ItemLinks.Count);
			// Each menu numbers its links from its own start value, so 15 date entries get tips 10
			// to 24.
			for (int i = 0; i < barSubItemDates.ItemLinks.Count; i++)
			{
				barSubItemDates.ItemLinks[i].KeyTip = String.Format("{0}", iStart + i);
			}

			iStart = GetKeyTipStartNumber(barSubItemTimes.ItemLinks.Count);
			for (int i = 0; i < barSubItemTimes.ItemLinks.Count; i++)
			{
				barSubItemTimes.ItemLinks[i].KeyTip = String.Format("{0}", iStart + i);
			}

			iStart = GetKeyTipStartNumber(barSubItemIndexSetupBarCodeFormat.ItemLinks.Count);
			for (int i = 0; i < barSubItemIndexSetupBarCodeFormat.ItemLinks.Count; i++)
			{
				barSubItemIndexSetupBarCodeFormat.ItemLinks[i].KeyTip = String.Format("{0}", iStart + i);
			}
			//remove
			foreach (BarItem item in itemList)
			{
				// ClearLinks only detaches links, so the replaced buttons stay in the manager's
				// Items until they are removed here, after all new links exist.
				ribbonBarManager.Items.Remove(item);
			}
		}
	}
}

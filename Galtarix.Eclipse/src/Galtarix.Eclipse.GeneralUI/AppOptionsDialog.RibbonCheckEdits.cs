using DevExpress.XtraEditors;
using Galtarix.Eclipse.EclipseTools;
using System;
using System.Collections.Generic;

namespace Galtarix.Eclipse.GeneralUI
{
	public partial class AppOptionsDialog : FormBase
	{
		void Initialize_RibbonCheckEdits()
		{
			List<KeyValuePair<CheckEdit, int>> lstRibbonCheckEdits = new List<KeyValuePair<CheckEdit, int>>();

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabHome, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHome_Scan, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHome_Batch, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHome_Index, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHome_ZonalOCR, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHome_Release, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHome_Document, 1));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabScanSettings, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_Scan, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(StandardScanSettings, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_Detail, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_Feeder, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_Sides, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_PaperSize, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_Orientation, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_AutoResolve, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupScanSettings_Scanner, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(VrsScanSettings, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsScanSettings_AutoCorrections, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsScanSettings_Clarity, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsScanSettings_BWFilters, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsScanSettings_Reset, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(VrsScanColorSettings, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsScanColorSettings_ColorDetection, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsScanColorSettings_Background, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsScanColorSettings_Reset, 2));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabDocument, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupDocument_Current, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupDocument_Corrections, 1));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabRescan, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupRescan_Rescan, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupRescan_RescanSettings, 1));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabVrsCorrections, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(VrsCorrectionSettings, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsCorrections_AutomaticCorrections, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsCorrections_ManualCorrections, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsCorrections_Clarity, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsCorrections_BWFilters, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsCorrections_Reset, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(VrsCorrectionColorSettings, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsColorCorrections_Background, 2));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupVrsColorCorrections_Reset, 2));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabJobSetup, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupJobSetup_Destination, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupJobSetup_Profile, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupJobSetup_Raw, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupJobSetup_Separation, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupJobSetup_Release, 1));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabBarCodes, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupBarCodes_Separation, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupBarCodes_BarCodes, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupBarCodes_DefineBarCodes, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupBarCodes_LinkIndexSetup, 1));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabIndexSetup, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupIndexSetup_IndexFields, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupIndexSetup_DefineIndexFields, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupJobSetup_OCR, 1));

			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(tabHelp, 0));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHelp_Support, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHelp_License, 1));
			lstRibbonCheckEdits.Add(new KeyValuePair<CheckEdit, int>(groupHelp_Themes, 1));

			int x = tabHome.Location.X;
			int y = tabHome.Location.Y;
			int nTabIndex = 22;

			int nHorizontalIndent = 18;
			int nVerticalOffset = 21;

			for (int i = 0; i < lstRibbonCheckEdits.Count; i++)
			{
				CheckEdit ceCurr = lstRibbonCheckEdits[i].Key;
				int nLevel = lstRibbonCheckEdits[i].Value;

				ceCurr.Location = new System.Drawing.Point(x + nHorizontalIndent * nLevel, y + nVerticalOffset * i);
				ceCurr.TabIndex = nTabIndex + i;
			}
		}
		CheckEdit GetRibbonTabID(EclipseRibbonTabID ribbonTabID)
		{
			switch (ribbonTabID)
			{
				case EclipseRibbonTabID.Home:					return tabHome;
				case EclipseRibbonTabID.ScanSettings:		return tabScanSettings;
				case EclipseRibbonTabID.Document:				return tabDocument;
				case EclipseRibbonTabID.Rescan:				return tabRescan;
				case EclipseRibbonTabID.VrsCorrections:		return tabVrsCorrections;
				case EclipseRibbonTabID.JobSetup:			return tabJobSetup;
				case EclipseRibbonTabID.BarCode:				return tabBarCodes;
				case EclipseRibbonTabID.IndexSetup:			return tabIndexSetup;
				case EclipseRibbonTabID.Help:					return tabHelp;
			}
			return null;
		}
		CheckEdit GetRibbonGroupType(EclipseRibbonGroupType ribbonGroupType)
		{
			switch (ribbonGroupType)
			{
				case EclipseRibbonGroupType.Scan:				return StandardScanSettings;
				case EclipseRibbonGroupType.VRSScan:			return VrsScanSettings;
				case EclipseRibbonGroupType.VRSScanColor:		return VrsScanColorSettings;
				case EclipseRibbonGroupType.VRSCorrection:	return VrsCorrectionSettings;
				case EclipseRibbonGroupType.VRSCorrColor:	return VrsCorrectionColorSettings;
			}
			return null;
		}
		CheckEdit GetRibbonTabGroupID(EclipseRibbonTabGroupID ribbonTabGroupID)
		{
			switch (ribbonTabGroupID)
			{
				case EclipseRibbonTabGroupID.Scan:						return groupHome_Scan;
				case EclipseRibbonTabGroupID.Batch:						return groupHome_Batch;
				case EclipseRibbonTabGroupID.Indexing:					return groupHome_Index;
				case EclipseRibbonTabGroupID.ZonalOCR:					return groupHome_ZonalOCR;
				case EclipseRibbonTabGroupID.Release:					return groupHome_Release;
				case EclipseRibbonTabGroupID.Document:					return groupHome_Document;

				case EclipseRibbonTabGroupID.ScanMode:					return groupScanSettings_Scan;
				case EclipseRibbonTabGroupID.ScanSettings:				return groupScanSettings_Detail;
				case EclipseRibbonTabGroupID.Feeder:						return groupScanSettings_Feeder;
				case EclipseRibbonTabGroupID.Sides:						return groupScanSettings_Sides;
				case EclipseRibbonTabGroupID.PaperSize:					return groupScanSettings_PaperSize;
				case EclipseRibbonTabGroupID.Orientation:				return groupScanSettings_Orientation;
				case EclipseRibbonTabGroupID.AutoResolve:				return groupScanSettings_AutoResolve;
				case EclipseRibbonTabGroupID.Scanner:					return groupScanSettings_Scanner;
				case EclipseRibbonTabGroupID.AutoCorr:					return groupVrsScanSettings_AutoCorrections;
				case EclipseRibbonTabGroupID.Clarity:					return groupVrsScanSettings_Clarity;
				case EclipseRibbonTabGroupID.BWFilter:					return groupVrsScanSettings_BWFilters;
				case EclipseRibbonTabGroupID.VRSScanSettingsReset:	return groupVrsScanSettings_Reset;

				case EclipseRibbonTabGroupID.VRSScanSettingsReset_Color:	return groupVrsScanColorSettings_Reset;
				case EclipseRibbonTabGroupID.ColorDetection:				return groupVrsScanColorSettings_ColorDetection;
				case EclipseRibbonTabGroupID.Background:					return groupVrsScanColorSettings_Background;

				case EclipseRibbonTabGroupID.Rescan:						return groupRescan_Rescan;
				case EclipseRibbonTabGroupID.RescanSettings:				return groupRescan_RescanSettings;

				case EclipseRibbonTabGroupID.CurrentDocument:			return groupDocument_Current;
				case EclipseRibbonTabGroupID.DocumentCorrections:		return groupDocument_Corrections;

				case EclipseRibbonTabGroupID.AutomaticCorrections:		return groupVrsCorrections_AutomaticCorrections;
				case EclipseRibbonTabGroupID.ManualCorrections:			return groupVrsCorrections_ManualCorrections;
				case EclipseRibbonTabGroupID.ImageClarity:				return groupVrsCorrections_Clarity;
				case EclipseRibbonTabGroupID.BWFilters:					return groupVrsCorrections_BWFilters;
				case EclipseRibbonTabGroupID.VRSCorrectionSettingsReset:			return groupVrsCorrections_Reset;

				case EclipseRibbonTabGroupID.VRSCorrectionSettingsReset_Color:	return groupVrsColorCorrections_Reset;
				case EclipseRibbonTabGroupID.BackgroundFilter:						return groupVrsColorCorrections_Background;

				case EclipseRibbonTabGroupID.JobDestination:					return groupJobSetup_Destination;
				case EclipseRibbonTabGroupID.ProfileManagement:				return groupJobSetup_Profile;
				case EclipseRibbonTabGroupID.RawImages:						return groupJobSetup_Raw;
				case EclipseRibbonTabGroupID.Separation:						return groupJobSetup_Separation;
				case EclipseRibbonTabGroupID.JobRelease:						return groupJobSetup_Release;
				case EclipseRibbonTabGroupID.OCR:								return groupJobSetup_OCR;

				case EclipseRibbonTabGroupID.Separation_BarCode:			return groupBarCodes_Separation;
				case EclipseRibbonTabGroupID.LinkIndex:						return groupBarCodes_LinkIndexSetup;
				case EclipseRibbonTabGroupID.BarCodes:							return groupBarCodes_BarCodes;
				case EclipseRibbonTabGroupID.DefineBarCodes:					return groupBarCodes_DefineBarCodes;

				case EclipseRibbonTabGroupID.IndexFields:						return groupIndexSetup_IndexFields;
				case EclipseRibbonTabGroupID.DefineIndexFields:				return groupIndexSetup_DefineIndexFields;
				case EclipseRibbonTabGroupID.ValidationScripting:			return groupIndexSetup_ValidationScript;

				case EclipseRibbonTabGroupID.Support:						return groupHelp_Support;
				case EclipseRibbonTabGroupID.Themes:							return groupHelp_Themes;
				case EclipseRibbonTabGroupID.License:						return groupHelp_License;
			}
			return null;
		}

		void OnRibbonTabChecked(object sender, EventArgs e)
		{
			SetRibbonTabGroupsStatus((EclipseRibbonTabID) ((CheckEdit) sender).Tag, ((CheckEdit) sender).Checked);
		}

		void OnRibbonGroupTypeChecked(object sender, EventArgs e)
		{
			SetRibbonGroupItemsStatus((EclipseRibbonGroupType) ((CheckEdit) sender).Tag, ((CheckEdit) sender).Checked);
		}

		void SetOtherCheckEditsStatus(bool bEnable)
		{
			lblMiniToolbars.Enabled = ckbMiniToolbarsSave.Enabled = bEnable;

			ckbViewersMove.Enabled = lblViewers.Enabled = ckbBatchStateFilterScan.Enabled = ckbBatchStateFilterIndex.Enabled =
				ckbBatchStateFilterExported.Enabled = ckbBatchStateFilterExport.Enabled = ckbBatchStateFilterError.Enabled =
				lblBatchStateFilter.Enabled = ckbBatchesSuspend.Enabled = ckbBatchesStopExport.Enabled = ckbBatchesStartExport.Enabled =
				ckbBatchesClose.Enabled = ckbBatchesDelete.Enabled = ckbBatchesRename.Enabled = lblBatches.Enabled = ckbProfilesTools.Enabled =
				ckbProfilesSelectionList.Enabled = lblScanProfiles.Enabled = ckbQATCopy_Paste.Enabled = ckbQATCut.Enabled =
				ckbQATLockContent.Enabled = lblQAT.Enabled = ckbPublish.Enabled = ckbAppMenuDelete.Enabled = ckbAppMenuSave.Enabled =
				ckbAppMenuNew.Enabled = lblAppMenu.Enabled = lblRibbon.Enabled = bEnable;
		}

		void SetRibbonTabsStatus(bool bEnable)
		{
			foreach (EclipseRibbonTabID enTabPageID in Enum.GetValues(typeof(EclipseRibbonTabID)))
			{
				CheckEdit ceRibbonTabID = GetRibbonTabID(enTabPageID);
				if (ceRibbonTabID != null)
				{
					ceRibbonTabID.Enabled = bEnable;

					SetRibbonTabGroupsStatus(enTabPageID, bEnable && ceRibbonTabID.Checked);
				}
			}
		}

		void SetRibbonTabGroupsStatus(EclipseRibbonTabID ribbonTabID, bool bEnable)
		{
			switch (ribbonTabID)
			{
				case EclipseRibbonTabID.Home:

					groupHome_Scan.Enabled = groupHome_Batch.Enabled = groupHome_Index.Enabled = groupHome_ZonalOCR.Enabled =
						groupHome_Release.Enabled = groupHome_Document.Enabled = bEnable;

					break;

				case EclipseRibbonTabID.ScanSettings:

					groupScanSettings_Scan.Enabled = StandardScanSettings.Enabled = bEnable;
					SetRibbonGroupItemsStatus(
						(EclipseRibbonGroupType) StandardScanSettings.Tag, bEnable && StandardScanSettings.Checked);

					VrsScanSettings.Enabled = bEnable;
					SetRibbonGroupItemsStatus(
						(EclipseRibbonGroupType) VrsScanSettings.Tag, bEnable && VrsScanSettings.Checked);

					VrsScanColorSettings.Enabled = bEnable;
					SetRibbonGroupItemsStatus(
						(EclipseRibbonGroupType) VrsScanColorSettings.Tag, bEnable && VrsScanColorSettings.Checked);

					break;

				case EclipseRibbonTabID.Document:

					groupDocument_Current.Enabled = groupDocument_Corrections.Enabled = bEnable;

					break;

				case EclipseRibbonTabID.Rescan:

					groupRescan_Rescan.Enabled = groupRescan_RescanSettings.Enabled = bEnable;

					break;

				case EclipseRibbonTabID.VrsCorrections:

					VrsCorrectionSettings.Enabled = bEnable;
					SetRibbonGroupItemsStatus(
						(EclipseRibbonGroupType) VrsCorrectionSettings.Tag, bEnable && VrsCorrectionSettings.Checked);

					VrsCorrectionColorSettings.Enabled = bEnable;
					SetRibbonGroupItemsStatus(
						(EclipseRibbonGroupType) VrsCorrectionColorSettings.Tag, bEnable && VrsCorrectionColorSettings.Checked);

					break;

				case EclipseRibbonTabID.JobSetup:

					groupJobSetup_Destination.Enabled = groupJobSetup_Raw.Enabled = groupJobSetup_Separation.Enabled =
						groupJobSetup_Profile.Enabled = groupJobSetup_Release.Enabled = bEnable;

					break;

				case EclipseRibbonTabID.BarCode:

					groupBarCodes_Separation.Enabled = groupBarCodes_BarCodes.Enabled = groupBarCodes_DefineBarCodes.Enabled =
						groupBarCodes_LinkIndexSetup.Enabled = bEnable;

					break;

				case EclipseRibbonTabID.IndexSetup:

					groupJobSetup_OCR.Enabled = groupIndexSetup_IndexFields.Enabled = groupIndexSetup_DefineIndexFields.Enabled =
						groupIndexSetup_ValidationScript.Enabled = bEnable;

					break;

				case EclipseRibbonTabID.Help:

					groupHelp_License.Enabled = groupHelp_Themes.Enabled = groupHelp_Support.Enabled = bEnable;

					break;
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.Tools;
using static Galtarix.Eclipse.EclipseTools.Events.TaskEvents;

namespace Galtarix.Eclipse.GeneralUI
{
    public partial class RibbonBarManager : IUndoableManager
    {
        #region Members

        private int m_nDisableRibbonItemClickEvent;

        /// <summary>
        /// The items the quick access toolbar holds by default.
        /// </summary>
        private static readonly EclipseRibbonItemID[] toolsAvailableOnQuickAccessToolbar = new EclipseRibbonItemID[]
            {
                EclipseRibbonItemID.QuickAccessUndo, EclipseRibbonItemID.QuickAccessRedo,
                EclipseRibbonItemID.ItemCut, EclipseRibbonItemID.ItemCopy, EclipseRibbonItemID.ItemPaste
            };

        /// <summary>
        /// The tab groups each kind of scan settings and corrections groups shows.
        /// </summary>
        private static readonly Dictionary<EclipseRibbonGroupType, EclipseRibbonTabGroupID[]> s_ribbonGroupTypeTabGroups = new Dictionary<EclipseRibbonGroupType, EclipseRibbonTabGroupID[]>
            {
                { EclipseRibbonGroupType.Scan, new[] { EclipseRibbonTabGroupID.ScanSettings, EclipseRibbonTabGroupID.Feeder, EclipseRibbonTabGroupID.Sides, EclipseRibbonTabGroupID.PaperSize, EclipseRibbonTabGroupID.Orientation, EclipseRibbonTabGroupID.AutoResolve, EclipseRibbonTabGroupID.Scanner } },
                { EclipseRibbonGroupType.VRSScan, new[] { EclipseRibbonTabGroupID.AutoCorr, EclipseRibbonTabGroupID.Clarity, EclipseRibbonTabGroupID.BWFilter, EclipseRibbonTabGroupID.VRSScanSettingsReset } },
                { EclipseRibbonGroupType.VRSScanColor, new[] { EclipseRibbonTabGroupID.ColorDetection, EclipseRibbonTabGroupID.Background, EclipseRibbonTabGroupID.VRSScanSettingsReset_Color } },
                { EclipseRibbonGroupType.VRSCorrection, new[] { EclipseRibbonTabGroupID.AutomaticCorrections, EclipseRibbonTabGroupID.ManualCorrections, EclipseRibbonTabGroupID.ImageClarity, EclipseRibbonTabGroupID.BWFilters, EclipseRibbonTabGroupID.VRSCorrectionSettingsReset } },
                { EclipseRibbonGroupType.VRSCorrColor, new[] { EclipseRibbonTabGroupID.BackgroundFilter, EclipseRibbonTabGroupID.VRSCorrectionSettingsReset_Color } },
            };

        #endregion

        #region Properties

        /// <summary>
        /// The item whose click is being handled; None between clicks.
        /// </summary>
        public EclipseRibbonItemID ClickedRibbonItemID
        {
            get { return m_ribbonItemIDClicked; }
            set { m_ribbonItemIDClicked = value; }
        }

        /// <summary>
        /// Where a balloon about the item last clicked shows, on the screen.
        /// </summary>
        public Point BalloonDisplayLocation
        {
            get { return m_pointBalloonDisplayLocation; }
            set { m_pointBalloonDisplayLocation = value; }
        }

        private EclipseRibbonItemID[] BarcodeTypeRibbonItemIDArray
        {
            get { return m_ribbonItemIDArrayBarcodeType; }
        }

        private EclipseRibbonItemID[] BarcodeTypeRibbonItemIDArrayDS
        {
            get { return m_ribbonItemIDArrayBarcodeTypeDS; }
        }

        #endregion

        #region Title, tabs and groups

        /// <summary>
        /// The window's title: the product, then the open job and batch.
        /// </summary>
        private string BuildApplicationTitle()
        {
            string strTitle = Application.ProductName;
            if (JobsManager.CurrentJob != null)
            {
                strTitle += " - " + JobsManager.CurrentJob.Name;
                if (JobsManager.CurrentBatch != null)
                {
                    strTitle += " - " + JobsManager.CurrentBatch.Name;
                }
            }
            return strTitle;
        }

        /// <summary>
        /// Shows or hides the tab groups of one kind of scan settings or corrections groups; a
        /// group the role hides stays hidden.
        /// </summary>
        private void ShowRibbonTabGroups(EclipseRibbonGroupType ribbonGroupType, bool bVisible)
        {
            EclipseRibbonTabGroupID[] groupIDs;
            if (!s_ribbonGroupTypeTabGroups.TryGetValue(ribbonGroupType, out groupIDs))
            {
                return;
            }
            foreach (EclipseRibbonTabGroupID groupID in groupIDs)
            {
                RibbonForm.SetVisible(groupID, bVisible && (!IsAllowCustomizeRibbonItemVisible() || AppSettingsManager.GetRibbonPageGroupVisible(groupID)));
            }
        }

        /// <summary>
        /// Shows the tabs, groups and items that the role lets show; with every item shown, all.
        /// The status bar's items are left to the status bar.
        /// </summary>
        private void UpdateUI_TabsVisible(bool bUpdateItems)
        {
            bool bCustomize = IsAllowCustomizeRibbonItemVisible();
            foreach (EclipseRibbonTabID tabID in Enum.GetValues(typeof(EclipseRibbonTabID)))
            {
                if (tabID != EclipseRibbonTabID.None)
                {
                    RibbonForm.GetRibbonTab(tabID).Visible = !bCustomize || AppSettingsManager.GetRibbonPageVisible(tabID);
                }
            }
            foreach (EclipseRibbonTabGroupID groupID in Enum.GetValues(typeof(EclipseRibbonTabGroupID)))
            {
                if (groupID != EclipseRibbonTabGroupID.None)
                {
                    RibbonForm.SetVisible(groupID, !bCustomize || AppSettingsManager.GetRibbonPageGroupVisible(groupID));
                }
            }
            if (bUpdateItems)
            {
                foreach (EclipseRibbonItemID itemID in Enum.GetValues(typeof(EclipseRibbonItemID)))
                {
                    if (RibbonForm.GetRibbonItem(itemID) != null && !StatusBarUI.IsStatusBarItem(itemID))
                    {
                        RibbonForm.SetVisible(itemID, !bCustomize || AppSettingsManager.GetRibbonItemVisible(itemID));
                    }
                }
            }
            UpdateUI_ScanSettingsTab();
            UpdateUI_VrsCorrectionsTab();
            UpdateUI_QAT();
            UpdateUI_ApplicationMenuMode();
            UpdateUI_ScanProfileBar();
        }

        /// <summary>
        /// Shows the items of the quick access toolbar that the role lets show.
        /// </summary>
        private void UpdateUI_QAT()
        {
            AppRole role = AppSettingsManager.Role;
            bool bCustomize = IsAllowCustomizeRibbonItemVisible();
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemCut, !bCustomize || role.QATCut);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemCopy, !bCustomize || role.QATCopyPaste);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemPaste, !bCustomize || role.QATCopyPaste);
            UpdateUI_LockQATMode();
        }

        /// <summary>
        /// A role that locks the quick access toolbar's content shows only its default items on it.
        /// </summary>
        private void UpdateUI_LockQATMode()
        {
            foreach (BarItemLink link in RibbonForm.GetRibbonControl().Toolbar.ItemLinks)
            {
                if (link.Item.Tag is EclipseRibbonItemID && !IsDefaultButtonInQAT((EclipseRibbonItemID)link.Item.Tag))
                {
                    RibbonForm.SetVisible((EclipseRibbonItemID)link.Item.Tag, !AppSettingsManager.Role.QATLockContent);
                }
            }
        }

        /// <summary>
        /// Shows the job commands of the application menu that the role lets show.
        /// </summary>
        private void UpdateUI_ApplicationMenuMode()
        {
            AppRole role = AppSettingsManager.Role;
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemNewJob, role.AppMenuNew);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemSaveJobAs, role.AppMenuSave);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemSaveJobAsTemplate, role.AppMenuSave);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemPublishJob, role.AppMenuPublish);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemPublishJobAsTemplate, role.AppMenuPublish);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemDeleteJob, role.AppMenuDelete);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemDeleteJobTemplates, role.AppMenuDelete);
        }

        /// <summary>
        /// Help shows while a help file is set.
        /// </summary>
        private void UpdateUI_HelpGroup()
        {
            bool bHelp = !string.IsNullOrEmpty(AppSettingsManager.HelpFile);
            RibbonForm.SetEnable(EclipseRibbonItemID.HelpContents, bHelp);
            RibbonForm.SetEnable(EclipseRibbonItemID.ItemHelp, bHelp);
            RibbonForm.SetEnable(EclipseRibbonItemID.ItemQuickStart, bHelp);
        }

        /// <summary>
        /// The help topic of a tab.
        /// </summary>
        private HelpID GetHelpID(EclipseRibbonTabID ribbonTabID)
        {
            return ribbonTabID == EclipseRibbonTabID.rtViewer ? HelpID.HelpId_ImageViewerDefaultPage : HelpID.Help;
        }

        /// <summary>
        /// The working mode follows the tab: the viewing mode, unless a scan, key-from-image or
        /// export runs.
        /// </summary>
        private void CalcToUpdateWorkingMode()
        {
            if (EclipseScanManager.CurrentScanMode == ScanMode.None && ViewersManager.WorkingMode == EclipseWorkingMode.Zoneing
                && RibbonForm.GetSelectedRibbonTab() != EclipseRibbonTabID.ID_OCR)
            {
                ViewersManager.SetCurrentWorkingMode(EclipseWorkingMode.Viewing);
            }
        }

        /// <summary>
        /// The corrections are shown on the image while their tab or the scan settings tab is
        /// selected.
        /// </summary>
        private void CalcVrsViewMode()
        {
            EclipseRibbonTabID tabID = RibbonForm.GetSelectedRibbonTab();
            EclipseToolsManager.VrsViewMode = (tabID == EclipseRibbonTabID.VrsCorrections || tabID == EclipseRibbonTabID.ScanSettings)
                ? EclipseVrsViewMode.VRS_VIEW : EclipseVrsViewMode.NONE;
        }

        /// <summary>
        /// Items whose tooltip comes from their setting.
        /// </summary>
        private static bool IsUseToolkitTooltip(EclipseRibbonItemID ribbonItemID)
        {
            return ScanSettings_IsScanSettingsRibbonItem(ribbonItemID) || Vrs_IsVrsRibbonItem(ribbonItemID);
        }

        /// <summary>
        /// Gives the items the shortcut keys of their commands.
        /// </summary>
        private void SetRibbonItemsShortcuts()
        {
            SetRibbonItemShortcut(EclipseRibbonItemID.ItemNewJob, EclipseKeysActionScope.General, EclipseKeysAction.Create);
            SetRibbonItemShortcut(EclipseRibbonItemID.ItemRenameJob, EclipseKeysActionScope.General, EclipseKeysAction.Rename);
            SetRibbonItemShortcut(EclipseRibbonItemID.HelpContents, EclipseKeysActionScope.Shared, EclipseKeysAction.Help);
        }

        private void SetRibbonItemShortcut(EclipseRibbonItemID ribbonItemID, EclipseKeysActionScope scope, EclipseKeysAction action)
        {
            Keys keys = ShortcutKeysManager.GetShortcut(scope, action).Keys;
            BarItem item = RibbonForm.GetRibbonItem(ribbonItemID);
            if (item != null && keys != Keys.None)
            {
                item.ItemShortcut = new BarShortcut(keys);
            }
        }

        #endregion

        #region Scan profiles

        /// <summary>
        /// The names of the scan profiles, in the order the profile shortcuts number them.
        /// </summary>
        private string[] GetScanProfileNameList()
        {
            return EScanSettingsManager.ScanProfileNames.ToArray();
        }

        /// <summary>
        /// The name of a profile as the profile list shows it, without its shortcut.
        /// </summary>
        internal static string GetProfileNameWithoutTheShortcut(string strDisplayName)
        {
            if (strDisplayName == null)
            {
                return string.Empty;
            }
            int nTab = strDisplayName.IndexOf('\t');
            return (nTab < 0 ? strDisplayName : strDisplayName.Substring(0, nTab)).Replace("<S>", string.Empty).Trim();
        }

        /// <summary>
        /// Fills the profile list, each of the first nine with its shortcut, and shows the
        /// current profile; the job's profile list offers the same profiles.
        /// </summary>
        private void UpdateUI_ScanProfile()
        {
            string[] names = GetScanProfileNameList();
            object[] items = new object[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                items[i] = i < 9 ? names[i] + "\tCtrl+" + (i + 1) : names[i];
            }
            RibbonForm.ComboBox_SetItems(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE, items);
            RibbonForm.ComboBox_SetItems(EclipseRibbonItemID.ID_MN_JOB_PROFILE, names);
            string strCurrent = EScanSettingsManager.CurrentScanProfileName;
            RibbonForm.SetValue(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE, items.FirstOrDefault(item => GetProfileNameWithoutTheShortcut((string)item) == strCurrent));
            UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.bebsiFree);
        }

        /// <summary>
        /// Shows the profile list and the profile buttons as the role says.
        /// </summary>
        private void UpdateUI_ScanProfileBar()
        {
            RibbonForm.SetVisible(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE, AppSettingsManager.Role.ShowScanProfileComboBox);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemNewScanProfile, AppSettingsManager.Role.ShowScanProfileButtons);
            RibbonForm.SetVisible(EclipseRibbonItemID.ItemSaveScanProfile, AppSettingsManager.Role.ShowScanProfileButtons);
        }

        /// <summary>
        /// Loads the profile of an entry of the profile list.
        /// </summary>
        private void LoadScanProfile(string strDisplayName, string strScannerName)
        {
            string strName = GetProfileNameWithoutTheShortcut(strDisplayName);
            if (strName.Length == 0)
            {
                return;
            }
            try
            {
                EScanSettingsManager.LoadScanProfile(strName);
            }
            catch (EclipseException ex)
            {
                LogManager.Log(this, ex, LogLevel2.Error);
                EclipseMessageBox.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Loads the profile of a profile shortcut, the nth of the list.
        /// </summary>
        private void LoadScanProfile(int nIndex)
        {
            string[] names = GetScanProfileNameList();
            if (nIndex < names.Length && JobsManager.CurrentJob != null)
            {
                LoadScanProfile(names[nIndex], EclipseScanManager.CurrentScannerName);
            }
        }

        private void SetAssociatedProfile(string strProfileName)
        {
            RibbonForm.SetValue(EclipseRibbonItemID.ID_MN_JOB_PROFILE, strProfileName ?? string.Empty);
        }

        private void EScanSettingsManager_ScanProfilesListChanged(object sender, EventArgs e)
        {
            UpdateUI_ScanProfile();
        }

        private void EScanSettingsManager_IsNotMatchChanged(object sender, EventArgs e)
        {
            RibbonForm.SetEnable(EclipseRibbonItemID.ItemSaveScanProfile, EScanSettingsManager.IsNotMatch);
        }

        /// <summary>
        /// Asks for a profile name; null when cancelled.
        /// </summary>
        private string AskScanProfileName(SaveScanProfileType type, string strName)
        {
            using (ScanProfileNameDialog dialog = new ScanProfileNameDialog(type, strName, EScanSettingsManager.ScanProfileNames))
            {
                return dialog.ShowDialog(RibbonForm.GetMainForm()) == DialogResult.OK ? dialog.ProfileName : null;
            }
        }

        private void NewScanProfile_Click()
        {
            string strName = AskScanProfileName(SaveScanProfileType.New, string.Empty);
            if (strName != null)
            {
                EScanSettingsManager.NewScanProfile(strName);
            }
        }

        private void DeleteScanProfile_Click()
        {
            string strName = EScanSettingsManager.CurrentScanProfileName;
            if (DialogResult.Yes == MessageBox.Show(RibbonForm.GetMainForm(), string.Format(Properties.Resources.RibbonBarManager_DeleteScanProfileConfirmMessage, strName),
                Properties.Resources.RibbonBarManager_DeleteScanProfileDialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                EScanSettingsManager.DeleteScanProfile(strName);
            }
        }

        private void RenameScanProfile_Click()
        {
            string strName = AskScanProfileName(SaveScanProfileType.Rename, EScanSettingsManager.CurrentScanProfileName);
            if (strName != null)
            {
                EScanSettingsManager.RenameScanProfile(strName);
            }
        }

        private void SaveScanProfile_Click()
        {
            EScanSettingsManager.SaveScanProfile();
        }

        private void SaveScanProfileAs_Click()
        {
            string strName = AskScanProfileName(SaveScanProfileType.SaveAs, EScanSettingsManager.CurrentScanProfileName);
            if (strName != null)
            {
                EScanSettingsManager.SaveScanProfileAs(strName);
            }
        }

        /// <summary>
        /// Publishes the profiles chosen in the publish dialog.
        /// </summary>
        private void PublishScanProfiles()
        {
            using (PublishScanProfilesDialog dialog = new PublishScanProfilesDialog())
            {
                dialog.ProfileList = EScanSettingsManager.GetScanProfileInfos();
                if (dialog.ShowDialog(RibbonForm.GetMainForm()) != DialogResult.OK || dialog.SelectedProfiles.Count == 0)
                {
                    return;
                }
                FireTaskStatusTextEvent(this, new TaskStatusTextEventArgs(Properties.Resources.StatusBar_PublishingScanProfiles));
                EScanSettingsManager.PublishScanProfiles(dialog.SelectedProfiles.Select(profile => profile.Name));
                FireTaskStatusTextEvent(this, new TaskStatusTextEventArgs(Properties.Resources.StatusBar_PublishingScanProfilesCompleted));
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// Shows the release script of the open job; without a job the list is left as it is.
        /// </summary>
        private void UpdateUI_SelectedReleaseScript()
        {
            if (JobsManager.CurrentJob != null)
            {
                RibbonForm.SetValue(EclipseRibbonItemID.ID_PG_EXPORT_STEP_RELEASESCRIPT, JobsManager.GetCurrentReleaseScript().Name);
            }
        }

        /// <summary>
        /// Fills the PDF options list and shows the open job's option.
        /// </summary>
        private void UpdateUI_PDFOptionsList(bool bUpdateList)
        {
            m_bUpdatingPDFOptionsList = true;
            try
            {
                if (bUpdateList)
                {
                    RibbonForm.ComboBox_SetItems(EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_PDFOPTION, Enum.GetNames(typeof(PDFOptionsType)));
                }
                if (JobsManager.CurrentJob != null)
                {
                    RibbonForm.SetValue(EclipseRibbonItemID.ID_PG_EXPORT_OPTIONS_PDFOPTION, JobsManager.CurrentJob.Profile.PDFOptions.ToString());
                }
            }
            finally
            {
                m_bUpdatingPDFOptionsList = false;
            }
        }

        private void UpdateUI_SelectedPDFOption(string strOption)
        {
            PDFOptionsType option;
            if (!m_bUpdatingPDFOptionsList && JobsManager.CurrentJob != null && Enum.TryParse(strOption, out option))
            {
                JobsManager.CurrentJob.Profile.PDFOptions = option;
                UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ItemPDFOptions);
            }
        }

        private void UpdateUI_ApplyJobSettings()
        {
            UpdateUI_JobSetup();
            UpdateUI_SelectedReleaseScript();
            UpdateUI_PDFOptionsList(false);
        }

        #endregion

        #region Barcodes and separation

        /// <summary>
        /// The barcode type an item of the barcode type menus stands for.
        /// </summary>
        private BarcodeTypeFlags Vrs_GetBarcodeType(EclipseRibbonItemID ribbonItemID)
        {
            int nIndex = Array.IndexOf(BarcodeTypeRibbonItemIDArray, ribbonItemID);
            if (nIndex < 0)
            {
                nIndex = Array.IndexOf(BarcodeTypeRibbonItemIDArrayDS, ribbonItemID);
            }
            return nIndex < 0 ? BarcodeTypeFlags.None : (BarcodeTypeFlags)(1 << nIndex);
        }

        private void UpdateUI_BarcodeTypeItems(EclipseRibbonItemID[] items, BarcodeTypeFlags flags)
        {
            foreach (EclipseRibbonItemID item in items)
            {
                RibbonForm.SetCheck(item, (flags & Vrs_GetBarcodeType(item)) != 0);
            }
        }

        private void UpdateUI_IndexFieldsBarcodeType()
        {
            UpdateUI_BarcodeTypeItems(BarcodeTypeRibbonItemIDArray, (BarcodeTypeFlags)EScanSettingsManager.GetValue(ScanSettingsID.BARCODE_BARCODE_TYPE_FLAGS));
        }

        private void UpdateUI_DocumentSeperationBarcodeType()
        {
            UpdateUI_BarcodeTypeItems(BarcodeTypeRibbonItemIDArrayDS, EScanSettingsManager.DocumentSeparationBarcodeTypeFlags.Value);
        }

        private void UpdateUI_PatchCode()
        {
            PatchCodeType patchCodeType = (PatchCodeType)EScanSettingsManager.GetValue(ScanSettingsID.DOCUMENT_SEPARATION_PATCH_CODE_TYPE);
            RibbonForm.SetCheck(EclipseRibbonItemID.setDocSepPatchcodeSingle, patchCodeType == PatchCodeType.PATCH_T);
            RibbonForm.SetCheck(EclipseRibbonItemID.setDocSepPatchcodeSinglePlus, patchCodeType == PatchCodeType.PATCH_E);
            RibbonForm.SetCheck(EclipseRibbonItemID.setDocSepPatchcodeMultiple, patchCodeType == PatchCodeType.PATCH_3);
        }

        private void UpdateUI_DocumentSeparationBlankSheet()
        {
            RibbonForm.SetCheck(EclipseRibbonItemID.dsBlankPage, EScanSettingsManager.DocumentSeparationMode.Value == DocumentSeparationMode.BlankSheet);
        }

        /// <summary>
        /// While the menu is open, the barcode types that the index fields do not read.
        /// </summary>
        private void barSubItemDocumentSeperationBarcodeType_Popup(object sender, EventArgs e)
        {
            BarcodeTypeFlags indexFlags = (BarcodeTypeFlags)EScanSettingsManager.GetValue(ScanSettingsID.BARCODE_BARCODE_TYPE_FLAGS);
            m_listBarcodeTypeAvailableForDSBarcodeWhenPopup = BarcodeTypeRibbonItemIDArrayDS.Select(Vrs_GetBarcodeType).Where(flag => (flag & indexFlags) == 0).ToList();
        }

        private void barSubItemDocumentSeperationBarcodeType_CloseUp(object sender, EventArgs e)
        {
            m_listBarcodeTypeAvailableForDSBarcodeWhenPopup = null;
        }

        private void barSubItemIndexSetupBarCodeFormat_SubItemClick(object sender, ItemClickEventArgs e)
        {
            string formatText = e.Item.Tag.ToString();
            formatText = formatText == FormatString.Clear.Sample ? string.Empty : RibbonForm.GetText(EclipseRibbonItemID.EditIndexSetupBarCodeFormat) + formatText;
            RibbonForm.SetEditForeColor(EclipseRibbonItemID.EditIndexSetupBarCodeFormat, FormatColor(formatText));
            RibbonForm.SetText(EclipseRibbonItemID.EditIndexSetupBarCodeFormat, formatText);
        }

        #endregion

        #region OCR

        private void jobsManager_OcrStarted(object sender, OcrEventArgs e)
        {
            // A reading that starts before the last one has told of its end keeps the cursor from
            // before both.
            if (Cursor.Current != Cursors.WaitCursor)
            {
                _currentCursor = Cursor.Current;
            }
            Cursor.Current = Cursors.WaitCursor;
        }

        private void jobsManager_OcrCompleted(object sender, OcrEventArgs e)
        {
            Cursor.Current = _currentCursor;
        }

        #endregion

        #region Undo and redo

        /// <summary>
        /// Undo and redo follow the lists of the undo manager, and Paste the clipboard, whatever
        /// the table of an opened job gives them.
        /// </summary>
        private void UpdateUI_UndoRedoAndPaste()
        {
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessUndo, UndoRedoManager.IsUndoable);
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.QuickAccessRedo, UndoRedoManager.IsRedoable);
            RibbonForm.SetEnable(EclipseRibbonItemID.ItemPaste, JobsManager.CanPaste() && ViewersManager.WorkingMode == EclipseWorkingMode.Viewing);
        }

        #endregion

        #region Image corrections

        /// <summary>
        /// Turns the current page's image a quarter, half or three quarters to the right, or flips
        /// it top to bottom, as the item says; the item's caption names the change in the undo list.
        /// </summary>
        private void Vrs_RotateFlipCurrentPage(EclipseRibbonItemID ribbonItemID)
        {
            RotateFlipType rotateFlipType;
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.Rotate90:
                    rotateFlipType = RotateFlipType.Rotate90FlipNone;
                    break;
                case EclipseRibbonItemID.Rotate180:
                    rotateFlipType = RotateFlipType.Rotate180FlipNone;
                    break;
                case EclipseRibbonItemID.Rotate270:
                    rotateFlipType = RotateFlipType.Rotate270FlipNone;
                    break;
                default:
                    rotateFlipType = RotateFlipType.RotateNoneFlipY;
                    break;
            }
            JobsManager.RotateFlipCurrentPage(rotateFlipType, RibbonForm.GetRibbonItem(ribbonItemID).Caption);
        }

        #endregion

        #region Shortcut keys

        /// <summary>
        /// Runs the command that the shortcut keys map the key to in the main window; an error is
        /// shown as a click's is. Returns whether the command took the key.
        /// </summary>
        public bool ExecuteShortcutKey(Keys keys)
        {
            EclipseKeysAction action = ShortcutKeysManager.GetAction(EclipseKeysActionScope.General, keys);
            try
            {
                return action != EclipseKeysAction.None && ExecuteCommand(new EclipseCommand(action));
            }
            catch (EclipseException ex)
            {
                LogManager.Log(this, ex, LogLevel2.Error);
                EclipseMessageBox.ShowException(this, ex);
                return true;
            }
        }

        #endregion
    }
}

/*
 * Keeps the application's ribbon bar in step with the jobs, scan, viewer and settings managers
 * that the rest of the program owns. A single shared instance comes from GetInstance, and the
 * public Initialize must run before anything else: it stores every manager, then sets each ribbon
 * item's availability, enabled state, event wiring, lists, shortcuts and tooltips, in that order.
 * Job events can arrive on other threads, so each handler re-posts itself to the main form's
 * thread before it touches the ribbon. The scan profile combo reloads the current profile when the
 * user picks it again while its settings differ. A one-shot timer applies an edit item's fore
 * colour after a delay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using Galtarix.Eclipse.BatchThumbnailViewer;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.ImagesViewers;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common.OEMBase;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.Eclipse;
using DevExpress.XtraBars;
using Galtarix.VRS.UI.Common.IOCR;

namespace Galtarix.Eclipse.GeneralUI
{
	public partial class RibbonBarManager : Galtarix.Eclipse.Tools.IUndoableManager
    {
        /// <summary>
        /// Lazily created shared instance that GetInstance returns; it stays null until the first
        /// call.
        /// </summary>
        private static RibbonBarManager m_ribbonBarManager;
        /// <summary>
        /// Ribbon form that every SetText, SetEnable and GetRibbonItem call goes through; it is set
        /// only by the private Initialize, from EclipseToolsManager.RibbonForm.
        /// </summary>
        private Galtarix.Eclipse.EclipseTools.IRibbonForm m_ribbonForm;

        private Galtarix.Eclipse.BatchThumbnailViewer.BatchThumbnailViewerManager m_batchThumbnailViewerManager;
        private Galtarix.Eclipse.ImagesViewers.SingleImageViewerManager m_singleImageViewerManager;

        private Galtarix.VRS.UI.Common.Tools.LogManager m_logManager;
        private Galtarix.VRS.UI.Common.OEMBase.OEMResourceManager m_oEMResourceManager;

        private Galtarix.Eclipse.EclipseTools.EclipseToolsManager m_eclipseToolsManager;
        private Galtarix.Eclipse.EclipseTools.AppSettingsManager m_appSettingsManager;
        private Galtarix.Eclipse.EclipseTools.HelpManager m_helpManager;
        private Galtarix.Eclipse.EclipseTools.ShortcutKeysManager m_shortcutKeysManager;

        private Galtarix.Eclipse.EclipseTools.ThemesManager m_themesManager;

        private Galtarix.Eclipse.EclipseScanManagement.EclipseScanManager m_eclipseScanManager;
        private Galtarix.Eclipse.EclipseTools.EclipseViewersManager m_viewersManager;

        private Galtarix.Eclipse.Tools.UndoRedoManager m_undoRedoManager;

        private Galtarix.Eclipse.JobsManagement.JobsManager m_jobsManager;
        private BatchesListManager m_batchesListManager;
        private Galtarix.Eclipse.JobsManagement.ReleaseManager m_releaseManager;

        private Galtarix.Eclipse.JobsManagement.ClipboardManager m_clipboardManager;

        private KeyFromImageManager m_keyFromImageManager;
        private AppOptionsDialogManager m_appOptionsDialogManager;
        private StatusBarManager m_statusBarManager;

        /// <summary>
        /// Starts false; what is read from it is outside this code.
        /// </summary>
        private bool _lastStateIsKFI = false;
        private bool _isIndexingCompleted;
        /// <summary>
        /// Starts at -1, which is not a valid caret index, so "no position recorded yet" can be
        /// told apart from a real one.
        /// </summary>
        private int _lastCaretPosIndexEntryDefault = -1;
        /// <summary>
        /// One-shot timer created by Initialize_Timer4CopyMenuWorkaround. Its Tick applies
        /// m_Color4EditMenuException to m_RibbonItemID4EditMenuException and then stops, so a
        /// caller must set both fields before starting it.
        /// </summary>
        private System.Windows.Forms.Timer m_timer4EditMenuException;
        /// <summary>
        /// Marked volatile so that a write made before the timer starts is seen by the Tick
        /// handler, which reads it on the UI thread.
        /// </summary>
        private volatile EclipseRibbonItemID m_RibbonItemID4EditMenuException;
        private Color m_Color4EditMenuException;
        private bool m_bMenuVRSScanSettingsDeleteBlankPopup;
        private bool m_bDSBlankSheetSettingsPopup;


        /// <summary>
        /// Starts at None, meaning no ribbon item has been recorded as clicked.
        /// </summary>
        private EclipseRibbonItemID m_ribbonItemIDClicked = EclipseRibbonItemID.None;
        // if this flag == true, means current call is triggered from UpdateUI_IndexSetup
        private bool m_bInUpdateUI_IndexSetupPageGroup = false;

        // if this flag == true, means current call is triggered from UpdateUI_PDFOptionsList
        private bool m_bUpdatingPDFOptionsList = false;

        // DSBarcodesAvailable 可用的 Barcode Types
        List<BarcodeTypeFlags> m_listBarcodeTypeAvailableForDSBarcodeWhenPopup = null;

        /// <summary>
        /// Starts false; no code that sets or reads it is shown here.
        /// </summary>
        private bool _isRibbonTabChangedWhenOpenBatch=false;

        /// <summary>
        /// Native entry point loaded from the application's own directory; it writes version text
        /// into the StringBuilder the caller supplies, so that buffer must have room for the text.
        /// </summary>
        [DllImport("KAdminServices.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "KAdminServics_GetVersionInfo")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        private static extern void KAdminServics_GetVersionInfo(StringBuilder sbVersionInfo);
        /// <summary>
        /// Win32 INI reader from System32. It copies at most size characters of the value of key in
        /// section from filePath into returnVal, or defaultVal when the key is absent, and returns
        /// the number of characters copied.
        /// </summary>
        [DllImport("kernel32")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultVal, StringBuilder returnVal, int size, string filePath);
        /// <summary>
        /// Private access point to the ribbon form; every ribbon update in this class goes through
        /// it.
        /// </summary>
        private IRibbonForm RibbonForm
        {
            get { return m_ribbonForm; }
            set { m_ribbonForm = value; }
        }

        /// <summary>
        /// Each of these read-only protected accessors returns a manager stored by the public
        /// Initialize, and each is null until that call.
        /// </summary>
        protected Galtarix.Eclipse.BatchThumbnailViewer.BatchThumbnailViewerManager BatchThumbnailViewerManager
        {
            get { return m_batchThumbnailViewerManager; }
        }

        protected Galtarix.Eclipse.ImagesViewers.SingleImageViewerManager SingleImageViewerManager
        {
            get { return m_singleImageViewerManager; }
        }

        protected Galtarix.VRS.UI.Common.Tools.LogManager LogManager
        {
            get { return m_logManager; }
        }

        protected Galtarix.VRS.UI.Common.OEMBase.OEMResourceManager OEMResourceManager
        {
            get { return m_oEMResourceManager; }
        }

        protected Galtarix.Eclipse.EclipseTools.EclipseToolsManager EclipseToolsManager
        {
            get { return m_eclipseToolsManager; }
        }

        protected Galtarix.Eclipse.EclipseTools.AppSettingsManager AppSettingsManager
        {
            get { return m_appSettingsManager; }
        }

        protected Galtarix.Eclipse.EclipseTools.HelpManager HelpManager
        {
            get { return m_helpManager; }
        }

        protected Galtarix.Eclipse.EclipseTools.ShortcutKeysManager ShortcutKeysManager
        {
            get { return m_shortcutKeysManager; }
        }

        protected Galtarix.Eclipse.EclipseTools.ThemesManager ThemesManager
        {
            get { return m_themesManager; }
        }

        protected Galtarix.Eclipse.EclipseScanManagement.EclipseScanManager EclipseScanManager
        {
            get { return m_eclipseScanManager; }
        }
        /// <summary>
        /// Abbreviation, as convenient property, to EclipseScanManager.EScanSettingsManager
        /// </summary>
        public Galtarix.Eclipse.EclipseScanManagement.EScanSettingsManager EScanSettingsManager
        {
            get
            {                
                // Returns null, rather than throwing, while EclipseScanManager is still unset,
                // that is, before Initialize has run.
                return EclipseScanManager==null?null:EclipseScanManager.EScanSettingsManager;
            }
        }
        /// <summary>
        /// Abbreviation, as convenient property, to EclipseScanManager.ECorrectionsManager
        /// </summary>
        public Galtarix.Eclipse.EclipseScanManagement.ECorrectionsManager ECorrectionsManager
        {
            get
            {                
                // Same null guard as EScanSettingsManager: null until the scan manager is
                // supplied.
                return EclipseScanManager==null?null:EclipseScanManager.ECorrectionsManager;
            }
        }
        
        protected Galtarix.Eclipse.EclipseTools.EclipseViewersManager ViewersManager
        {
            get { return m_viewersManager; }
        }

        protected Galtarix.Eclipse.Tools.UndoRedoManager UndoRedoManager
        {
            get { return m_undoRedoManager; }
        }

        protected Galtarix.Eclipse.JobsManagement.JobsManager JobsManager
        {
            get { return m_jobsManager; }
        }

        protected BatchesListManager BatchesListManager
        {
            get { return m_batchesListManager; }
        }

        protected Galtarix.Eclipse.JobsManagement.ReleaseManager ReleaseManager
        {
            get { return m_releaseManager; }
        }

        protected Galtarix.Eclipse.JobsManagement.ClipboardManager ClipboardManager
        {
            get { return m_clipboardManager; }
        }

        protected KeyFromImageManager KeyFromImageManager
        {
            get { return m_keyFromImageManager; }
        }

        protected AppOptionsDialogManager AppOptionsDialogManager
        {
            get { return m_appOptionsDialogManager; }
        }
        protected StatusBarManager StatusBarManager
        {
            get { return m_statusBarManager; }
        }

        private void jobsManager_ScanningDocumentNumberChanged(object sender, EventArgs e)
        {
            // Job events may be raised off the UI thread. When marshalling is needed, the handler
            // re-runs itself on the main form's thread and returns, so the ribbon is touched only
            // on that thread.
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                // Invoke is given no arguments here; for an EventHandler delegate WinForms then
                // supplies the control and EventArgs.Empty, which is enough because this handler
                // reads its value from JobsManager.
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_ScanningDocumentNumberChanged));
                return;
            }
            RibbonForm.SetText(EclipseRibbonItemID.ID_MN_SCANNING_DOCUMENT, JobsManager.ScanningDocument);


        }
        private void jobsManager_CurrentDocumentChanged(object sender, CurrentDocumentChangedEventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                // Unlike the argument-free handlers, this one forwards the original sender and
                // event args through Invoke.
                RibbonForm.GetMainForm().Invoke(new EventHandler<CurrentDocumentChangedEventArgs>(jobsManager_CurrentDocumentChanged), new object[] { sender, e });
                return;
            }
            bool bEnalbePaste;
            // A failure while writing the document number is logged and shown to the user, but the
            // handler goes on, so the Paste state and key buttons below are still refreshed.
            try
            {
                RibbonForm.SetText(EclipseRibbonItemID.ID_MN_CURRENT_DOCUMENT, JobsManager.CurrentDocumentNumber.ToString());
            }
            catch (Exception ex)
            {
                LogManager.Log(this, ex, LogLevel2.Error);
                EclipseMessageBox.ShowException(this, ex);
            }
            // Paste is enabled only when all three hold. For example, with data to paste, Capture
            // mode and the thumbnail viewer current, Paste is enabled; the same state with the
            // Single viewer current disables it.
            bEnalbePaste = JobsManager.CanPaste() 
                && ViewersManager.WorkingMode == EclipseWorkingMode.Capture
                && !(ViewersManager.CurrentImageViewerID == EclipseImageViewerID.Single);

            RibbonForm.SetEnable(EclipseRibbonItemID.ItemPaste, bEnalbePaste);
            // Key buttons depend on the current document, so they are refreshed on every document
            // change.
            UpdateUI_KeyButtons();
        }

        private void jobsManager_CurrentPageChanged(object sender, EventArgs e)
        {

            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler(jobsManager_CurrentPageChanged));
                return;
            }

            // The page label is written first, then the VRS correction controls are rechecked for
            // the new page.
            RibbonForm.SetText(EclipseRibbonItemID.ID_MN_CURRENT_PAGE, JobsManager.CurrentPageNumber.ToString());

            Vrs_ChecktoEnableVrsCorrections();
        }

        private void jobsManager_BatchSelectedDocumentCountChanged(object sender, BatchDocumentCountChangedEventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler<BatchDocumentCountChangedEventArgs>(jobsManager_BatchSelectedDocumentCountChanged), new object[] { sender, e });
                return;
            }

            // Selection counts drive the ribbon only outside Batch mode; in Batch mode this event
            // changes nothing here.
            if (ViewersManager.WorkingMode != EclipseWorkingMode.Batch)
            {
                UpdateUI_BasedOnDocumentsSelected();
            }
        }
        private void jobsManager_BatchSelectedPageCountChanged(object sender, BatchPageCountChangedEventArgs e)
        {
            if (RibbonForm.GetMainForm().InvokeRequired)
            {
                RibbonForm.GetMainForm().Invoke(new EventHandler<BatchPageCountChangedEventArgs>(jobsManager_BatchSelectedPageCountChanged), new object[] { sender, e });
                return;
            }

            // As with document counts, page selection changes are ignored in Batch mode.
            if (ViewersManager.WorkingMode != EclipseWorkingMode.Batch)
            {
                UpdateUI_BasedOnPagesSelected();
            }
        }
        /// <summary>
        /// Factory method to create an instance of RibbonBarManager.
        /// </summary>
        [Obsolete("CreateInstance() is now obsoleted.", true)]
        public static RibbonBarManager CreateInstance()
        {
            // Marked obsolete with error=true, so any call fails to compile; GetInstance replaces
            // it with the same lazy-creation logic.
            if (m_ribbonBarManager == null)
            {
                m_ribbonBarManager = new RibbonBarManager();
            }

            return m_ribbonBarManager;
        }

        /// <summary>
        /// Method to access the sole instance of the RibbonBarManager, if exist there will be returned the existing instance else new one would be created
        /// </summary>

        public static RibbonBarManager GetInstance()
        {
            // Creates the instance on first use only, and every later call returns that same
            // object. Callers still have to call the public Initialize before its handlers can
            // work, because the managers start out null.
            if (m_ribbonBarManager == null)
            {
                m_ribbonBarManager = new RibbonBarManager();
            }

            return m_ribbonBarManager;
        }

        private void Initialize(IRibbonForm ribbonForm)
        {
            // The ribbon form must be stored first, because every step below goes through
            // RibbonForm.
            RibbonForm = ribbonForm;

            // reset all ribbon items
            SetAvailableForAllRibbonBarItems(false);

            // set available action
            foreach (EclipseRibbonItemID ribbonItem in toolsAlwaysAvailable)
            {
                SetAvailableForRibbonItem(ribbonItem, true);
            }
            foreach (EclipseRibbonItemID ribbonItem in toolsAlsoAvailableIfJobOpened)
            {
                // Items in the job-opened group stay available only if they are also in the
                // always-available group, and the rest are turned off. This loop therefore never
                // undoes availability granted by the loop above.
                SetAvailableForRibbonItem(ribbonItem, Array.IndexOf(toolsAlwaysAvailable, ribbonItem) >= 0);
            }

            // The ribbon bar as a whole is enabled here, while the context-dependent groups below
            // are marked unavailable.
            RibbonForm.SetEnable(EclipseMainFormItemID.RibbonBar, true);
            foreach (EclipseRibbonItemID ribbonItem in toolsAvailableIfJobOpenedAndToolkitControllerEnable)
            {
                SetAvailableForRibbonItem(ribbonItem, false);
            }
            foreach (EclipseRibbonItemID ribbonItem in toolsAlsoAvailableIfDocsOrPagesSelected)
            {
                SetAvailableForRibbonItem(ribbonItem, false);
            }
            foreach (EclipseRibbonItemID ribbonItem in toolsAlsoAvailableIfPagesSelected)
            {
                SetAvailableForRibbonItem(ribbonItem, false);
            }
            foreach (EclipseRibbonItemID ribbonItem in toolsAlsoAvailableIfDocumentsSelected)
            {
                SetAvailableForRibbonItem(ribbonItem, false);
            }
            foreach (EclipseRibbonItemID ribbonItem in toolsAlsoAvailableIfBatchesSelected)
            {
                SetAvailableForRibbonItem(ribbonItem, false);
            }

            // set enable
            UpdateUI_SetEnableForAllRibbonBarItemsFromAvailableTable();

            // initialize event handle
            Initialize_EventHandler();

            // ScanProfile,IndexSetup, PDF Profile
            UpdateUI_JobsList(true, true);
            // The scan profile list is filled before the profile combo's enabled state is decided
            // from context, because that decision comes right after it.
            UpdateUI_ScanProfile();
            #region Scan profile combo availability               
            UpdateUI_SetEnableRibbonItemBasedOnContext(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE);
            #endregion
            // The title is set once the managers and lists are in place, since
            // BuildApplicationTitle runs after them.
            RibbonForm.SetRibbonBarTitle(BuildApplicationTitle());

            // Index setup runs before the barcode default and index type updates, and the editor
            // handlers for the default value field further down depend on it having completed.
            UpdateUI_IndexSetup();
            UpdateUI_SetupDefaultValueBarCode();
            UpdateUI_SetupDefaultValueBarCodeType();
            UpdateUI_IndexSetupTypes();
            UpdateUI_ReleaseScriptsList();
            UpdateUI_PDFOptionsList(true);
            UpdateUI_RibbonItemsDependOnSelectedRibbonPage();

            //Set shortcut.
            SetRibbonItemsShortcuts();
            
            // Tab visibility, toolkit tooltips and the edit-colour timer are set up after the
            // lists, so they work on fully built ribbon items.
            UpdateUI_TabsVisible(true);
            Initialize_TooltipFromToolkit();
            Initialize_Timer4CopyMenuWorkaround();

            // The cast assumes this ribbon item is a BarSubItem. Its clicks record the clicked
            // link's location through SetClickedRibbonItemLocation.
            BarSubItem barSubItemScanSettingsBackSideRotation = (BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.ScanSettingsBackSideRotation);
            barSubItemScanSettingsBackSideRotation.ItemClick += new ItemClickEventHandler(barSubItemScanSettingsBackSideRotation_ItemClick);

            // The combo editor gets a custom display format and popup, close-up and Enter-key
            // handlers, which together let the user reload the profile that is already selected.
            BarEditItem barEditScanProfile = (BarEditItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE);
            RepositoryItemComboBox comboBoxScanProfile = (RepositoryItemComboBox)barEditScanProfile.Edit;
            comboBoxScanProfile.DisplayFormat.Format = new ScanProfileNameDisplayFormat();
            comboBoxScanProfile.Popup += new EventHandler(CurrentScanProfileComboBox_Popup);
            comboBoxScanProfile.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(CurrentScanProfileComboBox_CloseUp);
            comboBoxScanProfile.KeyDown += new KeyEventHandler(CurrentScanProfileComboBox_KeyDown);

            // Initialize the Separator Page setting items
            BarEditItem barItemInitialPagesToDelete = (BarEditItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.InitialPagesToDelete);
            // Numeric mask "###" with MaxLength 3 limits the initial pages count to at most three
            // digits, so 0 to 999.
            RepositoryItemTextEdit initialPagesTextBox = (RepositoryItemTextEdit)barItemInitialPagesToDelete.Edit;
            initialPagesTextBox.Mask.EditMask = "###";
            initialPagesTextBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            initialPagesTextBox.Mask.ShowPlaceHolders = false;
            initialPagesTextBox.Mask.UseMaskAsDisplayFormat = true;// need to set MaskBox.Text into Mask.DisplayFormat
            initialPagesTextBox.MaxLength = 3;

            // The variable is reused for the final pages editor, which gets the same numeric "###"
            // mask.
            BarEditItem barItemFinalPagesToDelete = (BarEditItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.FinalPagesToDelete);
            initialPagesTextBox = (RepositoryItemTextEdit)barItemFinalPagesToDelete.Edit;
            initialPagesTextBox.Mask.EditMask = "###";
            initialPagesTextBox.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            initialPagesTextBox.Mask.ShowPlaceHolders = false;
            initialPagesTextBox.Mask.UseMaskAsDisplayFormat = true;// need to set MaskBox.Text into Mask.DisplayFormat

            // Initial the default value editbox of entry
            // can not move this logic to indexSetupForm
            // it needs UI_IndexSetup() comeplete.
            BarEditItem barEditIndexSetupEntryDefault = (BarEditItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.EditIndexFieldDefaultValue);
            // Mouse-up, key-down and key-up handlers on the default value editor are hooked here
            // rather than at construction, because the editor exists only once index setup has
            // run.
            RepositoryItemTextEdit repositoryItemDefaultEntryValue = (RepositoryItemTextEdit)barEditIndexSetupEntryDefault.Edit;
            repositoryItemDefaultEntryValue.MouseUp += new System.Windows.Forms.MouseEventHandler(barEditItemIndexSetupEntryDefault_MouseUp);
            repositoryItemDefaultEntryValue.KeyDown += new System.Windows.Forms.KeyEventHandler(repositoryItemTextEdit_EntryDefault_KeyDown);
            repositoryItemDefaultEntryValue.KeyUp += new System.Windows.Forms.KeyEventHandler(repositoryItemTextEdit_EntryDefault_KeyUp);
        }

        public bool EditValueChangedByExpress { get; set; }
        // The event handler of popup and closeup for the barEditItem shortcut
        private void CurrentScanProfileComboBox_Popup(object sender, EventArgs e)
        {
            // The popup list box only exists while the dropdown is open, so the click handler is
            // attached each time it opens.
            PopupListBoxForm popup = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as PopupListBoxForm;
            popup.ListBox.MouseClick += new System.Windows.Forms.MouseEventHandler(CurrentScanProfileComboBoxItem_MouseClick);
        }

        private void CurrentScanProfileComboBox_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            PopupListBoxForm popup = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow as PopupListBoxForm;
            // Detaches the handler added in Popup. Removing a new delegate for the same method on
            // the same instance removes the earlier one, so handlers do not pile up across
            // openings.
            popup.ListBox.MouseClick -= new System.Windows.Forms.MouseEventHandler(CurrentScanProfileComboBoxItem_MouseClick);
        }

        private void CurrentScanProfileComboBoxItem_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PopupListBox popup = sender as PopupListBox;
            // Hit-tests the click point against the list's items, so the click is mapped to the
            // item under the cursor rather than to the combo's current value.
            BaseListBoxViewInfo viewInfo = popup.GetViewInfo() as BaseListBoxViewInfo;
            BaseListBoxViewInfo.ItemInfo info = viewInfo.GetItemInfoByPoint(e.Location);

            // Acts only when the clicked item is in the Selected state, that is, the item the list
            // shows as chosen.
            if (info != null && info.State == System.Windows.Forms.DrawItemState.Selected)
            {
                string profileSelected = RibbonForm.ComboBox_GetItem(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE, info.Index).ToString();

                // If the same profile is clicked again and its settings have changed,
                // load the scan profile again.

                if (GetProfileNameWithoutTheShortcut(profileSelected) == EScanSettingsManager.CurrentScanProfileName
                && EScanSettingsManager.IsNotMatch == true)
                {
                    LoadScanProfile(profileSelected, EclipseScanManager.CurrentScannerName);
                }
            }
        }

        private void CurrentScanProfileComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                //Need to use invoke as in keydown event's text is not updated of the combo
                RibbonForm.GetMainForm().BeginInvoke(new MethodInvoker(CheckToReloadScanProfile));
            }
        }

        /// <summary>
        /// Runs after the Enter key has been processed and reads the combo's committed value. It
        /// then uses the same test as the mouse path: same profile name once the shortcut is
        /// stripped, with IsNotMatch true.
        /// </summary>
        private void CheckToReloadScanProfile()
        {
            string profileSelected = (String)RibbonForm.GetValue(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE);
            if (GetProfileNameWithoutTheShortcut(profileSelected) == EScanSettingsManager.CurrentScanProfileName
            && EScanSettingsManager.IsNotMatch == true)
            {
                LoadScanProfile((String)RibbonForm.GetValue(EclipseRibbonItemID.ID_PG_SCANSETTING_PROFILE), EclipseScanManager.CurrentScannerName);
            }
        }

        private void barSubItemScanSettingsBackSideRotation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stores where the back-side rotation menu was clicked, using the clicked link.
            SetClickedRibbonItemLocation(e.Link);
        }


        /// <summary>
        /// Initializes Ribbon Bar Manager
        /// </summary>
        /// <param name="oEMResourceManager">OEM Resources Management</param>
        /// <param name="helpManager">Help Management</param>
        /// <param name="jobsManager">Job Management</param>
        public void Initialize(LogManager logManager,
                               OEMResourceManager oEMResourceManager,
                               EclipseToolsManager eclipseToolsManager,
                               AppSettingsManager appSettingsManager,
                               HelpManager helpManager,
                               ShortcutKeysManager shortcutKeysManager,
                               ThemesManager themesManager,
                               EclipseViewersManager viewersManager,
                               EclipseScanManager eclipseScanManager,
                               UndoRedoManager undoRedoManager,
                               JobsManager jobsManager,
                               ReleaseManager releaseManager,
                               ClipboardManager clipboardManager,
                               KeyFromImageManager keyFromImageManager,
                               AppOptionsDialogManager appOptionsDialogManager,
                               StatusBarManager statusBarManager,
                               BatchesListManager batchesListManager,
                               BatchThumbnailViewerManager batchThumbnailViewerManager,
                               SingleImageViewerManager singleImageViewerManager)
        {
            // All manager fields are stored before the private Initialize runs, because its
            // UpdateUI steps and event wiring read them through the protected accessors.
            m_singleImageViewerManager = singleImageViewerManager;
            m_batchThumbnailViewerManager = batchThumbnailViewerManager;
            m_logManager = logManager;
            m_oEMResourceManager = oEMResourceManager;

            m_eclipseToolsManager = eclipseToolsManager;
            m_appSettingsManager = appSettingsManager;
            m_helpManager = helpManager;
            m_shortcutKeysManager = shortcutKeysManager;
            m_themesManager = themesManager;
            m_viewersManager = viewersManager;
            m_eclipseScanManager = eclipseScanManager;
            m_undoRedoManager = undoRedoManager;
            m_jobsManager = jobsManager;
            m_releaseManager = releaseManager;
            m_clipboardManager = clipboardManager;
            m_keyFromImageManager = keyFromImageManager;
            m_appOptionsDialogManager = appOptionsDialogManager;
            m_statusBarManager = statusBarManager;

            m_batchesListManager = batchesListManager;

            // The ribbon form is taken from EclipseToolsManager, so that manager must already be
            // set, as it is just above.
            Initialize(EclipseToolsManager.RibbonForm);
        }


        /// <summary>
        /// Initializes Tooltip by using Toolkit
        /// </summary>
        public void Initialize_TooltipFromToolkit()
        {
            string szTooltip ;
            string szDisabledMessage;

            // Every value of EclipseRibbonItemID is checked; only items for which
            // IsUseToolkitTooltip is true get their supertip from the toolkit. The disabled-reason
            // text is fetched but not shown.
            foreach (EclipseRibbonItemID ribbonItemID in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                // only handle the item with Toolkit manages and not derive from base class
                if (IsUseToolkitTooltip(ribbonItemID))
                {
                    // Both texts come from the toolkit, but only the tooltip text is written into
                    // the supertip.
                    GetTooltipFromToolkit(ribbonItemID, out szTooltip, out szDisabledMessage);
                    RibbonForm.SetSupertipContents(ribbonItemID, szTooltip);
                }
            }
        }

        private void Initialize_Timer4CopyMenuWorkaround()
        {
            m_timer4EditMenuException = new System.Windows.Forms.Timer();
            // A 500 ms delay between Start and applying the colour; nothing in this setup starts
            // the timer.
            m_timer4EditMenuException.Interval = 500;
            m_timer4EditMenuException.Tick += new System.EventHandler(SetEdiForeColorTimer_Tick);
        }
        private void SetEdiForeColorTimer_Tick(object sender, EventArgs e)
        {
            // Applies the stored colour to the stored item, then stops the timer, so each Start
            // yields exactly one colour update.
            RibbonForm.SetEditForeColor(m_RibbonItemID4EditMenuException, m_Color4EditMenuException);
            m_timer4EditMenuException.Stop();
        }

     }

}

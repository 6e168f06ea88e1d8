/*
 * Drives the key-from-image indexing panel. JobsManager events and mode changes make it rebuild,
 * load and save its index field controls; shortcut keys and focus events become field and document
 * navigation. Typed values reach the current document through the boolean UpdateUI_SetFieldValue,
 * which validates, may trim spaces and skips values equal to the last one saved. A compiled
 * validation script loaded on entering Indexing mode is called around batch, document and field
 * changes; a stack of owed triggers pairs each pre-processing call with one post-processing call,
 * and a script rejection cancels the navigation that asked for it. Initialize must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;

using Galtarix.Eclipse;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using static Galtarix.Eclipse.EclipseTools.Events.TaskEvents;
using Galtarix.Eclipse.GeneralUI.Events;
using Galtarix.Eclipse.Scripting;
using Galtarix.Eclipse.Scripting.NetScript;

using EclipseCommonException = Galtarix.Eclipse.CommonException;
using VRSUICommonTools = Galtarix.VRS.UI.Common.Tools;
using VRSUIModuleTools = Galtarix.VRS.UI.Common.OEMBase;

using Galtarix.EclipseModule;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using IndexField = Galtarix.Eclipse.JobsManagement.IndexField;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Shared manager for the key-from-image panel; callers get it from GetInstance, and Initialize
    /// must connect it to the panel control and the application managers before any other member is
    /// used.
    /// </summary>
    public class KeyFromImageManager
    {
        /// <summary>
        /// Id of the field whose value the boolean UpdateUI_SetFieldValue is saving right now.
        /// While it is set, the five-argument overload ignores writes to that same field.
        /// Guid.Empty means no save is in progress.
        /// </summary>
        private Guid m_updatingFieldId = Guid.Empty;
        
        /// <summary>
        /// Dock panel that hosts the index panel, fetched from the ribbon form in Initialize; when
        /// its Visibility is Hidden, every validation script hook returns success without calling
        /// the script.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel m_DockPanelKeyFromImage;
        private KeyFromImageUI m_KeyFromImageUI;
        private JobsManager m_JobsManager;

        private EclipseViewersManager m_ViewersManager;
        private AppSettingsManager m_appSettingsManager;
        private VRSUICommonTools.LogManager m_LogManager;
        private EclipseToolsManager m_EclipseToolsManager;
        private ShortcutKeysManager m_ShortcutKeysManager;
        /// <summary>
        /// True while ViewersManager_WorkingModeChanged loads a batch into the panel; OCR results,
        /// field Enter events and value-change events are ignored while it is set.
        /// </summary>
        private bool _isDataLoading = false;
        /// <summary>
        /// Set from outside through IsFocusing; while true, entering a field control does not
        /// change the current index field.
        /// </summary>
        private bool _isFocusing = false;
        private bool m_bFinishedIndexing = false;
        /// <summary>
        /// Last value saved or loaded for each index field, keyed by field id. It is recreated in
        /// UpdateUI_AddAllFields and compared with the control text so that an unchanged field is
        /// not saved again.
        /// </summary>
        private Dictionary<System.Guid, string> m_lastIndexValues = null;
        List<IIndexFieldUI> m_listIndexFieldItemUI = new List<IIndexFieldUI>();

        /// <summary>
        /// Mirrors the update argument of the field-setting and validating methods while they run,
        /// and is set back to false when they finish.
        /// </summary>
        private bool m_UpdateUI;

        /// <summary>
        /// Null whenever no validation script is loaded; every script hook checks it before calling
        /// into the script.
        /// </summary>
        private INetScript m_NetScriptExecution = null; //Introduced to invoke/trigger NetScript validation scripts.

        /// <summary>
        /// True from the moment the panel starts closing until Indexing mode is entered again;
        /// while set, a rejected post-processing is not queued again and a rejected document does
        /// not lead to navigation.
        /// </summary>
        private bool m_IsIndexingClosing = false;
        /// <summary>
        /// Reset only when a batch script is loaded again in
        /// HandleValidationScriptBatchLoadingEvent; the Leave, Enter and MouseEnter handlers return
        /// early while it is true.
        /// </summary>
        internal bool m_IsFatalErrorExceptionThrown = false; //Flag used to signal a FatalErrorException has been thrown by a NetScript script and thus we should stop any further processing if True.

        /// <summary>
        /// Hosts the loaded validation script; LoadNetScript on batch load and UnloadNetScript on
        /// batch unload bracket the life of m_NetScriptExecution.
        /// </summary>
        NetScriptAppDomain m_NetScriptAppDomain = new NetScriptAppDomain();
        /// <summary>
        /// Number of the document whose pre-processing script ran and whose post-processing is
        /// still owed; -1 means none, and it returns to -1 after that post-processing runs.
        /// </summary>
        private Int32 m_PreviousIndexingDocumentNumber = -1;

        /// <summary>
        /// Owed script triggers. Each pre-processing call pushes the post-processing trigger it
        /// owes, and the matching post handler pops down to that trigger and calls the script.
        /// While a trigger is on the stack, the pre-processing at that level is not run again.
        /// </summary>
        private Stack<eValidationScriptTrigger> m_TriggeredValidationScriptEventsStack = new Stack<eValidationScriptTrigger>();
        /// <summary>
        /// Keyed by field label; handling of RejectAndSkipDocumentException writes these values
        /// back into the controls and the document.
        /// </summary>
        private Dictionary<String, String> m_OriginalFieldValues = new Dictionary<string, string>(); //A collection of original database values before the triggering of ValidationScripts.

        /// <summary>
        /// One-shot request read when the panel switches into Indexing mode: true walks the whole
        /// batch following script skip requests, false goes to the first invalid field of the
        /// current document. It is set back to false after use.
        /// </summary>
        public bool AreIndexFieldsValidatedPerBatch = false;
        /// <summary>
        /// Colors for invalid and valid index field controls, kept as static fields and so shared
        /// by every instance.
        /// </summary>
        internal static  System.Drawing.Color InvalidIndexFieldBackColor = System.Drawing.Color.Red;
        internal static System.Drawing.Color InvalidIndexFieldForeColor = System.Drawing.Color.White;
        internal static System.Drawing.Color ValidIndexFieldBackColor = System.Drawing.Color.White;
        internal static System.Drawing.Color ValidIndexFieldForeColor = System.Drawing.Color.Black;
        /// <summary>
        /// The single instance handed out by GetInstance and CreateInstance, created on the first
        /// request.
        /// </summary>
        private static KeyFromImageManager m_keyFromImageManager;

        /// <summary>
        /// Write-only switch for _isFocusing; while true, indexFieldUI_Enter returns without
        /// selecting a field.
        /// </summary>
        public bool IsFocusing
        {
            set
            {
                _isFocusing = value;
            }
        }

        public KeyFromImageUI KeyFromImageUI
        {
            get
            {
                return m_KeyFromImageUI;
            }
            set
            {
                m_KeyFromImageUI = value;
            }
        }

        /// <summary>
        /// Identical to GetInstance: both use the same static field and return the same shared
        /// object.
        /// </summary>
        [Obsolete("CreateInstance() is now obsoleted.")]
        public static KeyFromImageManager CreateInstance()
        {
            if (m_keyFromImageManager == null)
            {
                m_keyFromImageManager = new KeyFromImageManager();
            }

            return m_keyFromImageManager;
        }
        /// <summary>
        /// Creates the shared instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static KeyFromImageManager GetInstance()
        {
            if (m_keyFromImageManager == null)
            {
                m_keyFromImageManager = new KeyFromImageManager();
            }

            return m_keyFromImageManager;
        }

        /// <summary>
        /// Connects the manager to its panel and collaborators. Collaborators are stored first
        /// because GetDockPanel, KeyFromImageUI.Initialize and AssignShortcuts read them; the event
        /// subscriptions that follow drive every later panel update.
        /// </summary>
        public void Initialize(KeyFromImageUI keyFromImageUI, EclipseToolsManager eclipseToolsManager, AppSettingsManager appSettingsManager, LogManager logManager, ShortcutKeysManager shortcutKeysManager, JobsManager jobsManager, EclipseViewersManager viewersManager)
        {
            this.m_KeyFromImageUI = keyFromImageUI;
            this.m_JobsManager = jobsManager;
            this.m_ViewersManager = viewersManager;
            this.m_LogManager = logManager;
            this.m_EclipseToolsManager = eclipseToolsManager;
            this.m_ShortcutKeysManager = shortcutKeysManager;
            this.m_appSettingsManager = appSettingsManager;
            // Needs m_EclipseToolsManager assigned above; a null result makes
            // ViewersManager_WorkingModeChanged return before any indexing setup.
            this.m_DockPanelKeyFromImage = m_EclipseToolsManager.RibbonForm.GetDockPanel(EclipseDockPanelID.KeyFromImage);

            this.KeyFromImageUI = keyFromImageUI;
            this.KeyFromImageUI.KeyboardActionRequested += new EventHandler<KeyboardActionEventArgs>(KeyFromImageUI_KeyboardActionRequested);
            
            // The control receives this manager before AssignShortcuts hands it the shortcut list.
            KeyFromImageUI.Initialize(this);
            
            AssignShortcuts();

            // The closing hook is attached only when the control sits two levels below a
            // DockPanel; closing that panel then goes through RaiseKeyFromImagePanelClosed like
            // every other close.
            if (KeyFromImageUI.Parent != null && (KeyFromImageUI.Parent.Parent is DockPanel))
            {
                ((DockPanel)KeyFromImageUI.Parent.Parent).ClosingPanel += 
                    new DockPanelCancelEventHandler(KeyFromImageManager_ClosingPanel);
            }

            m_JobsManager.IndexFieldsListChanged +=
                new EventHandler(OnIndexFieldsListChanged);

            m_JobsManager.CurrentIndexFieldChanged +=
                new EventHandler(OnCurrentIndexFieldChanged);

            m_JobsManager.CurrentJobChanged +=
                new EventHandler(OnCurrentJobChanged);

            m_JobsManager.IndexValueChanged +=
                new EventHandler<IndexValueChangedEventArgs>(OnIndexValueChanged);

            m_JobsManager.CurrentBatchChanged += new EventHandler(OnCurrentBatchChanged);

            m_JobsManager.CurrentDocumentChanged += 
                new EventHandler<CurrentDocumentChangedEventArgs>(OnCurrentDocumentChanged);

            m_JobsManager.OcrCompleted +=
                new EventHandler<OcrEventArgs>(OnOcrCompleted);

            m_JobsManager.CurrentDocumentZonesUpdated +=
                new EventHandler<OcrZonesUpdatedEventArgs>(OnCurrentDocumentZonesUpdated);

            // Applies the saved panel width at once if Indexing mode is already active; otherwise
            // it does nothing.
            UpdateUI_Panels();

            m_ViewersManager.WorkingModeChanged += 
                new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged);
        }

        /// <summary>
        /// Detaches the keyboard, JobsManager and working-mode handlers and drops the panel
        /// reference, so Initialize is needed again before further use.
        /// </summary>
        public void Exit()
        {
            if (KeyFromImageUI.Parent != null && (KeyFromImageUI.Parent.Parent is DockPanel))
            {
                ((DockPanel)KeyFromImageUI.Parent.Parent).ClosedPanel -=
                new DockPanelEventHandler(RaiseKeyFromImagePanelClosed);
            }

            KeyFromImageUI.KeyboardActionRequested -=
                new EventHandler<KeyboardActionEventArgs>(KeyFromImageUI_KeyboardActionRequested);

            m_JobsManager.IndexFieldsListChanged -=
                new EventHandler(OnIndexFieldsListChanged);

            m_JobsManager.CurrentIndexFieldChanged -=
                new EventHandler(OnCurrentIndexFieldChanged);

            m_JobsManager.CurrentJobChanged -= 
                new EventHandler(OnCurrentJobChanged);

            m_JobsManager.IndexValueChanged -=
                new EventHandler<IndexValueChangedEventArgs>(OnIndexValueChanged);

            m_JobsManager.CurrentBatchChanged -= 
                new EventHandler(OnCurrentBatchChanged);

            m_JobsManager.CurrentDocumentChanged -= 
                new EventHandler<CurrentDocumentChangedEventArgs>(OnCurrentDocumentChanged);

            m_JobsManager.OcrCompleted -=
                new EventHandler<OcrEventArgs>(OnOcrCompleted);

            m_JobsManager.CurrentDocumentZonesUpdated -=
                new EventHandler<OcrZonesUpdatedEventArgs>(OnCurrentDocumentZonesUpdated);

            m_ViewersManager.WorkingModeChanged -= 
                new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged);

            KeyFromImageUI = null;
        }

        /// <summary>
        /// Maps each user-configured shortcut to a fixed mapping action, while Enter, Shift+Enter
        /// and Ctrl+Enter are fixed to next, previous and invalid field. The actions arrive again
        /// in KeyFromImageUI_KeyboardActionRequested.
        /// </summary>
        private void AssignShortcuts()
        {
            ShortcutKeyActionManager _shortcutKeyActionManager = new ShortcutKeyActionManager();
            // EndOfBatch is mapped to CtrlX, which the keyboard handler treats as saving the
            // current value and leaving Indexing mode.
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.IndexTool, EclipseKeysAction.EndOfBatch).Keys, EclipseShortcutKeysMappingAction.CtrlX);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.IndexTool, EclipseKeysAction.Copy).Keys, EclipseShortcutKeysMappingAction.CtrlC);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.IndexTool, EclipseKeysAction.Paste).Keys, EclipseShortcutKeysMappingAction.CtrlV);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.IndexTool, EclipseKeysAction.Undo).Keys, EclipseShortcutKeysMappingAction.CtrlZ);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.IndexTool, EclipseKeysAction.PrevPage).Keys, EclipseShortcutKeysMappingAction.PageUp);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.IndexTool, EclipseKeysAction.NextPage).Keys, EclipseShortcutKeysMappingAction.PageDown);
            // The document-level shortcuts come from the ImageTool scope, while the edit and page
            // shortcuts above come from the IndexTool scope.
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.ImageTool, EclipseKeysAction.NextDocument).Keys, EclipseShortcutKeysMappingAction.CtrlPageDown);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.ImageTool, EclipseKeysAction.PrevDocument).Keys, EclipseShortcutKeysMappingAction.CtrlPageUp);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.ImageTool, EclipseKeysAction.LastPage).Keys, EclipseShortcutKeysMappingAction.CtrlEnd);
            _shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.ImageTool, EclipseKeysAction.FirstPage).Keys, EclipseShortcutKeysMappingAction.CtrlHome);
            _shortcutKeyActionManager.Assign(Keys.Enter, EclipseShortcutKeysMappingAction.KFI_NEXT_FIELD);
            _shortcutKeyActionManager.Assign(Keys.Shift | Keys.Enter, EclipseShortcutKeysMappingAction.KFI_PREVIOUS_FIELD);
            _shortcutKeyActionManager.Assign(Keys.Control | Keys.Enter, EclipseShortcutKeysMappingAction.KFI_INVALID_FIELD);
            KeyFromImageUI.SetShorcutsList(_shortcutKeyActionManager.m_shortcuts);
        }

        public event EventHandler GoToFirstDocument;
        /// <summary>
        /// Moves to the first document only after the current one passes its checks: the visible
        /// value is saved, then the field and the document post-processing scripts run, and a
        /// rejection by either returns without moving. Subscribers of GoToFirstDocument perform the
        /// move itself. The other three Raise navigation methods follow the same sequence.
        /// </summary>
        public void RaiseGoToFirstDocument(object obj, EventArgs evt)
        {
            // Navigation requests outside Indexing mode are ignored.
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (this.m_JobsManager.CanGotoFirstDocument())
            {
                // Saving already runs the field post-processing once; the explicit call below then
                // finds no owed trigger unless that run was rejected and queued it again, in which
                // case the script is asked a second time.
                UpdateUI_SaveCurrentIndexFieldValue(this.m_JobsManager.CurrentDocument);
                IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
                string ValidationErrorMessage = String.Empty;
                string ActiveIndexFieldName = String.Empty;
                if (!HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName))
                    return;

                if (!HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true))
                    return;

                if (this.GoToFirstDocument != null)
                    this.GoToFirstDocument(obj, evt);

                // After the subscribers have switched documents, focus goes to the first invalid
                // field of whatever document is now current, or to its first editable field.
                GoToNextInvalidFieldInDocument();
            }
        }

        public event EventHandler GoToPreviousDocument;
        /// <summary>
        /// Same sequence as RaiseGoToFirstDocument, allowed only when CanGotoPreviousDocument is
        /// true.
        /// </summary>
        public void RaiseGoToPreviousDocument(object obj, EventArgs evt)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (this.m_JobsManager.CanGotoPreviousDocument())
            {
                UpdateUI_SaveCurrentIndexFieldValue(this.m_JobsManager.CurrentDocument);
                IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
                string ValidationErrorMessage = String.Empty;
                string ActiveIndexFieldName = String.Empty;
                if (!HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName))
                    return;

                if (!HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true))
                    return;

                if (this.GoToPreviousDocument != null)
                    this.GoToPreviousDocument(obj, evt);

                GoToNextInvalidFieldInDocument();
            }
        }

        public event EventHandler GoToNextDocument;
        /// <summary>
        /// Same sequence, allowed only when CanGotoNextDocument is true; also reached from script
        /// save-and-skip requests, rejected documents and the CtrlPageDown shortcut.
        /// </summary>
        public void RaiseGoToNextDocument(object obj, EventArgs evt)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;
            
            if (this.m_JobsManager.CanGotoNextDocument())
	        {
                UpdateUI_SaveCurrentIndexFieldValue(this.m_JobsManager.CurrentDocument);
                IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
                string ValidationErrorMessage = String.Empty;
                string ActiveIndexFieldName = String.Empty;
                if (!HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName))
                    return;

                if (!HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true))
                    return;

                if (this.GoToNextDocument != null)
		            this.GoToNextDocument(obj, evt);

                GoToNextInvalidFieldInDocument();
	        }
        }

        public event EventHandler GoToLastDocument;
        /// <summary>
        /// Same sequence, allowed only when CanGotoLastDocument is true.
        /// </summary>
        public void RaiseGoToLastDocument(object obj, EventArgs evt)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (this.m_JobsManager.CanGotoLastDocument())
            {
                UpdateUI_SaveCurrentIndexFieldValue(this.m_JobsManager.CurrentDocument);
                IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
                string ValidationErrorMessage = String.Empty;
                string ActiveIndexFieldName = String.Empty;
                if (!HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName))
                    return;

                if (!HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true))
                    return;

                if (this.GoToLastDocument != null)
                    this.GoToLastDocument(obj, evt);

                GoToNextInvalidFieldInDocument();
            }
        }

        public event EventHandler RaiseInvalidField;

        /// <summary>
        /// Makes the field named by the event args the current index field in JobsManager. It is
        /// ignored outside Indexing mode or with null args, and an EclipseException is logged and
        /// shown instead of propagating.
        /// </summary>
        public void RaiseIndexFieldChanged(object obj, IndexFieldChangedEventArgs evt)
        {
            try
            {
                if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                    return;

                if (evt == null)
                    return;

                m_JobsManager.SetCurrentIndexField(evt.InfexFieldID);
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(this, ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(this, ex);
            }
        }

        public event EventHandler<EventArgs> KeyFromImagePanelClosed;
        public event EventHandler<IndexingStatusChangedEventArgs> IndexingStatusChanged;
        /// <summary>
        /// Forwards indexing status only in Indexing mode; calls in this file pass true after
        /// finding no invalid field and false when one remains or a save failed.
        /// </summary>
        public void RaiseIndexingStatusChanged(IndexingStatusChangedEventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (this.IndexingStatusChanged != null)
                IndexingStatusChanged(this, e);
        }

        /// <summary>
        /// Replays focus on an index field that already holds focus: Leave on its first TextEdit
        /// child saves the value and runs post-processing, then Enter makes it the current field
        /// again. A field without a TextEdit makes First throw, which is only logged.
        /// </summary>
        public void RaiseIndexingFocusChanged(IndexingFocusChangedEventArgs e)
        {
            try
            {
                if ((e.control is IIndexFieldUI) && (e.control.ContainsFocus))
                {
                    Control tbEditor = e.control.Controls.OfType<TextEdit>().First();
                    indexFieldUI_Leave(tbEditor, e);
                    indexFieldUI_Enter(tbEditor, e);
                }
            }
            catch(Exception ex)
            {
                m_LogManager.Log(this, ex.Message, VRSUICommonTools.LogLevel2.Error);
            }
        }
        #region KFI Internal Events

        /// <summary>
        /// Shared close path, reached from the dock panel closing, fatal script errors, a rejected
        /// last document and end-of-batch answers. m_IsIndexingClosing is set first so script
        /// failures during the final save neither queue post-processing again nor navigate; then
        /// the value is saved, document post-processing runs and the mode drops to Scanning.
        /// </summary>
        internal void RaiseKeyFromImagePanelClosed(object sender, EventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            m_IsIndexingClosing = true;

            UpdateUI_SaveCurrentIndexFieldValue(m_JobsManager.CurrentDocument);

            HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true);

            // A script cannot stop closing here: the mode switch happens whatever the
            // post-processing returned.
            m_ViewersManager.SetCurrentWorkingMode(EclipseWorkingMode.Scanning);
            if (this.KeyFromImagePanelClosed != null)
                this.KeyFromImagePanelClosed(sender, e);
        }

        #endregion

        #region KFI Internal Handlers

        /// <summary>
        /// Refreshes values after OCR: a full OCR reloads every control from the current document,
        /// a single-zone OCR reloads only the current field, and focus then returns to the current
        /// field. Calls from another thread are re-invoked on the panel's thread, and results are
        /// ignored while a batch is loading.
        /// </summary>
        private void OnOcrCompleted(object sender, OcrEventArgs e)
        {
            if (m_KeyFromImageUI.InvokeRequired)
            {
                m_KeyFromImageUI.Invoke(new EventHandler<OcrEventArgs>(OnOcrCompleted), sender, e);
                return;
            }

            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (_isDataLoading)
                return;

            if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
            {
                if (!e.OnlyCurrentZone)
                {
                    UpdateUI_LoadFieldsValues(m_JobsManager.CurrentDocument);
                }
                else
                {
                    IIndexFieldUI IndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);                    
                    if (IndexFieldUI != null)
                    {
                        UpdateUI_LoadFieldsValue(m_JobsManager.CurrentDocument, IndexFieldUI);
                    }
                }

                UpdateUI_SetFocus(m_JobsManager.CurrentIndexFieldPosition, true);                     
            }
        }

        /// <summary>
        /// When zones on the current document change in Indexing mode, every index field on the
        /// affected page is OCR'd again.
        /// </summary>
        private void OnCurrentDocumentZonesUpdated(object sender, OcrZonesUpdatedEventArgs e)
        {
            if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
            {
                m_JobsManager.OcrAllIndexFields(e.OnPage, false);
            }
        }

        /// <summary>
        /// Copies the document-level validation message onto the field it names, only when both the
        /// message and the field id are set, the field exists in the job and on the panel, and the
        /// control has no error of its own, so a field-level message is never overwritten.
        /// </summary>
        internal void ShowDocumentValidationErrorMessage()
        {
            string ErrorMessage = m_JobsManager.GetCurrentDocumentErrorMessage();
            Guid InvalidIndexFieldId = m_JobsManager.GetCurrentDocumentInvalidIndexFieldId();
            if(!String.IsNullOrEmpty(ErrorMessage) && (InvalidIndexFieldId != Guid.Empty))
            {
                IndexField indexField = m_JobsManager.CurrentDocument.OfBatch.OfJob.GetIndexField(InvalidIndexFieldId);
                IIndexFieldUI invalidIndexFieldUI = m_KeyFromImageUI.GetIndexField(InvalidIndexFieldId);
                if((indexField != null) && (invalidIndexFieldUI != null) && (invalidIndexFieldUI.IsErrorMessage == false))
                {
                    invalidIndexFieldUI.ErrorMessage = ErrorMessage;
                }
            }
        }

        /// <summary>
        /// Reacts to a document switch: post-processing runs for the document being left, then the
        /// panel is either cleared and disabled when there is no current document, or enabled and
        /// reloaded followed by pre-processing for the new document. GoToNextInvalidFieldInDocument
        /// also calls it directly with no previous document to reload the panel.
        /// </summary>
        private void OnCurrentDocumentChanged(object sender, CurrentDocumentChangedEventArgs e)
        {
            try
            {
                if (m_KeyFromImageUI.InvokeRequired)
                {
                    m_KeyFromImageUI.Invoke(new EventHandler<CurrentDocumentChangedEventArgs>(OnCurrentDocumentChanged), sender, e);
                    return;
                }

                if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                    return;

                if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
                {
                    // Post-processing resolves its document through
                    // m_PreviousIndexingDocumentNumber rather than this argument, so it targets
                    // the document whose pre-processing ran.
                    HandleValidationScriptDocumentPostProcessingEvent(e.PreviousDocument, true);

                    if (m_JobsManager.CurrentDocument == null)
                    {
                        if (m_KeyFromImageUI == null)
                            return;
                        foreach (IIndexFieldUI indexFieldUI in KeyFromImageUI.IndexFields)
                        {
                             Guid indexFieldId = indexFieldUI.Id;
                            // Without a document, each control is blanked without validation; the
                            // five-argument overload writes only when the text differs.
                            UpdateUI_SetFieldValue(m_JobsManager.CurrentDocument, indexFieldUI, true, string.Empty, false);
                        }

                        if (KeyFromImageUI.Enabled)
                            KeyFromImageUI.Enabled = false;                    
                    }
                    else
                    {                        
                        if (!KeyFromImageUI.Enabled)
                            KeyFromImageUI.Enabled = true;

                        // Walks the controls by position and takes the field id from the job's
                        // IndexFields at the same position, so panel and job field lists must
                        // share count and order.
                        for (int i = 0; i < m_KeyFromImageUI.IndexFields.Count; i++)
                        {
                            Guid indexFieldId = m_JobsManager.CurrentDocument.OfBatch.OfJob.IndexFields[i].Id;
                            IIndexFieldUI indexFieldUI = m_KeyFromImageUI.GetIndexField(indexFieldId);                            

                            UpdateUI_LoadFieldsValue(m_JobsManager.CurrentDocument, indexFieldUI);
                            // Loading sets RowEditValues from the document; the value recorded in
                            // m_lastIndexValues at the end of that load is then put back as the
                            // lookup's edit value, with null shown as empty.
                            if(indexFieldUI.GetType() == typeof(DataLookupUI))
                            {
                                //To setup value after calling LoadFieldsValues
                                ((DataLookupUI)indexFieldUI).EditValue = m_lastIndexValues[indexFieldUI.Id] ?? string.Empty;
                            }
                        }
                        ShowDocumentValidationErrorMessage();

                        m_JobsManager.UpdateCurrentDocumentZones(0);

                        // Pre-processing runs last so the script sees the fields already loaded;
                        // its save-and-skip result is not read here, though the method itself may
                        // move to the next document when the script asks.
                        bool shouldCloseIndexPnl = false;
                        HandleValidationScriptDocumentPreProcessingEvent(m_JobsManager.CurrentDocument, 
                                                                         false, 
                                                                         ref shouldCloseIndexPnl);
                    }
                }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(this, ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Only re-invokes itself on the panel's thread; no other work is done for a batch change.
        /// </summary>
        private void OnCurrentBatchChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_KeyFromImageUI.InvokeRequired)
                {
                    m_KeyFromImageUI.Invoke(new EventHandler(OnCurrentBatchChanged));
                    return;
                }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(this, ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(this, ex);
            }
        }

        /// <summary>
        /// Reloads controls after a stored index value changes. A change to a database lookup field
        /// reloads every control, as the lookup's row values may feed other fields; any other field
        /// reloads only its own control. Nothing happens without a job, a document or a non-empty
        /// field id.
        /// </summary>
        private void OnIndexValueChanged(object sender, IndexValueChangedEventArgs e)
        {
            try
            {
                if (m_KeyFromImageUI.InvokeRequired)
                {
                    m_KeyFromImageUI.Invoke(new EventHandler<IndexValueChangedEventArgs>(OnIndexValueChanged), sender, e);
                    return;
                }

                if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                    return;

                if ((m_KeyFromImageUI == null) ||
                    (m_JobsManager.CurrentJob == null) ||
                    (m_JobsManager.CurrentDocument == null) ||
                    (e.IndexFieldID.Equals(Guid.Empty)))
                    return;

                DiskDocument currentDocument = m_JobsManager.CurrentDocument;

                IndexField indexField = m_JobsManager.CurrentJob.GetIndexField(e.IndexFieldID);
                if (indexField == null)
                    return;

                foreach (IIndexFieldUI item in KeyFromImageUI.IndexFields)
                {
                    Guid indexFieldId = item.Id;

                    if (!indexField.IsDBLookup)
                    {
                        if (indexFieldId.Equals(indexField.Id))
                        {
                            UpdateUI_LoadFieldsValue(currentDocument, item);
                            break;
                        }
                    }
                    else
                        UpdateUI_LoadFieldsValue(currentDocument, item);

                }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(this,ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(this,ex);
            }
        }

        /// <summary>
        /// A new job rebuilds the panel's controls for its fields, only in Indexing mode.
        /// </summary>
        private void OnCurrentJobChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_KeyFromImageUI.InvokeRequired)
                {
                    m_KeyFromImageUI.Invoke(new EventHandler(OnCurrentJobChanged));
                    return;
                }

                if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                    return;

                if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
                {
                    UpdateUI_PopulateKFIPanel();
                }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(this,ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(this,ex);
            }
        }

        /// <summary>
        /// On a new current field: a sticky field gets its carried value recalculated, focus moves
        /// to its control, and the field pre-processing script runs. That script may save and skip
        /// to the next field or document, or in per-batch mode set b_IsExistFieldToIndex and the
        /// skip flags read by the loop in ViewersManager_WorkingModeChanged.
        /// </summary>
        private void OnCurrentIndexFieldChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_KeyFromImageUI.InvokeRequired)
                {
                    m_KeyFromImageUI.Invoke(new EventHandler(OnCurrentIndexFieldChanged), sender, e);
                    return;
                }

                if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                    return;

                if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
                {
                    // Indexes IndexFieldsList with CurrentIndexFieldPosition, so a current field
                    // must exist when this event arrives.
                    if (m_JobsManager.IndexFieldsList[m_JobsManager.CurrentIndexFieldPosition].Sticky)
                    {
                        m_JobsManager.CalculateCurrentStickyValue(m_JobsManager.CurrentIndexField.Id, false);
                    }

                    UpdateUI_SetFocus(m_JobsManager.CurrentIndexFieldPosition, true);
                    m_JobsManager.CanClassificationPage(m_JobsManager.CurrentPageNumber, true);

                    IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
                    bool SaveAndSkipDocument = false;
                    bool SaveAndSkipField = false;
                    string ValidationErrorMessage = String.Empty;
                    string ActiveIndexFieldName = String.Empty;
                    HandleValidationScriptFieldPreProcessingEvent(m_JobsManager.CurrentDocument, currentIndexFieldUI, ref SaveAndSkipDocument, ref SaveAndSkipField, ref ValidationErrorMessage, ref ActiveIndexFieldName);
                }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(this,ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(this,ex);
            }
        }

        /// <summary>
        /// A new field list rebuilds the controls, like OnCurrentJobChanged.
        /// </summary>
        private void OnIndexFieldsListChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_KeyFromImageUI.InvokeRequired)
                {
                    m_KeyFromImageUI.Invoke(new EventHandler(OnIndexFieldsListChanged), sender, e);
                    return;
                }

                if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                    return;

                if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
                {
                    UpdateUI_PopulateKFIPanel();          
                }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(this,ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(this,ex);
            }
        }

        /// <summary>
        /// Sets the panel up for the new working mode. Leaving Indexing hides the panel, removes
        /// its controls and unloads the script. Entering it clears zones unless memorized, restores
        /// width and visibility, rebuilds the fields, loads the batch script and moves to the first
        /// field to index, with _isDataLoading set so field and OCR handlers stay quiet meanwhile.
        /// </summary>
        private void ViewersManager_WorkingModeChanged(object sender, EclipseWorkingModeChangedEventArgs e)
        {
            if (m_KeyFromImageUI.InvokeRequired)
            {
                m_KeyFromImageUI.Invoke(new EventHandler<EclipseWorkingModeChangedEventArgs>(ViewersManager_WorkingModeChanged), sender, e);
                return;
            }

            // Reads m_ViewersManager.WorkingMode, not e.WorkingMode, so a None mode or a missing
            // job hides the panel before any other check.
            if ((m_ViewersManager.WorkingMode == EclipseWorkingMode.None) || (m_JobsManager.CurrentJob == null))
            {
                if (m_KeyFromImageUI.Visible)
                    UpdateUI_SetVisible(false);

                return;
            }

            // Setup waits until application start-up has finished; a mode change before then
            // leaves the panel as it is.
            if (m_EclipseToolsManager.ApplicationInitStatus != InitStatus.InitOKAndFinished)
                return;

            if (m_DockPanelKeyFromImage == null)
                return;

            if (e == null)
                return;

            if (e.WorkingMode != EclipseWorkingMode.Indexing)
            {
                if (m_KeyFromImageUI.Visible)
                    UpdateUI_SetVisible(false);

                UpdateUI_RemoveAllFields();
                HandleValidationScriptBatchUnloadingEvent();
                return;
            }

            // Without MemorizeZones, zones are dropped from the job's fields and from every
            // document of the current batch each time Indexing mode is entered.
            if (!m_JobsManager.CurrentJob.Profile.OCRSettings.MemorizeZones)
            {
                m_JobsManager.RemoveAllIndexFieldZones();
                if ((m_JobsManager.CurrentBatch != null) && (m_JobsManager.CurrentBatch.DocumentCount > 0))
                {
                    foreach (DiskDocument diskDocument in m_JobsManager.CurrentBatch.Documents)
                        diskDocument.RemoveAllIndexValueZone();
                }
            }

            // Stays true until the end of this method, except on the early close path below, which
            // clears it itself.
            _isDataLoading = true;
            m_IsIndexingClosing = false; //Introduced (1) to only show the Field Validation Error Message, and (2) to trigger m_TriggeredValidationScriptEventsStack.Push(eValidationScriptTrigger.TriggerDocumentPostProcessing) only when needed
            m_JobsManager.InitializeOCRSettings();

            EclipseViewersManager viewersManager = this.m_ViewersManager;

            // Panel settings come from the IndexingState1 state of Indexing mode; without that
            // state, nothing beyond OCR setup happens.
            if (viewersManager.WorkingModesList[EclipseWorkingMode.Indexing][EclipseWorkingModeStateID.IndexingState1] != null)
            {
                EclipseViewerState viewerState = viewersManager.WorkingModesList[EclipseWorkingMode.Indexing][EclipseWorkingModeStateID.IndexingState1];

                if (viewerState.IndexingPanelState.Visible)
                {
                    // Width failures are swallowed so a bad saved width does not stop indexing
                    // setup.
                    try
                    {
                        m_DockPanelKeyFromImage.Width = viewerState.IndexingPanelState.Width;
                    }
                    catch 
                    {
                    }
                }

                if (viewerState.IndexingPanelState.Visible != m_KeyFromImageUI.Visible)
                     UpdateUI_SetVisible(viewerState.IndexingPanelState.Visible);

                if (viewerState.IndexingPanelState.Visible)
                {

                    if (!KeyFromImageUI.Enabled)
                        KeyFromImageUI.Enabled = true;

                    // Rebuilds the controls for the current job, which also clears and reseeds
                    // m_lastIndexValues.
                    UpdateUI_PopulateKFIPanel();

                    if ((viewerState.IndexingPanelState.Visible == true) && (viewerState.IndexingPanelState.Focused == true))
                    {
                        m_KeyFromImageUI.Focus();
                    }
                    UpdateUI_Panels();

                    bool shouldCloseIndexPnl = false;
                    // A failed batch load script asks for the panel to close, which happens before
                    // any navigation.
                    HandleValidationScriptBatchLoadingEvent(ref shouldCloseIndexPnl);
                    if (shouldCloseIndexPnl)
                    {
                        _isDataLoading = false;
                        RaiseKeyFromImagePanelClosed(this, new EventArgs());
                        return;
                    }

                    // Per-batch mode: InitHelperScriptVariables clears the skip flags,
                    // GoToNextInvalidFieldInBatch moves to the first failure in the batch, and the
                    // field pre-processing that runs on that field sets the flags read by the
                    // loop. Each pass follows the script's request to skip a field or a document;
                    // a pass with no skip request stops the loop and sends the user to the first
                    // document.
                    if (AreIndexFieldsValidatedPerBatch)
                    {
                        InitHelperScriptVariables();
                        GoToNextInvalidFieldInBatch(true);
                        bool addDocument = false;
                        
                        // Example: with the script asking SaveAndSkipField on every field, each
                        // pass moves one field on until pre-processing on the last field of the
                        // last document sets b_IsExistFieldToIndex to false. A pass that leaves
                        // document number and field id unchanged also ends the loop.
                        while (b_IsExistFieldToIndex)
                        {
                            int docNumberBeforeSkip = (m_JobsManager.CurrentDocument == null) ? 0 : m_JobsManager.CurrentDocument.Number;
                            Guid fieldIdBeforeSkip = (m_JobsManager.CurrentIndexField == null) ? Guid.Empty : m_JobsManager.CurrentIndexField.Id;
                            // b_IsSaveAndSkip is set by document pre-processing, the other two
                            // skip flags by field pre-processing.
                            if (b_IsSaveAndSkipField)
                                GoToNextField(ref shouldCloseIndexPnl);                                   
                            else if (b_IsSaveAndSkipDocument || b_IsSaveAndSkip)
                                RaiseGoToNextDocument(this, new EventArgs());                                                                   
                            else
                            {                                
                                addDocument = true;
                                break;
                            }
                            // Navigation that did not move (for example a script rejecting
                            // post-processing) leaves the user on the current field.
                            int docNumberAfterSkip = (m_JobsManager.CurrentDocument == null) ? 0 : m_JobsManager.CurrentDocument.Number;
                            Guid fieldIdAfterSkip = (m_JobsManager.CurrentIndexField == null) ? Guid.Empty : m_JobsManager.CurrentIndexField.Id;
                            if ((docNumberBeforeSkip == docNumberAfterSkip) && (fieldIdBeforeSkip == fieldIdAfterSkip))
                                break;
                        }
                                                
                        // shouldCloseIndexPnl can only be set here by GoToNextField, when the user
                        // answers No at the end of the batch.
                        if (shouldCloseIndexPnl)
                        {                            
                            RaiseKeyFromImagePanelClosed(this, new EventArgs());
                        }
                        else if (addDocument == true)
                        {                            
                            RaiseGoToFirstDocument(this, new EventArgs());
                        }
                    }
                    else
                    {                        
                        // Per-document mode: focus goes to the first invalid field of the current
                        // document.
                        GoToNextInvalidFieldInDocument();
                    }

                    // The per-batch request is consumed by this switch, so the next entry into
                    // Indexing mode defaults to per-document behaviour.
                    AreIndexFieldsValidatedPerBatch = false;
                }
            }

            _isDataLoading = false;
        }

        #endregion

        #region KFI Controls Handlers

        /// <summary>
        /// Leave handler: saves the value, rechecks lookup matches and runs field post-processing
        /// while focus stays in the panel. m_FieldLeaveEventCalledCount counts rejected
        /// post-processing runs: after two rejections the next Leave only resets it and returns; a
        /// click or an accepted run also resets it. Example: one rejection sets 1, a second sets 2,
        /// the third Leave skips everything and sets 0.
        /// </summary>
        private void indexFieldUI_Leave(object sender, EventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (m_IsFatalErrorExceptionThrown)
                return;

            IIndexFieldUI indexFieldUI = FindAssociatedIndexFieldUI(sender as Control);            
            
            if (indexFieldUI == null)
                return;
            
            if(m_JobsManager.CurrentDocument == null)
                return;

            if (m_FieldLeaveEventCalledCount > 1) // Add to check if PostProcessing was called twice
            {
                m_FieldLeaveEventCalledCount = 0; // reset to 0 (it is for on enter event)
                return;                
            }
            // A field with no stored value and an empty control is not saved, so leaving a blank
            // untouched field writes nothing.
            if(m_JobsManager.CurrentDocument.GetIndexValueData(indexFieldUI.Id).Value != null || string.Empty != indexFieldUI.Value)
                UpdateUI_SetFieldValue(m_JobsManager.CurrentDocument, indexFieldUI, false, false);

            // Lookup controls are checked against the matching row on every leave, with an error
            // tooltip on failure.
            if (indexFieldUI != null && (indexFieldUI.GetType() == typeof(DataLookupUI)))
            {
                m_JobsManager.CurrentDocument.ValidateMatchingRowValue(indexFieldUI.Id, indexFieldUI.Value, false);
                UpdateUI_ValidateFieldValue(m_JobsManager.CurrentDocument, indexFieldUI, true, indexFieldUI.Value, true);
            }

            // Leaving the panel altogether therefore runs no post-processing; the navigation
            // methods run it themselves.
            if (m_KeyFromImageUI.ContainsFocus) //Only instantiate PostProcessing when focus is shifting
            {                
                string ValidationErrorMessage = String.Empty;
                string ActiveIndexFieldName = String.Empty;
                bool processed = HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, indexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName);                                
                if(!processed) // Add to check if PostProcessing was called twice
                    m_FieldLeaveEventCalledCount++; // Increase for on enter event
                else
                    m_FieldLeaveEventCalledCount = 0;
            }    

            //Show an error when the data lookup source call is not successful, e.g. no table of the specified name exists.
            IndexField indexField = m_JobsManager.CurrentDocument.OfBatch.OfJob.GetIndexField(indexFieldUI.Id);
            if(indexField != null && indexField.DataSource != null && !string.IsNullOrEmpty(indexField.DataSource.ErrorMessage))
            {
                VRSUICommonTools.EclipseMessageBox.ShowError(indexField.DataSource.ErrorMessage);
            }
        }       

        /// <summary>
        /// Enter handler: makes the entered control's field the current index field. It is skipped
        /// during batch loading, while IsFocusing is set, after a fatal script error or without a
        /// current document.
        /// </summary>
        private void indexFieldUI_Enter(object sender, EventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;
            DiskDocument currentDocument = m_JobsManager.CurrentDocument;
            if (currentDocument == null || _isDataLoading || _isFocusing)
                return;

            if (m_IsFatalErrorExceptionThrown)
                return;

            IIndexFieldUI indexFieldUI = FindAssociatedIndexFieldUI(sender as Control);
            if (indexFieldUI != null)
                RaiseIndexFieldChanged(sender, new IndexFieldChangedEventArgs(indexFieldUI.Id));
        }

        /// <summary>
        /// A click resets the rejected-leave count so the next Leave runs in full.
        /// </summary>
        private void indexFieldUI_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;
            
            m_FieldLeaveEventCalledCount = 0; // reset to 0 (it is for on enter event)
           
        }

        /// <summary>
        /// Validates the control on every value change, showing a tooltip on error; the value is
        /// not saved here, only on Leave or navigation. Skipped during batch loading.
        /// </summary>
        private void indexFieldUI_ValueChanged(object sender, EventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (_isDataLoading)
                return;

            IIndexFieldUI indexFieldUI = FindAssociatedIndexFieldUI(sender as Control);

            if (indexFieldUI != null)
                UpdateUI_ValidateFieldValue(m_JobsManager.CurrentDocument, indexFieldUI, true, indexFieldUI.Value, true);

        }

        /// <summary>
        /// Walks up the parent chain from the event's control to the nearest IIndexFieldUI, so
        /// events from an inner editor resolve to their field control; returns null when no
        /// ancestor is one.
        /// </summary>
        private IIndexFieldUI FindAssociatedIndexFieldUI(Control ctrlFromEvent)
        {
            IIndexFieldUI foundIndexField = null;
            Control c = ctrlFromEvent;
            do
            {
                if (c is IIndexFieldUI)
                {
                    foundIndexField = (IIndexFieldUI)c;
                    break;
                }
                c = c.Parent;
            } while (c != null);
            return foundIndexField;
        }

        /// <summary>
        /// Hovering a field with an error shows that message in a balloon at the field; hovering a
        /// valid field hides any balloon.
        /// </summary>
        private void indexFieldUI_MouseEnter(object sender, EventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (m_IsFatalErrorExceptionThrown)
                return;

            IIndexFieldUI indexFieldUI = FindAssociatedIndexFieldUI(sender as Control);
            if (indexFieldUI.IsErrorMessage)
            {
                m_EclipseToolsManager.RibbonForm.ShowBalloon(indexFieldUI.ErrorMessage, DevExpress.Utils.ToolTipLocation.TopRight, indexFieldUI.PointToScreen(indexFieldUI.FieldLocation));
            }
            else
            {
                m_EclipseToolsManager.RibbonForm.HideBalloon();
            }
        }

        /// <summary>
        /// Handles a new lookup row: its values are copied into the current document, the value is
        /// saved with forced update, and the match is validated with a tooltip on error.
        /// </summary>
        private void indexFieldUI_OdbcFieldValueChanged(object sender, OdbcIndexFieldChangedEventArgs e)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            IIndexFieldUI indexFieldUI = FindAssociatedIndexFieldUI(sender as Control);

            if (m_JobsManager.CurrentDocument == null)
                return;

            m_JobsManager.CurrentDocument.OdbcIndexValues = e.RowValues.Clone();
            UpdateUI_SetFieldValue(m_JobsManager.CurrentDocument, indexFieldUI, false, true);
            
            m_JobsManager.CurrentDocument.ValidateMatchingRowValue(indexFieldUI.Id, indexFieldUI.Value, false);
            UpdateUI_ValidateFieldValue(m_JobsManager.CurrentDocument, indexFieldUI, true, indexFieldUI.Value, true);

        }

        #endregion

        #region Key From Image Manager Events

        /// <summary>
        /// Dispatches mapped shortcut actions. CtrlX saves the current value and leaves Indexing
        /// mode before passing the command on; document keys go through the Raise navigation
        /// methods and their script checks; page keys move pages without those checks; edit and
        /// field actions go straight to the panel. An EclipseException is logged and shown against
        /// the panel.
        /// </summary>
        private void KeyFromImageUI_KeyboardActionRequested(object sender, KeyboardActionEventArgs e)
        {
            try
            {
                switch (e.Action)
                {
                    case EclipseShortcutKeysMappingAction.CtrlX:
                        {
                            UpdateUI_SaveCurrentIndexFieldValue(m_JobsManager.CurrentDocument);
                            UpdateUI_HideKFIPanel();
                            m_EclipseToolsManager.RibbonForm.HideBalloon();
                            KeyFromImageUI.ReceiveCommand(e.Action);
                            break;
                        }
                    case EclipseShortcutKeysMappingAction.CtrlPageDown:
                        {
                            this.RaiseGoToNextDocument(this, new EventArgs());
                            break;
                        }
                    case EclipseShortcutKeysMappingAction.CtrlPageUp:
                        {
                            this.RaiseGoToPreviousDocument(this, new EventArgs());
                            break;
                        }
                    case EclipseShortcutKeysMappingAction.CtrlEnd:
                        {
                            this.RaiseGoToLastDocument(this, new EventArgs());
                            break;
                        }
                    case EclipseShortcutKeysMappingAction.CtrlHome:
                        {
                            this.RaiseGoToFirstDocument(this, new EventArgs());
                            break;
                        }
                    case EclipseShortcutKeysMappingAction.PageUp:
                        {
                            m_JobsManager.MoveToPrevPage(false);
                            break;
                        }
                    case EclipseShortcutKeysMappingAction.PageDown:
                        {
                            m_JobsManager.MoveToNextPage(false);
                            break;
                        }
                    case EclipseShortcutKeysMappingAction.CtrlV:
                    case EclipseShortcutKeysMappingAction.CtrlC:
                    case EclipseShortcutKeysMappingAction.CtrlZ:
                    case EclipseShortcutKeysMappingAction.KFI_NEXT_FIELD:
                    case EclipseShortcutKeysMappingAction.KFI_PREVIOUS_FIELD:
                    case EclipseShortcutKeysMappingAction.KFI_INVALID_FIELD:
                        {
                            KeyFromImageUI.ReceiveCommand(e.Action);
                            break;
                        }

                }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                m_LogManager.Log(KeyFromImageUI,ex.Message, VRSUICommonTools.LogLevel2.Error);
                VRSUICommonTools.EclipseMessageBox.ShowException(KeyFromImageUI,ex);
            }
        }

        /// <summary>
        /// Closing the dock panel is never cancelled here; it runs the shared close path with a
        /// fresh EventArgs.
        /// </summary>
        private void KeyFromImageManager_ClosingPanel(object sender, DockPanelCancelEventArgs e)
        {
            RaiseKeyFromImagePanelClosed(sender, new EventArgs());
        }

        #endregion

        #region Indexing Helper Methods

        /// <summary>
        /// Moves to the next field failing indexing validation in the batch. With
        /// validateFromTheFirstDocument the search starts at the first document; otherwise it
        /// searches after the current position and wraps to the first failure. Before moving, the
        /// current field's post-processing must pass, and the document's too when the target is
        /// another document; with nothing found it shows the no-invalid-field balloon and reports
        /// completion.
        /// </summary>
        public void GoToNextInvalidFieldInBatch(bool validateFromTheFirstDocument)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            // Focus is taken off the index fields before any move.
            UpdateUI_ClearIndexFieldUIFocus();

            DiskBatch currentBatch = this.m_JobsManager.CurrentBatch;
            if (currentBatch == null)
                return;

            int documentNumber = 0;
            Guid indexFieldId;
            if (validateFromTheFirstDocument)
            {
                currentBatch.GetFirstIndexingFailure(false, out documentNumber, out indexFieldId);

            }
            else
            {
                // Example: failures in documents 2 and 5 with the user already past document 5
                // give no number above zero, so the search restarts from the first document and
                // lands on document 2.
                currentBatch.GetNextIndexingFailure(false, out documentNumber, out indexFieldId);

                if (documentNumber <= 0)
                    currentBatch.GetFirstIndexingFailure(false, out documentNumber, out indexFieldId);
            }

            if (documentNumber > 0)
            {
                // Only a current field can owe post-processing; a rejection leaves the user where
                // they are.
                if (m_JobsManager.CurrentIndexField != null)
                {
                    IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
                    string ValidationErrorMessage = String.Empty;
                    string ActiveIndexFieldName = String.Empty;
                    bool processed = HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName);
                    if (!processed)
                        return;
                }

                FireTaskStatusTextEvent(this, new TaskStatusTextEventArgs(string.Empty));

                if (m_JobsManager.CurrentDocument != null)
                {
                    // Staying in the same document: dropping to document 0 first makes the
                    // SetCurrent below select it anew, except while document post-processing is
                    // owed, when the document is kept as it is.
                    if (documentNumber == m_JobsManager.CurrentDocument.Number)
                    {
                        if (!m_TriggeredValidationScriptEventsStack.Contains(eValidationScriptTrigger.TriggerDocumentPostProcessing))
                            m_JobsManager.SetCurrentDocument(0);
                    }
                    else
                    {
                        // Leaving the current document needs its post-processing to pass.
                        if (!HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true))
                            return;
                    }
                }

                DiskDocument targetDocument = m_JobsManager.CurrentBatch.GetDocument(documentNumber);
                int targetPageNumber = 0;

                // Keeps the current field's page when the target document has that many pages,
                // else uses page 1, or 0 for a document with no pages. Example: a field on page 3
                // moving to a 2-page document lands on page 1.
                if (m_JobsManager.CurrentIndexField != null)
                {
                    if (m_JobsManager.CurrentIndexField.OnPage <= targetDocument.PageCount)
                        targetPageNumber = m_JobsManager.CurrentIndexField.OnPage;
                    else
                        targetPageNumber = (targetDocument.PageCount > 0) ? 1 : 0;
                }

                // Document and page are set before the field so the field is selected within the
                // target document.
                m_JobsManager.SetCurrent(targetDocument.Number, targetPageNumber);

                m_JobsManager.SetCurrentIndexField(indexFieldId, true);

                // false tells subscribers that invalid fields remain.
                RaiseIndexingStatusChanged(new IndexingStatusChangedEventArgs(false));
                
                return;
            }

            // Nothing invalid: a search from the first document also resets the view to the first
            // document and its first editable field, or its first page when every field is
            // read-only.
            if (validateFromTheFirstDocument)
            {
                if ((m_JobsManager.CurrentDocument != null) && (currentBatch.FirstDocumentNumber == m_JobsManager.CurrentDocument.Number))
                    m_JobsManager.SetCurrentDocument(0);
                
                m_JobsManager.SetCurrentDocument(currentBatch.FirstDocumentNumber);

                if ((m_JobsManager.IndexFieldsList != null) && (m_JobsManager.IndexFieldsList.Length > 0))
                {
                    Guid firstNonReadOnlyIndexFieldId = Guid.Empty;

                    foreach (IndexField indexField in m_JobsManager.IndexFieldsList)
                    {
                        if (!indexField.ReadOnly)
                        {
                            firstNonReadOnlyIndexFieldId = indexField.Id;
                            break;
                        }
                    }

                    if (firstNonReadOnlyIndexFieldId != Guid.Empty)
                    {
                        m_JobsManager.SetCurrentIndexField(firstNonReadOnlyIndexFieldId, true);
                    }
                    else
                    {
                        DiskPage firstPage = m_JobsManager.CurrentDocument.GetFirstPage(true);

                        int currentPageNumber = 0;
                        if (firstPage != null)
                            currentPageNumber = firstPage.Number;

                        m_JobsManager.SetCurrentPage(currentPageNumber);
                    }
                }
            }

            // Reached in both search modes when no failure exists; true reports that indexing is
            // complete.
            m_EclipseToolsManager.RibbonForm.ShowBalloonEx(Resources.KeyFromImage_NoInvalidField, ToolTipLocation.TopRight, PlaceID.ImagingStudy);
            RaiseIndexingStatusChanged(new IndexingStatusChangedEventArgs(true));
        }

        /// <summary>
        /// Focuses the current document's first failing field; with none, its first field that is
        /// editable or read-only and sticky, else its first page. Unless document post-processing
        /// is owed, OnCurrentDocumentChanged is called first with no previous document, reloading
        /// the controls and running pre-processing.
        /// </summary>
        private void GoToNextInvalidFieldInDocument()
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            UpdateUI_ClearIndexFieldUIFocus();

            DiskBatch currentBatch = m_JobsManager.CurrentBatch;
            if ((currentBatch == null) || (currentBatch.CurrentDocument == null))
                return;

            if ((m_JobsManager.IndexFieldsList == null) || (m_JobsManager.IndexFieldsList.Length == 0))
                return;

            // The failing field is read before the reload below, so values changed by
            // pre-processing do not change the target.
            Guid targetIndexFieldId = currentBatch.CurrentDocument.GetFirstIndexingFailureId(false);

            if (!m_TriggeredValidationScriptEventsStack.Contains(eValidationScriptTrigger.TriggerDocumentPostProcessing))
                OnCurrentDocumentChanged(this, new CurrentDocumentChangedEventArgs(null, currentBatch.CurrentDocument));

            if (targetIndexFieldId == Guid.Empty)
            {
                Guid firstNonReadOnlyIndexFieldId = Guid.Empty;

                foreach (IndexField indexField in m_JobsManager.IndexFieldsList)
                {
                    // Unlike GoToNextInvalidFieldInBatch, a read-only sticky field also qualifies
                    // here; the first qualifying field in job order wins.
                    if (indexField.ReadOnly == true && indexField.Sticky == true)
                    {
                        firstNonReadOnlyIndexFieldId = indexField.Id;
                        break;
                    }
                    else if (!indexField.ReadOnly)
                    {
                        firstNonReadOnlyIndexFieldId = indexField.Id;
                        break;
                    }
                }                    

                if (firstNonReadOnlyIndexFieldId != Guid.Empty)
                {
                    m_JobsManager.SetCurrentIndexField(firstNonReadOnlyIndexFieldId, true);
                }
                else
                {
                    DiskPage firstPage = m_JobsManager.CurrentDocument.GetFirstPage(true);

                    int currentPageNumber = 0;
                    if (firstPage != null)
                        currentPageNumber = firstPage.Number;

                    m_JobsManager.SetCurrentPage(currentPageNumber);
                }
                return;
            }
            else
                m_JobsManager.SetCurrentIndexField(targetIndexFieldId, true);


        }

        /// <summary>
        /// Flags written by pre-processing scripts for per-batch validation and read by the loop in
        /// ViewersManager_WorkingModeChanged: whether a field is left to index, whether field
        /// pre-processing asked to skip the document or the field, and whether document
        /// pre-processing asked to skip. InitHelperScriptVariables clears all four.
        /// </summary>
        private bool b_IsExistFieldToIndex = false;
        private bool b_IsSaveAndSkipDocument = false;
        private bool b_IsSaveAndSkipField = false;
        private bool b_IsSaveAndSkip = false;

        /// <summary>
        /// Saves the current field and moves to the next non read-only field, or to the next document after the last field.
        /// </summary>
        /// <param name="bShouldCloseKeyFromImagePanel"></param>
        internal void GoToNextField(ref bool bShouldCloseKeyFromImagePanel)
        {
            // The value is saved before post-processing because the script reads the stored
            // document value, not the control. After the last field both field and document
            // post-processing must pass; on the last document the user is asked whether to
            // continue and No sets the close flag. Moving past the last document wraps to the top
            // of the batch.
            IIndexFieldUI currentIndexField = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);

            if (currentIndexField != null)
            {
                // Lookup fields first copy their row values into the document and validate with a
                // tooltip, then save with forced update so the row is stored even when the text is
                // unchanged.
                if (currentIndexField.GetType() == typeof(DataLookupUI))
                {
                    m_JobsManager.CurrentDocument.OdbcIndexValues = ((DataLookupUI)currentIndexField).RowEditValues.Clone();
                    UpdateUI_ValidateFieldValue(m_JobsManager.CurrentDocument, currentIndexField, true, currentIndexField.Value, true);
                    UpdateUI_SetFieldValue(m_JobsManager.CurrentDocument, currentIndexField, false, true);
                }
                else
                    UpdateUI_SetFieldValue(m_JobsManager.CurrentDocument, currentIndexField, false, false);
            }
            
            if (currentIndexField != null)
                m_JobsManager.SetDefaultConfidentForIndexField(currentIndexField.Id);
            
            m_bFinishedIndexing = false;

            IIndexFieldUI nextIndexField = GetNextNonReadonlyIndexField(currentIndexField, true); // will move to the next field and call for the post processing
            if (nextIndexField != null)
            {
                string ValidationErrorMessage = String.Empty;
                string ActiveIndexFieldName = String.Empty;
                // Post-processing runs for the field being left; a rejection keeps the user on it.
                bool processed = HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexField, ref ValidationErrorMessage, ref ActiveIndexFieldName);
                if (!processed)
                    return;

                m_JobsManager.SetCurrentIndexField(nextIndexField.Id, true);
                return;
            }

            string ValidationErrorMessage_ = String.Empty;
            string ActiveIndexFieldName_ = String.Empty;
            bool processed_ = HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexField, ref ValidationErrorMessage_, ref ActiveIndexFieldName_);
            if (!processed_)
                return;

            if (!HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true))
                return;

            if (m_JobsManager.CurrentBatch.LastDocumentNumber == m_JobsManager.CurrentDocument.Number) //Index the last field on the last document
            {
                int firstDocumentNbr = 0;
                Guid indexFieldId = Guid.Empty;

                // The end-of-batch prompt differs by whether any indexing failure remains in the
                // batch; Yes continues to the wrap-around below.
                m_JobsManager.CurrentBatch.GetFirstIndexingFailure(false, out firstDocumentNbr, out indexFieldId);

                if (Guid.Empty.Equals(indexFieldId))
                {
                    if (System.Windows.Forms.DialogResult.No == VRSUICommonTools.EclipseMessageBox.ShowMessage(Resources.Msg_GoToEndOfBatchWithAllDocumentsProcessed, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {
                        b_IsExistFieldToIndex = false;
                        bShouldCloseKeyFromImagePanel = true; 
                        return;
                    }
                }
                else
                {
                    if (System.Windows.Forms.DialogResult.No == VRSUICommonTools.EclipseMessageBox.ShowMessage(Resources.Msg_GoToEndOfBatchWithNotAllDocumentsProcessed, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                    {                        
                        b_IsExistFieldToIndex = false;
                        bShouldCloseKeyFromImagePanel = true;
                        return;
                    }
                }
            }

            int currentDocNumber = m_JobsManager.CurrentDocument.Number;
            m_JobsManager.MoveToNextDoc();
            int nextDocNumber = m_JobsManager.CurrentDocument.Number;

            // An unchanged number means there was no next document; the document is reselected
            // through document 0 and the view moves to the top of the batch.
            if (currentDocNumber == nextDocNumber)
            {
                m_JobsManager.SetCurrentDocument(0);
                m_JobsManager.SetCurrentDocument(currentDocNumber);
                m_JobsManager.MoveToTopOfBatch();
            }

            // The new document starts at its first editable field.
            nextIndexField = GetFirstNonReadonlyIndexField();
            if (nextIndexField != null)
            {
                m_JobsManager.SetCurrentIndexField(nextIndexField.Id, true);
            }
        }

        /// <summary>
        /// Saves the current field with an error tooltip; a valid value moves on to the next
        /// failing field after the current position, an invalid one keeps the user on the field and
        /// reports that indexing is incomplete. Does nothing when the panel has no fields.
        /// </summary>
        internal void GoToNextInvalidField()
        {
            if (0 >= m_KeyFromImageUI.IndexFields.Count)
                return;

            IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
            try
            {
                if (UpdateUI_SetFieldValue(m_JobsManager.CurrentDocument, currentIndexFieldUI, true, false))
                    GoToNextInvalidFieldInBatch(false);
                else
                    if (currentIndexFieldUI != null)
                    {
                        RaiseIndexingStatusChanged(new IndexingStatusChangedEventArgs(false));
                        // Replays Leave and Enter on the field through RaiseIndexingFocusChanged.
                        RaiseIndexingFocusChanged(new IndexingFocusChangedEventArgs((Control)currentIndexFieldUI));
                    }
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                // An EclipseException from saving or navigating puts its message on the current
                // control and refocuses it.
                m_LogManager.Log(this, ex.Message, VRSUICommonTools.LogLevel2.Error);
                currentIndexFieldUI.ErrorMessage = ex.Message;
                currentIndexFieldUI.SetFocus(true);

                RaiseIndexingStatusChanged(new IndexingStatusChangedEventArgs(false));
            }
        }

        /// <summary>
        /// Mirror of GoToNextField moving backward, except that post-processing runs only when
        /// leaving the document from its first editable field; moving to a previous field in the
        /// same document calls no script here. Before the first document it wraps to the bottom of
        /// the batch and lands on the last editable field.
        /// </summary>
        internal void GoToPrevField()
        {
            IIndexFieldUI currentIndexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);
            UpdateUI_SetFieldValue(m_JobsManager.CurrentDocument, currentIndexFieldUI, false, false);

            IIndexFieldUI prevIndexField = GetNextNonReadonlyIndexField(currentIndexFieldUI, false);
            if (prevIndexField != null)
            {
                m_JobsManager.SetCurrentIndexField(prevIndexField.Id, true);
                return;
            }

            string ValidationErrorMessage = String.Empty;
            string ActiveIndexFieldName = String.Empty;
            bool processed = HandleValidationScriptFieldPostProcessingEvent(m_JobsManager.CurrentDocument, currentIndexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName);
            if (!processed)
                return;

            if (!HandleValidationScriptDocumentPostProcessingEvent(m_JobsManager.CurrentDocument, true))
                return;

            int currentDocNumber = m_JobsManager.CurrentDocument.Number;
            m_JobsManager.MoveToPrevDoc();
            int prevDocNumber = m_JobsManager.CurrentDocument.Number;

            if (currentDocNumber == prevDocNumber)
            {
                m_JobsManager.SetCurrentDocument(0);
                m_JobsManager.SetCurrentDocument(currentDocNumber);
                m_JobsManager.MoveToBottomOfBatch();
            }

            prevIndexField = GetLastNonReadonlyIndexField();
            if (prevIndexField != null)
            {
                m_JobsManager.SetCurrentIndexField(prevIndexField.Id, true);
            }
        }

        /// <summary>
        /// Maps the user's role to the application value passed to the script; roles not listed
        /// keep the scanning value.
        /// </summary>
        private ApplicationEnum GetApplicationEnum(RoleType fromRoleType)
        {
            ApplicationEnum eApplication = ApplicationEnum.eApplicationScan;
        
            switch (fromRoleType)
            {
                case RoleType.Administration:
                    eApplication = ApplicationEnum.eApplicationAdmin;
                    break;
                case RoleType.Indexing:
                    eApplication = ApplicationEnum.eApplicationIndex;
                    break;
                case RoleType.Scanning:
                    eApplication = ApplicationEnum.eApplicationScan;
                    break;
                case RoleType.Qa:
                    eApplication = ApplicationEnum.eApplicationQA;
                    break;
                case RoleType.Export:
                    eApplication = ApplicationEnum.eApplicationExport;
                    break;
                case RoleType.FullAccess:
                    eApplication = ApplicationEnum.eApplicationAll;
                    break;
                case RoleType.Validation:
                    eApplication = ApplicationEnum.eApplicationValidation;
                    break;
            }
            return eApplication;
        }

        /// <summary>
        /// Loads the job's document validation script for the batch when one exists. A script that
        /// is not compiled only shows a warning and leaves the panel open. On success the stack is
        /// reset to hold only the batch-unload trigger and the script's batch-load event fires; any
        /// exception shows the error and sets bShouldCloseIndexPnl.
        /// </summary>
        private void HandleValidationScriptBatchLoadingEvent(ref bool bShouldCloseIndexPnl)
        {
            try
            {
                DiskJob diskJob = m_JobsManager.CurrentJob;
                if (m_JobsManager.ValidationScriptExists(diskJob, ScriptType.Document) == false)
                    return;

                INetScriptGenerator NetScriptGenerationExecution = new NetScriptGenerator();
                // Only the first entry of ValidationScripts is used, for both the compile check
                // and the assembly path below.
                if (NetScriptGenerationExecution.IsDocumentScriptCompiled(EclipseStorage.Storage.StorageInfo.ScriptsPath, diskJob.Profile.ValidationScripts[0].ProjectName, diskJob.Profile.ValidationScripts[0].ProjectName, diskJob.Profile.ValidationScripts[0].ScriptID) == false)
                {
                    VRSUICommonTools.EclipseMessageBox.ShowWarning(Resources.Warning_IndexingWithScriptNotCompiled);
                    return;
                }

                // A new batch load clears a fatal error left by an earlier batch.
                m_IsFatalErrorExceptionThrown = false;
                m_NetScriptAppDomain.LoadNetScript(typeof(Galtarix.Eclipse.Scripting.NetScript.NetScript));
                m_NetScriptExecution = m_NetScriptAppDomain.NetScript;

                m_NetScriptExecution.SetScriptsPath(EclipseStorage.Storage.StorageInfo.ScriptsPath);

                // The script starts with the batch's first document as its document object.
                Object documentObject = m_JobsManager.CurrentBatch.Documents[0];
                Object batchObject = m_JobsManager.CurrentBatch;
                // The assembly path is built as
                // ScriptsPath\ScriptID\ProjectName\bin\ProjectName.dll.
                m_NetScriptExecution.LoadDocumentScript(documentObject, batchObject, string.Format(@"{0}\{1}\{2}\bin\{3}.dll", EclipseStorage.Storage.StorageInfo.ScriptsPath, diskJob.Profile.ValidationScripts[0].ScriptID, diskJob.Profile.ValidationScripts[0].ProjectName, diskJob.Profile.ValidationScripts[0].ProjectName), GetApplicationEnum(m_appSettingsManager.RoleType), Utilities.GetFullUserName());

                // The batch-unload marker stays at the bottom of the stack for the whole batch;
                // document and field triggers are pushed above it.
                m_TriggeredValidationScriptEventsStack.Clear();
                m_TriggeredValidationScriptEventsStack.Push(eValidationScriptTrigger.TriggerBatchUnload);
                m_NetScriptExecution.TriggerBatchLoad();
            }
            catch (System.Exception exc)
            {
                VRSUICommonTools.EclipseMessageBox.ShowError(string.Format(Resources.Error_ValidationScript_FatalErrorException, exc.Message));
                bShouldCloseIndexPnl = true;
            }
        }

        /// <summary>
        /// Fires the script's batch-unload event if it is still owed, popping everything down to
        /// and including its marker; the script is then unloaded and the reference cleared even
        /// when the event threw. Does nothing when no script is loaded.
        /// </summary>
        private void HandleValidationScriptBatchUnloadingEvent()
        {
            if (m_NetScriptExecution != null)
            {
                try
                {
                    if (m_TriggeredValidationScriptEventsStack.Contains(eValidationScriptTrigger.TriggerBatchUnload))
                    {
                        while ((m_TriggeredValidationScriptEventsStack.Count > 0) && (m_TriggeredValidationScriptEventsStack.Pop() != eValidationScriptTrigger.TriggerBatchUnload)) ;

                        m_NetScriptExecution.TriggerBatchUnload(); 
                    }
                }
                catch (Exception exc)
                {
                    VRSUICommonTools.EclipseMessageBox.ShowError(exc.Message);
                }
                m_NetScriptAppDomain.UnloadNetScript();
                m_NetScriptExecution = null;
            }
        }

        /// <summary>
        /// Runs document pre-processing for a newly shown document and copies changed values into
        /// the controls. It records the document number and pushes the post-processing trigger
        /// first, so the document is not pre-processed twice before its post-processing. On save
        /// and skip the changed values are saved and the document skipped, or per batch
        /// b_IsExistFieldToIndex is set. Returns false only after a script exception other than a
        /// missing method.
        /// </summary>
        private bool HandleValidationScriptDocumentPreProcessingEvent(DiskDocument document, bool alreadlyProcessed, ref bool saveAndSkip)
        {
            // Added flag isOk if any scripts functions on KFI panel show, goes wrong then should stop processing.
            bool isOk = true;

            try
            {
                // With the panel hidden, scripts are not called and the result is success.
                if (m_DockPanelKeyFromImage.Visibility == DockVisibility.Hidden)
                    return isOk;

                if (document == null)
                    return isOk;

                m_PreviousIndexingDocumentNumber = document.Number;
                

                if (m_NetScriptExecution != null)
                {
                    // An owed document post-processing means pre-processing already ran for the
                    // document on screen.
                    if (m_TriggeredValidationScriptEventsStack.Contains(eValidationScriptTrigger.TriggerDocumentPostProcessing))
                        return isOk;

                    // Snapshot of the stored values by label, restored when the script throws
                    // RejectAndSkipDocumentException.
                    m_OriginalFieldValues = new Dictionary<string, string>();
                    for (int fieldIndex = 0; fieldIndex < document.OfBatch.OfJob.IndexFields.Length; fieldIndex++)
                    {
                        string fieldValue = document.GetIndexDataValue(document.OfBatch.OfJob.IndexFields[fieldIndex].Label);
                        m_OriginalFieldValues.Add(document.OfBatch.OfJob.IndexFields[fieldIndex].Label, fieldValue);
                    }

                    m_TriggeredValidationScriptEventsStack.Push(eValidationScriptTrigger.TriggerDocumentPostProcessing);
                    m_NetScriptExecution.TriggerDocumentPreProcessing(document, alreadlyProcessed, ref saveAndSkip);

                    // Each control reloads its settings from the job field, then takes the
                    // script's value for its label when that value is non-null and differs from
                    // the control text; this loop changes controls only, not the document.
                    for (int i = 0; i < m_KeyFromImageUI.IndexFields.Count; i++)
                    {

                        m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id).LoadSettings(document.OfBatch.OfJob.IndexFields[i]);

                        string originalFieldValue = m_KeyFromImageUI.GetFieldValue(m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id));

                        string newFieldValue = m_NetScriptExecution.GetIndexFieldValue(document.OfBatch.OfJob.IndexFields[i].Label, originalFieldValue);

                        if (newFieldValue != null && false == originalFieldValue.Equals(newFieldValue))
                            ((IIndexFieldUI)m_KeyFromImageUI.IndexFields[i]).Value = newFieldValue;
                    }

                    // Save and skip also writes the script's values into the document with forced
                    // update, since the document is about to be left.
                    if (saveAndSkip)
                    {
                        for (int fieldIndex = 0; fieldIndex < document.OfBatch.OfJob.IndexFields.Length; fieldIndex++)
                        {
                            string originalFieldValue = m_KeyFromImageUI.GetFieldValue(m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[fieldIndex].Id));
                            string newFieldValue = m_NetScriptExecution.GetIndexFieldValue(document.OfBatch.OfJob.IndexFields[fieldIndex].Label, originalFieldValue);
                            if (newFieldValue != null && false == originalFieldValue.Equals(newFieldValue))
                            {
                                IIndexFieldUI indexFieldUI = m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[fieldIndex].Id);
                                indexFieldUI.Value = newFieldValue;
                                UpdateUI_SetFieldValue(document, indexFieldUI, false, true);
                            }
                        }

                        if (AreIndexFieldsValidatedPerBatch == false)
                            RaiseGoToNextDocument(this, new EventArgs()); // When user navigates to next document
                        else
                        {
                            // The last-document test compares with GetDocument(DocumentCount), so
                            // document numbers are expected to run from 1 to the count.
                            bool isLastDoc = m_JobsManager.CurrentJob.CurrentBatch.CurrentDocument == m_JobsManager.CurrentJob.CurrentBatch.GetDocument(m_JobsManager.CurrentJob.CurrentBatch.DocumentCount);
                            b_IsExistFieldToIndex = isLastDoc == false ? true : false;
                        }
                    }

                    b_IsSaveAndSkip = saveAndSkip;
                }
            }
            catch (EclipseCommonException.MissingValidationScriptMethodException)
            {
                // A script without this method counts as passing.
                return isOk;
            }
            catch (Exception exc)
            {
                // Other exceptions go through the common handler as document validation, clear the
                // per-batch flags and make the result false.
                HandleValidationScriptExceptions(document, m_OriginalFieldValues, exc, true);
                b_IsExistFieldToIndex = false;
                b_IsSaveAndSkip = false;
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// Runs the document post-processing owed for the document pre-processed earlier, found by
        /// m_PreviousIndexingDocumentNumber rather than by the argument, then copies changed values
        /// into the controls and the document and clears that document's error message. Nothing
        /// runs when the panel is hidden, nothing is owed or no script is loaded. A script
        /// exception makes the result false.
        /// </summary>
        private bool HandleValidationScriptDocumentPostProcessingEvent(DiskDocument document, bool dataAccepted)
        {
            // Added flag isOk if any scripts functions on KFI panel show, goes wrong then should stop processing.
            bool isOk = true;

            try
            {
                if (m_DockPanelKeyFromImage.Visibility == DockVisibility.Hidden)
                    return isOk;

                // Example: pre-processing document 4 sets the number to 4; leaving it calls this
                // with document 4 or 5 and post-processing runs for document 4; afterwards the
                // number is -1 and a second call does nothing.
                if ((document == null) && (-1 == m_PreviousIndexingDocumentNumber))
                    return isOk;

                if ((document == null) || (-1 != m_PreviousIndexingDocumentNumber))
                {
                    DiskDocument previousDocument = null;

                    if (document != null)
                        previousDocument = document.OfBatch.GetDocument(m_PreviousIndexingDocumentNumber);
                    else
                        previousDocument = m_JobsManager.CurrentBatch.GetDocument(m_PreviousIndexingDocumentNumber);


                    if (m_NetScriptExecution != null)
                    {
                        // Pops down to and including the document marker, so a field
                        // post-processing still queued above it is dropped. Example: bottom to top
                        // BatchUnload, DocumentPost, FieldPost leaves only BatchUnload.
                        if (m_TriggeredValidationScriptEventsStack.Contains(eValidationScriptTrigger.TriggerDocumentPostProcessing))
                        {
                            while ((m_TriggeredValidationScriptEventsStack.Count > 0) && (m_TriggeredValidationScriptEventsStack.Pop() != eValidationScriptTrigger.TriggerDocumentPostProcessing)) ;

                            m_NetScriptExecution.TriggerDocumentPostProcessing(previousDocument, dataAccepted);

                            for (int i = 0; i < document.OfBatch.OfJob.IndexFields.Length; i++)
                            {
                                m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id).LoadSettings(document.OfBatch.OfJob.IndexFields[i]);

                                string originalFieldValue = m_KeyFromImageUI.GetFieldValue(m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id));
                                string newFieldValue = m_NetScriptExecution.GetIndexFieldValue(document.OfBatch.OfJob.IndexFields[i].Label, originalFieldValue);

                                if (newFieldValue != null && false == originalFieldValue.Equals(newFieldValue))
                                {
                                    IIndexFieldUI indexFieldUI = m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id);
                                    indexFieldUI.Value = newFieldValue;
                                    UpdateUI_SetFieldValue(document, indexFieldUI, false, true);
                                }
                            }

                            // A passing post-processing clears the stored document-level error
                            // message.
                            previousDocument.DocumentInfo.ErrorMessage = null;

                            if (isOk)
                                m_PreviousIndexingDocumentNumber = -1;
                        }
                    }
                }
            }
            catch (EclipseCommonException.MissingValidationScriptMethodException)
            {
                return isOk;
            }
            catch (Exception exc)
            {
                // A ValidationErrorException outside closing re-queues the trigger so the next
                // attempt asks the script again; while closing, nothing is owed any more.
                if ((exc is ValidationErrorException) && (m_IsIndexingClosing == false))
                {
                    m_TriggeredValidationScriptEventsStack.Push(eValidationScriptTrigger.TriggerDocumentPostProcessing);
                }
                HandleValidationScriptExceptions(document, m_OriginalFieldValues, exc, true);
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// Returns the first control showing an error, in document then field order. Controls are
        /// looked up by field id, one per job field, so the result reflects the controls' current
        /// state rather than each document's stored values.
        /// </summary>
        internal IIndexFieldUI GetFirstInvalidField(DiskBatch batch)
        {
            foreach (DiskDocument doc in batch.Documents)
            {
                foreach (IndexField item in doc.IndexFields)
                {
                    IIndexFieldUI indexUI = m_KeyFromImageUI.GetIndexField(item.Id);
                    if (indexUI.IsErrorMessage)
                        return indexUI;
                }
            }
            return null;
        }
        /// <summary>
        /// Runs field pre-processing when a field becomes current, pushing the field
        /// post-processing trigger first so it runs once until that post-processing. The script's
        /// message and active field are applied; on success, SaveAndSkipDocument and
        /// SaveAndSkipField save the script's value for this field and then navigate at once, or
        /// per batch set b_IsExistFieldToIndex. The skip flags are copied into the b_ fields for
        /// the per-batch loop.
        /// </summary>
        private bool HandleValidationScriptFieldPreProcessingEvent(DiskDocument document, IIndexFieldUI currentIndexFieldUI, ref bool SaveAndSkipDocument, ref bool SaveAndSkipField, ref String ValidationErrorMessage, ref String ActiveIndexFieldName)
        {
            // Added flag isOk if any scripts functions on KFI panel show, goes wrong then should stop processing.
            bool isOk = true;

            try
            {
                if (m_DockPanelKeyFromImage.Visibility == DockVisibility.Hidden)
                    return isOk;


                if (document == null)
                    return isOk;

                if (currentIndexFieldUI == null)
                    return isOk;
                

                if (m_NetScriptExecution != null)
                {
                    if (m_TriggeredValidationScriptEventsStack.Contains(eValidationScriptTrigger.TriggerFieldPostProcessing))
                        return isOk;

                    m_TriggeredValidationScriptEventsStack.Push(eValidationScriptTrigger.TriggerFieldPostProcessing);
                    // The script returns whether the field passes; the ref parameters carry back
                    // the message and the field to activate.
                    isOk = m_NetScriptExecution.TriggerFieldPreProcessing(currentIndexFieldUI.Label, ref SaveAndSkipDocument, ref SaveAndSkipField, ref ValidationErrorMessage, ref ActiveIndexFieldName);
                    // Applied even on success, so an empty message resets the current field's
                    // error text.
                    HandleValidationScriptValidationErrorException(document, ActiveIndexFieldName, ValidationErrorMessage);

                    if (isOk)
                    {                        
                        if (SaveAndSkipDocument)
                        {
                            string newFieldValue = m_NetScriptExecution.GetIndexFieldValue(currentIndexFieldUI.Label, currentIndexFieldUI.Value);
                            currentIndexFieldUI.Value = newFieldValue;
                            UpdateUI_SetFieldValue(document, currentIndexFieldUI, false, true);

                            if (AreIndexFieldsValidatedPerBatch == false)
                                RaiseGoToNextDocument(this, new EventArgs()); // When user navigates to next document
                            else
                            {
                                bool isLastDoc = m_JobsManager.CurrentJob.CurrentBatch.CurrentDocument == m_JobsManager.CurrentJob.CurrentBatch.GetDocument(m_JobsManager.CurrentJob.CurrentBatch.DocumentCount);
                                b_IsExistFieldToIndex = isLastDoc == false ? true : false;
                            }
                        }
                        else if (SaveAndSkipField)
                        {
                            string newFieldValue = m_NetScriptExecution.GetIndexFieldValue(currentIndexFieldUI.Label, currentIndexFieldUI.Value);
                            currentIndexFieldUI.Value = newFieldValue;
                            UpdateUI_SetFieldValue(document, currentIndexFieldUI, false, true);

                            if (AreIndexFieldsValidatedPerBatch == false)
                            {
                                bool shouldCloseIndexPnl = false;
                                GoToNextField(ref shouldCloseIndexPnl); // When user navigates to next Field
                                if (shouldCloseIndexPnl)
                                    RaiseKeyFromImagePanelClosed(this, new EventArgs());
                            }   
                            else
                            {
                                bool isLastDoc = m_JobsManager.CurrentJob.CurrentBatch.CurrentDocument == m_JobsManager.CurrentJob.CurrentBatch.GetDocument(m_JobsManager.CurrentJob.CurrentBatch.DocumentCount);
                                // Example: on the last document, a skip on its last editable field
                                // gives b_IsExistFieldToIndex false and ends the per-batch loop;
                                // on any earlier field it stays true.
                                bool isLastField = GetNextNonReadonlyIndexField(currentIndexFieldUI, true) == null;
                                b_IsExistFieldToIndex = !(isLastDoc && isLastField);
                            }                                 
                        }
                        else if (!b_IsSaveAndSkip)
                        {
                            bool isLastDoc = m_JobsManager.CurrentJob.CurrentBatch.CurrentDocument == m_JobsManager.CurrentJob.CurrentBatch.GetDocument(m_JobsManager.CurrentJob.CurrentBatch.DocumentCount);
                            bool isLastField = GetNextNonReadonlyIndexField(currentIndexFieldUI, true) == null;
                            b_IsExistFieldToIndex = !(isLastDoc && isLastField);
                        }

                        b_IsSaveAndSkipField = SaveAndSkipField;
                        b_IsSaveAndSkipDocument = SaveAndSkipDocument;
                    }
                }
            }
            catch (EclipseCommonException.MissingValidationScriptMethodException)
            {
                return isOk;
            }
            catch (Exception exc)
            {
                // Handled as a field error, not as document validation.
                HandleValidationScriptExceptions(document, m_OriginalFieldValues, exc);
                b_IsExistFieldToIndex = false;
                b_IsSaveAndSkipField = false;
                b_IsSaveAndSkipDocument = false;
                isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// Clears the per-batch flags before a per-batch walk starts.
        /// </summary>
        private void InitHelperScriptVariables()
        {
            b_IsExistFieldToIndex = false;
            b_IsSaveAndSkipDocument = false;
            b_IsSaveAndSkipField = false;
            b_IsSaveAndSkip = false;
        }

        /// <summary>
        /// Runs the field post-processing owed for the field being left, passing the value stored
        /// in the document, so callers save the control value first. A rejection returns false and
        /// pushes the trigger back, so the next leave or navigation asks the script again; with
        /// nothing owed, no script or a hidden panel the result is true.
        /// </summary>
        private bool HandleValidationScriptFieldPostProcessingEvent(DiskDocument currentDocument, IIndexFieldUI currentIndexFieldUI, ref String ValidationErrorMessage, ref String ActiveIndexFieldName)
        {
            // Added flag isOk if any scripts functions on KFI panel show, goes wrong then should stop processing.
            bool isOk = true;

            try
            {
                if (m_DockPanelKeyFromImage.Visibility == DockVisibility.Hidden)
	                return isOk;

                if (currentDocument == null)
		            return isOk;

                if (currentIndexFieldUI == null)
                    return isOk;

                if (m_NetScriptExecution != null)
                {
                    // Popping down to the marker also discards any trigger pushed above it.
                    if (m_TriggeredValidationScriptEventsStack.Contains(eValidationScriptTrigger.TriggerFieldPostProcessing))
                    {
                        while ((m_TriggeredValidationScriptEventsStack.Count > 0) && (m_TriggeredValidationScriptEventsStack.Pop() != eValidationScriptTrigger.TriggerFieldPostProcessing)) ;
                        
                        isOk = m_NetScriptExecution.TriggerFieldPostProcessing(currentIndexFieldUI.Label,currentDocument.GetIndexDataValue(currentIndexFieldUI.Label), ref ValidationErrorMessage, ref ActiveIndexFieldName);
                        HandleValidationScriptValidationErrorException(currentDocument, ActiveIndexFieldName, ValidationErrorMessage);

                        if (!isOk)
                            m_TriggeredValidationScriptEventsStack.Push(eValidationScriptTrigger.TriggerFieldPostProcessing);
                    }
                }
            }
            catch (EclipseCommonException.MissingValidationScriptMethodException)
            {
                return isOk;
            }
            catch (Exception exc)
            {
                // As in document post-processing, a ValidationErrorException outside closing
                // re-queues the trigger before the error is shown.
                if ((exc is ValidationErrorException) && (m_IsIndexingClosing == false))
                {
                    m_TriggeredValidationScriptEventsStack.Push(eValidationScriptTrigger.TriggerFieldPostProcessing);
                }
                HandleValidationScriptExceptions(currentDocument, m_OriginalFieldValues, exc);
                isOk = false;
            }
            
            return isOk;
        }

        private void HandleValidationScriptValidationErrorException(DiskDocument document, String ActiveIndexFieldName, String ValidationErrorMessage)
        {           
            HandleValidationScriptValidationErrorException(document, ActiveIndexFieldName, ValidationErrorMessage, false);
        }

        /// <summary>
        /// Shows a script's validation outcome. The active field, or the current field when only a
        /// message is given, gets focus; a message also appears in a balloon and the status text.
        /// All controls then take changed script values, and the message is stored on the chosen
        /// field: for document validation as the document's error and invalid field id, otherwise
        /// as the field's error in control and document.
        /// </summary>
        private void HandleValidationScriptValidationErrorException(DiskDocument document, String ActiveIndexFieldName, String ValidationErrorMessage, bool isDocumentValidation)
        {            
            if (document == null)
                return;

            if (!String.IsNullOrEmpty(ActiveIndexFieldName))
            {                
                UpdateUI_SetFocus(document.OfBatch.OfJob.GetIndexFieldIndex(ActiveIndexFieldName), true);
            }
            else if (!String.IsNullOrEmpty(ValidationErrorMessage))
            {                
                // Without a named field, the job's current field receives focus.
                ActiveIndexFieldName = document.OfBatch.OfJob.CurrentIndexField.Label;
                
                UpdateUI_SetFocus(document.OfBatch.OfJob.GetIndexFieldIndex(ActiveIndexFieldName), true);
            }

            if (!String.IsNullOrEmpty(ValidationErrorMessage))
            {
                IIndexFieldUI currentIndexFieldUI = m_KeyFromImageUI.GetIndexField(ActiveIndexFieldName);
                m_EclipseToolsManager.RibbonForm.ShowBalloon(ValidationErrorMessage, ToolTipLocation.TopRight, currentIndexFieldUI.PointToScreen(currentIndexFieldUI.FieldLocation));
                FireTaskStatusTextEvent(this, new TaskStatusTextEventArgs(ValidationErrorMessage));
            }

            for (int i = 0; i < document.OfBatch.OfJob.IndexFields.Length; i++)
            {
                m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id).LoadSettings(document.OfBatch.OfJob.IndexFields[i]);

                string originalFieldValue = m_KeyFromImageUI.GetFieldValue(m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id));
                string newFieldValue = m_NetScriptExecution.GetIndexFieldValue(document.OfBatch.OfJob.IndexFields[i].Label, originalFieldValue);

                if (newFieldValue != null && false == originalFieldValue.Equals(newFieldValue))
                {
                    IIndexFieldUI indexFieldUI = m_KeyFromImageUI.GetIndexField(document.OfBatch.OfJob.IndexFields[i].Id);
                    indexFieldUI.Value = newFieldValue;
                    UpdateUI_SetFieldValue(document, indexFieldUI, false, true);
                }
            }

            // The error binds to the active field when one is given, otherwise to the job's
            // current field; an empty message clears the stored error there.
            String fieldToBind = String.IsNullOrEmpty(ActiveIndexFieldName) ? document.OfBatch.OfJob.CurrentIndexField.Label : ActiveIndexFieldName;

            IIndexFieldUI invalidDocumentFieldUI;
            if (isDocumentValidation)
            {
                if (!String.IsNullOrEmpty(ValidationErrorMessage))
                {
                    invalidDocumentFieldUI = m_KeyFromImageUI.GetIndexField(fieldToBind);
                    invalidDocumentFieldUI.ErrorMessage = ValidationErrorMessage;
                    document.DocumentInfo.InvalidIndexFieldId = invalidDocumentFieldUI.Id;
                }
                else
                    document.DocumentInfo.InvalidIndexFieldId = Guid.Empty;
                document.DocumentInfo.ErrorMessage = ValidationErrorMessage;
                return;
            }

            IIndexFieldUI invalidFieldUI = m_KeyFromImageUI.GetIndexField(fieldToBind);
            invalidFieldUI.ErrorMessage = ValidationErrorMessage;

            document.SetIndexErrorMessage(invalidFieldUI.Id, ValidationErrorMessage);
        }               

        private void HandleValidationScriptExceptions(DiskDocument document, Dictionary<string, string> originalFieldValues, Exception validationScriptException)
        {
            HandleValidationScriptExceptions(document, originalFieldValues, validationScriptException, false);
        }
        
        /// <summary>
        /// Sorts script exceptions into four outcomes. FatalErrorException and any unknown
        /// exception stop script work: the fatal flag is set, owed triggers dropped, the error
        /// shown and the panel closed; unknown ones are also logged. ValidationErrorException
        /// becomes an error on its active field, or on the current field when none is named.
        /// RejectAndSkipDocumentException restores the pre-processing snapshot and moves to the
        /// next document, or closes on the last one.
        /// </summary>
        private void HandleValidationScriptExceptions(DiskDocument document, Dictionary<string, string> originalFieldValues, Exception validationScriptException, bool isDocumentValidation)
        {
            if (validationScriptException == null)
                return;

            if (document == null)
                return;

            if(validationScriptException is FatalErrorException)
            {
                m_IsFatalErrorExceptionThrown = true;
                m_TriggeredValidationScriptEventsStack.Clear();

                VRSUICommonTools.EclipseMessageBox.ShowError(string.Format(Resources.Error_ValidationScript_FatalErrorException, validationScriptException.Message));                
                RaiseKeyFromImagePanelClosed(this, new EventArgs());
            }
            else if (validationScriptException is ValidationErrorException)
            {                
                ValidationErrorException ex = (ValidationErrorException)validationScriptException;
                if (ex.ActiveField == null)
                    HandleValidationScriptValidationErrorException(document,
                                                                   document.OfBatch.OfJob.CurrentIndexField.Label,
                                                                   ex.Message,
                                                                   isDocumentValidation);
                else
                    HandleValidationScriptValidationErrorException(document,
                                                                   ex.ActiveField.Name,
                                                                   ex.Message,
                                                                   isDocumentValidation); 
            }
            else if (validationScriptException is RejectAndSkipDocumentException)
            {
                VRSUICommonTools.EclipseMessageBox.ShowError(string.Format(Resources.Error_ValidationScript_RejectAndSkipDocumentException, validationScriptException.Message));

                // Each restored value is written to its control and saved to the document with
                // forced update.
                foreach (KeyValuePair<String, String> originalFieldValue in originalFieldValues)
                {
                    IIndexFieldUI indexFieldUI = m_KeyFromImageUI.GetIndexField(originalFieldValue.Key);
                    indexFieldUI.Value = originalFieldValue.Value;
                    UpdateUI_SetFieldValue(document, indexFieldUI, false, true);
                }

                // While closing, only the restore happens and no navigation follows.
                if (m_IsIndexingClosing) return;
                    
                DiskDocument currentDocument = document;
                DiskDocument nextDocument = currentDocument.OfBatch.GetNextDocument(currentDocument.Number);

                if (nextDocument == null)
                    RaiseKeyFromImagePanelClosed(this, new EventArgs());
                else
                    RaiseGoToNextDocument(this, new EventArgs());
            }
            else
            {
                m_IsFatalErrorExceptionThrown = true;
                m_TriggeredValidationScriptEventsStack.Clear();
                m_LogManager.Log(this, validationScriptException, VRSUICommonTools.LogLevel2.Debug);
                VRSUICommonTools.EclipseMessageBox.ShowError(string.Format(Resources.Error_ValidationScript_FatalErrorException, validationScriptException.Message));
                RaiseKeyFromImagePanelClosed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Saves the current control's value into the document when a current field exists, then
        /// runs its owed post-processing; the script's result is ignored here, so callers check
        /// again through their own post-processing call.
        /// </summary>
        public void UpdateUI_SaveCurrentIndexFieldValue(DiskDocument currentDocument)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if ((currentDocument != null) && (KeyFromImageUI.GetCurrentIndexField() != null))
            {
                IIndexFieldUI indexFieldUI = (m_JobsManager.CurrentIndexField == null) ? null : m_KeyFromImageUI.GetIndexField(m_JobsManager.CurrentIndexField.Id);

                // Nothing is saved when the document has no stored value and the control is empty.
                if (currentDocument.GetIndexValueData(indexFieldUI.Id).Value != null || string.Empty != indexFieldUI.Value)
                    UpdateUI_SetFieldValue(currentDocument, indexFieldUI, false, false);
                
                string ValidationErrorMessage = null;
                string ActiveIndexFieldName = null;
                HandleValidationScriptFieldPostProcessingEvent(currentDocument, indexFieldUI, ref ValidationErrorMessage, ref ActiveIndexFieldName);
            }
        }

        /// <summary>
        /// Tears the panel down: choice list popup size goes to the settings (the last choice list
        /// seen wins), every handler attached in UpdateUI_AddAllFields is detached, last values are
        /// cleared and the controls removed. A database lookup table with load type FirstTime is
        /// also cleared from the job's cache.
        /// </summary>
        private void UpdateUI_RemoveAllFields()
        {
            foreach (IIndexFieldUI indexField in KeyFromImageUI.IndexFields)
            {
                if (indexField is ChoiceListUI)
                {
                    m_appSettingsManager.IndexDropDownWidth = ((ChoiceListUI)indexField).PopupWidth;
                    m_appSettingsManager.IndexDropDownRows = ((ChoiceListUI)indexField).DropDownRows;
                }
                indexField.FieldEnter -= new EventHandler(indexFieldUI_Enter);
                indexField.FieldLeave -= new EventHandler(indexFieldUI_Leave);
                indexField.FieldMouseEnter -= new System.EventHandler(indexFieldUI_MouseEnter);
                indexField.FieldMouseClick -= new MouseEventHandler(indexFieldUI_MouseClick); // For onEnter Evt because onEnter occurs too.
                indexField.FieldValueChanged -= new EventHandler(indexFieldUI_ValueChanged);
                indexField.OdbcFieldValueChanged -= new OdbcIndexingEventHandler(indexFieldUI_OdbcFieldValueChanged);
            }
            if (m_lastIndexValues != null)
            {
                m_lastIndexValues.Clear();
            }
            KeyFromImageUI.ClearAllIndexFields();

            if ((m_JobsManager != null) && (m_JobsManager.CurrentJob != null))
            {
                IndexField dbIndexField = m_JobsManager.CurrentJob.DbLookupIndexField;
                if ((dbIndexField != null) && (dbIndexField.LoadType == LoadTableType.FirstTime))
                {
                    m_JobsManager.CurrentJob.ClearDBIndexFieldCachedDataTable();
                }
            }
        }

        /// <summary>
        /// Creates one control per job field in job order, applies the saved choice list popup
        /// size, seeds m_lastIndexValues with each control's initial text and attaches the handlers
        /// that UpdateUI_RemoveAllFields detaches; both lists must stay in step.
        /// </summary>
        private void UpdateUI_AddAllFields()
        {
            if ((m_JobsManager.CurrentJob == null) || (m_JobsManager.CurrentJob.IndexFields == null))
                return;
            m_lastIndexValues = new Dictionary<System.Guid, string>();
            foreach (IndexField indexField in m_JobsManager.CurrentJob.IndexFields)
            {
                IIndexFieldUI kfiUI = KeyFromImageUI.AddIndexField(indexField);
                if (kfiUI is ChoiceListUI)
                {
                    ((ChoiceListUI)kfiUI).PopupWidth = m_appSettingsManager.IndexDropDownWidth;
                    ((ChoiceListUI)kfiUI).DropDownRows = m_appSettingsManager.IndexDropDownRows;
                }
                m_lastIndexValues.Add(kfiUI.Id,kfiUI.Value);
                kfiUI.FieldEnter += new EventHandler(indexFieldUI_Enter);
                kfiUI.FieldLeave += new EventHandler(indexFieldUI_Leave);
                kfiUI.FieldMouseEnter += new System.EventHandler(indexFieldUI_MouseEnter);
                kfiUI.FieldMouseClick += new MouseEventHandler(indexFieldUI_MouseClick);
                kfiUI.FieldValueChanged += new EventHandler(indexFieldUI_ValueChanged);
                kfiUI.OdbcFieldValueChanged += new OdbcIndexingEventHandler(indexFieldUI_OdbcFieldValueChanged);

            }
        }

        public void UpdateUI_PerformLayout()
        {
            KeyFromImageUI.DoLayout();
        }
        
        /// <summary>
        /// Rebuilds every control for the current job with layout suspended, then lays them out and
        /// focuses the current field. Does nothing without a panel or a job.
        /// </summary>
        private void UpdateUI_PopulateKFIPanel()
        {
            if (m_KeyFromImageUI == null)
                return;
            if (m_JobsManager.CurrentJob != null)
            {
                m_KeyFromImageUI.SuspendLayout();
                UpdateUI_RemoveAllFields();
                UpdateUI_AddAllFields();
                m_KeyFromImageUI.ResumeLayout();

                UpdateUI_PerformLayout();
                UpdateUI_SetFocus();
            }
        }

        /// <summary>
        /// Focuses the current field's control when Indexing mode has a field list and a document;
        /// otherwise returns false without trying.
        /// </summary>
        public bool UpdateUI_SetFocus()
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return false;

            if ((m_JobsManager.IndexFieldsList == null) || (m_JobsManager.CurrentDocument == null))
                return false;

            UpdateUI_SetFocus(m_JobsManager.CurrentIndexFieldPosition, true);

            return true;
        }

        /// <summary>
        /// Focuses the control at fieldIndex unless the field is read-only with ReadOnlyEnabled
        /// set. If the index is negative, the field is locked or the control refuses focus, the
        /// dock panel gets focus and false is returned.
        /// </summary>
        private bool UpdateUI_SetFocus(int fieldIndex, bool selectText)
        {
            if (m_KeyFromImageUI == null)
                return false;

            if (fieldIndex >= 0)
            {
                if ((! m_JobsManager.IndexFieldsList[fieldIndex].ReadOnly) || (! m_JobsManager.IndexFieldsList[fieldIndex].ReadOnlyEnabled))
                {
                    if (m_KeyFromImageUI.SetFocus(fieldIndex, selectText))
                        return true;
                }
            }

            DockPanel dockPanelKeyFromImage = m_EclipseToolsManager.RibbonForm.GetDockPanel(EclipseDockPanelID.KeyFromImage);
            if (dockPanelKeyFromImage != null)
                dockPanelKeyFromImage.Focus();

            return false;
        }

        /// <summary>
        /// Hiding runs a garbage collection, then sets Visibility and calls Hide; showing does the
        /// same without the collection.
        /// </summary>
        private void UpdateUI_SetVisible(bool visible)
        {
            if (visible == false)
            {
                JobsManager.RunGC();
                m_DockPanelKeyFromImage.Visibility = DockVisibility.Hidden;
                m_DockPanelKeyFromImage.Hide();
            }
            else
            {
                m_DockPanelKeyFromImage.Visibility = DockVisibility.Visible;
                m_DockPanelKeyFromImage.Show();
            }
        }

        /// <summary>
        /// Moves focus to the panel's first child control so no index field keeps focus during
        /// navigation.
        /// </summary>
        private void UpdateUI_ClearIndexFieldUIFocus()
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return;

            if (m_KeyFromImageUI.Controls[0] != null)
                m_KeyFromImageUI.Controls[0].Focus();
        }

        /// <summary>
        /// Saves a control's value into the current document. It returns true at once, without
        /// validating, when the text equals the last saved value and forceUpdateValue is false.
        /// Otherwise the user may be asked to trim spaces, the value is stored with the document's
        /// confidence, and m_lastIndexValues takes the stored value. An EclipseException puts its
        /// message on the control; the result is true only when the control shows no error.
        /// </summary>
        internal bool UpdateUI_SetFieldValue(DiskDocument currentDocument, IIndexFieldUI indexField, bool showErrorTooltip, bool forceUpdateValue)
        {
            if (m_ViewersManager.WorkingMode != EclipseWorkingMode.Indexing)
                return false;

            if ((indexField == null) || (currentDocument == null))
                return false;

            // The previous id is restored in finally, so nested saves of different fields unwind
            // correctly.
            Guid oldUpdatingFieldId = m_updatingFieldId;
            try
            {
                m_updatingFieldId = indexField.Id;
                string oldValue = m_lastIndexValues[indexField.Id];
                IndexFieldInfo.Type fieldType = currentDocument.OfBatch.OfJob.GetIndexField(indexField.Id).FieldType;
                if ((oldValue == indexField.Value) && (!forceUpdateValue))
                    return true;
                String fieldValue = indexField.Value;

                bool needTrim = false;
                int confidenceValue = currentDocument.GetConfidenceValue(indexField.Id);
                // Decimal fields and empty values skip the trim check.
                if (fieldType != IndexFieldInfo.Type.Decimal)
                {
                    if (string.IsNullOrEmpty(indexField.Value) == false)
                    {
                        string trimingValue = fieldValue.Trim();
                        needTrim = (!indexField.Value.Equals(trimingValue));
                        // For Regular fields, surrounding spaces only count when validating the
                        // untrimmed text fails with INDEX_FIELD_VALUE_NEEDS_TRIM; a value that
                        // validates, or fails for another reason, is saved untrimmed. Other
                        // non-decimal types count any surrounding space.
                        if (needTrim && fieldType == IndexFieldInfo.Type.Regular)
                        {
                            try
                            {
                                currentDocument.OfBatch.OfJob.ValidateValue(indexField.Id, fieldValue);
                                currentDocument.CheckMatchingRowValue(indexField.Id, fieldValue);
                                needTrim = false;
                            }
                            catch (Exception exc)
                            {
                                if (exc is EclipseCommonException.EclipseCommonException)
                                {
                                    needTrim = ((EclipseCommonException.EclipseCommonException)exc).ErrorCode == (int)EclipseCommonException.IndexFieldErrors.INDEX_FIELD_VALUE_NEEDS_TRIM ? true : false;
                                }
                                else
                                {
                                    needTrim = false;
                                }
                            }
                        }
                        // The prompt appears only when the text differs from the last saved value.
                        // Example: saved "ABC", control " ABC " on a field needing trim asks once;
                        // Yes stores "ABC", No stores " ABC " as typed.
                        var isDifferent = oldValue != indexField.Value;
                        if (needTrim && isDifferent)
                        {
                            DialogResult result = VRSUICommonTools.EclipseMessageBox.ShowWarning(string.Format(Resources.KeyFromImage_IndexFieldNeedTrim, indexField.Label, fieldValue, trimingValue), MessageBoxButtons.YesNo);
                            if (result == DialogResult.Yes)
                            {
                                indexField.ErrorMessage = null;
                                // The control itself takes the trimmed text; a lookup control is
                                // told of the change and its row values are copied into the
                                // document.
                                fieldValue = indexField.Value = trimingValue;
                                confidenceValue = currentDocument.GetConfidenceValue(indexField.Id);
                                if (indexField is DataLookupUI)
                                {
                                    ((DataLookupUI)indexField).Lookup.OnValueUpdated();
                                    currentDocument.OdbcIndexValues = ((DataLookupUI)indexField).RowEditValues.Clone();
                                }                                
                            }
                            else
                                needTrim = false;
                        }
                    }
                }
                m_JobsManager.SetIndexValue(indexField.Id, fieldValue, confidenceValue,false);
                // Reads back the indexed value from the document rather than the typed text, so
                // the next comparison uses what was stored.
                m_lastIndexValues[indexField.Id] = currentDocument.GetINDEXEDValueData(indexField.Id).Value;//memo needed for Scripting

                // After an accepted trim the stored value is validated again; a failure lands in
                // the catch below.
                if(needTrim)
                {
                    currentDocument.OfBatch.OfJob.ValidateValue(indexField.Id, indexField.Value);
                    currentDocument.CheckMatchingRowValue(indexField.Id, indexField.Value);
                    indexField.ErrorMessage = null;
                }

                m_EclipseToolsManager.RibbonForm.HideBalloon();
            }
            catch (EclipseCommonException.EclipseException ex)
            {
                indexField.ErrorMessage = ex.Message;
                if (showErrorTooltip)
                    m_EclipseToolsManager.RibbonForm.ShowBalloon(indexField.ErrorMessage, ToolTipLocation.TopRight, indexField.PointToScreen(indexField.FieldLocation));

                m_LogManager.Log(this, ex.Message, VRSUICommonTools.LogLevel2.Error);               
            }
            finally
            {
                m_updatingFieldId = oldUpdatingFieldId;
            }
            return !indexField.IsErrorMessage;
        }

        /// <summary>
        /// Writes a value into a control without saving it. It skips the field currently being
        /// saved by the boolean overload, treats null as empty, optionally validates without a
        /// tooltip, and writes only when the control text differs.
        /// </summary>
        internal void UpdateUI_SetFieldValue(DiskDocument currentDocument, IIndexFieldUI indexField, bool update, string value, bool validate)
        {
            if (m_updatingFieldId == indexField.Id)
                return;
            
            m_UpdateUI = update;

            string indexFieldValue = KeyFromImageUI.GetFieldValue(indexField);

            if (value == null)
                value = string.Empty;

            if (validate)
                UpdateUI_ValidateFieldValue(currentDocument, indexField, update, value, false);
            
            if (indexFieldValue != value) 
            {
                KeyFromImageUI.SetFieldValue(indexField, value);
                m_UpdateUI = false;
            }
        }

        /// <summary>
        /// Validates a value against the job's field rules and the lookup's matching row and
        /// records the result on the control and in the document's invalid-field message. The
        /// return value is true when the control now shows an error, the opposite sense of the
        /// boolean UpdateUI_SetFieldValue. Outside Indexing mode or without a document it returns
        /// false.
        /// </summary>
        internal bool UpdateUI_ValidateFieldValue(DiskDocument currentDocument, IIndexFieldUI indexField, bool update, string value, bool showErrorTooltip) 
        {            
            bool isErrorMessage = false;
            m_UpdateUI = update;

            if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
            {
                if (currentDocument != null) 
                {
                    try
                    {
                        currentDocument.OfBatch.OfJob.ValidateValue(indexField.Id, value);     
                        currentDocument.CheckMatchingRowValue(indexField.Id, value);
                        indexField.ErrorMessage = null;
                        currentDocument.ClearInvalidIndexFieldErrorMessage();

                        m_EclipseToolsManager.RibbonForm.HideBalloon();
                    }
                    catch (EclipseCommonException.EclipseException ex)
                    {
                        indexField.ErrorMessage = ex.Message;
                        currentDocument.SetInvalidIndexFieldErrorMessage(indexField.Id, ex.Message);
                        if (showErrorTooltip)
                            m_EclipseToolsManager.RibbonForm.ShowBalloon(indexField.ErrorMessage, ToolTipLocation.TopRight, indexField.PointToScreen(indexField.FieldLocation));
                        
                        m_LogManager.Log(this, ex.Message, VRSUICommonTools.LogLevel2.Error);
                    }

                    isErrorMessage = indexField.IsErrorMessage;
                }
            }

            m_UpdateUI = false;

            return isErrorMessage;
        }

        /// <summary>
        /// Reloads every control from the document; does nothing without a document or a panel.
        /// </summary>
        private void UpdateUI_LoadFieldsValues(DiskDocument currentDocument)
        {
            DiskDocument document = currentDocument;

            if (document == null)
                return;

            if (m_KeyFromImageUI == null)
                return;

            foreach (IIndexFieldUI indexFieldUI in m_KeyFromImageUI.IndexFields)
            {
                UpdateUI_LoadFieldsValue(document, indexFieldUI);
            }
        }

        /// <summary>
        /// Loads one field: the sticky value is recalculated, the stored value is used or, when
        /// empty and auto-indexing applies, the auto-index value, and the control is set and
        /// validated. Lookup controls take the document's row values, a control without an error
        /// takes the document's stored field error, and m_lastIndexValues records the indexed value
        /// so an unchanged control is not saved again.
        /// </summary>
        private void UpdateUI_LoadFieldsValue(DiskDocument currentDocument, IIndexFieldUI indexFieldUI)
        {
            
            DiskDocument document = currentDocument;
            Guid indexFieldId = indexFieldUI.Id;
            m_JobsManager.CalculateCurrentStickyValue(indexFieldId, false);
            string fieldValue = document.GetIndexValueData(indexFieldId).Value;            
            if ((string.IsNullOrEmpty(fieldValue)) && (document.CanAutoIndex(indexFieldId)))
            {
                fieldValue = document.GetAutoIndexValueData(indexFieldId);
            }
            
            UpdateUI_SetFieldValue(currentDocument, indexFieldUI, true, fieldValue, true);
            
            if (indexFieldUI.GetType() == typeof(DataLookupUI))
            {
                IndexField indexfield = document.OfBatch.OfJob.GetIndexField(indexFieldId);
                ((DataLookupUI)indexFieldUI).RowEditValues = document.OdbcIndexValues.Clone();
            }

            if (string.IsNullOrEmpty(indexFieldUI.ErrorMessage))
                indexFieldUI.ErrorMessage = document.GetIndexErrorMessage(indexFieldId);

            m_lastIndexValues[indexFieldUI.Id] = document.GetINDEXEDValueData(indexFieldUI.Id).Value;
        }
        
        /// <summary>
        /// Applies the saved Indexing panel width; has no effect outside Indexing mode.
        /// </summary>
        private void UpdateUI_Panels()
        {            
            if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
            {
                 EclipseViewerState viewerState = m_ViewersManager.WorkingModesList[EclipseWorkingMode.Indexing][EclipseWorkingModeStateID.IndexingState1];
                 m_DockPanelKeyFromImage.Width = viewerState.IndexingPanelState.Width;
                }
        }

        /// <summary>
        /// Only changes the working mode; ViewersManager_WorkingModeChanged hides the panel and
        /// unloads the script for any mode other than Indexing.
        /// </summary>
        private void UpdateUI_HideKFIPanel()
        {
            if (m_KeyFromImageUI.Visible)
            {
                if (m_ViewersManager.WorkingMode == EclipseWorkingMode.Indexing)
                {
                    m_ViewersManager.SetCurrentWorkingMode(EclipseWorkingMode.Scanning);
                }
            }
        }

        /// <summary>
        /// First control of the panel, or the next editable one after it when the first field is
        /// read-only; null when there are no controls. Here only ReadOnly is checked, while
        /// GetNextNonReadonlyIndexField also requires ReadOnlyEnabled.
        /// </summary>
        internal IIndexFieldUI GetFirstNonReadonlyIndexField()
        {
            IIndexFieldUI firstField = m_KeyFromImageUI.GetFirstIndexField();
            if (firstField == null)
                return firstField;
            IndexField indexField = m_JobsManager.CurrentJob.GetIndexField(firstField.Id);

            if ((firstField != null) && (indexField.ReadOnly))
                firstField = GetNextNonReadonlyIndexField(firstField, true);

            return firstField;
        }

        /// <summary>
        /// Last control of the panel, or the previous editable one before it when the last field is
        /// read-only; null when there are no controls.
        /// </summary>
        internal IIndexFieldUI GetLastNonReadonlyIndexField()
        {
            IIndexFieldUI lastField = m_KeyFromImageUI.GetLastIndexField();
            if (lastField == null)
                return lastField;            
            IndexField indexField = m_JobsManager.CurrentJob.GetIndexField(lastField.Id);

            if ((lastField != null) && (indexField.ReadOnly))
                lastField = GetNextNonReadonlyIndexField(lastField, false);

            return lastField;
        }

        /// <summary>
        /// Steps from currentField in the given direction, recursing past fields that are read-only
        /// with ReadOnlyEnabled, and returns null at the end of the panel. Example: fields A, B
        /// (locked), C: from A forward gives C, from C backward gives A, from C forward gives null.
        /// </summary>
        internal IIndexFieldUI GetNextNonReadonlyIndexField(IIndexFieldUI currentField, bool forward)
        {
            IIndexFieldUI nextField = m_KeyFromImageUI.GetNextIndexField(currentField, forward);
            if (nextField == null)
                return null;
            IndexField indexField = m_JobsManager.CurrentJob.GetIndexField(nextField.Id);

            if ((indexField.ReadOnly) && (indexField.ReadOnlyEnabled))
                nextField = GetNextNonReadonlyIndexField(nextField, forward);

            return nextField;
        }

        /// <summary>
        /// Reports whether focus is anywhere inside the panel, including its child controls.
        /// </summary>
        public bool ContainFocus()
        {
            return (m_KeyFromImageUI.ContainsFocus);
        }

        #endregion

        /// <summary>
        /// Count of field post-processing rejections seen by indexFieldUI_Leave; that method and
        /// indexFieldUI_MouseClick reset it to zero.
        /// </summary>
        private int m_FieldLeaveEventCalledCount = 0;
    }
}

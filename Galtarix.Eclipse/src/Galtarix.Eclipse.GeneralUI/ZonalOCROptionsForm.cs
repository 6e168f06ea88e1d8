/*
 * A dialog for editing zonal OCR settings, working from one of two stored sets: the general set or
 * the index-field set. The constructor picks the set from JobsManager by flag, and Load fills the
 * language list from the OCR engine's capabilities, then copies the stored values into the
 * controls. OK reads the controls back into a new settings object and compares it with the stored
 * set. Only when something differs are the settings pushed to the engine and saved, and for the
 * index-field set a change notice is also sent. The Test button runs OCR on the current index
 * field with the unsaved values, and each threshold spin edit and its track bar mirror one
 * another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.VRS.UI.Common.IOCR;
using Galtarix.VRS.UI.Common.OCR;
using OCREngineLoader = Galtarix.VRS.UI.Common.OCR.OCREngineFactory;
using MainFormBase = Galtarix.Eclipse.EclipseTools.IMainForm;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Summary description for ZonalOCROptionsForm.
	/// </summary>
    [Help(HelpID.Zonal_OCR_Setup)]
    public class ZonalOCROptionsForm : FormBase
	{
        /// <summary>
        /// Shortcut source passed in by the caller; AssignShortcuts reads the Execute key for this
        /// dialog from it.
        /// </summary>
        private ShortcutKeysManager m_ShortcutKeysManager;
        private JobsManager m_jobsManager = null;
        /// <summary>
        /// Settings loaded in the constructor before any control exists. They seed every control on
        /// Load and are the baseline that IsSettingsChanged compares against, so they are not
        /// updated while the dialog is open.
        /// </summary>
        private ZonalOCRSettings m_Setting = null;
        /// <summary>
        /// Picks which engine language list UpdateUI_CheckComboBoxLanguages rebuilds: ICR-supported
        /// languages when true, predefined languages when false.
        /// </summary>
        private bool ICRSelected = false;
        private DevExpress.XtraEditors.GroupControl groupControlPrintType;
        private DevExpress.XtraEditors.RadioGroup radioGroupOCRPrintType;
        private DevExpress.XtraEditors.GroupControl groupControlICROptions;
        private DevExpress.XtraEditors.LabelControl labelControlICRType;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditICRType;
        private DevExpress.XtraEditors.LabelControl labelControlICRCellCount;
        private DevExpress.XtraEditors.SpinEdit spinEditICRCellCount;
        private DevExpress.XtraEditors.GroupControl groupControlOCRContent;
        private DevExpress.XtraEditors.RadioGroup radioGroupOCRContent;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.LabelControl labelControlLanguages;
        /// <summary>
        /// Besides its items, this control's Tag holds the internal name of the engine's default
        /// language. UpdateUI_DefaultLanguage checks that item when nothing is checked,
        /// CreateOCRSettings saves it when the list is empty, and IsSettingsChanged compares
        /// against it.
        /// </summary>
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditLanguages;
        private DevExpress.XtraEditors.CheckEdit checkEditFastMode;
        private DevExpress.XtraEditors.GroupControl groupControlConfidenceThreshold;
        private DevExpress.XtraEditors.LabelControl labelControlIndexFieldRecognition;
        private DevExpress.XtraEditors.SpinEdit spinEditPageMatching;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlPageMatching;
        private DevExpress.XtraEditors.LabelControl labelControlPageMatching;
        private DevExpress.XtraEditors.SpinEdit spinEditIndexFieldRecognition;
        private DevExpress.XtraEditors.TrackBarControl trackBarControlIndexFieldRecognition;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTest;
        private TableLayoutPanel tableLayoutPanel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #region Form Load와 UI 초기화
        //Form Load
        private void ZonalOCROptionsForm_Load(object sender, System.EventArgs e)
        {
            // The main window is focused before the controls are filled; Initialize then needs
            // m_Setting, which the constructor has already loaded.
            EclipseToolsManager eclipseToolsManager = EclipseToolsManager.GetInstance();
            MainFormBase mainForm = eclipseToolsManager.MainForm;
            mainForm.GetMainForm().Focus();
            Initialize();
        }
        //콤보 및 UI 초기화
        private  void Initialize()
        {
            try
            {
                // 현재 엔진 케이퍼블리티에 따라서 언어들 추가
                Initialize_Languages();

                // UI 상의 모든 컨트롤들 초기화
                UpdateUI_ZonalOCRSetupForm();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //현재 엔진 케이퍼블리티에 따라서 언어들 추가
        private void Initialize_Languages()
        {
            // Starts from an empty list so repeated calls do not duplicate items.
            checkedComboBoxEditLanguages.Properties.Items.Clear();

            OCREngineLoader ocrEngineLoader = OCREngineLoader.GetInstance();
            IOCREngine iOCREngine = ocrEngineLoader.GetFREngine();
            // The stored print type, not the radio group, picks the list here. ICR uses the
            // ICR-supported languages and the ICR default; every other type uses the predefined
            // languages and the general default.
            if (m_Setting.PrintType != OCRPrintType.ICR)
            {
                // With no engine, no capabilities or no list, the combo stays empty and Tag is not
                // set by this branch.
                if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.PredefinedLanguages != null))
                {
                    foreach (OCRLanguage language in iOCREngine.Capabilities.PredefinedLanguages)
                    {
                        OCRLanguage ocrLang = ocrEngineLoader.GetLanguage(language.InternalName);
                        // The loader's display name wins; the engine's own display name is used
                        // only when the loader has no entry or an empty name.
                        string displayName = (ocrLang != null) ? ocrLang.DisplayName : "";
                        if (string.IsNullOrEmpty(displayName))
                        {
                            displayName = language.DisplayName;
                        }
 
                        // 셋팅의 언어와 OCR 엔진이 가진 언어 리스트를 비교하여 체크 상태로 표시한다.
                        bool bChecked = m_Setting.Languages.Contains(language.InternalName);
                        // Each item's value is the internal name, which is what EditValue later
                        // joins into a comma list and what m_Setting.Languages holds. The check
                        // mirrors membership in the stored list.
                        int index = checkedComboBoxEditLanguages.Properties.Items.Add(language.InternalName, displayName, (bChecked ? CheckState.Checked : CheckState.Unchecked), true); 
                        
                        // OCR 엔진의 Default Language = default 컬럼, 만약 OCR 엔진이 null이고, 언어 리스트가 없으면 지정되지 않는다.
                        if ((iOCREngine.Capabilities.DefaultLanguage != null)  && (language.InternalName.Equals(iOCREngine.Capabilities.DefaultLanguage.InternalName)))
                        {
                            checkedComboBoxEditLanguages.Tag = language.InternalName;
                        }
                    }
                }
            }
            else
            {
                if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.ICRSupportedLanguages != null))
                {
                    foreach (OCRLanguage language in iOCREngine.Capabilities.ICRSupportedLanguages)
                    {
                        OCRLanguage ocrLang = ocrEngineLoader.GetLanguage(language.InternalName);
                        string displayName = (ocrLang != null) ? ocrLang.DisplayName : "";
                        if (string.IsNullOrEmpty(displayName))
                        {
                            displayName = language.DisplayName;
                        }
                        
                        // 셋팅에서 언어리스트를 체크 상태로 표시
                        bool bChecked = m_Setting.Languages.Contains(language.InternalName);
                        int index = checkedComboBoxEditLanguages.Properties.Items.Add(language.InternalName, displayName, (bChecked ? CheckState.Checked : CheckState.Unchecked), true); 
                    }

                }

                //OCR 엔진의 ICR Default Language = default 컬럼, 만약 OCR 엔진이 null이고, 언어 리스트가 없으면 지정되지 않는다
                if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.ICRDefaultLanguage != null))
                {
                    checkedComboBoxEditLanguages.Tag = iOCREngine.Capabilities.ICRDefaultLanguage.InternalName;
                }
            }
        }
        #endregion
        #region Zonal OCR Option 다이얼로그에서 사용하는 설정값 읽기
        //Zonal OCR Options 다이얼로그에서 사용하고 있는 설정값 읽기
        private bool IsIndexFieldSettings { get; set; }
        #endregion

        #region Hotkey 관련 변수들
        /// <summary>
        /// Hotkeys
        /// </summary>
        public SortedList<Keys, EclipseShortcutKeysMappingAction> m_shortcuts = new SortedList<Keys, EclipseShortcutKeysMappingAction>();

        /// <summary>
        /// calledFromMiniToolbar becomes IsIndexFieldSettings. It selects which stored settings are
        /// edited, shows the Test button and decides whether OK sends a change notice.
        /// </summary>
        public ZonalOCROptionsForm(bool calledFromMiniToolbar, ShortcutKeysManager shortcutKeysManager)
        {
            m_jobsManager = JobsManager.GetInstance();
            IsIndexFieldSettings = calledFromMiniToolbar;

            // Must run before InitializeComponent and Load, because the Load path dereferences
            // m_Setting without a null check.
            m_Setting = m_jobsManager.GetZonalOCRSetting(IsIndexFieldSettings);

            InitializeComponent();
            
            simpleButtonTest.Visible = IsIndexFieldSettings;
            m_ShortcutKeysManager = shortcutKeysManager;
            
            // Runs after InitializeComponent and after m_ShortcutKeysManager is assigned, since it
            // reads that manager.
            AssignShortcuts();
        }
#endregion

        #region UI (루틴들)
        //Form Load 에서 UI 업데이트
        private void UpdateUI_ZonalOCRSetupForm()
        {
            OCREngineLoader ocrEngineLoader = OCREngineLoader.GetInstance();
            IOCREngine iOCREngine = ocrEngineLoader.GetFREngine();
            // Set before the rebuild so the language list matches the stored print type. The
            // rebuild keeps the checks that Initialize_Languages made from m_Setting.Languages.
            this.ICRSelected = m_Setting.PrintType == OCRPrintType.ICR;
            UpdateUI_CheckComboBoxLanguages();
            
            checkEditFastMode.Checked = m_Setting.FastMode;
            // Enum values are used directly as radio indexes, so the item order must match the
            // enum order. The SelectedIndexChanged handler is wired in InitializeComponent, so a
            // different value here can also run that handler.
            this.radioGroupOCRPrintType.SelectedIndex = (int)m_Setting.PrintType;
           
            this.radioGroupOCRContent.SelectedIndex = (int)m_Setting.OCRContent;
            this.comboBoxEditICRType.SelectedIndex = (int)m_Setting.ICRType;
            // Only an engine reporting ICR options keeps the ICR group. Even then the group is
            // enabled only for the ICR print type; otherwise it keeps its designer state.
            if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.ICROptionsAvailable))
            {
                if (m_Setting.PrintType == OCRPrintType.ICR)
                {
                    groupControlICROptions.Enabled = true;
                    this.comboBoxEditICRType.SelectedIndex = (int)m_Setting.ICRType;
                    spinEditICRCellCount.Value = m_Setting.CellCount;
                    // Text is written as well as Value so the spin edit shows the number straight
                    // away.
                    spinEditICRCellCount.Text = m_Setting.CellCount.ToString();
                }
            }//엔진이 드라이버 버전일 때
            else
            {
                // Without ICR options the ICR group is hidden and everything below it moves up,
                // each block 10 pixels under the one above. For example, print type at Y=10 with
                // height 60 puts the content group at 80; if that is 70 high, the confidence group
                // lands at 160. The buttons share the row under the confidence group.
                groupControlICROptions.Enabled = false;
                groupControlICROptions.Visible = false;
                int x = groupControlOCRContent.Location.X;
                int y = groupControlPrintType.Location.Y + groupControlPrintType.Size.Height + 10;
                groupControlOCRContent.Location = new Point(x, y);
                x = groupControlConfidenceThreshold.Location.X;
                y = groupControlOCRContent.Location.Y + groupControlOCRContent.Size.Height + 10;
                groupControlConfidenceThreshold.Location = new Point(x, y);
                y = groupControlConfidenceThreshold.Location.Y + groupControlConfidenceThreshold.Size.Height + 10;
                simpleButtonTest.Location = new Point(simpleButtonTest.Location.X, y);
                simpleButtonOK.Location = new Point(simpleButtonOK.Location.X, y);
                simpleButtonCancel.Location = new Point(simpleButtonCancel.Location.X, y);
                // The form shrinks by the hidden group's height less 8, e.g. 400 - 90 + 8 = 318
                // for a 90-pixel group.
                int height = this.Size.Height - groupControlICROptions.Size.Height +8;
                int width = this.Size.Width;
                this.Size = new Size(width, height);
            }
            // Each track bar is set before its spin edit. The EditValueChanged handlers copy
            // values both ways, so these assignments also run them, and each round trip writes
            // back the same number.
            this.trackBarControlPageMatching.Value = m_Setting.PageMatchingConfidenceThreshold;
            this.trackBarControlPageMatching.EditValue = m_Setting.PageMatchingConfidenceThreshold;
            this.spinEditPageMatching.Value = m_Setting.PageMatchingConfidenceThreshold;
            spinEditPageMatching.Text = m_Setting.PageMatchingConfidenceThreshold.ToString();
            this.trackBarControlIndexFieldRecognition.Value = m_Setting.IndexFieldConfidenceThreshold;
            this.trackBarControlIndexFieldRecognition.EditValue = m_Setting.IndexFieldConfidenceThreshold;
            this.spinEditIndexFieldRecognition.Value = m_Setting.IndexFieldConfidenceThreshold;
            spinEditIndexFieldRecognition.Text = m_Setting.IndexFieldConfidenceThreshold.ToString();
        }
        //UI 상의 셋팅값을 읽기
        private ZonalOCRSettings CreateOCRSettings()
        {
            // Builds a fresh settings object from the controls without touching m_Setting; both OK
            // and Test use it.
            ZonalOCRSettings settings = new ZonalOCRSettings();
            settings.FastMode = checkEditFastMode.Checked;
            // Radio indexes are cast straight to the enums, the reverse of the mapping made in
            // UpdateUI_ZonalOCRSetupForm.
            settings.PrintType = (OCRPrintType)this.radioGroupOCRPrintType.SelectedIndex;
            settings.OCRContent = (OCRContentType)this.radioGroupOCRContent.SelectedIndex;
            // Outside ICR the ICR fields are fixed at Boxes and a cell count of 1.
            // IsSettingsChanged ignores them then, so editing those controls alone does not count
            // as a change.
            settings.ICRType = settings.PrintType == OCRPrintType.ICR ? (FieldMarkingType)this.comboBoxEditICRType.SelectedIndex : FieldMarkingType.Boxes;
            // The cell count is parsed from the spin edit's EditValue text; the designer limits
            // that editor to integers from 1 to Int32.MaxValue.
            settings.CellCount = settings.PrintType == OCRPrintType.ICR ? Int32.Parse(spinEditICRCellCount.EditValue.ToString()) : 1;
            settings.PageMatchingConfidenceThreshold = (int)spinEditPageMatching.Value;
            settings.IndexFieldConfidenceThreshold = (int)this.spinEditIndexFieldRecognition.Value;
            // Both zone flags always come from the general settings set, even when this dialog
            // edits the index-field set.
            settings.TemplateZones = m_jobsManager.GetZonalOCRSetting(false).TemplateZones;
            settings.MemorizeZones = m_jobsManager.GetZonalOCRSetting(false).MemorizeZones;
            // EditValue lists the checked internal names joined by commas, e.g. "A, B". Splitting
            // on "," and trimming each part gives "A" and "B", and RemoveEmptyEntries turns an
            // empty value into zero names.
            string strLang = checkedComboBoxEditLanguages.EditValue.ToString();
            string[] seperators = new string[] { "," };
            String[] languageNames = strLang.Split(seperators, StringSplitOptions.RemoveEmptyEntries);
            // If no language is checked, EditValue splits into nothing and the engine default kept
            // in Tag, if any, is saved instead. That way Languages is never empty when Tag is set.
            if (languageNames.Length == 0 && checkedComboBoxEditLanguages.Tag != null)
            {
                settings.Languages.Add(checkedComboBoxEditLanguages.Tag.ToString());
            }
            else
            {
                for (int i = 0; i < languageNames.Length; i++)
                {
                    settings.Languages.Add(languageNames[i].Trim());
                }   
            }
            return settings;
        }
        //OCR 세팅에 변경이 일어났는가?
        private bool IsSettingsChanged(ZonalOCRSettings settings, ref bool bNeedClassify)
        {
            // The checks return at the first difference, so a changed page matching threshold
            // asks for classification before any of them.
            if (settings.PageMatchingConfidenceThreshold != m_Setting.PageMatchingConfidenceThreshold)
                bNeedClassify = true;
            // ICR type and cell count count only when the new print type is ICR. The threshold
            // check below repeats the one above, so needClassify is true only when the method also
            // returns true.
            if (settings.FastMode != m_Setting.FastMode)
                return true;
            if (settings.PrintType != m_Setting.PrintType)
                return true;
            if (settings.OCRContent != m_Setting.OCRContent)
                return true;

            if ((settings.PrintType == OCRPrintType.ICR) && (settings.ICRType != m_Setting.ICRType))
                return true;
            if ((settings.PrintType == OCRPrintType.ICR) && (settings.CellCount != m_Setting.CellCount))
                return true;
            if (settings.PageMatchingConfidenceThreshold != m_Setting.PageMatchingConfidenceThreshold)
                return true;
            if (settings.IndexFieldConfidenceThreshold != m_Setting.IndexFieldConfidenceThreshold)
                return true;
            // With different counts the only unchanged case is a stored empty list against a
            // single new language equal to Tag, which is the default CreateOCRSettings fills in.
            // For example, stored [] and new [Tag] is not a change, while stored [] and new [X, Y]
            // is.
            if (settings.Languages.Count != m_Setting.Languages.Count)
            {
                // SetUp에서 언어가 전혀 없는 상태
                if (m_Setting.Languages.Count == 0)
                {
                    if (settings.Languages.Count > 1)
                        return true;
                    else if(!checkedComboBoxEditLanguages.Tag.ToString().Equals(settings.Languages[0]))
                        return true;
                }
                else
                    return true;
            }
            else
            {
                //설정과 UI에서 다시 읽은 값의 언어 순서가 서로 다를 수 있기때문에, 포함 여부로 비교한다.
                foreach (String s in settings.Languages)
                {
                    // With equal counts, a one-way membership test is enough: every new name must
                    // already be stored, in any order.
                    if (!m_Setting.Languages.Contains(s))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the language list for the current ICRSelected mode and carries over the checks
        /// by internal name. Checked languages that are missing from the new list are dropped, and
        /// if nothing stays checked, the default language is checked.
        /// </summary>
        private void UpdateUI_CheckComboBoxLanguages()
        {
            //OCR Language 리스트에서 체크가 되어있는 것만 리스트에 수집
            List<string> selectedValues = new List<string>();
            // Checked values are captured before Clear, because clearing removes the only record
            // of the user's choices.
            for (int i = 0; i < checkedComboBoxEditLanguages.Properties.Items.Count; i++)
            {
                if (checkedComboBoxEditLanguages.Properties.Items[i].CheckState == CheckState.Checked)
                    selectedValues.Add(checkedComboBoxEditLanguages.Properties.Items[i].Value.ToString().Trim());
            }

            // check combo box에 들어 있는 리스트 clear
            checkedComboBoxEditLanguages.Properties.Items.Clear();

            OCREngineLoader ocrEngineLoader = OCREngineLoader.GetInstance();
            IOCREngine iOCREngine = ocrEngineLoader.GetFREngine();
            if (this.ICRSelected)
            {
                if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.ICRSupportedLanguages != null))
                {
                    foreach (OCRLanguage language in iOCREngine.Capabilities.ICRSupportedLanguages)
                    {
                        OCRLanguage ocrLang = ocrEngineLoader.GetLanguage(language.InternalName);
                        string displayName = (ocrLang != null) ? ocrLang.DisplayName : "";
                        if (string.IsNullOrEmpty(displayName))
                        {
                            displayName = language.DisplayName;
                        }
                        //selectedValues안에 리스트가 있으면, 체크를 표시한다.
                        checkedComboBoxEditLanguages.Properties.Items.Add(language.InternalName, displayName, (selectedValues.Contains(language.InternalName) ? CheckState.Checked : CheckState.Unchecked), true);
                    }
                }

                // When the engine reports no ICR default, Tag keeps the value left by the previous
                // mode.
                if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.ICRDefaultLanguage != null))
                {
                    checkedComboBoxEditLanguages.Tag = iOCREngine.Capabilities.ICRDefaultLanguage.InternalName;
                }
            }
            else
            {
                if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.PredefinedLanguages != null))
                {
                    foreach (OCRLanguage language in iOCREngine.Capabilities.PredefinedLanguages)
                    {
                        OCRLanguage ocrLang = ocrEngineLoader.GetLanguage(language.InternalName);
                        string displayName = (ocrLang != null) ? ocrLang.DisplayName : "";
                        if (string.IsNullOrEmpty(displayName))
                        {
                            displayName = language.DisplayName;
                        }
                        
                        checkedComboBoxEditLanguages.Properties.Items.Add(language.InternalName, displayName, (selectedValues.Contains(language.InternalName) ? CheckState.Checked : CheckState.Unchecked), true);
                        if ((iOCREngine.Capabilities.DefaultLanguage != null)
                            && (language.InternalName.Equals(iOCREngine.Capabilities.DefaultLanguage.InternalName)))
                        {
                            checkedComboBoxEditLanguages.Tag = language.InternalName;
                        }
                    }
                }
            }

            //OCR Language 리스트에서 체크가 되어있는 것이 있는지 확인해서 선택된 값이 하나도 없으면, Default 언어를 체크한다.
            bool bSelected = false;
            // Stops at the first checked item; an empty list leaves bSelected false, and
            // UpdateUI_DefaultLanguage then returns early.
            for (int i = 0; i < checkedComboBoxEditLanguages.Properties.Items.Count; i++)
            {
                if (checkedComboBoxEditLanguages.Properties.Items[i].CheckState == CheckState.Checked)
                {
                    bSelected = true;
                    break;
                }
            }
            if (!bSelected)
            {
                UpdateUI_DefaultLanguage();
            }
        }
        //체크 안되어 있는 경우 Default 언어를 체크한다.
        private void UpdateUI_DefaultLanguage()
        {
            // Nothing to check in an empty list.
            if (checkedComboBoxEditLanguages.Properties.Items.Count <= 0)
            {
                return;
            }
            if (checkedComboBoxEditLanguages.Tag != null)
            {
                try
                {
                    string defLang = checkedComboBoxEditLanguages.Tag.ToString();

                    foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedComboBoxEditLanguages.Properties.Items)
                    {
                        // The match ignores case, and only the first matching item is checked.
                        if (item.Value.ToString().Equals(defLang, StringComparison.InvariantCultureIgnoreCase))
                        {
                            item.CheckState = CheckState.Checked;
                            break;
                        }
                    }
                }
                catch  {}
            }
        }
        /// <summary>
        /// Resets every item's check to membership in the stored languages, then falls back to the
        /// default language when none match. It does nothing on an empty list.
        /// </summary>
        private void LoadSettingLanguages()
        {
            if (checkedComboBoxEditLanguages.Properties.Items.Count <= 0)
            {
                return;
            }
            int nCheckedCount = 0;
            for (int i = 0; i < checkedComboBoxEditLanguages.Properties.Items.Count; i++)
            {
                bool bChecked = m_Setting.Languages.Contains(checkedComboBoxEditLanguages.Properties.Items[i].Value.ToString());
                if (bChecked)
                {
                    nCheckedCount++;
                    checkedComboBoxEditLanguages.Properties.Items[i].CheckState = CheckState.Checked;
                }
                else
                {
                    checkedComboBoxEditLanguages.Properties.Items[i].CheckState = CheckState.Unchecked;
                }
            }
            if (nCheckedCount == 0)
            {
                //기본 언어 체크
                UpdateUI_DefaultLanguage();
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so the dialog closes whether or not anything is saved;
        /// unchanged settings are simply discarded.
        /// </summary>
        private void simpleButtonOK_Click(object sender, System.EventArgs e)
        {
            //UI에서 읽은 Setting
            ZonalOCRSettings settings = CreateOCRSettings();
            bool needClassify = false;
            if (IsSettingsChanged(settings, ref needClassify))
            {
                //(UI에 표시된) 셋팅 설정이 변경 되었을 때 바로 셋팅을 변경한다.
                m_jobsManager.UpdateOCREngineSettings(settings, true);
                m_jobsManager.SaveOCRSettings(settings, this.IsIndexFieldSettings, true);
                if (IsIndexFieldSettings)
                    m_jobsManager.OCRSettingsChanged(needClassify);
            }
        }
        #endregion

        #region UI (이벤트 핸들러들)
        /// <summary>
        /// When the engine has no ICR options, changing the print type does nothing here:
        /// ICRSelected stays as it was and the language list is not rebuilt.
        /// </summary>
        private void radioGroupOCRPrintType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OCREngineLoader ocrEngineLoader = OCREngineLoader.GetInstance();
            IOCREngine iOCREngine = ocrEngineLoader.GetFREngine();
            if ((iOCREngine != null) && (iOCREngine.Capabilities != null) && (iOCREngine.Capabilities.ICROptionsAvailable))
            {
                groupControlICROptions.Enabled = (radioGroupOCRPrintType.SelectedIndex == (int)OCRPrintType.ICR);
                // The flag is updated before the rebuild, which reads it to choose the list.
                this.ICRSelected = (radioGroupOCRPrintType.SelectedIndex == (int)OCRPrintType.ICR);
                UpdateUI_CheckComboBoxLanguages();
            }
        }
        #region 콤보랑 Trackbar 연결
        //textbox에서 숫자변경 > track bar 변경
        private void spinEditPageMatching_EditValueChanged(object sender, System.EventArgs e)
        {
            // Text is parsed rather than Value, so the track bar follows what the spin edit shows.
            // Both Value and EditValue are set, and the second raises the track bar handler that
            // writes the same number back.
            this.trackBarControlPageMatching.Value = Int32.Parse(spinEditPageMatching.Text);
            this.trackBarControlPageMatching.EditValue = Int32.Parse(spinEditPageMatching.Text); 
        }
        
        //textbox에서 숫자변경 > track bar 변경
        private void spinEditIndexFieldRecognition_EditValueChanged(object sender, System.EventArgs e)
        {
            this.trackBarControlIndexFieldRecognition.Value = Int32.Parse(spinEditIndexFieldRecognition.Text);
            this.trackBarControlIndexFieldRecognition.EditValue = Int32.Parse(spinEditIndexFieldRecognition.Text);
        }

        //track bar에서 숫자변경 > textbox 변경
        private void trackBarControlPageMatching_EditValueChanged(object sender, System.EventArgs e)
        {
            // The other half of the two-way sync: the track bar position becomes the spin edit's
            // text.
            spinEditPageMatching.Text = trackBarControlPageMatching.EditValue.ToString();
        }

        //track bar에서 숫자변경 > textbox 변경
        private void trackBarControlIndexFieldRecognition_EditValueChanged(object sender, System.EventArgs e)
        {
            this.spinEditIndexFieldRecognition.Text = trackBarControlIndexFieldRecognition.EditValue.ToString();
        }
        
        private void simpleButtonTest_Click(object sender, System.EventArgs e)
        {
            // Uses the unsaved values currently shown, so a test can run before pressing OK.
            ZonalOCRSettings settings = CreateOCRSettings();
            
            OCRResultValues result = m_jobsManager.TestOCRCurrentIndexField(settings);
            // Whether the page matching line is added depends on the current job profile's
            // TemplateZones flag, not on the values in this dialog.
            if (m_jobsManager.CurrentJob.Profile.OCRSettings.TemplateZones)
            {
                int pageMatchingValue = m_jobsManager.GetPageMatchingValue();
                
                // Only the first text value and the first confidence value of the result are
                // shown.
                EclipseMessageBox.ShowMessage(this, String.Format(Properties.Resources.TextResult, result.TextValues[0]) + "\n" +
                    String.Format(Properties.Resources.Confidence, result.ConfidenceValues[0]) + "\n" +
                    String.Format(Properties.Resources.PageMatching, pageMatchingValue),
                    Properties.Resources.ZoneTestResultTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
            }
            else
            {
                EclipseMessageBox.ShowMessage(this, String.Format(Properties.Resources.TextResult, result.TextValues[0]) + "\n" +
                    String.Format(Properties.Resources.Confidence, result.ConfidenceValues[0]),
                    Properties.Resources.ZoneTestResultTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        private void AssignShortcuts()
        {
            // Get shortcuts mapping list
            ShortcutKeyActionManager shortcutKeyActionManager = new ShortcutKeyActionManager();

            // Maps this dialog's Execute shortcut to Func29 in a fresh action manager; no other
            // key is assigned here.
            shortcutKeyActionManager.Assign(m_ShortcutKeysManager.GetShortcut(EclipseKeysActionScope.ZonalOCROptionsDialog, EclipseKeysAction.Execute).Keys, EclipseShortcutKeysMappingAction.Func29);

            // The whole m_shortcuts list is replaced, not merged, so each call discards any
            // earlier mappings.
            SetShorcutsList(shortcutKeyActionManager.m_shortcuts);
        }

        /// <summary>
        /// Set shortcut keys list  
        /// </summary>
        /// <param name="shortcuts"></param>
        internal void SetShorcutsList(SortedList<Keys, EclipseShortcutKeysMappingAction> shortcuts)
        {
            // Swaps in the given list by reference rather than copying its entries.
            m_shortcuts = shortcuts;
        }

        #endregion

#region Disposed, Desing에서 자동으로 코딩한 부분, 삭제 금지
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not from a finalizer;
			// the base class then cleans up the form itself.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZonalOCROptionsForm));
			this.groupControlPrintType = new DevExpress.XtraEditors.GroupControl();
			this.radioGroupOCRPrintType = new DevExpress.XtraEditors.RadioGroup();
			this.groupControlICROptions = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.comboBoxEditICRType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControlICRCellCount = new DevExpress.XtraEditors.LabelControl();
			this.spinEditICRCellCount = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlICRType = new DevExpress.XtraEditors.LabelControl();
			this.groupControlOCRContent = new DevExpress.XtraEditors.GroupControl();
			this.radioGroupOCRContent = new DevExpress.XtraEditors.RadioGroup();
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
			this.labelControlLanguages = new DevExpress.XtraEditors.LabelControl();
			this.checkedComboBoxEditLanguages = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.checkEditFastMode = new DevExpress.XtraEditors.CheckEdit();
			this.groupControlConfidenceThreshold = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.spinEditIndexFieldRecognition = new DevExpress.XtraEditors.SpinEdit();
			this.trackBarControlIndexFieldRecognition = new DevExpress.XtraEditors.TrackBarControl();
			this.labelControlIndexFieldRecognition = new DevExpress.XtraEditors.LabelControl();
			this.spinEditPageMatching = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlPageMatching = new DevExpress.XtraEditors.LabelControl();
			this.trackBarControlPageMatching = new DevExpress.XtraEditors.TrackBarControl();
			this.simpleButtonTest = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.groupControlPrintType)).BeginInit();
			this.groupControlPrintType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupOCRPrintType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlICROptions)).BeginInit();
			this.groupControlICROptions.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditICRType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditICRCellCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlOCRContent)).BeginInit();
			this.groupControlOCRContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupOCRContent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditLanguages.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFastMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlConfidenceThreshold)).BeginInit();
			this.groupControlConfidenceThreshold.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditIndexFieldRecognition.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlIndexFieldRecognition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlIndexFieldRecognition.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditPageMatching.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlPageMatching)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlPageMatching.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControlPrintType
			// 
			this.groupControlPrintType.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.groupControlPrintType.Appearance.Options.UseBackColor = true;
			this.groupControlPrintType.Controls.Add(this.radioGroupOCRPrintType);
			resources.ApplyResources(this.groupControlPrintType, "groupControlPrintType");
			this.groupControlPrintType.Name = "groupControlPrintType";
			// 
			// radioGroupOCRPrintType
			// 
			resources.ApplyResources(this.radioGroupOCRPrintType, "radioGroupOCRPrintType");
			this.radioGroupOCRPrintType.Name = "radioGroupOCRPrintType";
			this.radioGroupOCRPrintType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupOCRPrintType.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupOCRPrintType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupOCRPrintType.Properties.Columns = 4;
			this.radioGroupOCRPrintType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupOCRPrintType.Properties.Items"))), resources.GetString("radioGroupOCRPrintType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupOCRPrintType.Properties.Items2"))), resources.GetString("radioGroupOCRPrintType.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupOCRPrintType.Properties.Items4"))), resources.GetString("radioGroupOCRPrintType.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupOCRPrintType.Properties.Items6"))), resources.GetString("radioGroupOCRPrintType.Properties.Items7"))});
			this.radioGroupOCRPrintType.SelectedIndexChanged += new System.EventHandler(this.radioGroupOCRPrintType_SelectedIndexChanged);
			// 
			// groupControlICROptions
			// 
			this.groupControlICROptions.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.groupControlICROptions, "groupControlICROptions");
			this.groupControlICROptions.Name = "groupControlICROptions";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.comboBoxEditICRType, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.labelControlICRCellCount, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.spinEditICRCellCount, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.labelControlICRType, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// comboBoxEditICRType
			// 
			resources.ApplyResources(this.comboBoxEditICRType, "comboBoxEditICRType");
			this.comboBoxEditICRType.Name = "comboBoxEditICRType";
			this.comboBoxEditICRType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditICRType.Properties.Buttons"))))});
			this.comboBoxEditICRType.Properties.DropDownRows = 8;
			this.comboBoxEditICRType.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditICRType.Properties.Items"),
            resources.GetString("comboBoxEditICRType.Properties.Items1"),
            resources.GetString("comboBoxEditICRType.Properties.Items2"),
            resources.GetString("comboBoxEditICRType.Properties.Items3"),
            resources.GetString("comboBoxEditICRType.Properties.Items4"),
            resources.GetString("comboBoxEditICRType.Properties.Items5"),
            resources.GetString("comboBoxEditICRType.Properties.Items6"),
            resources.GetString("comboBoxEditICRType.Properties.Items7")});
			this.comboBoxEditICRType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// labelControlICRCellCount
			// 
			resources.ApplyResources(this.labelControlICRCellCount, "labelControlICRCellCount");
			this.labelControlICRCellCount.Name = "labelControlICRCellCount";
			// 
			// spinEditICRCellCount
			// 
			resources.ApplyResources(this.spinEditICRCellCount, "spinEditICRCellCount");
			this.spinEditICRCellCount.Name = "spinEditICRCellCount";
			this.spinEditICRCellCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditICRCellCount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditICRCellCount.Properties.IsFloatValue = false;
			this.spinEditICRCellCount.Properties.Mask.EditMask = resources.GetString("spinEditICRCellCount.Properties.Mask.EditMask");
			this.spinEditICRCellCount.Properties.MaxLength = 10;
			this.spinEditICRCellCount.Properties.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
			this.spinEditICRCellCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelControlICRType
			// 
			resources.ApplyResources(this.labelControlICRType, "labelControlICRType");
			this.labelControlICRType.Name = "labelControlICRType";
			// 
			// groupControlOCRContent
			// 
			this.groupControlOCRContent.Controls.Add(this.radioGroupOCRContent);
			resources.ApplyResources(this.groupControlOCRContent, "groupControlOCRContent");
			this.groupControlOCRContent.Name = "groupControlOCRContent";
			// 
			// radioGroupOCRContent
			// 
			resources.ApplyResources(this.radioGroupOCRContent, "radioGroupOCRContent");
			this.radioGroupOCRContent.Name = "radioGroupOCRContent";
			this.radioGroupOCRContent.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupOCRContent.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupOCRContent.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupOCRContent.Properties.Columns = 3;
			this.radioGroupOCRContent.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupOCRContent.Properties.Items"))), resources.GetString("radioGroupOCRContent.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupOCRContent.Properties.Items2"))), resources.GetString("radioGroupOCRContent.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupOCRContent.Properties.Items4"))), resources.GetString("radioGroupOCRContent.Properties.Items5"))});
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			// 
			// simpleButtonOK
			// 
			this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
			this.simpleButtonOK.Name = "simpleButtonOK";
			this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
			// 
			// labelControlLanguages
			// 
			resources.ApplyResources(this.labelControlLanguages, "labelControlLanguages");
			this.labelControlLanguages.Name = "labelControlLanguages";
			// 
			// checkedComboBoxEditLanguages
			// 
			resources.ApplyResources(this.checkedComboBoxEditLanguages, "checkedComboBoxEditLanguages");
			this.checkedComboBoxEditLanguages.Name = "checkedComboBoxEditLanguages";
			this.checkedComboBoxEditLanguages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboBoxEditLanguages.Properties.Buttons"))))});
			this.checkedComboBoxEditLanguages.Properties.SelectAllItemVisible = false;
			this.checkedComboBoxEditLanguages.Properties.ShowButtons = false;
			this.checkedComboBoxEditLanguages.Properties.ShowPopupCloseButton = false;
			// 
			// checkEditFastMode
			// 
			resources.ApplyResources(this.checkEditFastMode, "checkEditFastMode");
			this.checkEditFastMode.Name = "checkEditFastMode";
			this.checkEditFastMode.Properties.Caption = resources.GetString("checkEditFastMode.Properties.Caption");
			// 
			// groupControlConfidenceThreshold
			// 
			this.groupControlConfidenceThreshold.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupControlConfidenceThreshold, "groupControlConfidenceThreshold");
			this.groupControlConfidenceThreshold.Name = "groupControlConfidenceThreshold";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.spinEditIndexFieldRecognition, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.trackBarControlIndexFieldRecognition, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControlIndexFieldRecognition, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.spinEditPageMatching, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelControlPageMatching, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.trackBarControlPageMatching, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// spinEditIndexFieldRecognition
			// 
			resources.ApplyResources(this.spinEditIndexFieldRecognition, "spinEditIndexFieldRecognition");
			this.spinEditIndexFieldRecognition.Name = "spinEditIndexFieldRecognition";
			this.spinEditIndexFieldRecognition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditIndexFieldRecognition.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditIndexFieldRecognition.Properties.IsFloatValue = false;
			this.spinEditIndexFieldRecognition.Properties.Mask.EditMask = resources.GetString("spinEditIndexFieldRecognition.Properties.Mask.EditMask");
			this.spinEditIndexFieldRecognition.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.spinEditIndexFieldRecognition.EditValueChanged += new System.EventHandler(this.spinEditIndexFieldRecognition_EditValueChanged);
			// 
			// trackBarControlIndexFieldRecognition
			// 
			resources.ApplyResources(this.trackBarControlIndexFieldRecognition, "trackBarControlIndexFieldRecognition");
			this.trackBarControlIndexFieldRecognition.Name = "trackBarControlIndexFieldRecognition";
			this.trackBarControlIndexFieldRecognition.Properties.Maximum = 100;
			this.trackBarControlIndexFieldRecognition.Value = 75;
			this.trackBarControlIndexFieldRecognition.EditValueChanged += new System.EventHandler(this.trackBarControlIndexFieldRecognition_EditValueChanged);
			// 
			// labelControlIndexFieldRecognition
			// 
			resources.ApplyResources(this.labelControlIndexFieldRecognition, "labelControlIndexFieldRecognition");
			this.labelControlIndexFieldRecognition.Name = "labelControlIndexFieldRecognition";
			// 
			// spinEditPageMatching
			// 
			resources.ApplyResources(this.spinEditPageMatching, "spinEditPageMatching");
			this.spinEditPageMatching.Name = "spinEditPageMatching";
			this.spinEditPageMatching.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditPageMatching.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditPageMatching.Properties.IsFloatValue = false;
			this.spinEditPageMatching.Properties.Mask.EditMask = resources.GetString("spinEditPageMatching.Properties.Mask.EditMask");
			this.spinEditPageMatching.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.spinEditPageMatching.EditValueChanged += new System.EventHandler(this.spinEditPageMatching_EditValueChanged);
			// 
			// labelControlPageMatching
			// 
			resources.ApplyResources(this.labelControlPageMatching, "labelControlPageMatching");
			this.labelControlPageMatching.Name = "labelControlPageMatching";
			// 
			// trackBarControlPageMatching
			// 
			resources.ApplyResources(this.trackBarControlPageMatching, "trackBarControlPageMatching");
			this.trackBarControlPageMatching.Name = "trackBarControlPageMatching";
			this.trackBarControlPageMatching.Properties.Maximum = 100;
			this.trackBarControlPageMatching.Value = 70;
			this.trackBarControlPageMatching.EditValueChanged += new System.EventHandler(this.trackBarControlPageMatching_EditValueChanged);
			// 
			// simpleButtonTest
			// 
			resources.ApplyResources(this.simpleButtonTest, "simpleButtonTest");
			this.simpleButtonTest.Name = "simpleButtonTest";
			this.simpleButtonTest.Click += new System.EventHandler(this.simpleButtonTest_Click);
			// 
			// ZonalOCROptionsForm
			// 
			this.AcceptButton = this.simpleButtonOK;
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButtonCancel;
			this.Controls.Add(this.simpleButtonTest);
			this.Controls.Add(this.groupControlConfidenceThreshold);
			this.Controls.Add(this.checkEditFastMode);
			this.Controls.Add(this.checkedComboBoxEditLanguages);
			this.Controls.Add(this.labelControlLanguages);
			this.Controls.Add(this.simpleButtonOK);
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.groupControlOCRContent);
			this.Controls.Add(this.groupControlICROptions);
			this.Controls.Add(this.groupControlPrintType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZonalOCROptionsForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ZonalOCROptionsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.groupControlPrintType)).EndInit();
			this.groupControlPrintType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupOCRPrintType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlICROptions)).EndInit();
			this.groupControlICROptions.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditICRType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditICRCellCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlOCRContent)).EndInit();
			this.groupControlOCRContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupOCRContent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditLanguages.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFastMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlConfidenceThreshold)).EndInit();
			this.groupControlConfidenceThreshold.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditIndexFieldRecognition.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlIndexFieldRecognition.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlIndexFieldRecognition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditPageMatching.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlPageMatching.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlPageMatching)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion
    }
}

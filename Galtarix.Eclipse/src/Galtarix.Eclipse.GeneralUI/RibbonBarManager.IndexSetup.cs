/*
 * Drives the index-setup part of the ribbon and the keyboard commands for the main window. Grid
 * callbacks turn the current index field's available values into value and description cells. The
 * UpdateUI_ methods read JobsManager.CurrentJob, its CurrentIndexField and
 * ViewersManager.WorkingMode, and push the results into RibbonForm items; UpdateUI_IndexSetup runs
 * the page-group refreshes in a fixed order. Click handlers change the job through JobsManager and
 * then refresh the ribbon or switch working mode. ExecuteCommand maps EclipseKeysAction values to
 * zoom, navigation, help and scan-profile actions and reports whether each key was consumed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

using Galtarix.Eclipse.Base;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common.OCR;
using Galtarix.VRS.UI.Common.Tools;


namespace Galtarix.Eclipse.GeneralUI
{
    public partial class RibbonBarManager : IUndoableManager
    {
        #region Event Handlers

        #region GridViewChoiceListDefaultMenu Event Handlers
        /// <summary>
        /// Fills the unbound value and description columns of the choice-list grid. Grid row 0 is
        /// an extra blank entry, so row n reads AvailableValues[n - 1]. For example, row 3 reads
        /// AvailableValues[2]; ExtractChoiceListValue splits that entry, and each column keeps only
        /// its own half.
        /// </summary>
        private void gridViewChoiceListDefaultMenu_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads are answered; when the grid writes a cell back (IsSetData), nothing is
            // stored.
            if (e.IsGetData)
            {
                if (e.Column.Name == "gridColumnValue")
                {
                    // The blank first row must return early, because otherwise the lookup below
                    // would read index -1.
                    if (e.ListSourceRowIndex == 0)
                    {
                        e.Value = string.Empty;
                        return;
                    }

                    string value;
                    string description;

                    // ExtractChoiceListValue is called on the job's DefaultIndexValue, but the
                    // entry it parses comes from the current index field's list.
                    JobsManager.GetInstance().CurrentJob.DefaultIndexValue.ExtractChoiceListValue(JobsManager.GetInstance().CurrentJob.CurrentIndexField.AvailableValues[e.ListSourceRowIndex - 1], out value, out description);
                    e.Value = value;
                }
                else if (e.Column.Name == "gridColumnDescription")
                {
                    // Same row offset as the value column: row 0 is blank and row n maps to
                    // AvailableValues[n - 1].
                    if (e.ListSourceRowIndex == 0)
                    {
                        e.Value = string.Empty;
                        return;
                    }

                    string value;
                    string description;

                    JobsManager.GetInstance().CurrentJob.DefaultIndexValue.ExtractChoiceListValue(JobsManager.GetInstance().CurrentJob.CurrentIndexField.AvailableValues[e.ListSourceRowIndex - 1], out value, out description);
                    e.Value = description;
                }
            }
        }
        #endregion GridViewChoiceListDefaultMenu Event Handlers
        #endregion Event Handlers


        #region Methods Region

        #region IndexSetup

        /// <summary>
        /// Ribbon item visibility may be customized only when the current role does not show all items.
        /// </summary>
        private bool IsAllowCustomizeRibbonItemVisible()
        {
            return !AppSettingsManager.Role.ShowAllItems;
        }

        /// <summary>
        /// Refreshes the buttons that add, delete and select index fields.
        /// InUpdateUI_IndexSetupPageGroup is raised for the whole refresh and cleared in finally,
        /// so it is not left set if a ribbon call throws.
        /// </summary>
        private void UpdateUI_IndexSetupPageGroup()
        {
            InUpdateUI_IndexSetupPageGroup = true;
            try
            {
                DiskJob currentJob = JobsManager.CurrentJob;
                bool isCurrentJob = (currentJob != null);
                // IndexSetupMode is the key-from-image mode; while it is active, the add, delete
                // and selector items are made unavailable.
                bool isDocViewMode = ViewersManager.WorkingMode == EclipseWorkingMode.IndexSetupMode;
                // With no job, fields is 0, so every check below treats "no job" the same as "no
                // index fields".
                int fields = isCurrentJob ? currentJob.IndexFields.Length : 0;
                bool hasIndexFields = fields > 0;

                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.AddIndexField, !isDocViewMode && JobsManager.NewIndexFieldAllowed());

                RibbonForm.SetVisible(EclipseRibbonItemID.ID_BUTTONINDEXFIELDDELETE, hasIndexFields);
                // The non-short-circuit & gives the same result as && here, because both operands
                // are plain bools.
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ID_BUTTONINDEXFIELDDELETE, !isDocViewMode & hasIndexFields);

                UpdateUI_IndexFieldDragDropList();

                // combobox for the index fields
                RibbonForm.SetVisible(EclipseRibbonItemID.ID_INDEXFIELD, fields > 1);
                // The field selector is shown and enabled only with two or more fields; with one
                // field there is nothing to switch to.
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.ID_INDEXFIELD, !isDocViewMode && fields > 1);
                // Once a field exists, Add shrinks to a small button and EnterIndexValues is
                // hidden. With zero fields, Add becomes the large entry point.
                if (hasIndexFields)
                {
                    RibbonForm.GetRibbonItem(EclipseRibbonItemID.AddIndexField).RibbonStyle = RibbonItemStyles.SmallWithText;
                    RibbonForm.SetVisible(EclipseRibbonItemID.EnterIndexValues, false);
                }
                else
                {
                    RibbonForm.GetRibbonItem(EclipseRibbonItemID.AddIndexField).RibbonStyle = RibbonItemStyles.Large; 
                    RibbonForm.SetVisible(EclipseRibbonItemID.EnterIndexValues, true);
                }
                // KeyFromImage is shown with zero or one field and hidden for two or more.
                if (fields > 1) // key from image
                {
                    RibbonForm.SetVisible(EclipseRibbonItemID.KeyFromImage, false);
                }
                else
                {
                    RibbonForm.SetVisible(EclipseRibbonItemID.KeyFromImage, true);
                }
                // Selection is synced last, after UpdateUI_IndexFieldDragDropList has refreshed
                // the list it selects in.
                UpdateUI_IndexSetupPageGroup_SelectedIndex();
            }
            finally
            {
                InUpdateUI_IndexSetupPageGroup = false;
            }
        }

        /// <summary>
        /// Mirrors the job's CurrentIndexFieldPosition into the drag-drop list and the selector
        /// text. It does nothing with no job, no fields, or a negative position. The cast throws if
        /// the control registered under that ID is not a DragDropList.
        /// </summary>
        private void UpdateUI_IndexSetupPageGroup_SelectedIndex()
        {
            DiskJob job = JobsManager.CurrentJob;
            if (job != null)
            {
                int fields = job.IndexFields.Length;
                int selectedIndex = job.CurrentIndexFieldPosition;
                if (selectedIndex >= 0 && fields > 0)
                {
                    DragDropList dragDropList = (DragDropList)(EclipseToolsManager.RibbonForm.GetControl(EclipseControlID.LayoutSetup_IndexField_DragList));
                    dragDropList.SelectedIndex = selectedIndex;
                    RibbonForm.SetText(EclipseRibbonItemID.ID_INDEXFIELD, job.CurrentIndexField.Label);
                }
            }
        }

        /// <summary>
        /// Refreshes the group that edits the current index field's properties. The group is
        /// visible only when the job has fields. When the role does not show all items, the stored
        /// ribbon setting may hide it as well.
        /// </summary>
        private void UpdateUI_IndexSetupDefineIndexSetupPageGroup()
        {
            DiskJob currentJob = JobsManager.CurrentJob;
            bool isGroupVisible = (currentJob != null) && (currentJob.IndexFields.Length != 0);
            if (isGroupVisible && IsAllowCustomizeRibbonItemVisible())
            {
                isGroupVisible = AppSettingsManager.GetRibbonPageGroupVisible(EclipseRibbonTabGroupID.IndexSetup);
            }
            IndexField currentIndexField = null;
            if (currentJob != null)
            {
                currentIndexField = currentJob.CurrentIndexField;
            }

            // Visible is assigned only when it differs from the wanted state.
            if (RibbonForm.GetRibbonTabGroup(EclipseRibbonTabGroupID.IndexSetup).Visible != isGroupVisible)
            {
                RibbonForm.GetRibbonTabGroup(EclipseRibbonTabGroupID.IndexSetup).Visible = isGroupVisible;
            }
            if (currentJob != null)
            {
                // If the job was stored under another UI language, each field's Format and Default
                // is converted from that language. Language is then set to the current culture
                // name. Example: a job saved as "de-DE" and opened under "en-US" is converted once
                // and stamped "en-US", so the next refresh skips this block. The job's data is
                // changed here, not just the display.
                if (!String.IsNullOrEmpty(currentJob.Language) && currentJob.Language != Thread.CurrentThread.CurrentUICulture.Name)
                {
                    foreach (IndexField indexField in currentJob.IndexFields)
                    {
                        indexField.Format = FormatLanguagesManager.GetInstance(currentJob.DefaultIndexValue.AvailableValues).ConvertFormatToCurrentLanguage(indexField.Format, currentJob.Language);
                        indexField.Default = FormatLanguagesManager.GetInstance(currentJob.DefaultIndexValue.AvailableValues).ConvertDefaultToCurrentLanguage(indexField.Default, currentJob.Language);
                    }
                    currentJob.Language = Thread.CurrentThread.CurrentUICulture.Name;

                }
            }
            // With no current field, the controls below keep whatever values they last showed.
            if (currentIndexField != null)
            {
                RibbonForm.SetCheck(EclipseRibbonItemID.CheckDisplayIndexFieldInDocTitle, currentIndexField.ShowInDocTitle);
                RibbonForm.SetCheck(EclipseRibbonItemID.CheckIndexFieldReadOnly, currentIndexField.ReadOnly);
                RibbonForm.SetText(EclipseRibbonItemID.EditIndexFieldLabel, currentIndexField.Label);
                RibbonForm.SetText(EclipseRibbonItemID.EditIndexFieldDefaultValue, currentIndexField.Default);
                RibbonForm.SetValue(EclipseRibbonItemID.SpinIndexFieldPage, currentIndexField.OnPage);
                RibbonForm.SetText(EclipseRibbonItemID.EditIndexFieldFormat, currentIndexField.Format);
                RibbonForm.SetValue(EclipseRibbonItemID.SpinMatchQuality, currentIndexField.MinimumLength);
                RibbonForm.SetValue(EclipseRibbonItemID.EditIndexFieldType, IndexField.GetTypeName(currentIndexField.FieldType));
                RibbonForm.SetText(EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType_X, currentIndexField.IndexSetupBarCodeTypeXText);
                RibbonForm.SetText(EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode_X, currentIndexField.IndexSetupBarCodeValueXText);

                
                // The spin editor's MaxValue changes only when MaximumLength is non-zero; with 0,
                // the previous limit stays. Example: MaximumLength 20 gives 999 when Format is
                // empty and 20 when a format is set.
                var minLengthItem = ((RibbonForm.GetRibbonItem(EclipseRibbonItemID.SpinMatchQuality) as BarEditItem).Edit as RepositoryItemSpinEdit);
                if (currentIndexField.MaximumLength != 0)
                {
                    minLengthItem.MaxValue = (decimal)(string.IsNullOrEmpty(currentIndexField.Format) ? 999 : currentIndexField.MaximumLength);
                }

                // Each editor's availability comes from the field's own *Enabled flags, so the
                // field type decides which properties can be edited.
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.SpinMatchQuality, currentIndexField.MinimumLengthEnabled);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.CheckIndexFieldReadOnly, currentIndexField.ReadOnlyEnabled);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.CheckIndexDataRequired, currentIndexField.RequiredEnabled);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.EditIndexFieldFormat, currentIndexField.FormatEnabled);
                // The insert-value, separator and line-break buttons edit the format text, so they
                // follow FormatEnabled like the format box.
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.INSERT_INDEX_VALUE, currentIndexField.FormatEnabled);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.INSERT_INDEX_VALUE_SEPARATOR, currentIndexField.FormatEnabled);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.REPLACE_INDEX_LINE_BREAK_WITH_SPACE, currentIndexField.FormatEnabled);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.SpinIndexFieldPage, currentIndexField.OnPageEnabled);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.DefineAvailableIndexChoices, IndexField.HasSetup(currentIndexField.FieldType));
                // Uses the same colouring helpers as the Changing handlers below, so stored values
                // and live typing look alike.
                RibbonForm.SetEditForeColor(EclipseRibbonItemID.EditIndexFieldDefaultValue, IndexSetupDefaultValueColor(currentIndexField.Default));
                RibbonForm.SetEditForeColor(EclipseRibbonItemID.EditIndexFieldFormat, FormatColor(currentIndexField.Format));
                RibbonForm.SetCheck(EclipseRibbonItemID.STICKY, currentIndexField.Sticky);
                UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.STICKY, currentIndexField.StickyAvailable);
                RibbonForm.SetCheck(EclipseRibbonItemID.CheckIndexDataRequired, currentIndexField.Required);
                UpdateUI_IndexSetupIndexFieldValidationMenu();
            }
        }

        /// <summary>
        /// Full index-setup refresh. Barcode and zonal OCR groups come first. The field list and
        /// selection follow, then the current field's details, and the validation script group
        /// last. Deleting a field calls this.
        /// </summary>
        private void UpdateUI_IndexSetup()
        {
            UpdateUI_IndexSetupDefineBarCodePageGroup();
            UpdateUI_ZonalOCRPageGroup();
            UpdateUI_ZonalOCRSettings();
            UpdateUI_IndexSetupPageGroup();
            UpdateUI_IndexSetupDefineIndexSetupPageGroup();
            UpdateUI_ValidationScriptPageGroup();
        }

        /// <summary>
        /// Builds one combo entry per IndexFieldInfo.Type value, formatted as "name - description".
        /// Enum.GetValues returns values in ascending numeric order. The RemoveAt((int)Database)
        /// below relies on an entry's position matching its numeric value.
        /// </summary>
        private void UpdateUI_IndexSetupTypes()
        {
            Array types = Enum.GetValues(typeof(IndexFieldInfo.Type));
            string[] typeNames = new string[types.Length];

            for (int i = 0; i < types.Length; i++)
            {
                typeNames[i] = String.Format("{0} - {1}", IndexField.GetTypeName((IndexFieldInfo.Type)(types.GetValue(i))), IndexField.GetTypeDescription((IndexFieldInfo.Type)(types.GetValue(i))));
            }

            RibbonForm.ComboBox_SetItems(EclipseRibbonItemID.EditIndexFieldType, typeNames);
        }

        /// <summary>
        /// When the job already has a database-lookup field and the current field is some other
        /// type, the Database entry is removed from the type combo. Otherwise the full list is
        /// rebuilt. CurrentJob and CurrentIndexField are used without null checks, so callers need
        /// both.
        /// </summary>
        private void UpdateUI_IndexFieldTypes()
        {
            if ((JobsManager.CurrentJob.DbLookupIndexField != null) && (JobsManager.CurrentJob.CurrentIndexField.FieldType != IndexFieldInfo.Type.Database))
            {
                BarEditItem barEditItem = (BarEditItem)(RibbonForm.GetRibbonItem(EclipseRibbonItemID.EditIndexFieldType));
                RepositoryItemComboBox repositoryItemComboBox = (RepositoryItemComboBox)(barEditItem.Edit);
                ComboBoxItemCollection comboBoxItems = null;
                // BeginUpdate and EndUpdate are paired in finally, so the combo is not left frozen
                // if removal throws. The null check covers a throw before Items was read.
                try
                {
                    repositoryItemComboBox.BeginUpdate();
                    comboBoxItems = repositoryItemComboBox.Items;
                    comboBoxItems.BeginUpdate();
                    // The Count check keeps RemoveAt within range when the list is shorter than
                    // the Database position.
                    if (comboBoxItems.Count > (int)IndexFieldInfo.Type.Database)
                    {
                        comboBoxItems.RemoveAt((int)IndexFieldInfo.Type.Database);
                    }
                }
                finally
                {
                    if (comboBoxItems != null)
                    {
                        comboBoxItems.EndUpdate();
                    }
                    repositoryItemComboBox.EndUpdate();
                }
            }
            else
            {
                UpdateUI_IndexSetupTypes();
            }

            // The read-only option is disabled for Database-type fields and enabled for every
            // other type.
            RibbonForm.SetEnable(EclipseRibbonItemID.CheckIndexFieldReadOnly, (JobsManager.CurrentJob.CurrentIndexField.FieldType != IndexFieldInfo.Type.Database));
        }


        /// <summary>
        /// Recolours the format text as the user types, before the value is committed.
        /// </summary>
        private void ValidateIndexFieldFormat(object sender, ChangingEventArgs e)
        {
            var textEdit = (TextEdit)sender;
            textEdit.ForeColor = FormatColor(e.NewValue.ToString());
        }

        /// <summary>
        /// Barcode formats share FormatColor with index field formats.
        /// </summary>
        private void ValidateBarcodeFormat(object sender, ChangingEventArgs e)
        {
            var textEdit = (TextEdit)sender;
            textEdit.ForeColor = FormatColor(e.NewValue.ToString());
        }

        /// <summary>
        /// Besides recolouring, it re-evaluates Sticky availability from the text being typed. The
        /// sticky toggle therefore follows the uncommitted default value.
        /// </summary>
        private void ValidateDefaultIndexValue(object sender, ChangingEventArgs e)
        {
            var textEdit = (TextEdit)sender;
            textEdit.ForeColor = IndexSetupDefaultValueColor(e.NewValue.ToString());
            UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.STICKY, IndexField.IsStickyAvailable(e.NewValue.ToString()));
        }
        #endregion IndexSetup
        #region IndexSetup        
        #region IndexSetupDefineIndexSetupPageGroup

        /// <summary>
        /// Dispatches index-setup ribbon clicks. IDs not listed here are ignored.
        /// </summary>
        private void IndexSetupRibbonItem_Click(EclipseRibbonItemID ribbonItemID)
        {
            switch (ribbonItemID)
            {
                case EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE:
                    IndexKeyfromImage_Click();
                    break;
                case EclipseRibbonItemID.AddIndexField:
                    JobsManager.NewIndexField();
                    // Focus moves to the label editor only when the role reports the IndexSetup
                    // group as not visible.
                    if (!m_appSettingsManager.Role.GetVisible(EclipseRibbonTabGroupID.IndexSetup.ToString()))
                    {
                        RibbonForm.SetFocus(EclipseRibbonItemID.EditIndexFieldLabel);
                    }
                    break;
                case EclipseRibbonItemID.ID_BUTTONINDEXFIELDDELETE:
                    // Confirmation defaults to the second button (No). On Yes the field is deleted
                    // and the whole index-setup ribbon is refreshed, because field count,
                    // selection and details all change.
                    string deleteMessage = string.Format(Properties.Resources.RibbonBarManager_CfmDeleteIndexField, JobsManager.CurrentIndexField.Label);
                    if (DialogResult.Yes == EclipseMessageBox.ShowMessage(deleteMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        JobsManager.DeleteCurrentIndexField();
                        UpdateUI_IndexSetup();
                    }
                    break;
                case EclipseRibbonItemID.STICKY:
                    // The check state is read after the click has toggled it, and that state is
                    // pushed into the current field.
                    JobsManager.SetCurrentIndexFieldSticky(RibbonForm.IsChecked(EclipseRibbonItemID.STICKY));
                    break;
                case EclipseRibbonItemID.DefineAvailableIndexChoices:
                    IndexFieldInfo.Type fieldType = JobsManager.CurrentIndexField.FieldType;
                    switch (fieldType)
                    {
                        // Choice lists store the dialog's Values only on OK. Database fields reset
                        // the available values to null on OK. Other field types do nothing here.
                        case IndexFieldInfo.Type.ChoiceList:
                            using (Dialog_boxes.ChoiceListSetupDialog choiceListSetupDialog = Dialog_boxes.ChoiceListSetupDialog.Instance(JobsManager.CurrentIndexField))
                            {
                                if (DialogResult.OK == choiceListSetupDialog.ShowDialog())
                                {
                                    JobsManager.SetCurrentIndexFieldAvailableValues(choiceListSetupDialog.Values);
                                }
                            }
                            break;
                        case IndexFieldInfo.Type.Database:
                            using (Dialog_boxes.DatabaseLookupSetupDialog databaseLookupSetupDialog = new Dialog_boxes.DatabaseLookupSetupDialog(JobsManager.CurrentIndexField))
                            {
                                databaseLookupSetupDialog.ShowDialog(RibbonForm.GetMainForm());
                                if (DialogResult.OK == databaseLookupSetupDialog.DialogResult)
                                {
                                    JobsManager.SetCurrentIndexFieldAvailableValues(null);
                                }
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The clicked item's Name holds the field position as an integer string; int.Parse throws
        /// if it is not numeric. The value -1 is skipped and leaves the selection as it is.
        /// </summary>
        private void IndexFieldX_Click(ItemClickEventArgs e)
        {
            int index = int.Parse(e.Item.Name);
            if (index != -1)
            {
                JobsManager.SetCurrentIndexFieldPosition(index);
            }
        }
        #endregion IndexSetupDefineIndexSetupPageGroup
        /// <summary>
        /// Switches key-from-image mode (IndexSetupMode) to match the check box. Nothing happens
        /// when the two already agree.
        /// </summary>
        private void IndexKeyfromImage_Click()
        {
            bool checkedKeyfromImage = RibbonForm.IsChecked(EclipseRibbonItemID.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE);
            bool isKeyfromImageMode = ViewersManager.WorkingMode == EclipseWorkingMode.IndexSetupMode;

            if (checkedKeyfromImage != isKeyfromImageMode)
            {
                // Entering the mode needs an open batch. Lookup sources and choice-list values are
                // refreshed before the switch, so the panel starts with current data. Checking the
                // box with no batch open falls through to the close event instead.
                if (checkedKeyfromImage && (JobsManager.CurrentBatch != null))
                {
                    JobsManager.RefreshDatabaseLookupIndexFieldDataSource();
                    JobsManager.UpdateAllChoiceListIndexFieldAvailableValues();
                    KeyFromImageManager.AreIndexFieldsValidatedPerBatch = true;

                    ViewersManager.SetCurrentWorkingMode(EclipseWorkingMode.IndexSetupMode, true);
                }
                else
                {
                    KeyFromImageManager.RaiseKeyFromImagePanelClosed(this, new EventArgs());
                }
            }

            
        }

        #endregion IndexSetup
        #endregion Methods Region

        private bool IsOneSideMode()
        {
            // Reads the toggle state of the one-side button.
            return ((RibbonForm.GetRibbonItem(EclipseRibbonItemID.OneSideMode) as BarButtonItem)).Down;
        }

        private bool IsBothSideMode()
        {
            // Reads the toggle state of the duplex button.
            return ((RibbonForm.GetRibbonItem(EclipseRibbonItemID.DuplexMode) as BarButtonItem)).Down;
        }

        /// <summary>
        /// Hides index controls that make no sense for the current field count. With zero fields,
        /// delete, selector, the IndexSetup group and the index tab are hidden. One field hides
        /// only the selector. With two or more, or with no job, nothing is changed, and nothing
        /// hidden earlier is shown again.
        /// </summary>
        private void ProcessIndexTabVisibility()
        {
            if (JobsManager.CurrentJob == null) { return; }
            if (JobsManager.CurrentJob.IndexFields.Length == 0)
            {
                RibbonForm.SetVisible(EclipseRibbonItemID.ID_BUTTONINDEXFIELDDELETE, false);
                RibbonForm.SetVisible(EclipseRibbonItemID.ID_INDEXFIELD, false);
                RibbonForm.SetVisible(EclipseRibbonTabGroupID.IndexSetup, false);
                RibbonForm.SetVisible(EclipseRibbonTabGroupID.IndexTab, false);
                return;
            }

            if (JobsManager.CurrentJob.IndexFields.Length == 1)
            {
                RibbonForm.SetVisible(EclipseRibbonItemID.ID_INDEXFIELD, false);
                return;
            }
        }

        #region IUndoableManager Members

        /// <summary>
        /// Handles window-level shortcut keys and returns true when a key was consumed. In
        /// AutomationMode every key except Escape returns false at once.
        /// </summary>
        public bool ExecuteCommand(EclipseCommand eclipseCommand)
        {
            EclipseImageViewersManager activeMgr = StatusBarManager.CurrentViewerManager;
            bool isHandled = false;
            //Get the HelpInfo of the shortcut key
            HelpID shortcutHelpID = HelpID.HelpId_ImageViewerDefaultPage;
            
            if ((eclipseCommand.EclipseCommandID != EclipseKeysAction.KEY_ESCAPE) && ViewersManager.WorkingMode == EclipseWorkingMode.AutomationMode)
            {
                // don't handle any more keys
                return false;
            }

            switch (eclipseCommand.EclipseCommandID)
            {
                // Escape closes the key-from-image panel in IndexSetupMode and stops scanning in
                // AutomationMode. In any other mode it is reported as unhandled.
                case EclipseKeysAction.KEY_ESCAPE:
                    if (ViewersManager.WorkingMode == EclipseWorkingMode.IndexSetupMode)
                    {
                        KeyFromImageManager.RaiseKeyFromImagePanelClosed(this, new EventArgs());
                        isHandled = true;                        
                    }
                    else if (ViewersManager.WorkingMode == EclipseWorkingMode.AutomationMode)
                    {
                        StopScan();
                        isHandled = true;
                    }
                    break;

                // The zoom cases leave isHandled false, so the caller sees them as unhandled even
                // after zooming.
                case EclipseKeysAction.ADD_IMAGE_ZOOM_IN:
                case EclipseKeysAction.KEY_MULTIPLY:
                    if (activeMgr != null)
                    {
                        ((IEclipseZoomManager)activeMgr).Zoom_ZoomIn(true);
                    }
                    break;
                case EclipseKeysAction.ADD_IMAGE_ZOOM_OUT:
                case EclipseKeysAction.KEY_DIVIDE:
                    if (activeMgr != null)
                    {
                        ((IEclipseZoomManager)activeMgr).Zoom_ZoomOut(true);
                    }
                    break;
                // The GoTo dialog opens only with a batch that has documents. Once a job exists,
                // focus goes back to the viewer and the key counts as handled even if no dialog
                // appeared.
                case EclipseKeysAction.GoTo:
                    if (JobsManager.CurrentJob != null)
                    {
                        using (GoToForm form = new GoToForm())
                        {
                            // The dialog only opens when a batch is open and has documents.
                            if (JobsManager.CurrentBatch != null && JobsManager.CurrentBatch.DocumentCount > 0)
                            {
                                int currentDocIndex = JobsManager.CurrentDocumentNumber;
                                int currentPageIndex = JobsManager.CurrentPageNumber;
                                form.SetCurrentDocAndPage(currentDocIndex, currentPageIndex);
                                form.ShowDialog(EclipseToolsManager.RibbonForm.GetMainForm());
                            }
                        }
                        if (activeMgr != null && activeMgr.ImageViewerUI.CanFocus)
                        {
                            activeMgr.ImageViewerUI.Focus();
                        }
                        isHandled = true;
                    }
                    break;                
                case EclipseKeysAction.OptionSetup:
                    EclipseOptions_Click();
                    isHandled = true;
                    break;
                // F1 and HelpManual both open help for the selected tab, but only HelpManual marks
                // the key as handled.
                case EclipseKeysAction.F1Key:
                    shortcutHelpID = this.GetHelpID(RibbonForm.GetSelectedRibbonTab());
                    HelpManager.ShowHelp(shortcutHelpID);
                    break;
                case EclipseKeysAction.HelpManual:
                    shortcutHelpID = this.GetHelpID(RibbonForm.GetSelectedRibbonTab());
                    HelpManager.ShowHelp(shortcutHelpID);
                    isHandled = true;
                    break;
                // Opens the left panel only when key-from-image mode is not already active.
                case EclipseKeysAction.KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE:
                    if (ViewersManager.WorkingMode != EclipseWorkingMode.IndexSetupMode)
                    {
                        UpdateUI_LeftPanel();
                        isHandled = true;
                    }
                    break;          
                // The side-mode keys are consumed without any action here.
                case EclipseKeysAction.KEY_ONE_SIDE_MODE:
                    //Nothing
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_BOTH_SIDE_MODE:
                    isHandled = true;
                    break;                
                // Scan-job keys 1 to 9 load profiles at zero-based positions 0 to 8.
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB1:
                    LoadScanProfile(0);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB2:
                    LoadScanProfile(1);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB3:
                    LoadScanProfile(2);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB4:
                    LoadScanProfile(3);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB5:
                    LoadScanProfile(4);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB6:
                    LoadScanProfile(5);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB7:
                    LoadScanProfile(6);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB8:
                    LoadScanProfile(7);
                    isHandled = true;
                    break;
                case EclipseKeysAction.KEY_OPEN_SCAN_JOB9:
                    LoadScanProfile(8);
                    isHandled = true;
                    break;
            }
            return isHandled;
        }

        #endregion

        /// <summary>
        /// Updates the list of available Release Scripts in the "Run script after exporting" combo box.
        /// </summary>
        public void UpdateUI_ReleaseScriptsList()
        {
            // Release script names are merged with the localized names of registered export
            // connectors. Union drops duplicates, so a connector named like a script appears once,
            // and scripts come first. The query runs only at ToArray.
            var ReleasePrograms =
                from script in this.JobsManager.ReleaseScripts select script.Name;

            //Merge the release scripts with the registered export connectors
            var destinations = ReleasePrograms.Union(JobsManagement.KCECRelease.KCECRegManager.Instance.Connectors.Values.Select(s => s.LocalizedName));

            RibbonForm.ComboBox_SetItems(EclipseRibbonItemID.ID_PG_EXPORT_STEP_RELEASESCRIPT, destinations.ToArray());
        }
    }
}

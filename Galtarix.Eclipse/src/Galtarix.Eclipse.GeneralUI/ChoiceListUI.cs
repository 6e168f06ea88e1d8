using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using Galtarix.Eclipse.GeneralUI.Events;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.EclipseModule;

namespace Galtarix.Eclipse.GeneralUI
{

    /// <summary>
    /// Implementation of the Choice List user control.
    /// </summary>
    public partial class ChoiceListUI : XtraUserControl, IIndexFieldUI
    {

        /// <summary>
        /// Enumerates columns of a choice list control.
        /// </summary>
        private enum ChoiceColumn
        {
            /// <summary>Column corresponding to the index field value.</summary>
            Name,
            /// <summary>Column corresponding to the index field description.</summary>
            Description
        }

        /// <summary>
        /// Represents the current value and description pair for the index field.
        /// </summary>
        private class ChoiceItem : IComparable
        {
            /// <summary>The value of the index field.</summary>
            private string _name;
            /// <summary>The description of the index field.</summary>
            private string _description;

            /// <summary>
            /// Initializes an instance of the ChoiceItem class.
            /// </summary>
            /// <param name="name">The value to be assigned to a public property.</param>
            /// <param name="description">The value to be assigned to a public property.</param>
            internal ChoiceItem(string name, string description)
            {
                this._name = name;
                this._description = description;
            }

            /// <summary>
            /// Gets/sets the value of the field.
            /// </summary>
            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                }
            }

            /// <summary>
            /// Gets/sets the description of the field.
            /// </summary>
            public string Description
            {
                get
                {
                    return _description;
                }
                set
                {
                    _description = value;
                }
            }

            /// <summary>
            /// Compares the object to an another instance of the ChoiceItem class.
            /// </summary>
            /// <param name="obj">The object to compare with the current instance.</param>
            /// <exception cref="NotSupportedException"><c>NotSupportedException</c> is thrown if the obj is not an instance of the <c>ChoiceItem</c>.</exception>
            public int CompareTo(object obj)
            {
                if (obj is ChoiceItem)
                {
                    return string.Compare(Name, ((ChoiceItem)obj).Name);
                }
                throw new NotSupportedException("Type of the object is not supported");
            }
        }

        #region IIndexFieldUI related

        /// <summary>
        /// Gets a label of the field. 
        /// </summary>
        public string Label
        {
            get
            {
                return lblField.Text;
            }
        }

        /// <summary>
        /// Gets an identifier of the field.
        /// </summary>
        public System.Guid Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>The error message of the field.</summary>
        private string _errorMessage;

        /// <summary>The id of the indexing field.</summary>
        private System.Guid _id;

        /// <summary>Indicates whether the popup control has been opened by clicking the error label.</summary>
        private bool _popupOpened;

        /// <summary>Collection of choice item.</summary>
        private List<ChoiceItem> choiceList;

        /// <summary>The control used for the index value input.</summary>
        private Control m_oIndexControl;

        /// <summary>Indicates whether the settings are being loaded.</summary>
        private bool m_bLoading;

        /// <summary>The editor value last seen by the edit-value-changed handler.</summary>
        private object m_oLastEditValue;

        /// <summary>
		/// Returns whether the field contains an error message to display.
		/// </summary>
		/// <value><c>True</c> if an error message to display, otherwise <c>False</c>.</value>
		public bool IsErrorMessage
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorMessage);
            }
        }

        /// <summary>
        /// Sets/retrieves an error message for the field.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                if (null != m_oIndexControl)
                {
                    _errorMessage = value;
                    UpdateUI();
                }
            }
        }

        /// <summary>
        /// Updates UI of an eclipse control based on the state of the field.
        /// </summary>
        private void UpdateUI()
        {
            // Obtaining DevExpress skin.
            Skin skin = CommonSkins.GetSkin(LookAndFeel);

            // It is valid to obtain a drop drown index field control only.
            if (null != m_oIndexControl)
            {
                if (IsErrorMessage)
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        ((LookUpEdit)m_oIndexControl).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                        ((LookUpEdit)m_oIndexControl).Properties.Appearance.BorderColor = System.Drawing.Color.Red;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        ((ComboBoxEdit)m_oIndexControl).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                        ((ComboBoxEdit)m_oIndexControl).Properties.Appearance.BorderColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        ((LookUpEdit)m_oIndexControl).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                        ((LookUpEdit)m_oIndexControl).Properties.Appearance.BorderColor = System.Drawing.Color.Black;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        ((ComboBoxEdit)m_oIndexControl).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                        ((ComboBoxEdit)m_oIndexControl).Properties.Appearance.BorderColor = System.Drawing.Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a location of an index field control.
        /// </summary>
        public System.Drawing.Point FieldLocation
        {
            get
            {
                if (null != m_oIndexControl)
                {
                    return m_oIndexControl.Location;
                }
                else
                {
                    return new System.Drawing.Point(0, 0);
                }
            }
        }

        /// <summary>
        /// Retrieves whether a focus remains on a editor control or not.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                if (null != m_oIndexControl)
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        return ((LookUpEdit)m_oIndexControl).IsEditorActive;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        return ((ComboBoxEdit)m_oIndexControl).IsEditorActive;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Sets a focus on the field's value control.
        /// </summary>
        /// <param name="selectText"></param>
        public void SetFocus(bool selectText)
        {
            if (null != m_oIndexControl)
            {
                if (this.ControlType == IndexFieldControlType.LookUpEdit)
                {
                    ((LookUpEdit)m_oIndexControl).Focus();
                }
                else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                {
                    ((ComboBoxEdit)m_oIndexControl).Focus();
                    if (selectText)
                    {
                        ((ComboBoxEdit)m_oIndexControl).SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Loads an index field settings and refresh a layout.
        /// </summary>
        /// <param name="indexField">An index field for processing.</param>
        public void LoadSettings(Galtarix.Eclipse.JobsManagement.IndexField indexField)
        {
            // loading should be ommited if the page is in loading process already
            if (m_bLoading)
            {
                return;
            }

            // Held across the whole load so that loading and unloading of index fields never
            // interleave. The lock object is static, so every ChoiceListUI instance shares it and
            // loads run one at a time across all fields.
            lock (sm_oLock)
            {
                IndexFieldControlType currentControlType = ControlType;
                // The editor kind follows only from the suggested values. With none, a LookUpEdit
                // limited to the available values is used. With one or more, a ComboBoxEdit that
                // also takes free text is used.
                IndexFieldControlType neededControlType = IndexFieldControlType.Unknown;
                if (indexField.SuggestedValues.Count < 1)
                {
                    neededControlType = IndexFieldControlType.LookUpEdit;
                }
                else
                {
                    neededControlType = IndexFieldControlType.ComboBoxEdit;
                }
                // The editor is rebuilt when its kind or the field changes. A reload of the same
                // field with the same kind only refreshes read-only state, id and value, so the
                // label, the required marker and the choice list keep what the earlier load set.
                bool replaceControl = (neededControlType != currentControlType) || (_id != indexField.Id);
                if (replaceControl)
                {
                    // suspending layout while reconstructing index field controls
                    this.tableLayoutPanelIndex.SuspendLayout();
                    this.SuspendLayout();

                    // Handlers are detached before the old editor is disposed so that it holds no
                    // references back to this control. The LookUpEdit branch also detaches
                    // SizeChanged, because only that editor kind subscribes to it.
                    if (m_oIndexControl != null)
                    {
                        // event handling
                        if (ControlType == IndexFieldControlType.LookUpEdit)
                        {
                            LookUpEdit control = (LookUpEdit)m_oIndexControl;
                            control.Properties.Enter -= this.LookupChoiceList_Properties_Enter;
                            control.Properties.Leave -= this.LookupChoiceList_Properties_Leave;
                            control.EditValueChanged -= this.LookupChoiceList_EditValueChanged;
                            control.SizeChanged -= this.LookupChoiceList_SizeChanged;
                            control.MouseEnter -= this.LookupChoiceList_MouseEnter;
                            control.Properties.MouseDown -= this.LookupChoiceList_MouseClick;
                        }
                        else if (ControlType == IndexFieldControlType.ComboBoxEdit)
                        {
                            ComboBoxEdit control = (ComboBoxEdit)m_oIndexControl;
                            control.Properties.Enter -= this.LookupChoiceList_Properties_Enter;
                            control.Properties.Leave -= this.LookupChoiceList_Properties_Leave;
                            control.EditValueChanged -= this.LookupChoiceList_EditValueChanged;
                            control.MouseEnter -= this.LookupChoiceList_MouseEnter;
                            control.Properties.MouseDown -= this.LookupChoiceList_MouseClick;
                        }

                        // removing previous control
                        this.tableLayoutPanelIndex.Controls.Remove(m_oIndexControl);
                        m_oIndexControl.Dispose();
                        m_oIndexControl = null;
                        // Reset before choosing the new kind so that ControlType never names an
                        // editor that has already been disposed.
                        ControlType = IndexFieldControlType.Unknown;
                    }
                    if (indexField.SuggestedValues.Count < 1)
                    {
                        ControlType = IndexFieldControlType.LookUpEdit;
                    }
                    else
                    {
                        ControlType = IndexFieldControlType.ComboBoxEdit;
                    }

                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        // creating/initializing new control
                        LookUpEdit control = new LookUpEdit();
                        ((System.ComponentModel.ISupportInitialize)(control.Properties)).BeginInit();
                        control.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new EditorButton(ButtonPredefines.Combo)
                        });
                        // The field names "Name" and "Description" must match the ChoiceItem
                        // property names, because the lookup binds its columns to them by
                        // reflection over the data source.
                        control.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Name", "Value", 20, FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default,
                        DevExpress.Data.ColumnSortOrder.None), new LookUpColumnInfo("Description", "Description", 20, FormatType.None, "", true,
                        DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
                        control.Properties.DisplayMember = "Name";
                        control.Properties.DropDownRows = 7;
                        control.Properties.NullText = "";
                        control.Properties.AllowFocused = true;
                        // AutoSearch jumps to the first row whose Name column starts with the
                        // typed text. The rows are sorted, so typing "A" selects the first of the
                        // sorted names that start with "A".
                        control.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoSearch;

                        // event handling
                        control.Properties.Enter += ((System.EventHandler)(this.LookupChoiceList_Properties_Enter));
                        control.Properties.Leave += ((System.EventHandler)(this.LookupChoiceList_Properties_Leave));
                        control.EditValueChanged += ((System.EventHandler)(this.LookupChoiceList_EditValueChanged));
                        control.SizeChanged += ((System.EventHandler)(this.LookupChoiceList_SizeChanged));
                        control.MouseEnter += ((System.EventHandler)(this.LookupChoiceList_MouseEnter));
                        control.Properties.MouseDown += ((MouseEventHandler)(this.LookupChoiceList_MouseClick));
                        ((System.ComponentModel.ISupportInitialize)(control.Properties)).EndInit();

                        // Populate the choice file with values from suggested values
                        choiceList = new List<ChoiceItem>();
                        // Add empty field, if field is not required
                        if (!indexField.Required)
                        {
                            choiceList.Add(new ChoiceItem(string.Empty, string.Empty));
                        }

                        foreach (string value in indexField.AvailableValues)
                        {
                            string tag = string.Empty, description = string.Empty;
                            // Each available value may have the form "tag;description". For
                            // example, "INV;Invoice" gives the tag "INV" and the description
                            // "Invoice".
                            ExtractChoiceListValue(value, out tag, out description);

                            choiceList.Add(new ChoiceItem(tag, description));
                        }
                        // The list is sorted with ChoiceItem.CompareTo, which orders by Name using
                        // a culture-sensitive string comparison.
                        if (choiceList.Count > 0)
                        {
                            choiceList.Sort();
                        }

                        // ForceInitialize makes the column collection exist before the DataSource
                        // is set and before the columns are looked up by name below.
                        control.Properties.ForceInitialize();
                        control.Properties.DataSource = choiceList;

                        // assign captions to the columns to enable a further potential localization.
                        control.Properties.Columns["Name"].Caption = Resources.ChoiceList_Column_Value;
                        control.Properties.Columns["Description"].Caption = Resources.ChoiceList_Column_Description;
                        // Incremental search runs on the value column (index 0), not on the
                        // description column.
                        control.Properties.AutoSearchColumnIndex = (int)ChoiceColumn.Name;
                        m_oIndexControl = control;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        // creating/initializing new control
                        ComboBoxEdit control = new ComboBoxEdit();

                        // suggested values creating
                        control.Properties.Enter += this.LookupChoiceList_Properties_Enter;
                        control.Properties.Leave += this.LookupChoiceList_Properties_Leave;
                        control.EditValueChanged += this.LookupChoiceList_EditValueChanged;
                        control.MouseEnter += this.LookupChoiceList_MouseEnter;
                        control.Properties.MouseDown += this.LookupChoiceList_MouseClick;
                        ComboBoxItemCollection suggestedValues = control.Properties.Items;
                        suggestedValues.BeginUpdate();
                        // BeginUpdate and EndUpdate in try/finally keep the item list from
                        // repainting once per item. EndUpdate still runs if an item add throws.
                        suggestedValues.Clear();
                        try
                        {
                            foreach (SuggestedValue suggestedValue in indexField.SuggestedValues)
                            {
                                suggestedValues.Add(suggestedValue.Value);
                            }
                        }
                        finally
                        {
                            suggestedValues.EndUpdate();
                        }
                        // No suggested value is preselected, so the field text comes only from the
                        // Value assignment at the end of LoadSettings.
                        control.SelectedIndex = -1;
                        m_oIndexControl = control;
                    }

                    lblField.Text = indexField.Label;

                    // update GUI
                    this.ReadOnly = indexField.ReadOnlyEnabled && indexField.ReadOnly;
                    this.lblField.Text = indexField.Label;
                    // The required marker always stays visible so the layout does not shift. For
                    // an optional field, it is recoloured with the skin's Control colour so that
                    // it blends in.
                    this.lblRequired.Visible = true;

                    if (!indexField.Required)
                    {
                        Skin skin = CommonSkins.GetSkin(this.LookAndFeel);
                        if (skin.Colors.Contains("Control"))
                        {
                            this.lblRequired.ForeColor = skin.Colors["Control"];
                        }
                        else
                        {
                            this.lblRequired.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
                        }
                    }
                    else
                    {
                        this.lblRequired.ForeColor = System.Drawing.Color.Black;
                    }

                    if (null != m_oIndexControl)
                    {
                        // The editor goes into column 0, row 1 of the layout, under the label and
                        // beside the required marker at column 1, row 1.
                        tableLayoutPanelIndex.Controls.Add(m_oIndexControl, 0, 1);
                        m_oIndexControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    }
                    // resuming layout
                    this.tableLayoutPanelIndex.ResumeLayout(false);
                    this.tableLayoutPanelIndex.PerformLayout();
                    this.ResumeLayout(false);
                }
                else
                {
                    ReadOnly = indexField.ReadOnlyEnabled && indexField.ReadOnly;
                }
                // The id is set on every load, including when the editor is not rebuilt.
                _id = indexField.Id;

                // update the Value property after all other properties have been updated
                // because the Value setter may use the ControlType.
                Value = ((Galtarix.EclipseModule.IndexField)indexField).Value;
                // m_bLoading is only ever cleared here, never set to true, so the early return
                // above never takes effect.
                m_bLoading = false;
            }
        }

        /// <summary>
        /// Release active focus due to lost of it by a child controls.
        /// </summary>
        public void ReleaseFocus()
        {
            if (null != m_oIndexControl)
            {
                Skin skin = CommonSkins.GetSkin(LookAndFeel);
                if (this.ControlType == IndexFieldControlType.LookUpEdit)
                {
                    if (m_oIndexControl.Enabled)
                    {
                        ((LookUpEdit)m_oIndexControl).Properties.Appearance.BackColor = skin.Colors["Window"];
                    }
                }
                else
                {
                    if (m_oIndexControl.Enabled)
                    {
                        ((ComboBoxEdit)m_oIndexControl).Properties.Appearance.BackColor = skin.Colors["Window"];
                    }
                }
                Control[] errorLabels = this.Controls.Find("lblError", false);
                if (errorLabels != null && errorLabels.Length > 0)
                {
                    LabelControl errorLabel = errorLabels[0] as LabelControl;
                    // The error label is found by its name, "lblError", which ShowError gives it.
                    // When no error label has been created, only the editor background is reset.
                    errorLabel.Appearance.BackColor = skin.Colors["Window"];
                }
            }
        }

        /// <summary>
        /// Perform the processing procedure depending on a type of index field.
        /// </summary>
        /// <param name="availableValue"></param>
        /// <param name="tag"></param>
        /// <param name="description"></param>
        private void ExtractChoiceListValue(string availableValue, out string tag, out string description)
        {
            tag = availableValue;
            description = string.Empty;
            // Only the first ';' splits the value, so later semicolons stay in the description. A
            // leading ';' (index 0) is not treated as a separator, and the whole string becomes
            // the tag with an empty description.
            int nIndex = tag.IndexOf(';');
            if (0 < nIndex)
            {
                tag = availableValue.Substring(0, nIndex);
                description = availableValue.Substring(nIndex + 1);
            }
        }

        /// <summary>
        /// Fires FieldLeave event when the control loses focus.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            if (FieldLeave != null)
            {
                // The sender reported is the inner editor, not this user control, so listeners see
                // the same sender as for the editor's own Enter events.
                FieldLeave(ActiveIndexFieldControl, e);
            }
        }

        /// <summary>
        /// Handles the case when the control has got the input focus.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            if (FieldEnter != null)
            {
                FieldEnter(ActiveIndexFieldControl, e);
            }
        }

        /// <summary>
        /// The generic method to process a command key that was sent to the current control.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is handled here so that the row highlighted in an open popup is committed as
            // the value before the key continues on its normal path.
            if (keyData == Keys.Return)
            {
                if (this.ControlType == IndexFieldControlType.LookUpEdit)
                {
                    if (((LookUpEdit)m_oIndexControl).IsPopupOpen)
                    {
                        DevExpress.Utils.Win.IPopupControl control = m_oIndexControl as DevExpress.Utils.Win.IPopupControl;
                        if (control.PopupWindow is PopupLookUpEditForm pp)
                        {
                            // The popup's current row is a ChoiceItem, because the lookup is bound
                            // to the choice list.
                            var val = (ChoiceItem)pp.CurrentValue;
                            ((LookUpEdit)m_oIndexControl).ClosePopup();
                            ((LookUpEdit)m_oIndexControl).EditValue = val;
                        }
                    }
                }
                else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                {
                    if (((ComboBoxEdit)m_oIndexControl).IsPopupOpen)
                    {
                        DevExpress.Utils.Win.IPopupControl control = m_oIndexControl as DevExpress.Utils.Win.IPopupControl;
                        if (control.PopupWindow is PopupLookUpEditForm pp)
                        {
                            var val = (ChoiceItem)pp.CurrentValue;
                            ((ComboBoxEdit)m_oIndexControl).ClosePopup();
                            ((ComboBoxEdit)m_oIndexControl).EditValue = val;
                        }
                    }
                }
            }
            // The key is always passed on to the base class, even after the popup has been handled
            // above.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Raises the FieldMouseEnter event when the mouse pointer enters the editor control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookupChoiceList_MouseEnter(object sender, EventArgs e)
        {
            if (FieldMouseEnter != null)
            {
                FieldMouseEnter(sender, e);
            }
        }

        /// <summary>
        /// Raises the FieldMouseEnter and FieldEnter events when the editor control gets the focus.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookupChoiceList_Properties_Enter(object sender, EventArgs e)
        {
            // Focus entry is reported as both a mouse-enter and a field-enter, so listeners react
            // the same way to keyboard and mouse arrival.
            if (FieldMouseEnter != null)
            {
                FieldMouseEnter(sender, e);
            }
            if (FieldEnter != null)
            {
                FieldEnter(sender, e);
            }
        }

        /// <summary>
        /// Handles leaving of the editor control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookupChoiceList_Properties_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raises the FieldMouseClick event when a mouse button is pressed over the control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookupChoiceList_MouseClick(object sender, MouseEventArgs e)
        {
            if (FieldMouseClick != null)
            {
                FieldMouseClick(sender, e);
            }
        }

        /// <summary>
        /// Handles size changing of the editor control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookupChoiceList_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This lock is used to cover critical section between index loading and unloading. 
        /// </summary>
        private static object sm_oLock = new object();

        #endregion IIndexFieldUI related

        #region Field value

        /// <summary>
        /// Gets/sets a value of eclipse index field.
        /// </summary>
        public string Value
        {
            get
            {
                string retVal = string.Empty;
                if (m_oIndexControl != null)
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        // A null EditValue, meaning nothing is selected, is returned as an empty
                        // string, not as null.
                        if (null != (
                            (LookUpEdit)m_oIndexControl).EditValue)
                        {
                            var item = (ChoiceItem)((LookUpEdit)m_oIndexControl).EditValue;
                            retVal = item.Name;
                        }
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        retVal = ((ComboBoxEdit)m_oIndexControl).Text;
                    }
                }
                return retVal;
            }
            set
            {

                if (null != m_oIndexControl)
                {
                    // A value that is not in the choice list is wrapped in a new ChoiceItem with
                    // an empty description, so the value is kept and shown rather than dropped.
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        ((LookUpEdit)m_oIndexControl).EditValue = choiceList.Find(r => r.Name == value) ?? new ChoiceItem(value, string.Empty);
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        ((ComboBoxEdit)m_oIndexControl).Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Handles values changing by the editor.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LookupChoiceList_EditValueChanged(object sender, EventArgs e)
        {
            if (null != m_oIndexControl)
            {
                // Plain event arguments are paired with the editor value last seen here, so the
                // old and new values are always available for the comparison below.
                DevExpress.XtraEditors.Controls.ChangingEventArgs eArgs = e as DevExpress.XtraEditors.Controls.ChangingEventArgs ?? new DevExpress.XtraEditors.Controls.ChangingEventArgs(m_oLastEditValue, ((BaseEdit)m_oIndexControl).EditValue);
                m_oLastEditValue = eArgs.NewValue;
                {
                    string newValue = string.Empty;
                    string oldValue = string.Empty;
                    // Old and new values may be ChoiceItem for the lookup or string for the combo
                    // box. Both are reduced to a name so they can be compared.
                    if (eArgs.OldValue != null && eArgs.OldValue is ChoiceItem item)
                    {
                        oldValue = item?.Name;
                    }
                    else if (eArgs.OldValue != null && eArgs.OldValue is string value)
                    {
                        oldValue = value;
                    }
                    if (eArgs.NewValue != null && eArgs.NewValue is ChoiceItem chitem)
                    {
                        newValue = chitem?.Name;
                    }
                    else if (eArgs.NewValue != null && eArgs.NewValue is string t)
                    {
                        newValue = t;
                    }

                    // the GUI support lookup search, which will change the value to the first item (after sorting) containing the entered value.
                    if (newValue != oldValue)
                    {
                        Value = newValue;
                        // raising Value changed event for other listeners just after the updating completion.
                        if (FieldValueChanged != null && _sendEditValueChanged)
                        {
                            FieldValueChanged(m_oIndexControl, e);
                        }
                    }

                }

                // The border colour is refreshed after every edit, including when the name did not
                // change.
                UpdateUI();
            }
        }

        #endregion Field value

        #region Properties

        /// <summary>
        /// Gets the control used for the index value input.
        /// </summary>
        private Control ActiveIndexFieldControl
        {
            get
            {
                return m_oIndexControl;
            }
        }

        /// <summary>
        /// Gets/sets whether the index value input control is read-only.
        /// </summary>
        private bool ReadOnly
        {
            get
            {
                // Read-only is expressed as the editor being disabled. Without an editor, the
                // field reports that it is not read-only.
                return m_oIndexControl != null && !m_oIndexControl.Enabled;
            }
            set
            {
                if (m_oIndexControl != null)
                {
                    m_oIndexControl.Enabled = !value;
                }
            }
        }

        /// <summary>
        /// Retrieves the popup width.
        /// </summary>
        public int PopupWidth
        {
            get
            {
                if (null != m_oIndexControl)
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        return ((LookUpEdit)m_oIndexControl).Properties.PopupWidth;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        // A combo box has no separate popup width, so the editor's own width
                        // stands in for it in both directions.
                        return ((ComboBoxEdit)m_oIndexControl).Width;
                    }
                }
                return 0;
            }
            set
            {

                if (null != m_oIndexControl)
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        ((LookUpEdit)m_oIndexControl).Properties.PopupWidth = value;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        ((ComboBoxEdit)m_oIndexControl).Width = value;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the count of rows in the popup.
        /// </summary>
        /// <returns></returns>
        public int DropDownRows
        {
            get
            {
                if (null != m_oIndexControl)
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        return ((LookUpEdit)m_oIndexControl).Properties.DropDownRows;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        return ((ComboBoxEdit)m_oIndexControl).Properties.DropDownRows;
                    }
                }
                return 0;
            }
            set
            {
                if (null != m_oIndexControl)
                {
                    if (this.ControlType == IndexFieldControlType.LookUpEdit)
                    {
                        ((LookUpEdit)m_oIndexControl).Properties.DropDownRows = value;
                    }
                    else if (this.ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        ((ComboBoxEdit)m_oIndexControl).Properties.DropDownRows = value;
                    }
                }
            }
        }

        #endregion Properties

        #region Items

        /// <summary>
        /// Performs the processing for creation and adding into the DropDown a list of items.
        /// </summary>
        /// <param name="list">List if values and descriptions).</param>
        private void BuildUpChoiceListControl(List<ChoiceItem> list)
        {
            if (this.ControlType == IndexFieldControlType.LookUpEdit)
            {
                // assign captions to the columns to enable a further potential localization.
                ((LookUpEdit)m_oIndexControl).Properties.Columns["Name"].Caption = Resources.ChoiceList_Column_Value;
                ((LookUpEdit)m_oIndexControl).Properties.Columns["Description"].Caption = Resources.ChoiceList_Column_Description;

                // The list is sorted in place, so the caller's list is reordered.
                if (list.Count > 0)
                {
                    list.Sort();
                }

                ((LookUpEdit)m_oIndexControl).Properties.DataSource = list;
            }
        }

        #endregion Items

        /// <summary>
        /// Shows the error message in the error label control.
        /// </summary>
        /// <param name="message">The error message.</param>
        private void ShowError(string message)
        {
            LabelControl errorLbl = null;

            try
            {
                // The error label is created once and then reused. It is found again by its name,
                // "lblError", which ReleaseFocus also relies on.
                int index = this.Controls.IndexOfKey("lblError");
                if (index != -1)
                {
                    errorLbl = this.Controls.Find("lblError", false)[0] as LabelControl;
                }
                else
                {
                    errorLbl = new LabelControl();
                    // The label is placed 3 pixels inside the editor and made 20 pixels narrower
                    // than it, which leaves the drop-down button uncovered. For example, a 200×22
                    // editor gets a 180×16 label.
                    errorLbl.Location = new System.Drawing.Point(m_oIndexControl.Location.X + 3, m_oIndexControl.Location.Y + 3);
                    errorLbl.Size = new System.Drawing.Size(m_oIndexControl.Size.Width - 20, m_oIndexControl.Height - 6);
                    errorLbl.Click += new EventHandler(ErrorLabelClicked);
                    errorLbl.Name = "lblError";
                    errorLbl.AutoSizeMode = LabelAutoSizeMode.None;
                    errorLbl.BackColor = m_oIndexControl.BackColor;
                    errorLbl.Appearance.Font = m_oIndexControl.Font;
                    errorLbl.Appearance.ForeColor = System.Drawing.Color.Red;
                    errorLbl.Appearance.Options.UseFont = true;
                    errorLbl.Appearance.Options.UseForeColor = true;
                    errorLbl.AutoEllipsis = true;
                    this.Controls.Add(errorLbl);
                }
            }
            catch (Exception ex)
            {
                // A failure while building the label is only written to debug output. The message
                // is then shown only if a label was already obtained.
                Debug.WriteLine(String.Format("Error occured in method {0}: Message{1}  Source: {2}  Stack Trace: {3}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source, ex.StackTrace));
            }
            if (null != errorLbl)
            {
                errorLbl.Text = message;
                // BringToFront places the label over the editor, so the message covers the
                // editor's text.
                errorLbl.BringToFront();
            }
        }

        /// <summary>
        /// Invokes the combobox dropdown if the error label is clicked.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void ErrorLabelClicked(object sender, EventArgs e)
        {
            if (this.ControlType == IndexFieldControlType.LookUpEdit)
            {
                if (!m_oIndexControl.Focused)
                {
                    m_oIndexControl.Focus();
                }

                // A click on the error label focuses the lookup and opens its popup. The combo-box
                // kind does not react to a click.
                if (!((LookUpEdit)m_oIndexControl).IsPopupOpen)
                {
                    ((LookUpEdit)m_oIndexControl).ShowPopup();
                }
                // The flag flips on every click, whether or not the popup was already open.
                _popupOpened = !_popupOpened;
            }
        }

        #region OdbcValue related.

        /// <summary>Picklist values changed event, with a check for OdbcFields property</summary>
        public event OdbcIndexingEventHandler OdbcFieldValueChanged;

        #endregion OdbcValue related.

        /// <summary>
        /// Occurs when field's value has been changed.
        /// </summary>
        public event EventHandler FieldValueChanged;

        /// <summary>
        /// Occurs when the mouse pointer enters the editor control.
        /// </summary>
        public event EventHandler FieldMouseEnter;

        /// <summary>
        /// Occurs when the mouse pointer is over the Editor control and a mouse button is pressed or released.
        /// </summary>
        public event MouseEventHandler FieldMouseClick;

        /// <summary>
        /// Occurs when the input focus transferred to the control. 
        /// </summary>
        public event EventHandler FieldEnter;

        /// <summary>
        /// Occurs when the input focus leaves control. 
        /// </summary>
        public event EventHandler FieldLeave;
    }
}

/*
 * Shows one indexing field as a label, a required-field asterisk and a single editor, which is
 * either a SmartLookup bound to an ODBC data source or a ComboBoxEdit filled with suggested
 * values. LoadSettings picks the editor from the IndexField: no suggested values gives a
 * SmartLookup, otherwise a ComboBoxEdit. When the editor kind changes, the old editor is unhooked
 * and removed, and the new one is built, wired and placed in the table layout. The editor's events
 * are forwarded through the IIndexFieldUI events, and value changes also raise
 * OdbcFieldValueChanged with the selected row's values. Most properties branch on ControlType and
 * cast m_oIndexControl to match it, so the two fields must be changed together. A static lock is
 * shared by every instance and serializes loading and click handling across all of them.
 */
using Galtarix.Eclipse.GeneralUI.Events;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.DatabaseLookup.Common;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.DatabaseLookup.UI.Controls;
using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Represents indexing field with 'ODBC Data Lookup'.
    /// </summary>
    public class DataLookupUI : XtraUserControl, IIndexFieldUI
    {
        #region Events

        /// <summary>
        /// Occurs when ODBC field value has been changed.
        /// </summary>
        public event OdbcIndexingEventHandler OdbcFieldValueChanged;

        #endregion

        #region Members

        /// <summary>
        /// A single lock object for the whole type, so LoadSettings and lookupControl_MouseClick on
        /// any DataLookupUI never run inside the lock at the same time as another instance.
        /// </summary>
        private static object sm_oLock = new object();

        /// <summary>
        /// Backing store for ErrorMessage; a null or empty value means the field shows no error
        /// styling.
        /// </summary>
        private string _errorMessage;
        private Guid _id;
        /// <summary>
        /// Holds a SmartLookup that has been taken out of the layout when the field switched to a
        /// ComboBoxEdit, so a later switch back can reuse it instead of creating another. It is
        /// null while that lookup is the active editor.
        /// </summary>
        private SmartLookup m_olookupControl;
        /// <summary>
        /// The active editor, either a SmartLookup or a ComboBoxEdit; null until the first
        /// LoadSettings. Its runtime type must agree with ControlType, because every accessor casts
        /// by that field.
        /// </summary>
        private Control m_oIndexControl;
        /// <summary>
        /// Unknown until LoadSettings runs. Any value other than SmartLookup is treated as
        /// ComboBoxEdit by the accessors that use a plain if/else.
        /// </summary>
        private IndexFieldControlType ControlType = IndexFieldControlType.Unknown;
        /// <summary>
        /// Set while LoadSettings is working; re-entrant loads and mouse clicks are ignored while
        /// it is true.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Makes Dispose run its cleanup once and makes OnLeave do nothing after disposal.
        /// </summary>
        private bool m_bDisposed;
        private System.ComponentModel.IContainer components;
        internal DevExpress.XtraEditors.LabelControl lblField;
        internal DevExpress.XtraEditors.LabelControl lblRequired;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelIndex;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLookupUI"/> class.
        /// </summary>
        public DataLookupUI()
        {
            // The designer layout is adjusted afterwards, with layout suspended, so the anchors
            // and label sizing below override what InitializeComponent set (lblField was
            // Left|Right there) without several intermediate layout passes.
            InitializeComponent();
            this.tableLayoutPanelIndex.SuspendLayout();
            this.SuspendLayout();
            this.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.tableLayoutPanelIndex.Anchor = this.Anchor;
            this.lblField.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblField.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblRequired.TabIndex = 2;
            this.lblRequired.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRequired.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            
            // Mirrors a right-to-left setting of this control onto the inner table so the label,
            // editor and asterisk columns swap sides together.
            if (this.RightToLeft == RightToLeft.Yes)
            {
                this.tableLayoutPanelIndex.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            // Layout is resumed in the reverse order it was suspended, and PerformLayout applies
            // the new anchors at once.
            this.tableLayoutPanelIndex.ResumeLayout();
            this.tableLayoutPanelIndex.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region IIndexFieldUI Implementation

        #region Properties

        /// <summary>
        /// Explicit interface members that pass the size and position straight through to this
        /// control.
        /// </summary>
        int IIndexFieldUI.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        int IIndexFieldUI.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        Point IIndexFieldUI.Location
        {
            get { return this.Location; }
            set { this.Location = value; }
        }

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>The label.</value>
        public string Label
        {
            // Comes from the label; LoadSettings sets it from IndexField.Label when it builds a
            // new editor.
            get { return this.lblField.Text; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            // Reads the SmartLookup's Value or the combo's Text, depending on ControlType; null
            // before any editor exists.
            get 
            { 
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        return ((SmartLookup) this.m_oIndexControl).Value;
                    else
                        return ((ComboBoxEdit) this.m_oIndexControl).Text;
                }
                return null;
            }
            // For a SmartLookup the value is forced in and UpdateUI re-applies the error or normal
            // styling. For a combo only Text is set. Writes before the first LoadSettings are
            // dropped.
            set 
            {
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                    {
                        ((SmartLookup) this.m_oIndexControl).ForceChangingValue(value);
                        UpdateUI();
                    }
                    else
                        ((ComboBoxEdit)this.m_oIndexControl).Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the control item index.
        /// </summary>
        /// <value>Index</value>
        public Int32 ItemIndex
        {
            // Only meaningful for a SmartLookup; with a combo or no editor the getter returns -1
            // and the setter does nothing.
            get
            {
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        return ((SmartLookup)this.m_oIndexControl).ItemIndex;
                }
                return -1;
            }
            set
            {
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        ((SmartLookup)this.m_oIndexControl).ItemIndex = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the controlEdit value.
        /// </summary>
        /// <value>EditValue</value>
        public String EditValue
        {
            // Like ItemIndex, this passes through only to a SmartLookup; otherwise it reads null
            // and ignores writes.
            get 
            {
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        return ((SmartLookup)this.m_oIndexControl).EditValue;
                }
                return null;
            }
            set
            {
                if (this.m_oIndexControl != null)
                {
                    if(ControlType == IndexFieldControlType.SmartLookup)
                        ((SmartLookup)this.m_oIndexControl).EditValue = value;
                }
            }
        }

        /// <summary>
        /// Gets the lookup control.
        /// </summary>
        /// <value>The lookup.</value>
        public SmartLookup Lookup
        {
            // Returns the editor only when it is a SmartLookup, so callers get null for a
            // combo-based field.
            get
            {
                if (this.m_oIndexControl != null)
                {
                    if(ControlType == IndexFieldControlType.SmartLookup)
                        return (SmartLookup)this.m_oIndexControl;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets index of selected item in list.
        /// </summary>
        public int SelectedIndex
        {
            // Unlike ItemIndex, this also covers the combo, returning its SelectedIndex, which is
            // -1 when nothing is chosen.
            get
            {
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        return ((SmartLookup)this.m_oIndexControl).ItemIndex;
                    else
                        return ((ComboBoxEdit)this.m_oIndexControl).SelectedIndex;
                }
                return -1;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether set is read only.
        /// </summary>
        /// <value></value>
        private bool ReadOnly
        {
            // Applied by LoadSettings. A SmartLookup has its own ReadOnly, while a combo keeps it
            // on its Properties.
            get
            {
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        return ((SmartLookup)this.m_oIndexControl).ReadOnly;
                    else
                        return ((ComboBoxEdit)this.m_oIndexControl).Properties.ReadOnly;
                }
                return false;
            }
            set
            {
                if (this.m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        ((SmartLookup)this.m_oIndexControl).ReadOnly = value;
                    else
                        ((ComboBoxEdit)this.m_oIndexControl).Properties.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the row edit values.
        /// </summary>
        /// <value>The row edit values.</value>
        public SimplifiedDictionary<string, string> RowEditValues
        {
            // A SmartLookup returns its stored row values. A combo builds a new dictionary with
            // one entry whose key and value are both its text; for example, text "A" gives {"A":
            // "A"}. With no editor the result is null.
            get
            {
                if (this.m_oIndexControl != null && ControlType == IndexFieldControlType.SmartLookup)
                {
                    return ((SmartLookup)m_oIndexControl).RowEditValue;
                }
                else if(this.m_oIndexControl != null && ControlType == IndexFieldControlType.ComboBoxEdit)
                {
                    SimplifiedDictionary<string, string> oValues = new SimplifiedDictionary<string, string>();
                    oValues.Add(((ComboBoxEdit)this.m_oIndexControl).Text, ((ComboBoxEdit)this.m_oIndexControl).Text);
                    return oValues;
                }
            
                return null;
            }
            // Only a SmartLookup keeps row values; the setter is ignored for a combo or when no
            // editor exists.
            set
            {
                if (this.m_oIndexControl != null && ControlType == IndexFieldControlType.SmartLookup)
                {
                    ((SmartLookup)m_oIndexControl).RowEditValue = value;
                }                
            }
        }

        /// <summary>
        /// Gets a value indicating whether an error message is set.
        /// </summary>
        public bool IsErrorMessage
        {
            get
            {
                // True for any non-empty message; both null and "" count as no error.
                return !String.IsNullOrEmpty(this.ErrorMessage);
            }
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            // Setting the message restyles the editor immediately through UpdateUI, in red or in
            // normal colours.
            set 
            { 
                _errorMessage = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Gets the field location.
        /// </summary>
        /// <value>The field location.</value>
        public Point FieldLocation
        {
            get
            {
                // The editor's location inside the table layout, not in this control's parent; (0,
                // 0) when no editor exists yet.
                if (m_oIndexControl != null)
                    return m_oIndexControl.Location;
                else
                    return new Point(0, 0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is focused.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                // A combo counts as focused only while its in-place editor is active.
                if (m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                        return ((SmartLookup)m_oIndexControl).IsFocused;
                    else
                        return ((ComboBoxEdit) m_oIndexControl).IsEditorActive;
                }
                return false;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when field value is changed.
        /// </summary>
        public event EventHandler FieldValueChanged;

        /// <summary>
        /// Occurs when the mouse enters the field.
        /// </summary>
        public event EventHandler FieldMouseEnter;

        /// <summary>
        /// Occurs when the field is clicked.
        /// </summary>
        public event MouseEventHandler FieldMouseClick;

        /// <summary>
        /// Occurs when the field is entered.
        /// </summary>
        public event EventHandler FieldEnter;

        /// <summary>
        /// Occurs when the field is left.
        /// </summary>
        public event EventHandler FieldLeave;

        #endregion

        #region Methods

        /// <summary>
        /// Computes the screen location of the specified client point.
        /// </summary>
        /// <param name="clientLocation">The client point.</param>
        /// <returns>The screen point.</returns>
        Point IIndexFieldUI.PointToScreen(Point clientLocation)
        {
            // Explicit interface member that forwards to Control.PointToScreen for this whole
            // control, not for the editor.
            return this.PointToScreen(clientLocation);
        }

        /// <summary>
        /// Sets the focus state.
        /// </summary>
        /// <param name="selectText">Determines if control should display its text selected.</param>
        public void SetFocus(bool selectText)
        {
            // A SmartLookup decides about text selection itself. A combo ignores selectText and
            // always selects all of its text after taking focus.
            if (this.m_oIndexControl != null)
            {
                if (ControlType == IndexFieldControlType.SmartLookup)
                    ((SmartLookup)this.m_oIndexControl).Focus(selectText);
                else
                {
                    ((ComboBoxEdit) this.m_oIndexControl).Focus();
                    ((ComboBoxEdit)this.m_oIndexControl).SelectAll();
                }
            }
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="indexField">Index field set.</param>
        public void LoadSettings(IndexField indexField)
        {
            // This check runs before the lock is taken, so a nested call on the same instance
            // during a load returns at once and leaves indexField unapplied.
            if(m_bLoading)
                return;

            // The finally block below clears m_bLoading and the wait cursor even when loading
            // throws.
            try
            {
                // The finally block restores the cursor and resets m_bLoading even if loading
                // throws.
                this.UseWaitCursor = true;

                // Held for the whole load, so a load on another DataLookupUI, or a click handled
                // by one, waits until this finishes.
                lock(DataLookupUI.sm_oLock)
                {
                    m_bLoading = true;

                    IndexFieldControlType oLastType = ControlType;
                    IndexFieldControlType oNewType = IndexFieldControlType.Unknown;

                    // The choice rests only on the count of suggested values: zero gives a
                    // SmartLookup fed by the data source, and one or more (for example three)
                    // gives a combo with those three items.
                    if (indexField.SuggestedValues.Count < 1)
                    {
                        oNewType = IndexFieldControlType.SmartLookup;
                    }
                    else
                    {
                        oNewType = IndexFieldControlType.ComboBoxEdit;
                    }


                    // The editor is rebuilt only when its kind changes. Two successive loads of
                    // the same kind take the else branch below.
                    if (oLastType != oNewType)
                    {
                        this.tableLayoutPanelIndex.SuspendLayout();
                        this.SuspendLayout();

                        // Tears down the old editor. Its handlers are removed first, so it can
                        // raise no events into this field once it is out of the layout.
                        if (this.m_oIndexControl != null)
                        {
                            // A SmartLookup is hidden, disabled, narrowed and parked in
                            // m_olookupControl rather than disposed. Because its handlers are
                            // detached here, reattaching them on reuse does not subscribe them
                            // twice.
                            if (ControlType == IndexFieldControlType.SmartLookup)
                            {
                                SmartLookup oControl = (SmartLookup)m_oIndexControl;
                                oControl.Enabled = false;
                                oControl.Visible = false;
                                oControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
                                oControl.Width = 10;
                                oControl.Refresh();

                                oControl.EditValueChanged -= this.lookupControl_EditValueChanged;
                                oControl.MouseEnterEvent -= this.lookupControl_MouseEnter;
                                oControl.MouseClickEvent -= this.lookupControl_MouseClick;
                                oControl.EnterEvent -= this.lookupControl_Enter;
                                oControl.LeaveEvent -= this.lookupControl_Leave;
                                m_olookupControl = oControl;
                            }
                            else if (ControlType == IndexFieldControlType.ComboBoxEdit)
                            {
                                // A combo is only unhooked here and is disposed just below, after
                                // it leaves the panel.
                                ComboBoxEdit oControl = (ComboBoxEdit)m_oIndexControl;
                                oControl.Properties.Enter -= this.lookupControl_Enter;
                                oControl.Properties.Leave -= this.lookupControl_Leave;
                                oControl.EditValueChanged -= this.lookupControl_EditValueChanged;
                                oControl.MouseEnter -= this.lookupControl_MouseEnter;
                                oControl.MouseDown -= this.lookupControl_MouseClick;
                            }

                            // The editor is removed from the panel in both cases, but only
                            // non-SmartLookup editors are disposed; the parked lookup stays alive
                            // for reuse or for Dispose.
                            this.tableLayoutPanelIndex.Controls.Remove(m_oIndexControl);
                            if(!(m_oIndexControl is SmartLookup))
                                m_oIndexControl.Dispose();
                            m_oIndexControl = null;
                            // ControlType is reset with the editor so that no accessor casts a
                            // null or removed control while the new one is being built.
                            ControlType = IndexFieldControlType.Unknown;
                        }

                        //Setup new index field
                        this.ControlType = oNewType;
                        // The label text is updated only on this rebuild path.
                        lblField.Text = indexField.Label;

                        if (ControlType == IndexFieldControlType.SmartLookup)
                        {
                            SmartLookup oControl;

                            // Reuses the parked lookup and clears the field so the same instance
                            // is not held twice, which would make Dispose release the active
                            // editor as a parked one.
                            if (m_olookupControl != null)
                            {
                                oControl = m_olookupControl;
                                oControl.Visible = true;
                                oControl.Enabled = true;
                                oControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
                                m_olookupControl = null;
                            }                            
                             else
                            {
                                // A new lookup points back to this field through Tag, auto-fits
                                // its popup and starts with an empty row-value dictionary, so
                                // RowEditValues is not null before anything is chosen.
                                oControl = new SmartLookup();
                                oControl.Tag = this;
                                oControl.PopupState = SmartLookup.PopupControlState.AutoFit;
                                oControl.RowEditValue = new SimplifiedDictionary<string, string>();
                            }

                            // The handlers are attached on every build and removed whenever the
                            // lookup is parked or disposed, keeping exactly one subscription per
                            // handler.
                            oControl.EditValueChanged += this.lookupControl_EditValueChanged;;
                            oControl.MouseEnterEvent += this.lookupControl_MouseEnter;
                            oControl.MouseClickEvent += this.lookupControl_MouseClick;
                            oControl.EnterEvent += this.lookupControl_Enter;
                            oControl.LeaveEvent += this.lookupControl_Leave;
                            oControl.LoadType = indexField.LoadType;
                            // Connection tables use the active table's IndexField column as both
                            // the shown and the stored value, and also hand over the duplication
                            // storage for that table. Other load types only bind the active table.
                            // With no DataSource the lookup is left unbound.
                            if (indexField.LoadType == LoadTableType.ConnectionTable)
                            {
                                if (indexField.DataSource != null)
                                {
                                    oControl.DisplayMember = indexField.DataSource.ActiveTable.IndexField;
                                    oControl.ValueMember = indexField.DataSource.ActiveTable.IndexField;

                                    oControl.Properties.AssignDataSources(indexField.DataSource.ActiveTable, indexField.DataSource.GetDuplicationStorage(indexField.DataSource.ActiveTable));
                                }
                            }
                            else
                            {
                                if (indexField.DataSource != null)
                                    oControl.DataSource = indexField.DataSource.ActiveTable;
                            }

                            m_oIndexControl = oControl;
                        }
                        else if (ControlType == IndexFieldControlType.ComboBoxEdit)
                        {
                            // A combo is always created new, since an old one is disposed rather
                            // than parked.
                            ComboBoxEdit oControl = new ComboBoxEdit();

                            // Enter and Leave are taken from the combo's Properties, and clicks
                            // come from MouseDown, so the same handlers serve both editor kinds.
                            oControl.Properties.Enter += this.lookupControl_Enter;
                            oControl.Properties.Leave += this.lookupControl_Leave;
                            oControl.EditValueChanged += this.lookupControl_EditValueChanged;
                            oControl.MouseEnter += this.lookupControl_MouseEnter;
                            oControl.MouseDown += this.lookupControl_MouseClick;

                            // BeginUpdate and EndUpdate surround the refill, and the finally block
                            // ensures EndUpdate runs even if adding an item throws.
                            ComboBoxItemCollection oItems = oControl.Properties.Items;                            
                            oItems.BeginUpdate();
                            oItems.Clear();
                            try
                            {
                                foreach (SuggestedValue oSuggestedValue in indexField.SuggestedValues)
                                {
                                    oItems.Add(oSuggestedValue.Value);
                                }
                            }
                            finally
                            {
                                oItems.EndUpdate();
                            }
                            // No item is preselected; the field's value is applied later through
                            // Value.
                            oControl.SelectedIndex = -1;

                            m_oIndexControl = oControl;
                        }

                        if (m_oIndexControl != null)
                        {
                            // The editor goes in column 0 of the second row, below the label in
                            // row 0 and beside the asterisk in column 1, where it stretches to the
                            // column width.
                            tableLayoutPanelIndex.Controls.Add(m_oIndexControl, 0, 1);
                            m_oIndexControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
                            m_oIndexControl.TabIndex = 1;
                            m_oIndexControl.Visible = true;
                            tableLayoutPanelIndex.Refresh();
                        }

                        // Copies the editor's current Value into its EditValue, which matters for
                        // a reused lookup that still holds its earlier state.
                        if (m_oIndexControl != null && ControlType == IndexFieldControlType.SmartLookup)
                            ((SmartLookup)m_oIndexControl).EditValue = this.Value;

                        // The field's ReadOnly flag counts only when ReadOnlyEnabled is set;
                        // otherwise the editor is always editable.
                        this.ReadOnly = indexField.ReadOnlyEnabled ? indexField.ReadOnly : false;
                        // The asterisk is always visible. For an optional field it takes the
                        // skin's "Control" colour, or the default fore colour if the skin has
                        // none, while a required field shows it in black.
                        this.lblRequired.Visible = true;
                        if (indexField.Required == false)
                        {
                            Skin oSkin = CommonSkins.GetSkin(this.LookAndFeel);
                            if (oSkin.Colors.Contains("Control"))
                            {
                                lblRequired.ForeColor = oSkin.Colors["Control"];
                            }
                            else
                            {
                                lblRequired.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
                            }
                        }
                        else
                        {
                            lblRequired.ForeColor = Color.Black;
                        }

                        // Ends the suspension that began when the rebuild started, in reverse
                        // order.
                        this.tableLayoutPanelIndex.ResumeLayout(false);
                        this.tableLayoutPanelIndex.PerformLayout();
                        this.ResumeLayout(false);
                    }
                    else
                    {
                        // Same kind as before: only a combo's item list is refilled, and a
                        // SmartLookup keeps its binding. In both cases the label and asterisk
                        // colour stay as set by the last rebuild.
                        if (m_oIndexControl != null && ControlType == IndexFieldControlType.ComboBoxEdit)
                        {
                            ComboBoxEdit oControl = m_oIndexControl as ComboBoxEdit;

                            ComboBoxItemCollection oItems = oControl.Properties.Items;
                            oItems.BeginUpdate();
                            oItems.Clear();
                            try
                            {
                                foreach (SuggestedValue oSuggestedValue in indexField.SuggestedValues)
                                {
                                    oItems.Add(oSuggestedValue.Value);
                                }
                            }
                            finally
                            {
                                oItems.EndUpdate();
                            }
                            oControl.SelectedIndex = -1;
                        }

                        // Read-only state is recomputed on every load, with the same rule as on
                        // the rebuild path.
                        this.ReadOnly = indexField.ReadOnlyEnabled ? indexField.ReadOnly : false;
                    }

                    // Id and Value are applied on both paths after the editor exists, so the value
                    // reaches the current editor. The argument must be a
                    // Galtarix.EclipseModule.IndexField at run time, or the cast throws and only
                    // the finally block runs.
                    this._id = indexField.Id;
                    this.Value = ((Galtarix.EclipseModule.IndexField)indexField).Value;

                    // Cleared before the lock is released; the finally block clears it again for
                    // the exception path.
                    m_bLoading = false;
                }
            }
            finally
            {
                // Runs on both normal and failed exits, so a failed load neither blocks later
                // loads nor leaves the wait cursor on.
                m_bLoading = false;
                this.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Releases the focus.
        /// </summary>
        /// <remarks>When control gets focus, the background becomes white. When Focus is released but control is in
        /// disabled status, the background become gray again.</remarks>
        public void ReleaseFocus()
        {
            // Uses the skin's "Window" colour so that the background of an enabled editor goes
            // back to the skin's normal look.
            Skin oSkin = CommonSkins.GetSkin(this.LookAndFeel);

            if (m_oIndexControl != null)
            {
                if (ControlType == IndexFieldControlType.SmartLookup)
                {
                    // A disabled editor keeps its existing background, as the remarks describe.
                    if (m_oIndexControl.Enabled == true)
                        ((SmartLookup)this.m_oIndexControl).BackColor = oSkin.Colors["Window"];
                }
                else
                {
                    if (m_oIndexControl.Enabled == true)
                        this.m_oIndexControl.BackColor = oSkin.Colors["Window"];
                }
            }
        }

        #endregion

        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls do nothing after the first.
            if (this.m_bDisposed)
                return;

            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The active editor is detached from its handlers before being disposed, and the field
            // is cleared first so that no accessor reaches a disposed control.
            if (disposing && this.m_oIndexControl != null)
            {
                if (ControlType == IndexFieldControlType.SmartLookup)
                {
                    SmartLookup oControl = (SmartLookup)this.m_oIndexControl;
                    this.m_oIndexControl = null;

                    if (oControl != null)
                    {
                        oControl.EditValueChanged -= this.lookupControl_EditValueChanged;
                        oControl.MouseEnterEvent -= this.lookupControl_MouseEnter;
                        oControl.MouseClickEvent -= this.lookupControl_MouseClick;
                        oControl.EnterEvent -= this.lookupControl_Enter;
                        oControl.LeaveEvent -= this.lookupControl_Leave;
                        oControl.Dispose();
                    }
                }
                else if (ControlType == IndexFieldControlType.ComboBoxEdit)
                {
                    ComboBoxEdit oControl = (ComboBoxEdit)this.m_oIndexControl;
                    this.m_oIndexControl = null;

                    if (oControl != null)
                    {
                        // The combo's Tag is cleared before disposal; the SmartLookup branch above
                        // leaves Tag as it is.
                        oControl.Tag = null;
                        oControl.Properties.Enter -= this.lookupControl_Enter;
                        oControl.Properties.Leave -= this.lookupControl_Leave;
                        oControl.EditValueChanged -= this.lookupControl_EditValueChanged;
                        oControl.MouseEnter -= this.lookupControl_MouseEnter;
                        oControl.MouseDown -= this.lookupControl_MouseClick;
                        oControl.Dispose();
                    }
                }
            }
            // A parked SmartLookup is out of the control tree, so it is disposed here separately.
            // This runs whether or not disposing is true.
            if (this.m_olookupControl != null)
            {
                this.m_olookupControl.Tag = null;
                this.m_olookupControl.Dispose();
                this.m_olookupControl = null;
            }

            // Removes the MouseDown handler that InitializeComponent attached to this control.
            this.MouseDown -= lookupControl_MouseClick;

            base.Dispose(disposing);

            // Set only after base.Dispose returns.
            m_bDisposed = true;
        }


        /// <summary>
        /// Leave event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            // After disposal the base handler is skipped too, not only FieldLeave.
            if (!m_bDisposed)
            {
                base.OnLeave(e);
                if (this.FieldLeave != null && m_oIndexControl != null)
                {
                    // The sender is the control that actually holds focus: the SmartLookup's inner
                    // PopupContainerEdit, or the combo itself.
                    FieldLeave(this.ActiveIndexFieldControl, e);
                }
            }
        }

        #region Auxiliary/Helper Methods

        /// <summary>
        /// Returns the SmartLookup's PopupContainerEdit rather than the lookup itself, and the
        /// combo as it is; null when no editor exists.
        /// </summary>
        private Control ActiveIndexFieldControl
        {
            get
            {
                if (m_oIndexControl != null)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                    {
                        return ((SmartLookup)m_oIndexControl).PopupContainerEdit;
                    }
                    else
                        return m_oIndexControl;
                }

                return null;
            }

        }

        /// <summary>
        /// Entering the editor raises FieldMouseEnter as well as FieldEnter, with FieldMouseEnter
        /// first, and passes the editor's original sender through.
        /// </summary>
        private void lookupControl_Enter(object sender, EventArgs e)
        {
            if (m_oIndexControl != null)
            {
                if (FieldMouseEnter != null)
                    FieldMouseEnter(sender, e);

                if (FieldEnter != null)
                    FieldEnter(sender, e);
            }

        }

        /// <summary>
        /// Subscribed on both editor kinds, but it does nothing; FieldLeave is raised from OnLeave
        /// instead.
        /// </summary>
        private void lookupControl_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Forwarded only while an editor exists, so events arriving during a rebuild are dropped.
        /// </summary>
        private void lookupControl_MouseEnter(object sender, EventArgs e)
        {
            if (m_oIndexControl != null && FieldMouseEnter != null)
                FieldMouseEnter(sender, e);
        }

        /// <summary>
        /// Clicks are ignored while a load runs, then handled under the shared lock. An exception
        /// from a FieldMouseClick subscriber is caught here and does not reach the caller.
        /// </summary>
        private void lookupControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_bLoading)
                return;

            lock (DataLookupUI.sm_oLock)
            {
                try
                {
                    if (m_oIndexControl != null && FieldMouseClick != null)
                        FieldMouseClick(sender, e);
                }
                catch (Exception ex)
                {
                    String msg = ex.Message;
                    String st = ex.StackTrace;
                }
            }
        }

        /// <summary>
        /// FieldValueChanged is raised for every change, and OdbcFieldValueChanged follows with the
        /// row values for the chosen entry.
        /// </summary>
        private void lookupControl_EditValueChanged(object sender, System.EventArgs e)
        {
            if (m_oIndexControl != null)
            {
                if (FieldValueChanged != null)
                    FieldValueChanged(sender, e);

                // A SmartLookup supplies its RowEditValue dictionary directly as the event
                // payload.
                if (ControlType == IndexFieldControlType.SmartLookup)
                {
                    if (OdbcFieldValueChanged != null)
                        OdbcFieldValueChanged(sender, new OdbcIndexFieldChangedEventArgs(((SmartLookup)this.m_oIndexControl).RowEditValue));
                }
                else
                {
                    // This branch goes on only when Lookup returns a control with a data source.
                    // It finds the rows matching the current Value, and the first row, via
                    // ExtractRowValue(0), becomes the event payload.
                    if (Lookup != null && Lookup.DataSource != null)
                    {
                        DataTable oData = DataHelper.GetExistedFieldDataTable(this.Value, this.Lookup.DataSource.DataSource);

                        TableObject oTableObject = new TableObject();
                        oTableObject.Data = oData;

                        if (oData != null)
                        {
                            SimplifiedDictionary<String, String> oValue = oTableObject.ExtractRowValue(0);

                            if (OdbcFieldValueChanged != null)
                                OdbcFieldValueChanged(sender, new OdbcIndexFieldChangedEventArgs(oValue));
                        }
                    }
                }

                // Restyling runs after the subscribers, so a handler that sets ErrorMessage during
                // the event still leaves the editor styled to match that message.
                UpdateUI();
            }
        }


        /// <summary>
        /// Applies one of two styles to the active editor: a simple red border with red text while
        /// an error message is set, or the default border with the skin's "WindowText" colour. It
        /// does nothing when no editor exists.
        /// </summary>
        private void UpdateUI()
        {
            Skin oSkin = CommonSkins.GetSkin(this.LookAndFeel);

            if (m_oIndexControl != null)
            {
                // A SmartLookup exposes its border and colour settings directly, while a combo
                // keeps the border settings in Properties and Appearance, so each kind is handled
                // separately.
                if (IsErrorMessage == true)
                {
                    if (ControlType == IndexFieldControlType.SmartLookup)
                    {
                        ((SmartLookup)this.m_oIndexControl).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                        ((SmartLookup)this.m_oIndexControl).BorderColor = Color.Red;
                        ((SmartLookup)this.m_oIndexControl).ForeColor = Color.Red;
                    }
                    else
                    {
                        ((ComboBoxEdit)this.m_oIndexControl).Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                        ((ComboBoxEdit)this.m_oIndexControl).Properties.Appearance.BorderColor = Color.Red;
                        ((ComboBoxEdit)this.m_oIndexControl).ForeColor = Color.Red;
                    }
                }
                else
                {
                    // The normal style sets a black border colour beside the default border style,
                    // and takes the text colour from the current skin.
                    if (ControlType == IndexFieldControlType.SmartLookup)
                    {
                        ((SmartLookup)this.m_oIndexControl).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                        ((SmartLookup)this.m_oIndexControl).BorderColor = Color.Black;
                        ((SmartLookup)this.m_oIndexControl).ForeColor = oSkin.Colors["WindowText"];
                    }
                    else
                    {
                        ((ComboBoxEdit)this.m_oIndexControl).Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                        ((ComboBoxEdit)this.m_oIndexControl).Properties.Appearance.BorderColor = Color.Black;
                        ((ComboBoxEdit)this.m_oIndexControl).ForeColor = oSkin.Colors["WindowText"];
                    }
                }
            }
        }

        #endregion
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblField = new DevExpress.XtraEditors.LabelControl();
            this.lblRequired = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelIndex = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelIndex.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblField
            // 
            this.lblField.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblField.AutoEllipsis = true;
            this.lblField.Location = new System.Drawing.Point(3, 4);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(31, 13);
            this.lblField.TabIndex = 0;
            this.lblField.Text = "Name:";
            // 
            // lblRequired
            // 
            this.lblRequired.Appearance.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblRequired.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblRequired.Appearance.Options.UseFont = true;
            this.lblRequired.Appearance.Options.UseForeColor = true;
            this.lblRequired.AutoEllipsis = true;
            this.lblRequired.Location = new System.Drawing.Point(240, 25);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Size = new System.Drawing.Size(8, 24);
            this.lblRequired.TabIndex = 2;
            this.lblRequired.Text = "*";
            // 
            // tableLayoutPanelIndex
            // 
            this.tableLayoutPanelIndex.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelIndex.ColumnCount = 2;
            this.tableLayoutPanelIndex.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelIndex.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelIndex.Controls.Add(this.lblRequired, 1, 1);
            this.tableLayoutPanelIndex.Controls.Add(this.lblField, 0, 0);
            this.tableLayoutPanelIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelIndex.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelIndex.Name = "tableLayoutPanelIndex";
            this.tableLayoutPanelIndex.RowCount = 2;
            this.tableLayoutPanelIndex.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 43F));
            this.tableLayoutPanelIndex.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57F));
            this.tableLayoutPanelIndex.Size = new System.Drawing.Size(257, 53);
            this.tableLayoutPanelIndex.TabIndex = 3;
            // 
            // DataLookupUI
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanelIndex);
            this.Name = "DataLookupUI";
            this.Size = new System.Drawing.Size(257, 53);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lookupControl_MouseClick);
            this.tableLayoutPanelIndex.ResumeLayout(false);
            this.tableLayoutPanelIndex.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

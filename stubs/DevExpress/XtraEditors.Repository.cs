// Stand-in for the DevExpress control suite, written from the calls of this program: the
// repository items, the settings objects behind each editor's Properties. A setting takes
// effect on every editor that uses the item; events raised here carry the editor as sender.
namespace DevExpress.XtraEditors.Repository
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;

    /// <summary>
    /// The settings and events of an editor. Editors in bars and tree lists are made from it.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly List<BaseEdit> m_oOwners = new List<BaseEdit>();
        private bool m_bReadOnly;
        private BorderStyles m_eBorderStyle;
        private int m_nInit;

        /// <summary>Creates the item.</summary>
        public RepositoryItem()
        {
            Appearance.Changed += (sender, e) => OnPropertiesChanged();
        }

        #region Events

        /// <summary>Raised when an editor of the item gets the focus.</summary>
        public event EventHandler Enter;
        /// <summary>Raised when an editor of the item loses the focus.</summary>
        public event EventHandler Leave;
        /// <summary>Raised when the mouse enters an editor of the item.</summary>
        public event EventHandler MouseEnter;
        /// <summary>Raised on a mouse button press in an editor of the item.</summary>
        public event MouseEventHandler MouseDown;
        /// <summary>Raised on a mouse button release in an editor of the item.</summary>
        public event MouseEventHandler MouseUp;
        /// <summary>Raised on a key press in an editor of the item.</summary>
        public event KeyEventHandler KeyDown;
        /// <summary>Raised on a key release in an editor of the item.</summary>
        public event KeyEventHandler KeyUp;
        /// <summary>Raised before an editor's value changes; the change can be cancelled.</summary>
        public event ChangingEventHandler EditValueChanging;
        /// <summary>Raised after an editor's value changed.</summary>
        public event EventHandler EditValueChanged;

        #endregion

        #region Properties

        /// <summary>The item's name.</summary>
        public string Name { get; set; }

        /// <summary>Data of the caller.</summary>
        public object Tag { get; set; }

        /// <summary>The appearance of the editors.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The editors show their value but do not let the user change it.</summary>
        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            set { m_bReadOnly = value; OnPropertiesChanged(); }
        }

        /// <summary>The border of the editors.</summary>
        public BorderStyles BorderStyle
        {
            get { return m_eBorderStyle; }
            set { m_eBorderStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>The editors can take the focus.</summary>
        public bool AllowFocused { get; set; } = true;

        /// <summary>The editors that use the item.</summary>
        protected internal IList<BaseEdit> Owners => m_oOwners;

        #endregion

        /// <summary>Starts a batch of changes.</summary>
        public virtual void BeginInit()
        {
            m_nInit++;
        }

        /// <summary>Ends a batch of changes and applies them.</summary>
        public virtual void EndInit()
        {
            if (m_nInit > 0 && --m_nInit == 0)
            {
                OnPropertiesChanged();
            }
        }

        /// <summary>Makes an editor that uses this item.</summary>
        public BaseEdit CreateEditor()
        {
            BaseEdit edit = NewEditor();
            edit.UseProperties(this);
            return edit;
        }

        /// <summary>A new editor of the item's kind.</summary>
        protected virtual BaseEdit NewEditor() => new TextEdit();

        /// <summary>Applies changed settings to the editors.</summary>
        protected internal void OnPropertiesChanged()
        {
            if (m_nInit > 0)
            {
                return;
            }
            foreach (BaseEdit owner in m_oOwners.ToArray())
            {
                owner.OnPropertiesChanged();
            }
        }

        internal void Attach(BaseEdit edit) => m_oOwners.Add(edit);

        internal void Detach(BaseEdit edit) => m_oOwners.Remove(edit);

        internal void RaiseEnter(BaseEdit edit) => Enter?.Invoke(edit, EventArgs.Empty);
        internal void RaiseLeave(BaseEdit edit) => Leave?.Invoke(edit, EventArgs.Empty);
        internal void RaiseMouseEnter(BaseEdit edit) => MouseEnter?.Invoke(edit, EventArgs.Empty);
        internal void RaiseMouseDown(BaseEdit edit, MouseEventArgs e) => MouseDown?.Invoke(edit, e);
        internal void RaiseMouseUp(BaseEdit edit, MouseEventArgs e) => MouseUp?.Invoke(edit, e);
        internal void RaiseKeyDown(BaseEdit edit, KeyEventArgs e) => KeyDown?.Invoke(edit, e);
        internal void RaiseKeyUp(BaseEdit edit, KeyEventArgs e) => KeyUp?.Invoke(edit, e);
        internal void RaiseEditValueChanging(BaseEdit edit, ChangingEventArgs e) => EditValueChanging?.Invoke(edit, e);
        internal void RaiseEditValueChanged(BaseEdit edit) => EditValueChanged?.Invoke(edit, EventArgs.Empty);
    }

    /// <summary>
    /// Settings of a text editor.
    /// </summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int m_nMaxLength;
        private CharacterCasing m_eCharacterCasing;
        private char m_cPasswordChar;

        /// <summary>Creates the item.</summary>
        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        /// <summary>The most characters the text may have; 0 for no limit.</summary>
        public int MaxLength
        {
            get { return m_nMaxLength; }
            set { m_nMaxLength = value; OnPropertiesChanged(); }
        }

        /// <summary>Changes the case of typed letters.</summary>
        public CharacterCasing CharacterCasing
        {
            get { return m_eCharacterCasing; }
            set { m_eCharacterCasing = value; OnPropertiesChanged(); }
        }

        /// <summary>The character shown for every typed one, for passwords.</summary>
        public char PasswordChar
        {
            get { return m_cPasswordChar; }
            set { m_cPasswordChar = value; OnPropertiesChanged(); }
        }

        /// <summary>The input mask.</summary>
        public MaskProperties Mask { get; }

        /// <summary>The text shown while the value is null.</summary>
        public string NullText { get; set; } = string.Empty;

        /// <summary>How the value is shown.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        /// <summary>How the value is shown while edited.</summary>
        public FormatInfo EditFormat { get; } = new FormatInfo();

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new TextEdit();
    }

    /// <summary>
    /// Settings of a multi-line text editor.
    /// </summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars m_eScrollBars = ScrollBars.Vertical;

        /// <summary>The scroll bars shown.</summary>
        public ScrollBars ScrollBars
        {
            get { return m_eScrollBars; }
            set { m_eScrollBars = value; OnPropertiesChanged(); }
        }

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new MemoEdit();
    }

    /// <summary>
    /// Settings of a text editor with buttons.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles m_eTextEditStyle;

        /// <summary>Creates the item.</summary>
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection(this);
        }

        /// <summary>The buttons.</summary>
        public EditorButtonCollection Buttons { get; }

        /// <summary>Whether the text can be typed.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return m_eTextEditStyle; }
            set { m_eTextEditStyle = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>
    /// Settings of an editor with a drop-down.
    /// </summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        /// <summary>Raised after the drop-down opened.</summary>
        public event EventHandler Popup;
        /// <summary>Raised before the drop-down opens; the opening can be cancelled.</summary>
        public event CancelEventHandler QueryPopUp;
        /// <summary>Raised when the drop-down closes, with the value it gives.</summary>
        public event CloseUpEventHandler CloseUp;
        /// <summary>Raised after the drop-down closed.</summary>
        public event ClosedEventHandler Closed;

        /// <summary>When the drop-down opens by clicking the text.</summary>
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;

        /// <summary>The width of the drop-down; 0 for the editor's width.</summary>
        public int PopupWidth { get; set; }

        internal void RaisePopup(BaseEdit edit) => Popup?.Invoke(edit, EventArgs.Empty);
        internal void RaiseQueryPopUp(BaseEdit edit, CancelEventArgs e) => QueryPopUp?.Invoke(edit, e);
        internal void RaiseCloseUp(BaseEdit edit, CloseUpEventArgs e) => CloseUp?.Invoke(edit, e);
        internal void RaiseClosed(BaseEdit edit, ClosedEventArgs e) => Closed?.Invoke(edit, e);
    }

    /// <summary>
    /// Settings of a combo box: its items.
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection m_oItems;
        private int m_nDropDownRows = 7;

        /// <summary>Creates the item.</summary>
        public RepositoryItemComboBox() : this(new ComboBoxItemCollection())
        {
        }

        /// <summary>Creates the item with its item collection.</summary>
        protected RepositoryItemComboBox(ComboBoxItemCollection items)
        {
            m_oItems = items;
            m_oItems.Changed += (sender, e) => OnPropertiesChanged();
        }

        /// <summary>The items of the list.</summary>
        public ComboBoxItemCollection Items => m_oItems;

        /// <summary>The rows the drop-down shows.</summary>
        public int DropDownRows
        {
            get { return m_nDropDownRows; }
            set { m_nDropDownRows = value; }
        }

        /// <summary>Starts a batch of item changes.</summary>
        public void BeginUpdate() => m_oItems.BeginUpdate();

        /// <summary>Ends a batch of item changes.</summary>
        public void EndUpdate() => m_oItems.EndUpdate();

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new ComboBoxEdit();
    }

    /// <summary>
    /// Settings of a combo box whose items have a value, a text and an image.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        /// <summary>Creates the item; the editors' text is chosen from the list, not typed.</summary>
        public RepositoryItemImageComboBox() : base(new ImageComboBoxItemCollection())
        {
            TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        /// <summary>The items of the list.</summary>
        public new ImageComboBoxItemCollection Items => (ImageComboBoxItemCollection)base.Items;

        /// <summary>The small images, by item image index.</summary>
        public object SmallImages { get; set; }

        /// <summary>The large images, by item image index.</summary>
        public object LargeImages { get; set; }

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new ImageComboBoxEdit();
    }

    /// <summary>
    /// Settings of a look-up editor: the rows it lists and their columns.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private object m_oDataSource;

        /// <summary>The rows: a list of objects.</summary>
        public object DataSource
        {
            get { return m_oDataSource; }
            set { m_oDataSource = value; OnPropertiesChanged(); }
        }

        /// <summary>The field shown in the editor.</summary>
        public string DisplayMember { get; set; } = string.Empty;

        /// <summary>The field used as value; empty for the row itself.</summary>
        public string ValueMember { get; set; } = string.Empty;

        /// <summary>The columns of the drop-down.</summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        /// <summary>The rows the drop-down shows.</summary>
        public int DropDownRows { get; set; } = 7;

        /// <summary>How typed text finds a row.</summary>
        public SearchMode SearchMode { get; set; }

        /// <summary>The column typed text is searched in.</summary>
        public int AutoSearchColumnIndex { get; set; }

        /// <summary>Applies the settings made so far.</summary>
        public void ForceInitialize() => OnPropertiesChanged();

        /// <summary>The field value of a row; the row itself for an empty field name.</summary>
        public static object GetFieldValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
            {
                return row;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(field, true);
            return property == null ? null : property.GetValue(row);
        }

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new LookUpEdit();
    }

    /// <summary>
    /// Settings of a combo box of check boxes.
    /// </summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        /// <summary>The items.</summary>
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();

        /// <summary>Shows a "select all" item.</summary>
        public bool SelectAllItemVisible { get; set; } = true;

        /// <summary>Shows the OK and Cancel buttons.</summary>
        public bool ShowButtons { get; set; } = true;

        /// <summary>Shows a close button.</summary>
        public bool ShowPopupCloseButton { get; set; } = true;

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new CheckedComboBoxEdit();
    }

    /// <summary>
    /// Settings of an editor whose drop-down holds a control.
    /// </summary>
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        /// <summary>Raised to get the text shown for the value.</summary>
        public event QueryDisplayTextEventHandler QueryDisplayText;

        /// <summary>Raised when the drop-down closes, to get the value it gives.</summary>
        public event QueryResultValueEventHandler QueryResultValue;

        /// <summary>The control in the drop-down.</summary>
        public PopupContainerControl PopupControl { get; set; }

        internal string GetDisplayText(BaseEdit edit, object value, string text)
        {
            var e = new QueryDisplayTextEventArgs(value, text);
            QueryDisplayText?.Invoke(edit, e);
            return e.DisplayText;
        }

        internal object GetResultValue(BaseEdit edit, object value)
        {
            var e = new QueryResultValueEventArgs(value);
            QueryResultValue?.Invoke(edit, e);
            return e.Value;
        }

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new PopupContainerEdit();
    }

    /// <summary>
    /// Settings of a check box.
    /// </summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_strCaption = "Check";
        private bool m_bAutoWidth;

        /// <summary>The text beside the box.</summary>
        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value; OnPropertiesChanged(); }
        }

        /// <summary>The editor is as wide as its caption.</summary>
        public bool AutoWidth
        {
            get { return m_bAutoWidth; }
            set { m_bAutoWidth = value; OnPropertiesChanged(); }
        }

        /// <summary>How the box looks.</summary>
        public CheckStyles CheckStyle { get; set; }

        /// <summary>Check boxes of one parent with the same index act as radio buttons; -1 for none.</summary>
        public int RadioGroupIndex { get; set; } = -1;

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new CheckEdit();
    }

    /// <summary>
    /// Settings of a number editor.
    /// </summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal m_dMinValue;
        private decimal m_dMaxValue;
        private bool m_bIsFloatValue = true;

        /// <summary>The least value; both limits 0 means no limit.</summary>
        public decimal MinValue
        {
            get { return m_dMinValue; }
            set { m_dMinValue = value; OnPropertiesChanged(); }
        }

        /// <summary>The greatest value; both limits 0 means no limit.</summary>
        public decimal MaxValue
        {
            get { return m_dMaxValue; }
            set { m_dMaxValue = value; OnPropertiesChanged(); }
        }

        /// <summary>The value may have decimals.</summary>
        public bool IsFloatValue
        {
            get { return m_bIsFloatValue; }
            set { m_bIsFloatValue = value; OnPropertiesChanged(); }
        }

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new SpinEdit();
    }

    /// <summary>
    /// Settings of a track bar.
    /// </summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int m_nMinimum;
        private int m_nMaximum = 10;
        private int m_nSmallChange = 1;
        private int m_nLargeChange = 5;

        /// <summary>The least value.</summary>
        public int Minimum
        {
            get { return m_nMinimum; }
            set { m_nMinimum = value; OnPropertiesChanged(); }
        }

        /// <summary>The greatest value.</summary>
        public int Maximum
        {
            get { return m_nMaximum; }
            set { m_nMaximum = value; OnPropertiesChanged(); }
        }

        /// <summary>The step of an arrow key.</summary>
        public int SmallChange
        {
            get { return m_nSmallChange; }
            set { m_nSmallChange = value; OnPropertiesChanged(); }
        }

        /// <summary>The step of a page key.</summary>
        public int LargeChange
        {
            get { return m_nLargeChange; }
            set { m_nLargeChange = value; OnPropertiesChanged(); }
        }

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new TrackBarControl();
    }

    /// <summary>
    /// Settings of a group of radio buttons.
    /// </summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int m_nColumns;

        /// <summary>Creates the item.</summary>
        public RepositoryItemRadioGroup()
        {
            Items.Changed += (sender, e) => OnPropertiesChanged();
        }

        /// <summary>The buttons.</summary>
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        /// <summary>The buttons per row; 0 for all in one row.</summary>
        public int Columns
        {
            get { return m_nColumns; }
            set { m_nColumns = value; OnPropertiesChanged(); }
        }

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new RadioGroup();
    }

    /// <summary>
    /// Settings of a progress bar.
    /// </summary>
    public class RepositoryItemProgressBar : RepositoryItem
    {
        /// <summary>The least position.</summary>
        public int Minimum { get; set; }

        /// <summary>The greatest position.</summary>
        public int Maximum { get; set; } = 100;

        /// <inheritdoc/>
        protected override BaseEdit NewEditor() => new ProgressBarControl();
    }

    /// <summary>
    /// The repository items of a bar manager or a tree list.
    /// </summary>
    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
    {
        /// <summary>Adds items.</summary>
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}

// Stand-in for the DevExpress control suite, written from the calls of this program: the
// editor buttons, list items, item collections and event arguments of the editors.
namespace DevExpress.XtraEditors.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;

    /// <summary>The kind of an editor button.</summary>
    public enum ButtonPredefines { Ellipsis, Combo, DropDown, Glyph }

    /// <summary>Whether an editor's text can be typed.</summary>
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>The border of an editor or panel.</summary>
    public enum BorderStyles { Default, NoBorder, Simple, HotFlat }

    /// <summary>How a check box looks.</summary>
    public enum CheckStyles { Standard, Radio }

    /// <summary>How typed text finds a row of a look-up.</summary>
    public enum SearchMode { AutoComplete, AutoSearch, OnlyInPopup }

    /// <summary>When a drop-down opens by clicking the text.</summary>
    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    /// <summary>
    /// Images of an editor button.
    /// </summary>
    public class EditorButtonImageOptions
    {
        /// <summary>The image.</summary>
        public Image Image { get; set; }
        /// <summary>The image is drawn with transparency.</summary>
        public bool EnableTransparency { get; set; } = true;
    }

    /// <summary>
    /// A button of an editor (the drop-down arrow of a combo box).
    /// </summary>
    public class EditorButton
    {
        private bool m_bVisible = true;

        /// <summary>Creates a button of the default kind.</summary>
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        /// <summary>Creates a button of a kind.</summary>
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>Creates a button with all its settings, as a designer does.</summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance,
            AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
            string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor) : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            m_bVisible = visible;
            IsLeft = isLeft;
            ImageOptions = imageOptions ?? new EditorButtonImageOptions();
            Shortcut = shortcut;
            ToolTip = toolTip;
            Tag = tag;
        }

        internal event EventHandler Changed;

        /// <summary>The kind.</summary>
        public ButtonPredefines Kind { get; }
        /// <summary>The text.</summary>
        public string Caption { get; set; }
        /// <summary>The width; -1 for the default.</summary>
        public int Width { get; set; } = -1;
        /// <summary>The button can be clicked.</summary>
        public bool Enabled { get; set; } = true;
        /// <summary>The button sits left of the text.</summary>
        public bool IsLeft { get; set; }
        /// <summary>The images.</summary>
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
        /// <summary>The key that clicks the button.</summary>
        public KeyShortcut Shortcut { get; set; }
        /// <summary>The tool tip.</summary>
        public string ToolTip { get; set; }
        /// <summary>Data of the caller.</summary>
        public object Tag { get; set; }

        /// <summary>The button shows.</summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    /// <summary>
    /// The buttons of an editor.
    /// </summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        private readonly RepositoryItem m_oOwner;

        internal EditorButtonCollection(RepositoryItem owner)
        {
            m_oOwner = owner;
        }

        /// <summary>Adds buttons.</summary>
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            item.Changed += (sender, e) => m_oOwner.OnPropertiesChanged();
            m_oOwner.OnPropertiesChanged();
        }
    }

    /// <summary>
    /// A list of items with a Changed notice, batched by BeginUpdate and EndUpdate.
    /// </summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> m_oItems = new List<object>();
        private int m_nUpdate;

        internal event EventHandler Changed;

        /// <summary>The number of items.</summary>
        public int Count => m_oItems.Count;

        /// <summary>An item.</summary>
        public object this[int index]
        {
            get { return m_oItems[index]; }
            set { m_oItems[index] = value; OnChanged(); }
        }

        /// <summary>Adds an item and returns its index.</summary>
        public int Add(object item)
        {
            m_oItems.Add(item);
            OnChanged();
            return m_oItems.Count - 1;
        }

        /// <summary>Adds items.</summary>
        public void AddRange(object[] items)
        {
            m_oItems.AddRange(items);
            OnChanged();
        }

        /// <summary>Inserts an item and returns its index.</summary>
        public int Insert(int index, object item)
        {
            m_oItems.Insert(index, item);
            OnChanged();
            return index;
        }

        /// <summary>Removes an item.</summary>
        public void Remove(object item)
        {
            m_oItems.Remove(item);
            OnChanged();
        }

        /// <summary>Removes the item at an index.</summary>
        public void RemoveAt(int index)
        {
            m_oItems.RemoveAt(index);
            OnChanged();
        }

        /// <summary>Removes every item.</summary>
        public void Clear()
        {
            m_oItems.Clear();
            OnChanged();
        }

        /// <summary>The index of an item, or -1.</summary>
        public int IndexOf(object item) => m_oItems.IndexOf(item);

        /// <summary>The list has the item.</summary>
        public bool Contains(object item) => m_oItems.Contains(item);

        /// <summary>Holds change notices until EndUpdate.</summary>
        public void BeginUpdate() => m_nUpdate++;

        /// <summary>Ends a batch of changes and gives one notice.</summary>
        public void EndUpdate()
        {
            if (m_nUpdate > 0 && --m_nUpdate == 0)
            {
                OnChanged();
            }
        }

        /// <inheritdoc/>
        public IEnumerator GetEnumerator() => m_oItems.GetEnumerator();

        private void OnChanged()
        {
            if (m_nUpdate == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// An item of an image combo box: a text, a value and an image index.
    /// </summary>
    public class ImageComboBoxItem
    {
        /// <summary>Creates the item.</summary>
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        /// <summary>The text shown.</summary>
        public string Description { get; set; }
        /// <summary>The value the editor takes.</summary>
        public object Value { get; set; }
        /// <summary>The image index; -1 for none.</summary>
        public int ImageIndex { get; set; }

        /// <inheritdoc/>
        public override string ToString() => Description ?? string.Empty;
    }

    /// <summary>
    /// The items of an image combo box.
    /// </summary>
    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        /// <summary>An item.</summary>
        public new ImageComboBoxItem this[int index] => (ImageComboBoxItem)base[index];
    }

    /// <summary>
    /// A button of a radio group: a value and a text.
    /// </summary>
    public class RadioGroupItem
    {
        /// <summary>Creates the item.</summary>
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        /// <summary>The value the group takes.</summary>
        public object Value { get; set; }
        /// <summary>The text shown.</summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// The buttons of a radio group.
    /// </summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        /// <summary>Adds items.</summary>
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
            {
                Items.Add(item);
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// An item of an image list box: a value and an image index.
    /// </summary>
    public class ImageListBoxItem
    {
        /// <summary>Creates the item.</summary>
        public ImageListBoxItem(object value) : this(value, -1)
        {
        }

        /// <summary>Creates the item with an image.</summary>
        public ImageListBoxItem(object value, int imageIndex)
        {
            Value = value;
            ImageIndex = imageIndex;
        }

        /// <summary>The value, shown as text.</summary>
        public object Value { get; set; }
        /// <summary>The image index; -1 for none.</summary>
        public int ImageIndex { get; set; }

        /// <inheritdoc/>
        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// An item of a checked list: a value, a text and a check state.
    /// </summary>
    public class CheckedListBoxItem
    {
        /// <summary>Creates the item.</summary>
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
            Enabled = enabled;
        }

        /// <summary>The value.</summary>
        public object Value { get; set; }
        /// <summary>The text shown.</summary>
        public string Description { get; set; }
        /// <summary>The check state.</summary>
        public CheckState CheckState { get; set; }
        /// <summary>The item can be checked.</summary>
        public bool Enabled { get; set; }

        /// <inheritdoc/>
        public override string ToString() => Description ?? Value?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// The items of a checked combo box.
    /// </summary>
    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        /// <summary>Adds an item and returns its index.</summary>
        public int Add(object value, string description, CheckState checkState, bool enabled)
        {
            Add(new CheckedListBoxItem(value, description, checkState, enabled));
            return Count - 1;
        }
    }

    /// <summary>
    /// A column of a look-up's drop-down.
    /// </summary>
    public class LookUpColumnInfo
    {
        /// <summary>Creates the column with all its settings, as a designer does.</summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = visible;
        }

        /// <summary>The field shown.</summary>
        public string FieldName { get; set; }
        /// <summary>The header text.</summary>
        public string Caption { get; set; }
        /// <summary>The width in characters.</summary>
        public int Width { get; set; }
        /// <summary>The column shows.</summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// The columns of a look-up's drop-down.
    /// </summary>
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        /// <summary>A column by field name, or null.</summary>
        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in this)
                {
                    if (column.FieldName == fieldName)
                    {
                        return column;
                    }
                }
                return null;
            }
        }

        /// <summary>Adds columns.</summary>
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns)
            {
                Add(column);
            }
        }
    }

    /// <summary>
    /// Arguments of EditValueChanging: the old and new value; setting Cancel keeps the old.
    /// </summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>The value before the change.</summary>
        public object OldValue { get; }
        /// <summary>The value after the change; a handler may replace it.</summary>
        public object NewValue { get; set; }
    }

    /// <summary>Handles EditValueChanging.</summary>
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>
    /// Arguments of CloseUp: the value the drop-down gives and whether it is taken.
    /// </summary>
    public class CloseUpEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public CloseUpEventArgs(object value, bool acceptValue)
        {
            Value = value;
            AcceptValue = acceptValue;
        }

        /// <summary>The value; a handler may replace it.</summary>
        public object Value { get; set; }
        /// <summary>The value is taken into the editor.</summary>
        public bool AcceptValue { get; set; }
    }

    /// <summary>Handles CloseUp.</summary>
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    /// <summary>
    /// Arguments of Closed: whether the drop-down's value was taken.
    /// </summary>
    public class ClosedEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ClosedEventArgs(bool accepted)
        {
            Accepted = accepted;
        }

        /// <summary>The value was taken.</summary>
        public bool Accepted { get; }
    }

    /// <summary>Handles Closed.</summary>
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    /// <summary>
    /// Arguments of ButtonClick: the button.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        /// <summary>The button clicked.</summary>
        public EditorButton Button { get; }
    }

    /// <summary>Handles ButtonClick.</summary>
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// Arguments of QueryDisplayText: the value and the text to show for it.
    /// </summary>
    public class QueryDisplayTextEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public QueryDisplayTextEventArgs(object editValue, string displayText)
        {
            EditValue = editValue;
            DisplayText = displayText;
        }

        /// <summary>The value.</summary>
        public object EditValue { get; }
        /// <summary>The text; a handler may replace it.</summary>
        public string DisplayText { get; set; }
    }

    /// <summary>Handles QueryDisplayText.</summary>
    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

    /// <summary>
    /// Arguments of QueryResultValue: the value a closing drop-down gives.
    /// </summary>
    public class QueryResultValueEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public QueryResultValueEventArgs(object value)
        {
            Value = value;
        }

        /// <summary>The value; a handler sets it.</summary>
        public object Value { get; set; }
    }

    /// <summary>Handles QueryResultValue.</summary>
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>The kind of an input mask.</summary>
    public enum MaskType { None, Numeric, RegEx }

    /// <summary>
    /// The input mask of a text editor. A Numeric mask lets only digits, signs and the decimal
    /// separator be typed.
    /// </summary>
    public class MaskProperties
    {
        /// <summary>The kind of the mask.</summary>
        public MaskType MaskType { get; set; }
        /// <summary>The mask text.</summary>
        public string EditMask { get; set; } = string.Empty;
        /// <summary>Empty places show a placeholder.</summary>
        public bool ShowPlaceHolders { get; set; } = true;
        /// <summary>The mask formats the shown text too.</summary>
        public bool UseMaskAsDisplayFormat { get; set; }

        /// <summary>The mask lets a typed character in.</summary>
        public bool Accepts(char c)
        {
            if (MaskType != MaskType.Numeric || char.IsControl(c) || char.IsDigit(c))
            {
                return true;
            }
            string separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return c == '-' || separator.IndexOf(c) >= 0;
        }
    }
}

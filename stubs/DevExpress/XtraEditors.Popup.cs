// Stand-in for the DevExpress control suite, written from the calls of this program: the
// editors with a drop-down (combo boxes, look-up, checked combo, popup container) on a text box,
// an arrow button and a Windows Forms tool strip drop-down, and the drop-down windows.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.Utils.Win;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Popup;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A text editor with an arrow button that opens a drop-down. Closing the drop-down raises
    /// CloseUp with the value it gives, takes that value when accepted, and raises Closed.
    /// </summary>
    public class PopupBaseEdit : TextEdit, IPopupControl
    {
        private static readonly PropertyInfo s_oKeyboardCapture = typeof(Application).GetProperty("KeyboardCapture", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly Button m_oButton;
        private bool m_bShowButton = true;
        private ToolStripDropDown m_oPopup;
        private bool m_bAccept;

        /// <summary>Creates the editor.</summary>
        public PopupBaseEdit()
        {
            m_oButton = new Button { Width = 18, TabStop = false, FlatStyle = FlatStyle.Flat };
            m_oButton.FlatAppearance.BorderSize = 0;
            m_oButton.Paint += (sender, e) => ControlPaint.DrawComboButton(e.Graphics, m_oButton.ClientRectangle, ButtonState.Flat);
            m_oButton.Click += (sender, e) => OnButtonClick();
            Controls.Add(m_oButton);
            m_oButton.BringToFront();
            m_oTextBox.MouseDown += (sender, e) =>
            {
                if (IsTextLocked && Properties.ShowDropDown != ShowDropDown.Never && !Properties.ReadOnly)
                {
                    TogglePopup();
                }
            };
            m_oTextBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
                {
                    TogglePopup();
                    e.Handled = true;
                }
            };
            OnPropertiesChanged();
        }

        /// <summary>Raised when the arrow button is clicked, before the drop-down opens.</summary>
        public event ButtonPressedEventHandler ButtonClick;
        /// <summary>Raised before the drop-down opens; the opening can be cancelled.</summary>
        public event CancelEventHandler QueryPopUp;
        /// <summary>Raised when the drop-down closes, with the value it gives.</summary>
        public event CloseUpEventHandler CloseUp;
        /// <summary>Raised after the drop-down closed.</summary>
        public event ClosedEventHandler Closed;

        /// <summary>The settings.</summary>
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        /// <summary>The drop-down is open.</summary>
        public bool IsPopupOpen => m_oPopup != null && m_oPopup.Visible;

        /// <summary>The drop-down window, or null while it is closed.</summary>
        public Control PopupWindow => m_oPopup;

        /// <inheritdoc/>
        protected override bool IsTextLocked => Properties.TextEditStyle != TextEditStyles.Standard;

        /// <inheritdoc/>
        protected override Rectangle InnerBounds
        {
            get
            {
                Rectangle bounds = base.InnerBounds;
                if (m_oButton != null && m_bShowButton)
                {
                    m_oButton.Bounds = new Rectangle(bounds.Right - m_oButton.Width, bounds.Top, m_oButton.Width, bounds.Height);
                    bounds.Width -= m_oButton.Width;
                }
                return bounds;
            }
        }

        /// <summary>Opens the drop-down.</summary>
        public virtual void ShowPopup()
        {
            if (IsPopupOpen)
            {
                return;
            }
            var query = new CancelEventArgs();
            QueryPopUp?.Invoke(this, query);
            Properties.RaiseQueryPopUp(this, query);
            if (query.Cancel)
            {
                return;
            }
            m_oPopup = CreatePopupWindow();
            if (m_oPopup == null)
            {
                return;
            }
            m_bAccept = false;
            m_oPopup.Closed += Popup_Closed;
            m_oPopup.Show(this, new Point(0, Height));
            if (m_oTextBox.Focused && !IsTextLocked)
            {
                // The editor keeps the keyboard for typing while its drop-down shows; Mono's drop-down would take it.
                s_oKeyboardCapture?.SetValue(null, null);
            }
            Properties.RaisePopup(this);
        }

        /// <summary>Closes the drop-down, taking its value.</summary>
        public void ClosePopup() => ClosePopup(true);

        /// <summary>Escape closes an open drop-down without taking its value, before the form sees the key.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && IsPopupOpen)
            {
                ClosePopup(false);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Closes the drop-down, taking its value or not.</summary>
        protected void ClosePopup(bool accept)
        {
            if (IsPopupOpen)
            {
                m_bAccept = accept;
                m_oPopup.Close(ToolStripDropDownCloseReason.CloseCalled);
            }
        }

        /// <summary>The drop-down window of the editor's kind, or null for none.</summary>
        protected virtual ToolStripDropDown CreatePopupWindow() => null;

        /// <summary>The value the open drop-down gives.</summary>
        protected virtual object GetPopupValue() => EditValue;

        /// <summary>A drop-down that holds a control, as wide as the editor or the settings say.</summary>
        protected ToolStripDropDown CreateHostWindow(Control content, int height)
        {
            int width = Properties.PopupWidth > 0 ? Properties.PopupWidth : Math.Max(Width, content.Width);
            content.Size = new Size(width, height);
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size, ControlAlign = ContentAlignment.TopLeft };
            var window = new PopupHostWindow();
            window.Items.Add(host);
            return window;
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            if (m_oButton != null)
            {
                m_bShowButton = Properties.Buttons.Count == 0 || Properties.Buttons[0].Visible;
                m_oButton.Visible = m_bShowButton;
                PerformLayout();
            }
            base.OnPropertiesChanged();
        }

        private void OnButtonClick()
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : null));
            if (!Properties.ReadOnly)
            {
                TogglePopup();
            }
        }

        private void TogglePopup()
        {
            if (IsPopupOpen)
            {
                ClosePopup(false);
            }
            else
            {
                ShowPopup();
            }
        }

        private void Popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (s_oKeyboardCapture?.GetValue(null) == sender)
            {
                // Mono's drop-down keeps the keyboard when it is closed by a click; the editor takes it back.
                s_oKeyboardCapture.SetValue(null, null);
            }
            var closeUp = new CloseUpEventArgs(m_bAccept ? GetPopupValue() : EditValue, m_bAccept);
            CloseUp?.Invoke(this, closeUp);
            Properties.RaiseCloseUp(this, closeUp);
            if (closeUp.AcceptValue)
            {
                EditValue = closeUp.Value;
            }
            var closed = new ClosedEventArgs(closeUp.AcceptValue);
            Closed?.Invoke(this, closed);
            Properties.RaiseClosed(this, closed);
            m_oPopup = null;
        }
    }

    /// <summary>
    /// A combo box: a list of items to choose the value from, or a typed text.
    /// </summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int m_nSelectedIndex = -1;

        /// <summary>Creates the editor.</summary>
        public ComboBoxEdit()
        {
            m_oTextBox.KeyDown += (sender, e) =>
            {
                if (!IsPopupOpen && !e.Alt && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !Properties.ReadOnly)
                {
                    int index = SelectedIndex + (e.KeyCode == Keys.Up ? -1 : 1);
                    if (index >= 0 && index < Properties.Items.Count)
                    {
                        SelectedIndex = index;
                    }
                    e.Handled = true;
                }
            };
        }

        /// <summary>Raised when another item is chosen.</summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>The settings.</summary>
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        /// <summary>The index of the chosen item, or -1.</summary>
        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? ItemValue(Properties.Items[value]) : null; }
        }

        /// <summary>The chosen item, or null.</summary>
        public object SelectedItem
        {
            get { return m_nSelectedIndex >= 0 ? Properties.Items[m_nSelectedIndex] : null; }
            set { EditValue = value == null ? null : ItemValue(value); }
        }

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();

        /// <summary>The value an item gives.</summary>
        protected virtual object ItemValue(object item) => item;

        /// <summary>The text an item shows.</summary>
        protected virtual string ItemText(object item) => Properties.DisplayFormat.GetDisplayText(item);

        /// <summary>The index of the item that gives a value, or -1.</summary>
        protected int IndexOfValue(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(ItemValue(Properties.Items[i]), value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <inheritdoc/>
        protected override string GetDisplayText(object value)
        {
            int index = IndexOfValue(value);
            return index >= 0 ? ItemText(Properties.Items[index]) : base.GetDisplayText(value);
        }

        /// <inheritdoc/>
        protected override object ParseText(string text)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (ItemText(Properties.Items[i]) == text)
                {
                    return ItemValue(Properties.Items[i]);
                }
            }
            return text;
        }

        /// <inheritdoc/>
        protected override void OnEditValueChanged()
        {
            UpdateSelectedIndex();
            base.OnEditValueChanged();
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (m_oTextBox != null)
            {
                UpdateSelectedIndex();
            }
        }

        /// <inheritdoc/>
        protected override ToolStripDropDown CreatePopupWindow()
        {
            var window = new PopupListBoxForm(this);
            foreach (object item in Properties.Items)
            {
                window.ListBox.Items.Add(ItemText(item));
            }
            window.ListBox.SelectedIndex = m_nSelectedIndex;
            window.ListBox.MouseClick += (sender, e) =>
            {
                if (window.ListBox.IndexFromPoint(e.Location) >= 0)
                {
                    ClosePopup(true);
                }
            };
            window.ListBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    ClosePopup(true);
                }
            };
            int rows = Math.Max(1, Math.Min(Properties.DropDownRows, Properties.Items.Count));
            window.Fit(Width, rows);
            return window;
        }

        /// <inheritdoc/>
        protected override object GetPopupValue()
        {
            int index = ((PopupListBoxForm)PopupWindow).ListBox.SelectedIndex;
            return index >= 0 && index < Properties.Items.Count ? ItemValue(Properties.Items[index]) : EditValue;
        }

        private void UpdateSelectedIndex()
        {
            int index = IndexOfValue(EditValue);
            if (index != m_nSelectedIndex)
            {
                m_nSelectedIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A combo box whose items have a text, a value and an image; the value is the item's value.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        /// <summary>The settings.</summary>
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();

        /// <inheritdoc/>
        protected override object ItemValue(object item) => item is ImageComboBoxItem imageItem ? imageItem.Value : item;

        /// <inheritdoc/>
        protected override string ItemText(object item) => item?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// A look-up: the value is a row of a list (or a field of it), chosen in a drop-down of
    /// columns; the text is the row's display field.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        /// <summary>Creates the editor; when it loses the focus it shows its value in place of a typed text that shows no row.</summary>
        public LookUpEdit()
        {
            m_oTextBox.LostFocus += (sender, e) => RefreshDisplay();
        }

        /// <summary>The settings.</summary>
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();

        private IList Rows => Properties.DataSource as IList ?? Array.Empty<object>();

        /// <inheritdoc/>
        protected override string GetDisplayText(object value)
        {
            object text = RepositoryItemLookUpEdit.GetFieldValue(FindRow(value) ?? value, Properties.DisplayMember);
            return text == null ? base.GetDisplayText(value) : text.ToString();
        }

        /// <summary>The value of a typed text: the value of the row it shows, or null when it shows none.</summary>
        protected override object ParseText(string text)
        {
            foreach (object row in Rows)
            {
                object display = RepositoryItemLookUpEdit.GetFieldValue(row, Properties.DisplayMember);
                if (display != null && display.ToString() == text)
                {
                    return RepositoryItemLookUpEdit.GetFieldValue(row, Properties.ValueMember);
                }
            }
            return null;
        }

        /// <summary>Shows the value, but leaves a typed text that shows no row as it is typed.</summary>
        protected override void UpdateDisplay()
        {
            if (!m_bTyping || FindRow(EditValue) != null)
            {
                base.UpdateDisplay();
            }
        }

        /// <inheritdoc/>
        protected override ToolStripDropDown CreatePopupWindow()
        {
            var window = new PopupLookUpEditForm(this);
            List<LookUpColumnInfo> columns = Properties.Columns.Where(c => c.Visible).ToList();
            foreach (LookUpColumnInfo column in columns)
            {
                window.List.Columns.Add(column.Caption, Math.Max(60, column.Width * 6));
            }
            foreach (object row in Rows)
            {
                var item = new ListViewItem(columns.Select(c => RepositoryItemLookUpEdit.GetFieldValue(row, c.FieldName)?.ToString() ?? string.Empty).ToArray()) { Tag = row };
                item.Selected = Equals(RepositoryItemLookUpEdit.GetFieldValue(row, Properties.ValueMember), EditValue);
                window.List.Items.Add(item);
            }
            window.List.MouseClick += (sender, e) => ClosePopup(true);
            window.List.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    ClosePopup(true);
                }
            };
            int rows = Math.Max(1, Math.Min(Properties.DropDownRows, Rows.Count));
            window.Fit(Width, rows);
            return window;
        }

        /// <inheritdoc/>
        protected override object GetPopupValue()
        {
            object row = ((PopupLookUpEditForm)PopupWindow).CurrentValue;
            return row == null ? EditValue : RepositoryItemLookUpEdit.GetFieldValue(row, Properties.ValueMember);
        }

        private object FindRow(object value)
        {
            foreach (object row in Rows)
            {
                if (Equals(RepositoryItemLookUpEdit.GetFieldValue(row, Properties.ValueMember), value))
                {
                    return row;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A combo box of check boxes; the value is the checked items' values joined by ", ".
    /// </summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        /// <summary>The settings.</summary>
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckedComboBoxEdit { TextEditStyle = TextEditStyles.DisableTextEditor };

        /// <summary>The value: the checked items' values joined by ", ", also when the items were checked in code.</summary>
        public override object EditValue
        {
            get { return string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value?.ToString())); }
            set { base.EditValue = value; }
        }

        /// <inheritdoc/>
        protected override void OnEditValueChanged()
        {
            var values = new HashSet<string>((EditValue?.ToString() ?? string.Empty).Split(',').Select(v => v.Trim()));
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                item.CheckState = values.Contains(item.Value?.ToString()) ? CheckState.Checked : CheckState.Unchecked;
            }
            base.OnEditValueChanged();
        }

        /// <inheritdoc/>
        protected override string GetDisplayText(object value)
        {
            return string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
        }

        /// <inheritdoc/>
        protected override ToolStripDropDown CreatePopupWindow()
        {
            var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false };
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                list.Items.Add(item, item.CheckState);
            }
            return CreateHostWindow(list, Math.Max(1, Math.Min(7, Properties.Items.Count)) * list.ItemHeight + 4);
        }

        /// <inheritdoc/>
        protected override object GetPopupValue()
        {
            var list = (CheckedListBox)((ToolStripControlHost)((ToolStripDropDown)PopupWindow).Items[0]).Control;
            for (int i = 0; i < list.Items.Count; i++)
            {
                ((CheckedListBoxItem)list.Items[i]).CheckState = list.GetItemCheckState(i);
            }
            return string.Join(", ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value?.ToString()));
        }
    }

    /// <summary>
    /// An editor whose drop-down holds the settings' popup control; the value when it closes
    /// comes from QueryResultValue and the text from QueryDisplayText.
    /// </summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        /// <summary>The settings.</summary>
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupContainerEdit();

        /// <inheritdoc/>
        protected override string GetDisplayText(object value) => Properties.GetDisplayText(this, value, base.GetDisplayText(value));

        /// <inheritdoc/>
        protected override ToolStripDropDown CreatePopupWindow()
        {
            PopupContainerControl content = Properties.PopupControl;
            if (content == null)
            {
                return null;
            }
            content.Parent?.Controls.Remove(content);
            content.Visible = true;
            return CreateHostWindow(content, content.Height);
        }

        /// <inheritdoc/>
        protected override object GetPopupValue() => Properties.GetResultValue(this, EditValue);
    }

    /// <summary>
    /// A date editor.
    /// </summary>
    public class DateEdit : PopupBaseEdit
    {
    }

    /// <summary>
    /// A time editor.
    /// </summary>
    public class TimeEdit : TextEdit
    {
    }

    /// <summary>
    /// The drop-down window of an editor that holds one control.
    /// </summary>
    internal class PopupHostWindow : ToolStripDropDown
    {
        public PopupHostWindow()
        {
            Padding = Padding.Empty;
            AutoSize = true;
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// The list in a combo box's drop-down.
    /// </summary>
    public class PopupListBox : ListBox
    {
        private ToolTipController m_oToolTipController;

        internal PopupListBox(BaseEdit owner)
        {
            OwnerEdit = owner;
            IntegralHeight = false;
            Font = owner.Font;
        }

        /// <summary>The combo box the list belongs to.</summary>
        public BaseEdit OwnerEdit { get; }

        /// <summary>The controller that shows tool tips over the list.</summary>
        public ToolTipController ToolTipController
        {
            get { return m_oToolTipController; }
            set
            {
                m_oToolTipController?.Detach(this);
                m_oToolTipController = value;
                m_oToolTipController?.Attach(this);
            }
        }

        /// <summary>The list's layout, for hit tests.</summary>
        public object GetViewInfo() => new BaseListBoxViewInfo(this);
    }

    /// <summary>
    /// A combo box's drop-down window, holding its list.
    /// </summary>
    public class PopupListBoxForm : ToolStripDropDown
    {
        private readonly ToolStripControlHost m_oHost;

        internal PopupListBoxForm(BaseEdit owner)
        {
            ListBox = new PopupListBox(owner);
            m_oHost = new ToolStripControlHost(ListBox) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, ControlAlign = ContentAlignment.TopLeft };
            Padding = Padding.Empty;
            Font = owner.Font;
            Items.Add(m_oHost);
        }

        /// <summary>The list.</summary>
        public PopupListBox ListBox { get; }

        internal void Fit(int width, int rows)
        {
            foreach (object item in ListBox.Items)
            {
                width = System.Math.Max(width, TextRenderer.MeasureText(item.ToString(), ListBox.Font).Width + SystemInformation.VerticalScrollBarWidth + 4);
            }
            m_oHost.Size = ListBox.Size = new Size(width, rows * ListBox.ItemHeight + 4);
        }
    }

    /// <summary>
    /// A look-up's drop-down window: its rows in columns.
    /// </summary>
    public class PopupLookUpEditForm : ToolStripDropDown
    {
        private readonly ToolStripControlHost m_oHost;

        internal PopupLookUpEditForm(BaseEdit owner)
        {
            List = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Font = owner.Font };
            m_oHost = new ToolStripControlHost(List) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, ControlAlign = ContentAlignment.TopLeft };
            Padding = Padding.Empty;
            Font = owner.Font;
            Items.Add(m_oHost);
        }

        internal ListView List { get; }

        /// <summary>The row under the selection, or null.</summary>
        public object CurrentValue => List.SelectedItems.Count > 0 ? List.SelectedItems[0].Tag : null;

        internal void Fit(int width, int rows)
        {
            int columnsWidth = List.Columns.Cast<ColumnHeader>().Sum(column => column.Width) + SystemInformation.VerticalScrollBarWidth + 4;
            m_oHost.Size = List.Size = new Size(System.Math.Max(width, columnsWidth), (rows + 1) * (List.Font.Height + 6) + 4);
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The layout of a list box's items, for hit tests.
    /// </summary>
    public class BaseListBoxViewInfo
    {
        private readonly ListBox m_oListBox;

        internal BaseListBoxViewInfo(ListBox listBox)
        {
            m_oListBox = listBox;
        }

        /// <summary>The item at a point; its Index is -1 when there is none.</summary>
        public ItemInfo GetItemInfoByPoint(Point point)
        {
            int index = m_oListBox.IndexFromPoint(point);
            bool selected = index >= 0 && m_oListBox.GetSelected(index);
            return new ItemInfo(index, selected ? DrawItemState.Selected : DrawItemState.None);
        }

        /// <summary>
        /// An item of the list: its index and state.
        /// </summary>
        public class ItemInfo
        {
            internal ItemInfo(int index, DrawItemState state)
            {
                Index = index;
                State = state;
            }

            /// <summary>The index, or -1.</summary>
            public int Index { get; }

            /// <summary>The state.</summary>
            public DrawItemState State { get; }
        }
    }
}

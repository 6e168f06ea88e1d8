// Stand-in for the DevExpress control suite, written from the calls of this program: forms,
// user controls, labels, buttons, panels, list boxes and the editors, each on the nearest
// Windows Forms control. An editor keeps EditValue and Text in step, raises EditValueChanging
// (cancellable) and EditValueChanged when the value changes, and applies its Properties.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>How a label sizes itself to its text.</summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>
    /// A form.
    /// </summary>
    public class XtraForm : Form
    {
        /// <summary>Creates the form.</summary>
        public XtraForm()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
            IconOptions = new FormIconOptions(this);
        }

        /// <summary>The appearance of the form.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The icon of the form.</summary>
        public FormIconOptions IconOptions { get; }

        /// <summary>The look-and-feel of the form.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>
    /// The icon of a form.
    /// </summary>
    public class FormIconOptions
    {
        private readonly Form m_oForm;

        internal FormIconOptions(Form form)
        {
            m_oForm = form;
        }

        /// <summary>The icon.</summary>
        public Icon Icon
        {
            get { return m_oForm.Icon; }
            set { m_oForm.Icon = value; }
        }

        /// <summary>The title bar shows the icon.</summary>
        public bool ShowIcon
        {
            get { return m_oForm.ShowIcon; }
            set { m_oForm.ShowIcon = value; }
        }
    }

    /// <summary>
    /// A user control.
    /// </summary>
    public class XtraUserControl : UserControl
    {
        /// <summary>Creates the control.</summary>
        public XtraUserControl()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        /// <summary>The appearance of the control.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The look-and-feel of the control.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>
    /// The base of the suite's controls: a tool tip text and controller, a look-and-feel, and
    /// BeginInit/EndInit for designers.
    /// </summary>
    public class BaseControl : Control, ISupportInitialize, IToolTipText
    {
        private static readonly ToolTip s_oToolTip = new ToolTip();
        private string m_strToolTip = string.Empty;
        private ToolTipController m_oToolTipController;

        /// <summary>The tool tip text.</summary>
        public string ToolTip
        {
            get { return m_strToolTip; }
            set
            {
                m_strToolTip = value ?? string.Empty;
                if (m_oToolTipController == null)
                {
                    s_oToolTip.SetToolTip(this, m_strToolTip);
                    foreach (Control child in Controls)
                    {
                        s_oToolTip.SetToolTip(child, m_strToolTip);
                    }
                }
            }
        }

        /// <summary>The controller that shows the tool tips; null for the plain tip.</summary>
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

        /// <summary>The look-and-feel.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>Starts a batch of designer settings.</summary>
        public virtual void BeginInit()
        {
        }

        /// <summary>Ends a batch of designer settings.</summary>
        public virtual void EndInit()
        {
        }
    }

    /// <summary>
    /// The base of the editors: a value (EditValue) shown by an inner Windows Forms control,
    /// and the settings (Properties) it applies. Events of the inner control are raised as the
    /// editor's and the settings' own.
    /// </summary>
    public class BaseEdit : BaseControl
    {
        private RepositoryItem m_oProperties;
        private object m_oEditValue;
        private ChangingEventArgs m_oChange;
        private Control m_oInner;

        /// <summary>The display is being set from the value; the inner control's change events are ignored.</summary>
        protected bool m_bUpdatingDisplay;

        /// <summary>Creates the editor.</summary>
        public BaseEdit()
        {
            m_oProperties = CreateRepositoryItem();
            m_oProperties.Attach(this);
        }

        /// <summary>Raised before the value changes; the change can be cancelled.</summary>
        public event ChangingEventHandler EditValueChanging;

        /// <summary>Raised after the value changed.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>The settings.</summary>
        public RepositoryItem Properties => m_oProperties;

        /// <summary>The value.</summary>
        public virtual object EditValue
        {
            get { return m_oEditValue; }
            set { ChangeEditValue(value); }
        }

        /// <summary>The border.</summary>
        public BorderStyles BorderStyle
        {
            get { return m_oProperties.BorderStyle; }
            set { m_oProperties.BorderStyle = value; }
        }

        /// <summary>The editor has the focus.</summary>
        public bool IsEditorActive => ContainsFocus;

        /// <summary>The inner control that shows the value.</summary>
        protected Control InnerControl => m_oInner;

        /// <summary>The settings object of the editor's kind.</summary>
        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();

        /// <summary>Takes shared settings, as editors in bars and lists do.</summary>
        internal void UseProperties(RepositoryItem item)
        {
            m_oProperties.Detach(this);
            m_oProperties = item;
            item.Attach(this);
            OnPropertiesChanged();
        }

        /// <summary>
        /// Sets the value: raises EditValueChanging, and unless it is cancelled stores the value,
        /// shows it and raises EditValueChanged. Returns false when cancelled.
        /// </summary>
        protected bool ChangeEditValue(object value)
        {
            if (Equals(m_oEditValue, value))
            {
                return true;
            }
            var e = new ChangingEventArgs(m_oEditValue, value);
            EditValueChanging?.Invoke(this, e);
            m_oProperties.RaiseEditValueChanging(this, e);
            if (e.Cancel)
            {
                RefreshDisplay();
                return false;
            }
            m_oEditValue = e.NewValue;
            m_oChange = e;
            RefreshDisplay();
            OnEditValueChanged();
            return true;
        }

        /// <summary>Raises EditValueChanged with the old and new values of the change.</summary>
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, (EventArgs)m_oChange ?? EventArgs.Empty);
            m_oProperties.RaiseEditValueChanged(this);
        }

        /// <summary>Shows the value in the inner control, its change events ignored.</summary>
        protected void RefreshDisplay()
        {
            m_bUpdatingDisplay = true;
            try
            {
                UpdateDisplay();
            }
            finally
            {
                m_bUpdatingDisplay = false;
            }
        }

        /// <summary>Shows the value in the inner control.</summary>
        protected virtual void UpdateDisplay()
        {
        }

        /// <summary>Applies the settings to the inner control.</summary>
        protected internal virtual void OnPropertiesChanged()
        {
            if (m_oInner == null)
            {
                return;
            }
            m_oProperties.Appearance.ApplyTo(m_oInner);
            m_oInner.Bounds = InnerBounds;
            Invalidate();
            RefreshDisplay();
        }

        /// <summary>Puts the inner control in the editor and passes its events on.</summary>
        protected void Host(Control inner)
        {
            m_oInner = inner;
            inner.Bounds = InnerBounds;
            Controls.Add(inner);
            inner.KeyDown += (sender, e) => { OnKeyDown(e); m_oProperties.RaiseKeyDown(this, e); };
            inner.KeyUp += (sender, e) => { OnKeyUp(e); m_oProperties.RaiseKeyUp(this, e); };
            inner.KeyPress += (sender, e) => OnKeyPress(e);
            inner.MouseDown += (sender, e) => { OnMouseDown(e); m_oProperties.RaiseMouseDown(this, e); };
            inner.MouseUp += (sender, e) => { OnMouseUp(e); m_oProperties.RaiseMouseUp(this, e); };
            inner.MouseClick += (sender, e) => OnMouseClick(e);
            inner.Click += (sender, e) => OnClick(e);
            inner.DoubleClick += (sender, e) => OnDoubleClick(e);
            inner.MouseEnter += (sender, e) => { OnMouseEnter(e); m_oProperties.RaiseMouseEnter(this); };
            inner.MouseLeave += (sender, e) => OnMouseLeave(e);
            inner.MouseMove += (sender, e) => OnMouseMove(e);
            inner.Enter += (sender, e) => m_oProperties.RaiseEnter(this);
            inner.Leave += (sender, e) => m_oProperties.RaiseLeave(this);
            OnPropertiesChanged();
        }

        /// <summary>The bounds of the inner control: the client area, inside the simple border that the editor draws.</summary>
        protected virtual Rectangle InnerBounds => m_oProperties.BorderStyle == BorderStyles.Simple ? Rectangle.Inflate(ClientRectangle, -1, -1) : ClientRectangle;

        /// <summary>Draws the simple border in the border colour of the appearance.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_oProperties.BorderStyle == BorderStyles.Simple)
            {
                Color color = m_oProperties.Appearance.BorderColor;
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, color.IsEmpty ? SystemColors.ControlDark : color, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>Shows the text in the editor's colour.</summary>
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            if (m_oInner != null)
            {
                m_oInner.ForeColor = ForeColor;
            }
        }

        /// <inheritdoc/>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_oInner != null)
            {
                m_oInner.Bounds = InnerBounds;
            }
        }

        /// <inheritdoc/>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (m_oInner != null && m_oInner.CanFocus)
            {
                m_oInner.Focus();
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_oProperties.Detach(this);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A text editor on a text box. The value is the typed text.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        /// <summary>The text box.</summary>
        protected readonly TextBox m_oTextBox;

        /// <summary>A typed text is being taken as the value.</summary>
        protected bool m_bTyping;

        /// <summary>Creates the editor.</summary>
        public TextEdit()
        {
            m_oTextBox = CreateTextBox();
            m_oTextBox.TextChanged += TextBox_TextChanged;
            m_oTextBox.KeyPress += (sender, e) => e.Handled |= !Properties.Mask.Accepts(e.KeyChar);
            Host(m_oTextBox);
            Size = new Size(100, 20);
        }

        /// <summary>The settings.</summary>
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        /// <summary>The text shown; setting it sets the value.</summary>
        public override string Text
        {
            get { return m_oTextBox == null ? string.Empty : m_oTextBox.Text; }
            set { EditValue = value; }
        }

        /// <summary>The caret position.</summary>
        public int SelectionStart
        {
            get { return m_oTextBox.SelectionStart; }
            set { m_oTextBox.SelectionStart = value; }
        }

        /// <summary>The length of the selected text.</summary>
        public int SelectionLength
        {
            get { return m_oTextBox.SelectionLength; }
            set { m_oTextBox.SelectionLength = value; }
        }

        /// <summary>Selects all the text.</summary>
        public void SelectAll() => m_oTextBox.SelectAll();

        /// <summary>Selects no text.</summary>
        public void DeselectAll() => m_oTextBox.SelectionLength = 0;

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();

        /// <summary>The text box of the editor's kind.</summary>
        protected virtual TextBox CreateTextBox() => new TextBox();

        /// <summary>The text shown for a value.</summary>
        protected virtual string GetDisplayText(object value)
        {
            return value == null ? Properties.NullText : Properties.DisplayFormat.GetDisplayText(value);
        }

        /// <summary>The value of a typed text.</summary>
        protected virtual object ParseText(string text) => text;

        /// <inheritdoc/>
        protected override void UpdateDisplay()
        {
            string text = GetDisplayText(EditValue);
            if (m_oTextBox.Text != text)
            {
                int caret = m_oTextBox.SelectionStart;
                m_oTextBox.Text = text;
                m_oTextBox.SelectionStart = Math.Min(caret, text.Length);
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            if (m_oTextBox != null)
            {
                RepositoryItemTextEdit properties = Properties;
                m_oTextBox.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
                m_oTextBox.CharacterCasing = properties.CharacterCasing;
                m_oTextBox.PasswordChar = properties.PasswordChar;
                m_oTextBox.ReadOnly = properties.ReadOnly || IsTextLocked;
                m_oTextBox.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            }
            base.OnPropertiesChanged();
        }

        /// <summary>The text cannot be typed, only chosen.</summary>
        protected virtual bool IsTextLocked => false;

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_bUpdatingDisplay)
            {
                return;
            }
            m_bTyping = true;
            try
            {
                if (ChangeEditValue(ParseText(m_oTextBox.Text)))
                {
                    OnTextChanged(EventArgs.Empty);
                }
            }
            finally
            {
                m_bTyping = false;
            }
        }
    }

    /// <summary>
    /// A multi-line text editor.
    /// </summary>
    public class MemoEdit : TextEdit
    {
        /// <summary>Creates the editor.</summary>
        public MemoEdit()
        {
            Size = new Size(100, 96);
        }

        /// <summary>The settings.</summary>
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        /// <summary>The lines of the text.</summary>
        public string[] Lines
        {
            get { return m_oTextBox.Lines; }
            set { EditValue = value == null ? string.Empty : string.Join(Environment.NewLine, value); }
        }

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();

        /// <inheritdoc/>
        protected override TextBox CreateTextBox() => new TextBox { Multiline = true, AcceptsReturn = true, WordWrap = true };

        /// <summary>Hides the text caret; the plain text box draws its own, so this does nothing.</summary>
        protected void HideCaret()
        {
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            if (m_oTextBox != null)
            {
                m_oTextBox.ScrollBars = Properties.ScrollBars;
            }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>
    /// A check box. The value is a boolean; the text is the caption.
    /// </summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox m_oCheckBox;

        /// <summary>Creates the editor.</summary>
        public CheckEdit()
        {
            m_oCheckBox = new CheckBox();
            m_oCheckBox.CheckedChanged += CheckBox_CheckedChanged;
            Host(m_oCheckBox);
            EditValue = false;
            Size = new Size(75, 20);
        }

        /// <summary>Raised when the check state changes.</summary>
        public event EventHandler CheckedChanged;

        /// <summary>The settings.</summary>
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        /// <summary>The box is checked.</summary>
        public bool Checked
        {
            get { return EditValue is bool b && b; }
            set { EditValue = value; }
        }

        /// <summary>The caption.</summary>
        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();

        /// <inheritdoc/>
        protected override void UpdateDisplay()
        {
            m_oCheckBox.Checked = Checked;
        }

        /// <inheritdoc/>
        protected override void OnEditValueChanged()
        {
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    if (sibling != this && sibling is CheckEdit other && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            if (m_oCheckBox != null)
            {
                m_oCheckBox.Text = Properties.Caption;
                m_oCheckBox.AutoCheck = !Properties.ReadOnly;
                if (Properties.AutoWidth)
                {
                    Width = m_oCheckBox.GetPreferredSize(Size.Empty).Width;
                }
            }
            base.OnPropertiesChanged();
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingDisplay)
            {
                ChangeEditValue(m_oCheckBox.Checked);
            }
        }
    }

    /// <summary>
    /// A number editor on a numeric up-down. The value is a decimal.
    /// </summary>
    public class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown m_oUpDown;

        /// <summary>Creates the editor.</summary>
        public SpinEdit()
        {
            m_oUpDown = new NumericUpDown();
            m_oUpDown.ValueChanged += (sender, e) =>
            {
                if (!m_bUpdatingDisplay)
                {
                    ChangeEditValue(m_oUpDown.Value);
                }
            };
            Host(m_oUpDown);
            EditValue = 0m;
            Size = new Size(100, 20);
        }

        /// <summary>The settings.</summary>
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        /// <summary>The value.</summary>
        public decimal Value
        {
            get { return Convert.ToDecimal(EditValue ?? 0m); }
            set { EditValue = value; }
        }

        /// <summary>The number as text; setting it sets the value.</summary>
        public override string Text
        {
            get { return m_oUpDown == null ? string.Empty : Value.ToString(); }
            set
            {
                if (decimal.TryParse(value, out decimal number))
                {
                    Value = number;
                }
            }
        }

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();

        /// <inheritdoc/>
        protected override void UpdateDisplay()
        {
            m_oUpDown.Value = Math.Max(m_oUpDown.Minimum, Math.Min(m_oUpDown.Maximum, Value));
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            if (m_oUpDown != null)
            {
                RepositoryItemSpinEdit properties = Properties;
                bool unlimited = properties.MinValue == 0 && properties.MaxValue == 0;
                m_oUpDown.Minimum = unlimited ? int.MinValue : properties.MinValue;
                m_oUpDown.Maximum = unlimited ? int.MaxValue : Math.Max(properties.MinValue, properties.MaxValue);
                m_oUpDown.DecimalPlaces = properties.IsFloatValue ? 2 : 0;
                m_oUpDown.ReadOnly = properties.ReadOnly;
            }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>
    /// A group of radio buttons. The value is the chosen item's value.
    /// </summary>
    public class RadioGroup : BaseEdit
    {
        private readonly Panel m_oPanel;
        private int m_nSelectedIndex = -1;

        /// <summary>Creates the editor.</summary>
        public RadioGroup()
        {
            m_oPanel = new Panel();
            m_oPanel.Resize += (sender, e) => LayoutButtons();
            Host(m_oPanel);
            Size = new Size(100, 96);
        }

        /// <summary>Raised when another button is chosen.</summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>The settings.</summary>
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        /// <summary>The index of the chosen button, or -1.</summary>
        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();

        /// <inheritdoc/>
        protected override void OnEditValueChanged()
        {
            int index = -1;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(Properties.Items[i].Value, EditValue))
                {
                    index = i;
                    break;
                }
            }
            bool changed = index != m_nSelectedIndex;
            m_nSelectedIndex = index;
            RefreshDisplay();
            base.OnEditValueChanged();
            if (changed)
            {
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <inheritdoc/>
        protected override void UpdateDisplay()
        {
            for (int i = 0; i < m_oPanel.Controls.Count; i++)
            {
                ((RadioButton)m_oPanel.Controls[i]).Checked = i == m_nSelectedIndex;
            }
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            if (m_oPanel != null && m_oPanel.Controls.Count != Properties.Items.Count)
            {
                m_oPanel.Controls.Clear();
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    int index = i;
                    var button = new RadioButton { Text = Properties.Items[i].Description, AutoCheck = false };
                    button.Click += (sender, e) =>
                    {
                        if (!Properties.ReadOnly)
                        {
                            SelectedIndex = index;
                        }
                    };
                    m_oPanel.Controls.Add(button);
                }
                LayoutButtons();
            }
            base.OnPropertiesChanged();
        }

        private void LayoutButtons()
        {
            int count = m_oPanel.Controls.Count;
            if (count == 0)
            {
                return;
            }
            int columns = Properties.Columns > 0 ? Properties.Columns : count;
            int rows = (count + columns - 1) / columns;
            int width = m_oPanel.ClientSize.Width / columns;
            int height = m_oPanel.ClientSize.Height / rows;
            for (int i = 0; i < count; i++)
            {
                m_oPanel.Controls[i].Bounds = new Rectangle(i % columns * width, i / columns * height, width, height);
            }
        }
    }

    /// <summary>
    /// A link on a link label. The value is the link text; a click opens it.
    /// </summary>
    public class HyperLinkEdit : BaseEdit
    {
        private readonly LinkLabel m_oLink;

        /// <summary>Creates the editor.</summary>
        public HyperLinkEdit()
        {
            m_oLink = new LinkLabel { TextAlign = ContentAlignment.MiddleLeft };
            m_oLink.LinkClicked += (sender, e) =>
            {
                try
                {
                    System.Diagnostics.Process.Start(m_oLink.Text);
                }
                catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is System.IO.FileNotFoundException)
                {
                    // Nothing opens the link on this machine.
                }
            };
            Host(m_oLink);
            Size = new Size(100, 20);
        }

        /// <summary>The settings.</summary>
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        /// <summary>The link text; setting it sets the value.</summary>
        public override string Text
        {
            get { return m_oLink == null ? string.Empty : m_oLink.Text; }
            set { EditValue = value; }
        }

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();

        /// <inheritdoc/>
        protected override void UpdateDisplay()
        {
            m_oLink.Text = EditValue?.ToString() ?? string.Empty;
        }
    }

    /// <summary>
    /// A track bar. The value is an integer.
    /// </summary>
    public class TrackBarControl : BaseEdit
    {
        private readonly TrackBar m_oTrackBar;

        /// <summary>Creates the editor.</summary>
        public TrackBarControl()
        {
            m_oTrackBar = new TrackBar { TickStyle = TickStyle.None };
            m_oTrackBar.ValueChanged += (sender, e) =>
            {
                if (!m_bUpdatingDisplay)
                {
                    ChangeEditValue(m_oTrackBar.Value);
                }
            };
            Host(m_oTrackBar);
            EditValue = 0;
            Size = new Size(100, 45);
        }

        /// <summary>The settings.</summary>
        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;

        /// <summary>The value.</summary>
        public int Value
        {
            get { return Convert.ToInt32(EditValue ?? 0); }
            set { EditValue = value; }
        }

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTrackBar();

        /// <inheritdoc/>
        protected override void UpdateDisplay()
        {
            m_oTrackBar.Value = Math.Max(m_oTrackBar.Minimum, Math.Min(m_oTrackBar.Maximum, Value));
        }

        /// <inheritdoc/>
        protected internal override void OnPropertiesChanged()
        {
            if (m_oTrackBar != null)
            {
                RepositoryItemTrackBar properties = Properties;
                m_oTrackBar.Minimum = properties.Minimum;
                m_oTrackBar.Maximum = Math.Max(properties.Minimum, properties.Maximum);
                m_oTrackBar.SmallChange = properties.SmallChange;
                m_oTrackBar.LargeChange = properties.LargeChange;
                m_oTrackBar.Enabled = !properties.ReadOnly;
            }
            base.OnPropertiesChanged();
        }
    }

    /// <summary>
    /// A progress bar. The value is the position.
    /// </summary>
    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar m_oBar;

        /// <summary>Creates the editor.</summary>
        public ProgressBarControl()
        {
            m_oBar = new ProgressBar();
            Host(m_oBar);
            Size = new Size(100, 18);
        }

        /// <summary>The settings.</summary>
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        /// <inheritdoc/>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();

        /// <inheritdoc/>
        protected override void UpdateDisplay()
        {
            int position = Convert.ToInt32(EditValue ?? 0);
            m_oBar.Minimum = Properties.Minimum;
            m_oBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            m_oBar.Value = Math.Max(m_oBar.Minimum, Math.Min(m_oBar.Maximum, position));
        }
    }

    /// <summary>
    /// A label that paints its text with its appearance (font, colours, alignment, wrapping), sizes
    /// itself to the text as its AutoSizeMode says, and can draw a line after the text.
    /// </summary>
    public class LabelControl : BaseControl
    {
        private LabelAutoSizeMode m_eAutoSizeMode;
        private bool m_bLineVisible;
        private bool m_bAutoEllipsis;

        /// <summary>Creates the label.</summary>
        public LabelControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Appearance.Changed += (sender, e) => { Appearance.ApplyTo(this); FitSize(); Invalidate(); };
        }

        /// <summary>The appearance.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>How the label sizes itself to its text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return m_eAutoSizeMode; }
            set { m_eAutoSizeMode = value; FitSize(); }
        }

        /// <summary>Text that does not fit ends with an ellipsis.</summary>
        public bool AutoEllipsis
        {
            get { return m_bAutoEllipsis; }
            set { m_bAutoEllipsis = value; Invalidate(); }
        }

        /// <summary>A line is drawn after the text.</summary>
        public bool LineVisible
        {
            get { return m_bLineVisible; }
            set { m_bLineVisible = value; Invalidate(); }
        }

        private TextFormatFlags Flags
        {
            get
            {
                TextFormatFlags flags = TextFormatFlags.NoPrefix;
                switch (Appearance.TextOptions.HAlignment)
                {
                    case HorzAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                    case HorzAlignment.Far: flags |= TextFormatFlags.Right; break;
                }
                if (Appearance.TextOptions.WordWrap == WordWrap.Wrap || m_eAutoSizeMode == LabelAutoSizeMode.Vertical)
                {
                    flags |= TextFormatFlags.WordBreak;
                }
                if (m_bAutoEllipsis)
                {
                    flags |= TextFormatFlags.EndEllipsis;
                }
                return flags;
            }
        }

        /// <inheritdoc/>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = TextRenderer.MeasureText(Text.Length == 0 ? " " : Text, Font, new Size(proposedSize.Width > 0 ? proposedSize.Width : int.MaxValue, int.MaxValue), Flags);
            return new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
        }

        /// <inheritdoc/>
        protected override Size DefaultSize => new Size(63, 13);

        private void FitSize()
        {
            switch (m_eAutoSizeMode)
            {
                case LabelAutoSizeMode.Default:
                case LabelAutoSizeMode.Horizontal:
                    if (Appearance.TextOptions.WordWrap == WordWrap.Wrap && m_eAutoSizeMode == LabelAutoSizeMode.Default)
                    {
                        break;
                    }
                    Size preferred = GetPreferredSize(Size.Empty);
                    if (Dock == DockStyle.None)
                    {
                        Size = preferred;
                    }
                    else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                    {
                        Height = preferred.Height;
                    }
                    break;
                case LabelAutoSizeMode.Vertical:
                    if (Width > 0)
                    {
                        Height = GetPreferredSize(new Size(Width, 0)).Height;
                    }
                    break;
            }
        }

        /// <inheritdoc/>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitSize();
            Invalidate();
        }

        /// <inheritdoc/>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitSize();
        }

        /// <inheritdoc/>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_eAutoSizeMode == LabelAutoSizeMode.Vertical)
            {
                FitSize();
            }
        }

        /// <inheritdoc/>
        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            FitSize();
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, color, Flags);
            if (m_bLineVisible)
            {
                int textWidth = Text.Length == 0 ? 0 : TextRenderer.MeasureText(Text, Font).Width;
                int y = ClientSize.Height / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, textWidth + 4, y, ClientSize.Width, y);
            }
        }
    }

    /// <summary>
    /// A push button. On a modal form its Click handlers run before its DialogResult closes the
    /// form, as on Windows, where the form closes once the click is handled (Mono closes it as soon
    /// as the result is set); a result the handlers gave the form stands.
    /// </summary>
    public class BaseButton : Button
    {
        /// <summary>Raises Click, then gives the form the button's DialogResult.</summary>
        protected override void OnClick(EventArgs e)
        {
            DialogResult result = DialogResult;
            Form form = FindForm();
            if (result == DialogResult.None || form == null || !form.Modal)
            {
                base.OnClick(e);
                return;
            }
            DialogResult = DialogResult.None;
            try
            {
                base.OnClick(e);
            }
            finally
            {
                DialogResult = result;
            }
            if (form.DialogResult == DialogResult.None)
            {
                form.DialogResult = result;
            }
        }
    }

    /// <summary>
    /// The image of a button.
    /// </summary>
    public class ButtonImageOptions
    {
        private readonly ButtonBase m_oButton;

        internal ButtonImageOptions(ButtonBase button)
        {
            m_oButton = button;
        }

        /// <summary>The image.</summary>
        public Image Image
        {
            get { return m_oButton.Image; }
            set { m_oButton.Image = value; }
        }
    }

    /// <summary>
    /// A push button with an appearance, an image, a tool tip and a choice of taking the focus.
    /// </summary>
    public class SimpleButton : BaseButton
    {
        private static readonly ToolTip s_oToolTip = new ToolTip();
        private string m_strToolTip = string.Empty;
        private bool m_bAllowFocus = true;

        /// <summary>Creates the button.</summary>
        public SimpleButton()
        {
            ImageOptions = new ButtonImageOptions(this);
            Appearance.Changed += (sender, e) =>
            {
                Appearance.ApplyTo(this);
                TextAlign = Appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleCenter);
            };
        }

        /// <summary>The appearance.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The image.</summary>
        public ButtonImageOptions ImageOptions { get; }

        /// <summary>The look-and-feel.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>The button can take the focus.</summary>
        public bool AllowFocus
        {
            get { return m_bAllowFocus; }
            set { m_bAllowFocus = value; SetStyle(ControlStyles.Selectable, value); TabStop = value; }
        }

        /// <summary>The tool tip text.</summary>
        public string ToolTip
        {
            get { return m_strToolTip; }
            set { m_strToolTip = value ?? string.Empty; s_oToolTip.SetToolTip(this, m_strToolTip); }
        }

        /// <summary>The size that fits the text and image.</summary>
        public Size CalcBestSize() => GetPreferredSize(Size.Empty);
    }

    /// <summary>
    /// A panel with a border style and an appearance.
    /// </summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles m_eBorderStyle;

        /// <summary>Creates the panel.</summary>
        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        /// <summary>The appearance.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The look-and-feel.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>The border.</summary>
        public new BorderStyles BorderStyle
        {
            get { return m_eBorderStyle; }
            set
            {
                m_eBorderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A panel with a caption band at its top, showing its text.
    /// </summary>
    public class GroupControl : PanelControl
    {
        private bool m_bShowCaption = true;

        /// <summary>Creates the group.</summary>
        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            UpdateCaptionPadding();
        }

        /// <summary>The caption band shows.</summary>
        public bool ShowCaption
        {
            get { return m_bShowCaption; }
            set { m_bShowCaption = value; UpdateCaptionPadding(); Invalidate(); }
        }

        private int CaptionHeight => Font.Height + 6;

        private void UpdateCaptionPadding()
        {
            Padding = new Padding(Padding.Left, m_bShowCaption ? CaptionHeight : 0, Padding.Right, Padding.Bottom);
        }

        /// <inheritdoc/>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <inheritdoc/>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateCaptionPadding();
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_bShowCaption)
            {
                var band = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, band);
                TextRenderer.DrawText(e.Graphics, Text, Font, band, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }

    /// <summary>
    /// The control shown in a popup container editor's drop-down.
    /// </summary>
    public class PopupContainerControl : PanelControl
    {
    }

    /// <summary>
    /// A panel that scrolls its controls.
    /// </summary>
    public class XtraScrollableControl : Panel
    {
        /// <summary>Creates the panel.</summary>
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    /// <summary>
    /// Two panels with a splitter between them.
    /// </summary>
    public class SplitContainerControl : SplitContainer
    {
        /// <summary>Creates the container; the first panel keeps its size when the container is resized.</summary>
        public SplitContainerControl()
        {
            FixedPanel = FixedPanel.Panel1;
        }

        /// <summary>The splitter's distance from the first panel's edge.</summary>
        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { SplitterDistance = value; }
        }
    }

    /// <summary>
    /// A list box with an item count, select-all and a tool tip.
    /// </summary>
    public class ListBoxControl : ListBox, ISupportInitialize, IToolTipText
    {
        private static readonly ToolTip s_oToolTip = new ToolTip();
        private string m_strToolTip = string.Empty;
        private ToolTipController m_oToolTipController;

        /// <summary>The number of items.</summary>
        public int ItemCount => Items.Count;

        /// <summary>The tool tip text.</summary>
        public string ToolTip
        {
            get { return m_strToolTip; }
            set
            {
                m_strToolTip = value ?? string.Empty;
                if (m_oToolTipController == null)
                {
                    s_oToolTip.SetToolTip(this, m_strToolTip);
                }
            }
        }

        /// <summary>The controller that shows the tool tips; null for the plain tip.</summary>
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

        /// <summary>Selects every item, in a list that allows more than one.</summary>
        public void SelectAll()
        {
            if (SelectionMode == SelectionMode.MultiSimple || SelectionMode == SelectionMode.MultiExtended)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    SetSelected(i, true);
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Arguments of a list box's DrawItem: a handler that draws the item sets Handled.
    /// </summary>
    public class ListBoxDrawItemEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ListBoxDrawItemEventArgs(Graphics graphics, Rectangle bounds, object item, int index, DrawItemState state)
        {
            Graphics = graphics;
            Bounds = bounds;
            Item = item;
            Index = index;
            State = state;
        }

        /// <summary>The surface.</summary>
        public Graphics Graphics { get; }
        /// <summary>The item's bounds.</summary>
        public Rectangle Bounds { get; }
        /// <summary>The item.</summary>
        public object Item { get; }
        /// <summary>The item's index.</summary>
        public int Index { get; }
        /// <summary>The item's state.</summary>
        public DrawItemState State { get; }
        /// <summary>The handler drew the item.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>Handles a list box's DrawItem.</summary>
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>
    /// A list box of image list box items, drawn by the owner with a DrawItem a handler can take over.
    /// </summary>
    public class ImageListBoxControl : ListBoxControl
    {
        /// <summary>Creates the list box.</summary>
        public ImageListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            Items = new ImageListBoxItemCollection(base.Items);
        }

        /// <summary>Raised for each item to draw; unless handled, the item is drawn as text.</summary>
        public new event ListBoxDrawItemEventHandler DrawItem;

        /// <summary>The items.</summary>
        public new ImageListBoxItemCollection Items { get; }

        /// <inheritdoc/>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= base.Items.Count)
            {
                return;
            }
            var args = new ListBoxDrawItemEventArgs(e.Graphics, e.Bounds, base.Items[e.Index], e.Index, e.State);
            DrawItem?.Invoke(this, args);
            if (!args.Handled)
            {
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, args.Item.ToString(), Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                e.DrawFocusRectangle();
            }
        }
    }

    /// <summary>
    /// The items of an image list box.
    /// </summary>
    public class ImageListBoxItemCollection : System.Collections.IEnumerable
    {
        private readonly ListBox.ObjectCollection m_oItems;

        internal ImageListBoxItemCollection(ListBox.ObjectCollection items)
        {
            m_oItems = items;
        }

        /// <summary>The number of items.</summary>
        public int Count => m_oItems.Count;

        /// <summary>An item.</summary>
        public ImageListBoxItem this[int index] => (ImageListBoxItem)m_oItems[index];

        /// <summary>Adds an item and returns its index.</summary>
        public int Add(ImageListBoxItem item) => m_oItems.Add(item);

        /// <summary>Adds items.</summary>
        public void AddRange(ImageListBoxItem[] items) => m_oItems.AddRange(items);

        /// <summary>Inserts an item.</summary>
        public void Insert(int index, ImageListBoxItem item) => m_oItems.Insert(index, item);

        /// <summary>Removes an item.</summary>
        public void Remove(ImageListBoxItem item) => m_oItems.Remove(item);

        /// <summary>Removes the item at an index.</summary>
        public void RemoveAt(int index) => m_oItems.RemoveAt(index);

        /// <summary>Removes every item.</summary>
        public void Clear() => m_oItems.Clear();

        /// <inheritdoc/>
        public System.Collections.IEnumerator GetEnumerator() => m_oItems.GetEnumerator();
    }
}

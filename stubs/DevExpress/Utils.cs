// Stand-in for the DevExpress control suite, written from the calls of this program: appearance,
// tool tips, image collections, the table panel, skins and look-and-feel. Values are held and,
// where a plain Windows Forms control can show them, applied to it; nothing is skin-drawn.
namespace DevExpress.Utils
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>Horizontal text alignment.</summary>
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Word wrapping of a text.</summary>
    public enum WordWrap { Default, Wrap, NoWrap }

    /// <summary>Trimming of a text that does not fit.</summary>
    public enum Trimming { Default, None, Character, EllipsisCharacter }

    /// <summary>A three-state boolean setting.</summary>
    public enum DefaultBoolean { True, False, Default }

    /// <summary>The kind of a value's format.</summary>
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Where a tool tip shows, relative to its point.</summary>
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

    /// <summary>The kind of a tool tip.</summary>
    public enum ToolTipType { Default, Standard, SuperTip }

    /// <summary>The icon of a tool tip.</summary>
    public enum ToolTipIconType { None, Application, Error, Information, Warning, WindLogo }

    /// <summary>What a tool tip is anchored to.</summary>
    public enum ToolTipAnchor { Default, Object, Cursor }

    /// <summary>
    /// Text settings of an appearance.
    /// </summary>
    public class TextOptions
    {
        private readonly Action m_oChanged;
        private HorzAlignment m_eHAlignment;
        private WordWrap m_eWordWrap;

        internal TextOptions(Action changed)
        {
            m_oChanged = changed;
        }

        /// <summary>Horizontal alignment.</summary>
        public HorzAlignment HAlignment
        {
            get { return m_eHAlignment; }
            set { m_eHAlignment = value; m_oChanged(); }
        }

        /// <summary>Word wrapping.</summary>
        public WordWrap WordWrap
        {
            get { return m_eWordWrap; }
            set { m_eWordWrap = value; m_oChanged(); }
        }

        /// <summary>Trimming.</summary>
        public Trimming Trimming { get; set; }

        /// <summary>The alignment as a content alignment on the middle line.</summary>
        public ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            switch (HAlignment)
            {
                case HorzAlignment.Near: return ContentAlignment.MiddleLeft;
                case HorzAlignment.Center: return ContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return ContentAlignment.MiddleRight;
                default: return fallback;
            }
        }
    }

    /// <summary>
    /// Which values of an appearance are used.
    /// </summary>
    public class AppearanceOptions
    {
        /// <summary>The font is used.</summary>
        public bool UseFont { get; set; }
        /// <summary>The fore colour is used.</summary>
        public bool UseForeColor { get; set; }
        /// <summary>The back colour is used.</summary>
        public bool UseBackColor { get; set; }
        /// <summary>The border colour is used.</summary>
        public bool UseBorderColor { get; set; }
        /// <summary>The text options are used.</summary>
        public bool UseTextOptions { get; set; }
    }

    /// <summary>
    /// Font, colours and text options of a control or a part of one. Changed is raised when a
    /// value is set, so the owner can apply it.
    /// </summary>
    public class AppearanceObject
    {
        private Font m_oFont;
        private Color m_oForeColor;
        private Color m_oBackColor;
        private Color m_oBorderColor;

        /// <summary>The font controls use when none is set.</summary>
        public static Font DefaultFont => Control.DefaultFont;

        /// <summary>Raised when a value is set.</summary>
        public event EventHandler Changed;

        /// <summary>Which values are used.</summary>
        public AppearanceOptions Options { get; } = new AppearanceOptions();

        /// <summary>Creates the appearance.</summary>
        public AppearanceObject()
        {
            TextOptions = new TextOptions(OnChanged);
        }

        /// <summary>Text settings.</summary>
        public TextOptions TextOptions { get; }

        /// <summary>The font; the default font when none is set.</summary>
        public Font Font
        {
            get { return m_oFont ?? DefaultFont; }
            set { m_oFont = value; Options.UseFont = value != null; OnChanged(); }
        }

        /// <summary>The text colour.</summary>
        public Color ForeColor
        {
            get { return m_oForeColor; }
            set { m_oForeColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }

        /// <summary>The background colour.</summary>
        public Color BackColor
        {
            get { return m_oBackColor; }
            set { m_oBackColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }

        /// <summary>The border colour.</summary>
        public Color BorderColor
        {
            get { return m_oBorderColor; }
            set { m_oBorderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); }
        }

        /// <summary>Sets the font and colours that are set here on a control.</summary>
        public void ApplyTo(Control control)
        {
            if (control == null)
            {
                return;
            }
            if (m_oFont != null)
            {
                control.Font = m_oFont;
            }
            if (!m_oForeColor.IsEmpty)
            {
                control.ForeColor = m_oForeColor;
            }
            if (!m_oBackColor.IsEmpty)
            {
                try
                {
                    control.BackColor = m_oBackColor;
                }
                catch (ArgumentException)
                {
                    // The control takes no transparent background; it keeps its own.
                }
            }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// An appearance that a designer builds and hands to an editor button.
    /// </summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>
    /// How a value is turned into text: a custom formatter, a format string, or ToString.
    /// </summary>
    public class FormatInfo
    {
        /// <summary>The kind of the format.</summary>
        public FormatType FormatType { get; set; }
        /// <summary>The format string.</summary>
        public string FormatString { get; set; } = string.Empty;
        /// <summary>A formatter, used when it is a custom formatter.</summary>
        public IFormatProvider Format { get; set; }

        /// <summary>The text of a value.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (Format is ICustomFormatter formatter)
            {
                return formatter.Format(FormatString, value, Format);
            }
            if (!string.IsNullOrEmpty(FormatString) && value is IFormattable formattable)
            {
                return formattable.ToString(FormatString, null);
            }
            return value.ToString();
        }
    }

    /// <summary>
    /// A key combination given to an editor button.
    /// </summary>
    public class KeyShortcut
    {
        /// <summary>Creates the shortcut.</summary>
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        /// <summary>The keys.</summary>
        public Keys Key { get; }
    }

    /// <summary>
    /// A tool tip with a title and text.
    /// </summary>
    [Serializable]
    public class SuperToolTip
    {
        /// <summary>The text.</summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// The object under the mouse and the text to show for it.
    /// </summary>
    public class ToolTipControlInfo
    {
        /// <summary>Creates the info.</summary>
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        /// <summary>The object the tip is for.</summary>
        public object Object { get; }

        /// <summary>The text.</summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// Arguments of ToolTipController.BeforeShow.
    /// </summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        /// <summary>The text to show.</summary>
        public string ToolTip { get; set; }
        /// <summary>The appearance of the tip.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>The icon of the tip.</summary>
        public ToolTipIconType IconType { get; set; }
        /// <summary>The kind of the tip.</summary>
        public ToolTipType ToolTipType { get; set; }
    }

    /// <summary>Handles ToolTipController.BeforeShow.</summary>
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    /// <summary>
    /// Arguments of ToolTipController.GetActiveObjectInfo: the control and mouse position in, the
    /// tip to show out.
    /// </summary>
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        /// <summary>The control under the mouse.</summary>
        public Control SelectedControl { get; }
        /// <summary>The mouse position in the control.</summary>
        public Point ControlMousePosition { get; }
        /// <summary>The tip to show, or null for none.</summary>
        public ToolTipControlInfo Info { get; set; }
    }

    /// <summary>Handles ToolTipController.GetActiveObjectInfo.</summary>
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tool tips: on request (ShowHint) and over the controls it is given to, whose tip
    /// text it asks for through GetActiveObjectInfo. Built on the Windows Forms tool tip, which shows
    /// only over controls of a form (not over drop-downs).
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip m_oToolTip = new ToolTip();
        private Control m_oShownOn;
        private string m_strShownText;

        /// <summary>Creates the controller.</summary>
        public ToolTipController()
        {
        }

        /// <summary>Creates the controller in a container.</summary>
        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Raised before a tip shows.</summary>
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        /// <summary>Raised when the mouse moves over a control, to ask for its tip.</summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>The appearance of the tips.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>How long a tip stays, in milliseconds.</summary>
        public int AutoPopDelay
        {
            get { return m_oToolTip.AutoPopDelay; }
            set { m_oToolTip.AutoPopDelay = value; }
        }

        /// <summary>Rounded corners.</summary>
        public bool Rounded { get; set; }

        /// <summary>Shows a beak.</summary>
        public bool ShowBeak
        {
            get { return m_oToolTip.IsBalloon; }
            set { m_oToolTip.IsBalloon = value; }
        }

        /// <summary>Where the tips show.</summary>
        public ToolTipLocation ToolTipLocation { get; set; }

        /// <summary>Shows a tip at the mouse.</summary>
        public void ShowHint(string text)
        {
            ShowHint(text, Cursor.Position);
        }

        /// <summary>Shows a tip at a screen point, above it for the top locations.</summary>
        public void ShowHint(string text, Point screenPoint)
        {
            Control window = Form.ActiveForm ?? Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible && form.Bounds.Contains(screenPoint));
            if (window == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            if (ToolTipLocation >= ToolTipLocation.TopLeft && ToolTipLocation <= ToolTipLocation.TopRight)
            {
                screenPoint.Y -= TextRenderer.MeasureText(text, Appearance.Font).Height + 8;
            }
            ShowOn(window, text, window.PointToClient(screenPoint));
        }

        /// <summary>Hides the tip that shows.</summary>
        public void HideHint()
        {
            if (m_oShownOn != null && !m_oShownOn.IsDisposed)
            {
                m_oToolTip.Hide(m_oShownOn);
            }
            m_oShownOn = null;
            m_strShownText = null;
        }

        /// <summary>Shows tips over a control, asking GetActiveObjectInfo for their text.</summary>
        public void Attach(Control control)
        {
            control.MouseMove += Control_MouseMove;
            control.MouseLeave += (sender, e) => HideHint();
        }

        /// <summary>Stops showing tips over a control.</summary>
        public void Detach(Control control)
        {
            control.MouseMove -= Control_MouseMove;
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            string text = args.Info?.Text;
            if (text == null && control is IToolTipText withToolTip)
            {
                text = withToolTip.ToolTip;
            }
            if (string.IsNullOrEmpty(text))
            {
                HideHint();
            }
            else if (text != m_strShownText || control != m_oShownOn)
            {
                ShowOn(control, text, new Point(e.X, e.Y + 20));
            }
        }

        private void ShowOn(Control control, string text, Point clientPoint)
        {
            if (!(control.TopLevelControl is Form))
            {
                return;
            }
            var args = new ToolTipControllerShowEventArgs { ToolTip = text };
            BeforeShow?.Invoke(this, args);
            m_oShownOn = control;
            m_strShownText = text;
            m_oToolTip.Show(args.ToolTip, control, clientPoint, m_oToolTip.AutoPopDelay > 0 ? m_oToolTip.AutoPopDelay : 5000);
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_oToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A control with a tool tip text of its own.
    /// </summary>
    internal interface IToolTipText
    {
        /// <summary>The tip text.</summary>
        string ToolTip { get; }
    }

    /// <summary>
    /// The images of an image collection as a designer stores them.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        /// <summary>The images.</summary>
        public List<Image> Images { get; } = new List<Image>();
    }

    /// <summary>
    /// A list of images that editors show by index.
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        /// <summary>Creates the collection.</summary>
        public ImageCollection()
        {
        }

        /// <summary>Creates the collection in a container.</summary>
        public ImageCollection(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The images.</summary>
        public List<Image> Images { get; } = new List<Image>();

        /// <summary>Replaces the images with the stored ones.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get
            {
                var streamer = new ImageCollectionStreamer();
                streamer.Images.AddRange(Images);
                return streamer;
            }
            set
            {
                Images.Clear();
                if (value != null)
                {
                    Images.AddRange(value.Images);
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
    /// Mouse arguments that a handler can mark as handled.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        /// <summary>Creates the arguments from mouse arguments.</summary>
        public DXMouseEventArgs(MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
        }

        /// <summary>The event is handled.</summary>
        public bool Handled { get; set; }
    }
}

namespace DevExpress.Utils.Layout
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>How a table row or column is sized.</summary>
    public enum TablePanelEntityStyle { AutoSize, Absolute, Relative }

    /// <summary>
    /// A column of a table panel.
    /// </summary>
    public class TablePanelColumn
    {
        /// <summary>Creates the column.</summary>
        public TablePanelColumn(TablePanelEntityStyle style, float width)
        {
            Style = style;
            Width = width;
        }

        /// <summary>How the column is sized.</summary>
        public TablePanelEntityStyle Style { get; }
        /// <summary>The width: pixels or a share.</summary>
        public float Width { get; }
    }

    /// <summary>
    /// A row of a table panel.
    /// </summary>
    public class TablePanelRow
    {
        /// <summary>Creates the row.</summary>
        public TablePanelRow(TablePanelEntityStyle style, float height) : this(style, height, true)
        {
        }

        /// <summary>Creates the row, shown or hidden.</summary>
        public TablePanelRow(TablePanelEntityStyle style, float height, bool visible)
        {
            Style = style;
            Height = height;
            Visible = visible;
        }

        /// <summary>How the row is sized.</summary>
        public TablePanelEntityStyle Style { get; }
        /// <summary>The height: pixels or a share.</summary>
        public float Height { get; }
        /// <summary>The row shows.</summary>
        public bool Visible { get; }
    }

    /// <summary>
    /// A panel that lays its controls out in rows and columns, on the Windows Forms table layout.
    /// </summary>
    public class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        /// <summary>Creates the panel.</summary>
        public TablePanel()
        {
            Columns = new TablePanelColumnCollection(this);
            Rows = new TablePanelRowCollection(this);
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        /// <summary>The appearance of the panel.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The columns.</summary>
        public TablePanelColumnCollection Columns { get; }

        /// <summary>The rows.</summary>
        public TablePanelRowCollection Rows { get; }

        internal static SizeType ToSizeType(TablePanelEntityStyle style)
        {
            switch (style)
            {
                case TablePanelEntityStyle.Absolute: return SizeType.Absolute;
                case TablePanelEntityStyle.Relative: return SizeType.Percent;
                default: return SizeType.AutoSize;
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
    /// The columns of a table panel.
    /// </summary>
    public class TablePanelColumnCollection : System.Collections.ObjectModel.Collection<TablePanelColumn>
    {
        private readonly TablePanel m_oPanel;

        internal TablePanelColumnCollection(TablePanel panel)
        {
            m_oPanel = panel;
        }

        /// <summary>Adds columns.</summary>
        public void AddRange(TablePanelColumn[] columns)
        {
            foreach (TablePanelColumn column in columns)
            {
                Add(column);
                m_oPanel.ColumnStyles.Add(new ColumnStyle(TablePanel.ToSizeType(column.Style), column.Width));
            }
            m_oPanel.ColumnCount = Count;
        }
    }

    /// <summary>
    /// The rows of a table panel.
    /// </summary>
    public class TablePanelRowCollection : System.Collections.ObjectModel.Collection<TablePanelRow>
    {
        private readonly TablePanel m_oPanel;

        internal TablePanelRowCollection(TablePanel panel)
        {
            m_oPanel = panel;
        }

        /// <summary>Adds rows; a hidden row gets no height.</summary>
        public void AddRange(TablePanelRow[] rows)
        {
            foreach (TablePanelRow row in rows)
            {
                Add(row);
                m_oPanel.RowStyles.Add(row.Visible
                    ? new RowStyle(TablePanel.ToSizeType(row.Style), row.Height)
                    : new RowStyle(SizeType.Absolute, 0));
            }
            m_oPanel.RowCount = Count;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    using System.Drawing;

    /// <summary>
    /// A graphics surface and the bounds to draw in.
    /// </summary>
    public class GraphicsInfoArgs
    {
        /// <summary>The surface.</summary>
        public Graphics Graphics { get; set; }
        /// <summary>The bounds.</summary>
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.Utils.Win
{
    /// <summary>
    /// An editor that opens a popup window.
    /// </summary>
    public interface IPopupControl
    {
        /// <summary>The popup window, or null while it is closed.</summary>
        System.Windows.Forms.Control PopupWindow { get; }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>How controls are painted.</summary>
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Skin }

    /// <summary>
    /// The look-and-feel settings of a control: held, not painted.
    /// </summary>
    public class UserLookAndFeel
    {
        /// <summary>The settings every control starts from.</summary>
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        /// <summary>The paint style.</summary>
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        /// <summary>Follows the system theme.</summary>
        public bool UseWindowsXPTheme { get; set; }
        /// <summary>Uses the default settings.</summary>
        public bool UseDefaultLookAndFeel { get; set; } = true;
        /// <summary>The skin's name.</summary>
        public string SkinName { get; set; } = "Default";

        /// <summary>The settings in force: these.</summary>
        public UserLookAndFeel ActiveLookAndFeel => this;

        /// <summary>The name of the skin in force.</summary>
        public string ActiveSkinName => SkinName;

        /// <summary>Uses a skin by name.</summary>
        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            Style = LookAndFeelStyle.Skin;
            UseDefaultLookAndFeel = false;
        }
    }
}

namespace DevExpress.Skins
{
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.LookAndFeel;

    /// <summary>
    /// Names of the common skin colours.
    /// </summary>
    public static class CommonColors
    {
        /// <summary>Text of a control.</summary>
        public const string ControlText = "ControlText";
        /// <summary>Text of a disabled control.</summary>
        public const string DisabledText = "DisabledText";
    }

    /// <summary>
    /// The colours of a skin by name: the system colours, since no skin is drawn.
    /// </summary>
    public class SkinColors
    {
        private readonly Dictionary<string, Color> m_oColors = new Dictionary<string, Color>
        {
            { "Window", SystemColors.Window },
            { "WindowText", SystemColors.WindowText },
            { "Control", SystemColors.Control },
            { CommonColors.ControlText, SystemColors.ControlText },
            { CommonColors.DisabledText, SystemColors.GrayText },
            { "AppMenuFilelabeColorHot", SystemColors.HotTrack },
        };

        /// <summary>A colour, or Color.Empty for a name the skin lacks.</summary>
        public Color this[string name] => m_oColors.TryGetValue(name, out Color color) ? color : Color.Empty;

        /// <summary>The skin has the colour.</summary>
        public bool Contains(string name) => m_oColors.ContainsKey(name);
    }

    /// <summary>
    /// A skin: its colours.
    /// </summary>
    public class Skin
    {
        /// <summary>The colours.</summary>
        public SkinColors Colors { get; } = new SkinColors();
    }

    /// <summary>
    /// The common part of the skin a control uses.
    /// </summary>
    public static class CommonSkins
    {
        private static readonly Skin s_oSkin = new Skin();

        /// <summary>The common skin of a look-and-feel.</summary>
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => s_oSkin;
    }

    /// <summary>
    /// A named skin's parts.
    /// </summary>
    public class SkinContainer
    {
        /// <summary>The common part.</summary>
        public Skin CommonSkin { get; } = CommonSkins.GetSkin(null);
    }

    /// <summary>
    /// The named skins; every name gives the one plain skin.
    /// </summary>
    public class SkinContainerCollection
    {
        private readonly SkinContainer m_oContainer = new SkinContainer();

        /// <summary>A skin by name.</summary>
        public SkinContainer this[string name] => m_oContainer;
    }

    /// <summary>
    /// Holds the skins.
    /// </summary>
    public class SkinManager
    {
        /// <summary>The one manager.</summary>
        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>The skins.</summary>
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();
    }
}

namespace DevExpress.Data
{
    /// <summary>The sort order of a column.</summary>
    public enum ColumnSortOrder { None, Ascending, Descending }
}

// Stand-in for the DevExpress control suite, written from the calls of this program: bar
// managers, bars, popup menus and bar items on Windows Forms tool strips. Each link of an item
// shows as a tool strip item with the item's caption; a click raises the item's ItemClick with
// the item and the link.
namespace DevExpress.XtraBars
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    /// <summary>When a bar item shows.</summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    /// <summary>How a bar button behaves.</summary>
    public enum BarButtonStyle { Default, Check, DropDown }

    /// <summary>What a bar item shows.</summary>
    public enum BarItemPaintStyle { Standard, Caption, CaptionGlyph, CaptionInMenu }

    /// <summary>Which side of its bar a link sits on.</summary>
    public enum BarItemLinkAlignment { Default, Left, Right }

    /// <summary>Where a bar docks.</summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    /// <summary>Where a bar may dock.</summary>
    [Flags]
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, All = 31 }

    /// <summary>Which link settings a persisted link overrides.</summary>
    [Flags]
    public enum BarLinkUserDefines { None = 0, PaintStyle = 1, Caption = 2 }

    /// <summary>
    /// The key combination of a bar item.
    /// </summary>
    public class BarShortcut
    {
        /// <summary>Creates the shortcut.</summary>
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        /// <summary>The keys.</summary>
        public Keys Key { get; }
    }

    /// <summary>
    /// Arguments of ItemClick and the other item events: the item and the link that raised it.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        /// <summary>The item.</summary>
        public BarItem Item { get; }

        /// <summary>The link clicked, or null when raised from code.</summary>
        public BarItemLink Link { get; }
    }

    /// <summary>Handles ItemClick and the other item events.</summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// A command of a bar, menu or ribbon. It shows through its links, one per place it is in.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<BarItemLink> m_oLinks = new List<BarItemLink>();
        private string m_strCaption = string.Empty;
        private string m_strHint = string.Empty;
        private bool m_bEnabled = true;
        private BarItemVisibility m_eVisibility;

        /// <summary>Raised when a link is clicked or PerformClick is called.</summary>
        public event ItemClickEventHandler ItemClick;
        /// <summary>Raised when a link is double-clicked.</summary>
        public event ItemClickEventHandler ItemDoubleClick;
        /// <summary>Raised when the mouse is pressed on a link.</summary>
        public event ItemClickEventHandler ItemPress;

        /// <summary>The text shown.</summary>
        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; RefreshLinks(); }
        }

        /// <summary>The tool tip.</summary>
        public string Hint
        {
            get { return m_strHint; }
            set { m_strHint = value ?? string.Empty; RefreshLinks(); }
        }

        /// <summary>The item can be clicked.</summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; RefreshLinks(); }
        }

        /// <summary>When the item shows.</summary>
        public BarItemVisibility Visibility
        {
            get { return m_eVisibility; }
            set { m_eVisibility = value; RefreshLinks(); }
        }

        /// <summary>The image shown.</summary>
        public Image Glyph { get; set; }

        /// <summary>The keys that click the item; null for none.</summary>
        public BarShortcut ItemShortcut { get; set; }

        /// <summary>Data of the caller.</summary>
        public object Tag { get; set; }

        /// <summary>The item's number in its manager.</summary>
        public int Id { get; set; }

        /// <summary>The item's name.</summary>
        public string Name { get; set; }

        /// <summary>The item's size in a ribbon.</summary>
        public RibbonItemStyles RibbonStyle { get; set; }

        /// <summary>Which side of its bar the item sits on.</summary>
        public BarItemLinkAlignment Alignment { get; set; }

        /// <summary>What the item shows.</summary>
        public BarItemPaintStyle PaintStyle { get; set; }

        /// <summary>The manager the item belongs to.</summary>
        public BarManager Manager { get; set; }

        /// <summary>The links of the item, one per place it shows in.</summary>
        public BarItemLinkCollection Links => new BarItemLinkCollection(m_oLinks);

        /// <summary>Raises ItemClick as a click on the first link would.</summary>
        public void PerformClick()
        {
            OnClick(m_oLinks.FirstOrDefault());
        }

        /// <summary>A new link of the item.</summary>
        protected internal virtual BarItemLink CreateLink() => new BarItemLink(this);

        /// <summary>The tool strip item that shows a link: a menu item in a menu, a button in a bar.</summary>
        protected internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
        }

        /// <summary>Shows the item's settings on a link's tool strip item.</summary>
        protected internal virtual void ApplyTo(BarItemLink link, ToolStripItem stripItem)
        {
            stripItem.Text = m_strCaption;
            stripItem.ToolTipText = m_strHint;
            stripItem.Image = Glyph;
            stripItem.Enabled = m_bEnabled && link.Enabled;
            stripItem.Visible = m_eVisibility != BarItemVisibility.Never && m_eVisibility != BarItemVisibility.OnlyInCustomizing && link.Visible;
            stripItem.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }

        /// <summary>Raised for a click on a link.</summary>
        protected internal virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        internal void OnPress(BarItemLink link) => ItemPress?.Invoke(this, new ItemClickEventArgs(this, link));

        internal void OnDoubleClick(BarItemLink link) => ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));

        internal void AddLink(BarItemLink link) => m_oLinks.Add(link);

        internal void RemoveLink(BarItemLink link) => m_oLinks.Remove(link);

        /// <summary>Shows changed settings on every link.</summary>
        protected void RefreshLinks()
        {
            foreach (BarItemLink link in m_oLinks)
            {
                link.Refresh();
            }
        }
    }

    /// <summary>
    /// One place an item shows in: a bar, a menu, a sub-menu or a ribbon group.
    /// </summary>
    public class BarItemLink
    {
        private bool m_bVisible = true;

        /// <summary>Creates the link.</summary>
        protected internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        /// <summary>The item.</summary>
        public BarItem Item { get; }

        /// <summary>The tool strip item that shows the link, once shown.</summary>
        public ToolStripItem ToolStripItem { get; private set; }

        /// <summary>The link shows (when its item does).</summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; Refresh(); }
        }

        /// <summary>The link can be clicked (when its item can).</summary>
        public bool Enabled => Item.Enabled;

        /// <summary>A separator comes before the link.</summary>
        public bool BeginGroup { get; set; }

        /// <summary>The key tip.</summary>
        public string KeyTip { get; set; }

        /// <summary>The link's bounds on the screen.</summary>
        public Rectangle ScreenBounds
        {
            get
            {
                ToolStrip owner = ToolStripItem?.Owner;
                return owner == null || !owner.IsHandleCreated ? Rectangle.Empty : owner.RectangleToScreen(ToolStripItem.Bounds);
            }
        }

        /// <summary>Gives the link the keyboard focus.</summary>
        public virtual void Focus()
        {
            ToolStripItem?.Select();
        }

        /// <summary>Makes the tool strip item that shows the link.</summary>
        internal ToolStripItem Render(bool inMenu)
        {
            ToolStripItem = Item.CreateToolStripItem(this, inMenu);
            if (ToolStripItem is ToolStripSplitButton splitButton)
            {
                splitButton.ButtonClick += (sender, e) => Item.OnClick(this);
            }
            else
            {
                ToolStripItem.Click += (sender, e) => Item.OnClick(this);
            }
            ToolStripItem.MouseDown += (sender, e) => Item.OnPress(this);
            ToolStripItem.DoubleClickEnabled = true;
            ToolStripItem.DoubleClick += (sender, e) => Item.OnDoubleClick(this);
            Refresh();
            return ToolStripItem;
        }

        internal void Refresh()
        {
            if (ToolStripItem != null)
            {
                Item.ApplyTo(this, ToolStripItem);
            }
        }
    }

    /// <summary>
    /// A link of a button item.
    /// </summary>
    public class BarButtonItemLink : BarItemLink
    {
        internal BarButtonItemLink(BarItem item) : base(item)
        {
        }
    }

    /// <summary>
    /// A link of an edit item: it holds the editor that shows the item's value.
    /// </summary>
    public class BarEditItemLink : BarItemLink
    {
        internal BarEditItemLink(BarEditItem item) : base(item)
        {
        }

        /// <summary>The editor of the link, once shown.</summary>
        public BaseEdit ActiveEditor { get; internal set; }

        /// <summary>The item's value.</summary>
        public object EditValue => ((BarEditItem)Item).EditValue;

        /// <summary>Gives the editor the focus.</summary>
        public void ShowEditor() => Focus();

        /// <summary>Takes the focus from the editor.</summary>
        public void CloseEditor()
        {
            if (ActiveEditor != null && ActiveEditor.ContainsFocus)
            {
                ActiveEditor.FindForm()?.Focus();
            }
        }

        /// <inheritdoc/>
        public override void Focus()
        {
            if (ActiveEditor != null)
            {
                ActiveEditor.Focus();
            }
            else
            {
                base.Focus();
            }
        }
    }

    /// <summary>
    /// The links of an item or of a bar, menu, sub-menu or ribbon group.
    /// </summary>
    public class BarItemLinkCollection : IEnumerable
    {
        private readonly List<BarItemLink> m_oLinks;
        private readonly Action m_oChanged;

        internal BarItemLinkCollection(List<BarItemLink> links, Action changed = null)
        {
            m_oLinks = links;
            m_oChanged = changed;
        }

        /// <summary>The number of links.</summary>
        public int Count => m_oLinks.Count;

        /// <summary>A link.</summary>
        public BarItemLink this[int index] => m_oLinks[index];

        /// <summary>Adds a link of an item and returns it.</summary>
        public BarItemLink Add(BarItem item) => Add(item, false);

        /// <summary>Adds a link of an item, after a separator or not, and returns it.</summary>
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = item.CreateLink();
            link.BeginGroup = beginGroup;
            item.AddLink(link);
            m_oLinks.Add(link);
            m_oChanged?.Invoke();
            return link;
        }

        /// <summary>Removes every link.</summary>
        public void Clear()
        {
            foreach (BarItemLink link in m_oLinks)
            {
                link.Item.RemoveLink(link);
            }
            m_oLinks.Clear();
            m_oChanged?.Invoke();
        }

        /// <inheritdoc/>
        public IEnumerator GetEnumerator() => m_oLinks.ToList().GetEnumerator();

        /// <summary>
        /// Disposes and removes tool strip items that showed links, so none is left to a finalizer;
        /// a popup container outlives the drop-downs that showed it.
        /// </summary>
        internal static void ClearRendered(ToolStripItemCollection target)
        {
            foreach (ToolStripItem item in target.Cast<ToolStripItem>().ToList())
            {
                if (item is ToolStripControlHost host && host.Control is PopupControlContainer)
                {
                    continue;
                }
                if (item is ToolStripDropDownItem dropDownItem)
                {
                    dropDownItem.HideDropDown();
                    ClearRendered(dropDownItem.DropDownItems);
                }
                item.Dispose();
            }
            target.Clear();
        }

        /// <summary>Adds tool strip items that show the links.</summary>
        internal void RenderInto(ToolStripItemCollection target, bool inMenu)
        {
            foreach (BarItemLink link in m_oLinks)
            {
                if (link.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(link.Render(inMenu));
            }
        }
    }

    /// <summary>
    /// A link as a designer stores it: the item and how it shows.
    /// </summary>
    public class LinkPersistInfo
    {
        /// <summary>Creates the info.</summary>
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        /// <summary>Creates the info, after a separator or not.</summary>
        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        /// <summary>Creates the info with an overridden paint style.</summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item, false)
        {
        }

        /// <summary>The item.</summary>
        public BarItem Item { get; }

        /// <summary>A separator comes before the link.</summary>
        public bool BeginGroup { get; }
    }

    /// <summary>
    /// The persisted links of a bar or menu: adding them adds links.
    /// </summary>
    public class LinkPersistInfoCollection
    {
        private readonly BarItemLinkCollection m_oLinks;

        internal LinkPersistInfoCollection(BarItemLinkCollection links)
        {
            m_oLinks = links;
        }

        /// <summary>Adds links.</summary>
        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                m_oLinks.Add(info.Item, info.BeginGroup);
            }
        }
    }

    /// <summary>
    /// A button. With ButtonStyle Check it stays down after a click; with a drop-down control it
    /// opens that control: in a bar, from its arrow, while a click on the button itself raises
    /// ItemClick.
    /// </summary>
    public class BarButtonItem : BarItem
    {
        private bool m_bDown;

        /// <summary>Raised when Down changes.</summary>
        public event ItemClickEventHandler DownChanged;

        /// <summary>How the button behaves.</summary>
        public BarButtonStyle ButtonStyle { get; set; }

        /// <summary>The button is down (for a check button).</summary>
        public bool Down
        {
            get { return m_bDown; }
            set
            {
                if (m_bDown != value)
                {
                    m_bDown = value;
                    RefreshLinks();
                    DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));
                }
            }
        }

        /// <summary>The control the button drops down: a popup container or a popup menu.</summary>
        public Component DropDownControl { get; set; }

        /// <inheritdoc/>
        protected internal override BarItemLink CreateLink() => new BarButtonItemLink(this);

        /// <inheritdoc/>
        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            if (DropDownControl is PopupControlContainer container)
            {
                var button = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripSplitButton();
                button.DropDown = container.CreateDropDown();
                return button;
            }
            if (DropDownControl is PopupMenu menu)
            {
                var button = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                button.DropDownOpening += (sender, e) => menu.RenderInto(button.DropDownItems);
                button.DropDownOpened += (sender, e) => menu.OnPopup();
                button.DropDownClosed += (sender, e) => menu.OnCloseUp();
                menu.RenderInto(button.DropDownItems);
                return button;
            }
            return base.CreateToolStripItem(link, inMenu);
        }

        /// <inheritdoc/>
        protected internal override void ApplyTo(BarItemLink link, ToolStripItem stripItem)
        {
            base.ApplyTo(link, stripItem);
            if (stripItem is ToolStripButton button)
            {
                button.Checked = m_bDown;
            }
            else if (stripItem is ToolStripMenuItem menuItem && ButtonStyle == BarButtonStyle.Check)
            {
                menuItem.Checked = m_bDown;
            }
        }

        /// <inheritdoc/>
        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check)
            {
                Down = !m_bDown;
            }
            base.OnClick(link);
        }
    }

    /// <summary>
    /// A check button; a click toggles Checked and raises CheckedChanged, then ItemClick.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private bool m_bChecked;

        /// <summary>Raised when Checked changes.</summary>
        public event ItemClickEventHandler CheckedChanged;

        /// <summary>The item is checked.</summary>
        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                if (m_bChecked != value)
                {
                    m_bChecked = value;
                    RefreshLinks();
                    CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
                }
            }
        }

        /// <inheritdoc/>
        protected internal override void ApplyTo(BarItemLink link, ToolStripItem stripItem)
        {
            base.ApplyTo(link, stripItem);
            if (stripItem is ToolStripButton button)
            {
                button.Checked = m_bChecked;
            }
            else if (stripItem is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = m_bChecked;
            }
        }

        /// <inheritdoc/>
        protected internal override void OnClick(BarItemLink link)
        {
            Checked = !m_bChecked;
            base.OnClick(link);
        }
    }

    /// <summary>
    /// A text that shows on a bar.
    /// </summary>
    public class BarStaticItem : BarItem
    {
        /// <inheritdoc/>
        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu) => new ToolStripLabel();
    }

    /// <summary>
    /// A sub-menu: its links drop down from it.
    /// </summary>
    public class BarSubItem : BarItem
    {
        private readonly List<BarItemLink> m_oItemLinks = new List<BarItemLink>();
        private int m_nUpdate;

        /// <summary>Creates the sub-menu.</summary>
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection(m_oItemLinks, RefreshDropDowns);
        }

        /// <summary>Raised when the sub-menu opens.</summary>
        public event EventHandler Popup;

        /// <summary>Raised when the sub-menu closes.</summary>
        public event EventHandler CloseUp;

        /// <summary>The links of the sub-menu.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        /// <summary>Adds a link of an item to the sub-menu and returns it.</summary>
        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

        /// <summary>Removes every link of the sub-menu.</summary>
        public void ClearLinks() => ItemLinks.Clear();

        /// <summary>Holds the sub-menu's refresh until EndUpdate.</summary>
        public void BeginUpdate() => m_nUpdate++;

        /// <summary>Refreshes the sub-menu after a batch of changes.</summary>
        public void EndUpdate()
        {
            if (m_nUpdate > 0 && --m_nUpdate == 0)
            {
                RefreshDropDowns();
            }
        }

        /// <inheritdoc/>
        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ItemLinks.RenderInto(item.DropDownItems, true);
            item.DropDownOpened += (sender, e) => Popup?.Invoke(this, EventArgs.Empty);
            item.DropDownClosed += (sender, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return item;
        }

        private void RefreshDropDowns()
        {
            if (m_nUpdate > 0)
            {
                return;
            }
            foreach (BarItemLink link in Links)
            {
                if (link.ToolStripItem is ToolStripDropDownItem item)
                {
                    BarItemLinkCollection.ClearRendered(item.DropDownItems);
                    ItemLinks.RenderInto(item.DropDownItems, true);
                }
            }
        }
    }

    /// <summary>
    /// An editor on a bar: the item's repository item makes the editor of each link, and the
    /// item's value follows the editors: a text editor's when Enter is pressed in it or it loses
    /// the focus, any other editor's at each change.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object m_oEditValue;
        private RepositoryItem m_oEdit;

        /// <summary>Raised when the value changes.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>Raised when a link's editor gets the focus.</summary>
        public event ItemClickEventHandler ShownEditor;

        /// <summary>Raised when a link's editor loses the focus.</summary>
        public event ItemClickEventHandler HiddenEditor;

        /// <summary>The settings the editors are made from.</summary>
        public RepositoryItem Edit
        {
            get { return m_oEdit; }
            set
            {
                m_oEdit = value;
                foreach (BarItemLink link in Links)
                {
                    if (link.ToolStripItem is ToolStripControlHost host)
                    {
                        host.Control.Controls.Remove(((BarEditItemLink)link).ActiveEditor);
                        BaseEdit editor = CreateEditor(link);
                        host.Control.Controls.Add(editor);
                        editor.BringToFront();
                    }
                }
            }
        }

        /// <summary>The width of the editors.</summary>
        public int EditWidth { get; set; } = 100;

        /// <summary>The value.</summary>
        public object EditValue
        {
            get { return m_oEditValue; }
            set
            {
                if (Equals(m_oEditValue, value))
                {
                    return;
                }
                m_oEditValue = value;
                foreach (BarItemLink link in Links)
                {
                    if (link is BarEditItemLink editLink && editLink.ActiveEditor != null)
                    {
                        editLink.ActiveEditor.EditValue = value;
                    }
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <inheritdoc/>
        protected internal override BarItemLink CreateLink() => new BarEditItemLink(this);

        /// <inheritdoc/>
        protected internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            BaseEdit editor = CreateEditor(link);
            var panel = new EditItemPanel { Height = editor.Height };
            var label = new Label { AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft, Text = Caption };
            panel.Controls.Add(editor);
            panel.Controls.Add(label);
            panel.Width = EditWidth + (string.IsNullOrEmpty(Caption) ? 0 : label.PreferredWidth + 4);
            return new ToolStripControlHost(panel) { AutoSize = false, Size = panel.Size };
        }

        /// <inheritdoc/>
        protected internal override void ApplyTo(BarItemLink link, ToolStripItem stripItem)
        {
            base.ApplyTo(link, stripItem);
            if (stripItem is ToolStripControlHost host)
            {
                foreach (Control control in host.Control.Controls)
                {
                    if (control is Label label)
                    {
                        label.Text = Caption;
                        host.Control.Width = EditWidth + (string.IsNullOrEmpty(Caption) ? 0 : label.PreferredWidth + 4);
                        host.Size = host.Control.Size;
                    }
                }
            }
        }

        private BaseEdit CreateEditor(BarItemLink link)
        {
            BaseEdit editor = (m_oEdit ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.EditValue = m_oEditValue;
            editor.Width = EditWidth;
            editor.Dock = DockStyle.Fill;
            if (editor.GetType() == typeof(TextEdit))
            {
                editor.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        EditValue = editor.EditValue;
                    }
                };
                editor.Leave += (sender, e) => EditValue = editor.EditValue;
            }
            else
            {
                editor.EditValueChanged += (sender, e) => EditValue = editor.EditValue;
            }
            editor.Enter += (sender, e) => ShownEditor?.Invoke(this, new ItemClickEventArgs(this, link));
            editor.Leave += (sender, e) => HiddenEditor?.Invoke(this, new ItemClickEventArgs(this, link));
            ((BarEditItemLink)link).ActiveEditor = editor;
            return editor;
        }
    }

    /// <summary>
    /// The panel that holds an edit item's caption and editor on a bar; it keeps its size.
    /// </summary>
    internal class EditItemPanel : Panel
    {
        public override Size GetPreferredSize(Size proposedSize) => Size;
    }

    /// <summary>
    /// A control shown as the drop-down of a bar button.
    /// </summary>
    public class PopupControlContainer : UserControl
    {
        private ToolStripDropDown m_oDropDown;

        /// <summary>The manager of the bar it drops down from.</summary>
        public BarManager Manager { get; set; }

        /// <summary>Closes the drop-down that shows the control.</summary>
        public void HidePopup()
        {
            m_oDropDown?.Close();
        }

        internal ToolStripDropDown CreateDropDown()
        {
            Parent?.Controls.Remove(this);
            Visible = true;
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            var host = new ToolStripControlHost(this) { AutoSize = false, Size = Size, Margin = Padding.Empty };
            dropDown.Items.Add(host);
            dropDown.Opening += (sender, e) =>
            {
                m_oDropDown = dropDown;
                host.Size = Size;
                Location = Point.Empty;
            };
            return dropDown;
        }
    }

    /// <summary>
    /// A context menu of links, shown at a screen point; a click on a link raises its ItemClick
    /// before the menu's CloseUp.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly List<BarItemLink> m_oLinks = new List<BarItemLink>();
        private ContextMenuStrip m_oMenu;
        private bool m_bItemClicked;

        /// <summary>Creates the menu.</summary>
        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection(m_oLinks);
            LinksPersistInfo = new LinkPersistInfoCollection(ItemLinks);
        }

        /// <summary>Creates the menu in a container.</summary>
        public PopupMenu(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Raised before the menu opens; the opening can be cancelled.</summary>
        public event CancelEventHandler BeforePopup;
        /// <summary>Raised when the menu opened.</summary>
        public event EventHandler Popup;
        /// <summary>Raised when the menu closed.</summary>
        public event EventHandler CloseUp;

        /// <summary>The manager.</summary>
        public BarManager Manager { get; set; }

        /// <summary>The menu's name.</summary>
        public string Name { get; set; }

        /// <summary>The links.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        /// <summary>The links as a designer stores them.</summary>
        public LinkPersistInfoCollection LinksPersistInfo { get; }

        /// <summary>The menu is open.</summary>
        public bool Opened => m_oMenu != null && m_oMenu.Visible;

        /// <summary>Opens the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            var before = new CancelEventArgs();
            BeforePopup?.Invoke(this, before);
            if (before.Cancel)
            {
                return;
            }
            if (m_oMenu == null)
            {
                m_oMenu = new ContextMenuStrip();
                m_oMenu.Opened += (sender, e) => Popup?.Invoke(this, EventArgs.Empty);
                m_oMenu.Closed += (sender, e) =>
                {
                    if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked || m_bItemClicked)
                    {
                        m_bItemClicked = false;
                        CloseUp?.Invoke(this, EventArgs.Empty);
                    }
                };
            }
            RenderInto(m_oMenu.Items);
            foreach (ToolStripItem item in m_oMenu.Items)
            {
                item.Click += (sender, e) =>
                {
                    m_bItemClicked = m_oMenu.Visible;
                    if (!m_bItemClicked)
                    {
                        CloseUp?.Invoke(this, EventArgs.Empty);
                    }
                };
            }
            m_oMenu.Show(screenPoint);
        }

        /// <summary>Closes the menu.</summary>
        public void HidePopup()
        {
            m_oMenu?.Close();
        }

        internal virtual void RenderInto(ToolStripItemCollection target)
        {
            BarItemLinkCollection.ClearRendered(target);
            ItemLinks.RenderInto(target, true);
        }

        internal void OnPopup() => Popup?.Invoke(this, EventArgs.Empty);

        internal void OnCloseUp() => CloseUp?.Invoke(this, EventArgs.Empty);

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_oMenu?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Settings of a bar.
    /// </summary>
    public class BarOptions
    {
        /// <summary>The bar offers quick customization.</summary>
        public bool AllowQuickCustomization { get; set; } = true;
        /// <summary>The bar cannot be closed.</summary>
        public bool DisableClose { get; set; }
        /// <summary>The bar cannot be customized.</summary>
        public bool DisableCustomization { get; set; }
        /// <summary>The bar draws a drag border.</summary>
        public bool DrawDragBorder { get; set; } = true;
        /// <summary>The bar wraps its links onto more lines.</summary>
        public bool MultiLine { get; set; }
        /// <summary>The bar takes its whole row.</summary>
        public bool UseWholeRow { get; set; }
    }

    /// <summary>
    /// A bar: a tool strip docked on its manager's form, showing its links.
    /// </summary>
    public class Bar
    {
        private readonly List<BarItemLink> m_oLinks = new List<BarItemLink>();
        private readonly ToolStrip m_oStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private BarDockStyle m_eDockStyle = BarDockStyle.Top;

        /// <summary>Creates the bar.</summary>
        public Bar()
        {
            ItemLinks = new BarItemLinkCollection(m_oLinks, Render);
            LinksPersistInfo = new LinkPersistInfoCollection(ItemLinks);
        }

        /// <summary>The bar's name.</summary>
        public string BarName { get; set; }

        /// <summary>The bar's text.</summary>
        public string Text { get; set; }

        /// <summary>Where the bar may dock.</summary>
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        /// <summary>The bar's column in its dock row.</summary>
        public int DockCol { get; set; }

        /// <summary>The bar's dock row.</summary>
        public int DockRow { get; set; }

        /// <summary>Where the bar docks.</summary>
        public BarDockStyle DockStyle
        {
            get { return m_eDockStyle; }
            set { m_eDockStyle = value; Place(); }
        }

        /// <summary>Settings of the bar.</summary>
        public BarOptions OptionsBar { get; } = new BarOptions();

        /// <summary>The links.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        /// <summary>The links as a designer stores them.</summary>
        public LinkPersistInfoCollection LinksPersistInfo { get; }

        /// <summary>The manager.</summary>
        public BarManager Manager { get; internal set; }

        internal void Place()
        {
            Control form = Manager?.Form;
            if (form == null)
            {
                return;
            }
            switch (m_eDockStyle)
            {
                case BarDockStyle.Bottom: m_oStrip.Dock = System.Windows.Forms.DockStyle.Bottom; break;
                case BarDockStyle.Left: m_oStrip.Dock = System.Windows.Forms.DockStyle.Left; break;
                case BarDockStyle.Right: m_oStrip.Dock = System.Windows.Forms.DockStyle.Right; break;
                default: m_oStrip.Dock = System.Windows.Forms.DockStyle.Top; break;
            }
            if (m_oStrip.Parent != form)
            {
                form.Controls.Add(m_oStrip);
                form.ControlAdded += (sender, e) => m_oStrip.SendToBack();
            }
        }

        private void Render()
        {
            BarItemLinkCollection.ClearRendered(m_oStrip.Items);
            ItemLinks.RenderInto(m_oStrip.Items, false);
        }
    }

    /// <summary>
    /// The bars of a manager.
    /// </summary>
    public class BarCollection : System.Collections.ObjectModel.Collection<Bar>
    {
        private readonly BarManager m_oManager;

        internal BarCollection(BarManager manager)
        {
            m_oManager = manager;
        }

        /// <summary>Adds bars.</summary>
        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = m_oManager;
            item.Place();
        }
    }

    /// <summary>
    /// The items of a manager.
    /// </summary>
    public class BarItemCollection : System.Collections.ObjectModel.Collection<BarItem>
    {
        private readonly BarManager m_oManager;

        internal BarItemCollection(BarManager manager)
        {
            m_oManager = manager;
        }

        /// <summary>Adds items.</summary>
        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = m_oManager;
        }
    }

    /// <summary>
    /// Holds the bars, items and editors of a form, and docks the bars on it.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control m_oForm;

        /// <summary>Creates the manager.</summary>
        public BarManager()
        {
            Bars = new BarCollection(this);
            Items = new BarItemCollection(this);
        }

        /// <summary>Creates the manager in a container.</summary>
        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The form or control the bars dock on.</summary>
        public Control Form
        {
            get { return m_oForm; }
            set
            {
                m_oForm = value;
                foreach (Bar bar in Bars)
                {
                    bar.Place();
                }
            }
        }

        /// <summary>The bars.</summary>
        public BarCollection Bars { get; }

        /// <summary>The items.</summary>
        public BarItemCollection Items { get; }

        /// <summary>The dock controls on the form.</summary>
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        /// <summary>The settings items of the editors on the bars.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>The next free item number.</summary>
        public int MaxItemId { get; set; }

        /// <summary>The user can customize the bars.</summary>
        public bool AllowCustomization { get; set; } = true;

        /// <summary>The user can quickly customize the bars.</summary>
        public bool AllowQuickCustomization { get; set; } = true;

        /// <summary>The status bar.</summary>
        public Bar StatusBar { get; set; }

        /// <summary>The edit link whose editor has the focus, or null.</summary>
        public BarEditItemLink ActiveEditItemLink =>
            Items.SelectMany(i => i.Links.Cast<BarItemLink>()).OfType<BarEditItemLink>().FirstOrDefault(l => l.ActiveEditor != null && l.ActiveEditor.ContainsFocus);

        /// <summary>Selects a link; null selects none, taking the focus from any bar editor.</summary>
        public void SelectLink(BarItemLink link)
        {
            if (link == null)
            {
                ActiveEditItemLink?.CloseEditor();
            }
            else
            {
                link.Focus();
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
    /// A place on a form where bars dock.
    /// </summary>
    public class BarDockControl : Control
    {
        /// <summary>The manager.</summary>
        public BarManager Manager { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>How big an item shows in a ribbon.</summary>
    public enum RibbonItemStyles { Default, Large, SmallWithText, SmallWithoutText }

    /// <summary>
    /// A form with a ribbon.
    /// </summary>
    public class RibbonForm : XtraForm
    {
        /// <summary>The ribbon.</summary>
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>
    /// The bar manager of a ribbon.
    /// </summary>
    public class RibbonBarManager : BarManager
    {
        /// <summary>Creates the manager of a ribbon.</summary>
        public RibbonBarManager(RibbonControl ribbon)
        {
            Form = ribbon;
        }
    }

    /// <summary>
    /// A group of links on a ribbon page.
    /// </summary>
    public class RibbonPageGroup
    {
        private bool m_bVisible = true;
        private string m_strText = string.Empty;

        /// <summary>Creates the group.</summary>
        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection(new System.Collections.Generic.List<BarItemLink>(), () => Page?.Ribbon?.RenderPage());
        }

        /// <summary>Creates the group with a text.</summary>
        public RibbonPageGroup(string text) : this()
        {
            m_strText = text;
        }

        /// <summary>The group's text.</summary>
        public string Text
        {
            get { return m_strText; }
            set { m_strText = value; Page?.Ribbon?.RenderPage(); }
        }

        /// <summary>The group shows; the page is shown again only when this changes.</summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set
            {
                if (m_bVisible != value)
                {
                    m_bVisible = value;
                    Page?.Ribbon?.RenderPage();
                }
            }
        }

        /// <summary>The links.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        /// <summary>The page of the group.</summary>
        public RibbonPage Page { get; internal set; }
    }

    /// <summary>
    /// A page (tab) of a ribbon: its groups.
    /// </summary>
    public class RibbonPage
    {
        private string m_strText = string.Empty;
        private bool m_bVisible = true;

        /// <summary>Creates the page.</summary>
        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
        }

        /// <summary>Creates the page with a text.</summary>
        public RibbonPage(string text) : this()
        {
            m_strText = text;
        }

        /// <summary>The page's text.</summary>
        public string Text
        {
            get { return m_strText; }
            set { m_strText = value; Ribbon?.RenderTabs(); }
        }

        /// <summary>The page's tab shows.</summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; Ribbon?.RenderTabs(); }
        }

        /// <summary>The groups.</summary>
        public RibbonPageGroupCollection Groups { get; }

        /// <summary>The ribbon of the page.</summary>
        public RibbonControl Ribbon { get; internal set; }
    }

    /// <summary>
    /// The groups of a ribbon page.
    /// </summary>
    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        private readonly RibbonPage m_oPage;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            m_oPage = page;
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            item.Page = m_oPage;
            m_oPage.Ribbon?.RenderPage();
        }
    }

    /// <summary>
    /// The pages of a ribbon.
    /// </summary>
    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly RibbonControl m_oRibbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            m_oRibbon = ribbon;
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, RibbonPage item)
        {
            base.InsertItem(index, item);
            item.Ribbon = m_oRibbon;
            if (m_oRibbon.SelectedPage == null)
            {
                m_oRibbon.SelectedPage = item;
            }
            m_oRibbon.RenderTabs();
        }
    }

    /// <summary>
    /// The quick access toolbar of a ribbon: links shown before the page tabs.
    /// </summary>
    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            ItemLinks = new BarItemLinkCollection(new List<BarItemLink>(), ribbon.RenderTabs);
        }

        /// <summary>The links.</summary>
        public BarItemLinkCollection ItemLinks { get; }
    }

    /// <summary>
    /// A ribbon on two tool strips: one of the application button, the quick access toolbar and
    /// the page tabs, and one of the selected page's groups and their links.
    /// </summary>
    public class RibbonControl : Control
    {
        private readonly ToolStrip m_oTabs = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, LayoutStyle = ToolStripLayoutStyle.Flow };
        private readonly ToolStrip m_oGroups = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, LayoutStyle = ToolStripLayoutStyle.Flow };
        private RibbonPage m_oSelectedPage;
        private PopupMenu m_oApplicationMenu;
        private bool m_bMinimized;
        private int m_nRenderedWidth;

        /// <summary>Creates the ribbon.</summary>
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Pages = new RibbonPageCollection(this);
            Manager = new RibbonBarManager(this);
            Toolbar = new RibbonQuickAccessToolbar(this);
            Controls.Add(m_oGroups);
            Controls.Add(m_oTabs);
            m_oGroups.SizeChanged += (sender, e) => FitHeight();
            m_oTabs.SizeChanged += (sender, e) => FitHeight();
            FitHeight();
        }

        /// <summary>The quick access toolbar.</summary>
        public RibbonQuickAccessToolbar Toolbar { get; }

        /// <summary>The menu the application button opens.</summary>
        public PopupMenu ApplicationButtonDropDownControl
        {
            get { return m_oApplicationMenu; }
            set { m_oApplicationMenu = value; RenderTabs(); }
        }

        /// <summary>The text of the application button.</summary>
        public string ApplicationButtonText { get; set; } = "File";

        /// <summary>Only the tabs show; the groups of the selected page are hidden.</summary>
        public bool Minimized
        {
            get { return m_bMinimized; }
            set { m_bMinimized = value; m_oGroups.Visible = !value; FitHeight(); }
        }

        private void FitHeight()
        {
            Height = PreferredHeight(m_oTabs) + (m_bMinimized ? 0 : PreferredHeight(m_oGroups));
        }

        /// <summary>The height a strip needs to show its items in rows as wide as the ribbon.</summary>
        internal static int PreferredHeight(ToolStrip strip)
        {
            return strip.GetPreferredSize(new Size(Math.Max(strip.Width, 1), 0)).Height;
        }

        /// <inheritdoc/>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            RenderTabs();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BarItemLinkCollection.ClearRendered(m_oTabs.Items);
                BarItemLinkCollection.ClearRendered(m_oGroups.Items);
            }
            base.Dispose(disposing);
        }

        /// <inheritdoc/>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Created && Width != m_nRenderedWidth)
            {
                RenderPage();
            }
            FitHeight();
        }

        /// <summary>Raised when another page is selected.</summary>
        public event EventHandler SelectedPageChanged;

        /// <summary>The pages.</summary>
        public RibbonPageCollection Pages { get; }

        /// <summary>The bar manager that holds the items.</summary>
        public RibbonBarManager Manager { get; }

        /// <summary>The items.</summary>
        public BarItemCollection Items => Manager.Items;

        /// <summary>The page shown.</summary>
        public RibbonPage SelectedPage
        {
            get { return m_oSelectedPage; }
            set
            {
                if (m_oSelectedPage == value)
                {
                    return;
                }
                m_oSelectedPage = value;
                RenderTabs();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void RenderTabs()
        {
            if (!Created)
            {
                return;
            }
            BarItemLinkCollection.ClearRendered(m_oTabs.Items);
            if (m_oApplicationMenu != null)
            {
                var applicationButton = new ToolStripButton(ApplicationButtonText);
                applicationButton.Click += (sender, e) => m_oApplicationMenu.ShowPopup(m_oTabs.PointToScreen(new Point(applicationButton.Bounds.Left, applicationButton.Bounds.Bottom)));
                m_oTabs.Items.Add(applicationButton);
            }
            Toolbar?.ItemLinks.RenderInto(m_oTabs.Items, false);
            if (m_oTabs.Items.Count > 0)
            {
                m_oTabs.Items.Add(new ToolStripSeparator());
            }
            foreach (RibbonPage page in Pages)
            {
                if (!page.Visible)
                {
                    continue;
                }
                RibbonPage tabPage = page;
                var tab = new ToolStripButton(page.Text) { Checked = page == m_oSelectedPage };
                tab.Click += (sender, e) => SelectedPage = tabPage;
                m_oTabs.Items.Add(tab);
            }
            RenderPage();
        }

        /// <summary>
        /// Shows the groups of the selected page. Groups that do not fit in the ribbon's width
        /// show as drop-downs of their links, the widest first, as a narrow ribbon collapses them.
        /// </summary>
        internal void RenderPage()
        {
            if (!Created)
            {
                return;
            }
            m_nRenderedWidth = Width;
            List<RibbonPageGroup> groups = m_oSelectedPage == null ? new List<RibbonPageGroup>() : m_oSelectedPage.Groups.Where(group => group.Visible).ToList();
            BarItemLinkCollection.ClearRendered(m_oGroups.Items);
            Dictionary<RibbonPageGroup, int> widths = groups.ToDictionary(group => group, group => RenderGroup(group, false));
            var collapsed = new HashSet<RibbonPageGroup>();
            int total = widths.Values.Sum();
            foreach (RibbonPageGroup group in groups.OrderByDescending(group => widths[group]))
            {
                if (total <= m_oGroups.DisplayRectangle.Width)
                {
                    break;
                }
                collapsed.Add(group);
                total += TextRenderer.MeasureText(group.Text, m_oGroups.Font).Width + 30 - widths[group];
            }
            if (collapsed.Count > 0)
            {
                BarItemLinkCollection.ClearRendered(m_oGroups.Items);
                groups.ForEach(group => RenderGroup(group, collapsed.Contains(group)));
            }
            FitHeight();
        }

        /// <summary>Shows a group, inline or as a drop-down, and returns the width it takes.</summary>
        private int RenderGroup(RibbonPageGroup group, bool collapsed)
        {
            int first = m_oGroups.Items.Count;
            if (first > 0)
            {
                m_oGroups.Items.Add(new ToolStripSeparator());
            }
            if (collapsed)
            {
                var button = new ToolStripDropDownButton(group.Text);
                group.ItemLinks.RenderInto(button.DropDownItems, true);
                m_oGroups.Items.Add(button);
            }
            else
            {
                if (!string.IsNullOrEmpty(group.Text))
                {
                    m_oGroups.Items.Add(new ToolStripLabel(group.Text) { ForeColor = SystemColors.GrayText });
                }
                group.ItemLinks.RenderInto(m_oGroups.Items, false);
            }
            int width = 0;
            for (int i = first; i < m_oGroups.Items.Count; i++)
            {
                width += m_oGroups.Items[i].GetPreferredSize(Size.Empty).Width + m_oGroups.Items[i].Margin.Horizontal;
            }
            return width;
        }
    }

    /// <summary>
    /// A recent-file entry of an application menu: a number caption, the file's text, and a pin
    /// at the right. A click on the pin toggles Checked; a click elsewhere raises LabelClick.
    /// </summary>
    public class AppMenuFileLabel : BaseControl
    {
        private string m_strCaption = string.Empty;
        private bool m_bChecked;
        private bool m_bAutoHeight;
        private Image m_oImage;
        private Image m_oSelectedImage;

        /// <summary>Creates the label.</summary>
        public AppMenuFileLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Cursor = Cursors.Hand;
        }

        /// <summary>Raised when the pin is toggled.</summary>
        public event EventHandler CheckedChanged;

        /// <summary>Raised when the label is clicked outside the pin.</summary>
        public event EventHandler LabelClick;

        /// <summary>The caption before the text (the entry's number).</summary>
        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>The entry is pinned.</summary>
        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                if (m_bChecked != value)
                {
                    m_bChecked = value;
                    Invalidate();
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>The height follows the font.</summary>
        public bool AutoHeight
        {
            get { return m_bAutoHeight; }
            set { m_bAutoHeight = value; FitHeight(); }
        }

        /// <summary>The pin image while unpinned.</summary>
        public Image Image
        {
            get { return m_oImage; }
            set { m_oImage = value; Invalidate(); }
        }

        /// <summary>The pin image while pinned.</summary>
        public Image SelectedImage
        {
            get { return m_oSelectedImage; }
            set { m_oSelectedImage = value; Invalidate(); }
        }

        /// <summary>Tool tips show.</summary>
        public bool ShowToolTips { get; set; }

        /// <summary>The title of the tool tip.</summary>
        public string ToolTipTitle { get; set; }

        private Rectangle PinBounds => new Rectangle(ClientSize.Width - ClientSize.Height, 0, ClientSize.Height, ClientSize.Height);

        private void FitHeight()
        {
            if (m_bAutoHeight)
            {
                Height = Font.Height + 10;
            }
        }

        /// <inheritdoc/>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        /// <inheritdoc/>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <inheritdoc/>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (PinBounds.Contains(e.Location))
            {
                Checked = !m_bChecked;
            }
            else
            {
                LabelClick?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle pin = PinBounds;
            var text = new Rectangle(4, 0, Math.Max(0, pin.Left - 4), ClientSize.Height);
            string shown = string.IsNullOrWhiteSpace(m_strCaption) ? Text : m_strCaption.Replace("&", string.Empty) + "  " + Text;
            TextRenderer.DrawText(e.Graphics, shown, Font, text, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            Image image = m_bChecked ? m_oSelectedImage ?? m_oImage : m_oImage;
            if (image != null)
            {
                e.Graphics.DrawImage(image, pin.Left + (pin.Width - image.Width) / 2, (pin.Height - image.Height) / 2, image.Width, image.Height);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, m_bChecked ? "\u25CF" : "\u25CB", Font, pin, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }

    /// <summary>
    /// The application menu of a ribbon.
    /// </summary>
    public class ApplicationMenu : PopupMenu
    {
        /// <summary>The pane shown with the links (above them here), such as the recent files.</summary>
        public PopupControlContainer RightPaneControlContainer { get; set; }

        /// <summary>The right pane shows.</summary>
        public bool ShowRightPane { get; set; }

        /// <summary>The width of the right pane.</summary>
        public int RightPaneWidth { get; set; } = 250;

        internal override void RenderInto(ToolStripItemCollection target)
        {
            base.RenderInto(target);
            if (ShowRightPane && RightPaneControlContainer != null)
            {
                target.Insert(0, new ToolStripSeparator());
                target.Insert(0, new ToolStripControlHost(RightPaneControlContainer) { AutoSize = false, Size = new Size(RightPaneWidth, RightPaneControlContainer.Height), Margin = Padding.Empty });
            }
        }
    }

    /// <summary>
    /// The status bar of a ribbon form: a tool strip at the bottom of the form showing its links.
    /// </summary>
    public class RibbonStatusBar : Control
    {
        private readonly ToolStrip m_oStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Fill, LayoutStyle = ToolStripLayoutStyle.Flow };

        /// <summary>Creates the status bar.</summary>
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            ItemLinks = new BarItemLinkCollection(new List<BarItemLink>(), Render);
            Controls.Add(m_oStrip);
            Height = RibbonControl.PreferredHeight(m_oStrip);
        }

        /// <summary>The ribbon of the form.</summary>
        public RibbonControl Ribbon { get; set; }

        /// <summary>The links.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        private void Render()
        {
            if (!Created)
            {
                return;
            }
            BarItemLinkCollection.ClearRendered(m_oStrip.Items);
            ItemLinks.RenderInto(m_oStrip.Items, false);
            Height = RibbonControl.PreferredHeight(m_oStrip);
        }

        /// <inheritdoc/>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Render();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BarItemLinkCollection.ClearRendered(m_oStrip.Items);
            }
            base.Dispose(disposing);
        }

        /// <inheritdoc/>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Height = RibbonControl.PreferredHeight(m_oStrip);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>How a dock panel shows.</summary>
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>
    /// Arguments of a dock panel event: the panel.
    /// </summary>
    public class DockPanelEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        /// <summary>The panel.</summary>
        public DockPanel Panel { get; }
    }

    /// <summary>Handles a dock panel event.</summary>
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    /// <summary>
    /// Arguments of ClosingPanel: the panel; setting Cancel keeps it open.
    /// </summary>
    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public DockPanelCancelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        /// <summary>The panel.</summary>
        public DockPanel Panel { get; }
    }

    /// <summary>Handles ClosingPanel.</summary>
    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    /// <summary>
    /// The part of a dock panel that holds its control.
    /// </summary>
    public class ControlContainer : Panel
    {
    }

    /// <summary>
    /// A panel with a caption and a close button, holding its control in a container. Hidden,
    /// it does not show; auto-hidden, it shows its caption only.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly Panel m_oHeader = new Panel { Dock = DockStyle.Top };
        private readonly Label m_oCaption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button m_oClose = new Button { Dock = DockStyle.Right, Width = 22, Text = "\u00D7", FlatStyle = FlatStyle.Flat, TabStop = false };
        private DockVisibility m_eVisibility;

        /// <summary>Creates the panel.</summary>
        public DockPanel()
        {
            ControlContainer = new ControlContainer { Dock = DockStyle.Fill };
            m_oHeader.Height = m_oCaption.Font.Height + 8;
            m_oHeader.Controls.Add(m_oCaption);
            m_oHeader.Controls.Add(m_oClose);
            m_oClose.FlatAppearance.BorderSize = 0;
            m_oClose.Click += (sender, e) => Close();
            m_oCaption.Click += (sender, e) =>
            {
                if (m_eVisibility == DockVisibility.AutoHide)
                {
                    ControlContainer.Visible = !ControlContainer.Visible;
                }
            };
            Controls.Add(ControlContainer);
            Controls.Add(m_oHeader);
        }

        /// <summary>Raised before the panel closes; closing can be cancelled.</summary>
        public event DockPanelCancelEventHandler ClosingPanel;

        /// <summary>Raised after the panel closed.</summary>
        public event DockPanelEventHandler ClosedPanel;

        /// <summary>The container of the panel's control.</summary>
        public ControlContainer ControlContainer { get; }

        /// <summary>The caption.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; m_oCaption.Text = value; }
        }

        /// <summary>How the panel shows.</summary>
        public DockVisibility Visibility
        {
            get { return m_eVisibility; }
            set
            {
                m_eVisibility = value;
                Visible = value != DockVisibility.Hidden;
                ControlContainer.Visible = value == DockVisibility.Visible;
            }
        }

        /// <summary>Closes the panel, unless ClosingPanel cancels it.</summary>
        public void Close()
        {
            var closing = new DockPanelCancelEventArgs(this);
            ClosingPanel?.Invoke(this, closing);
            if (closing.Cancel)
            {
                return;
            }
            Visibility = DockVisibility.Hidden;
            ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
        }
    }
}

// Stand-in for the DevExpress control suite, written from the calls of this program: the tree
// list on a Windows Forms list view in details view. Nodes show as rows (children indented under
// their parent), visible columns in their visible order; a click on a header sorts by it through
// CompareNodeValues and CustomColumnSort; focus and selection raise the tree list's events; a
// right click leaves them as they are.
namespace DevExpress.XtraTreeList
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>What is at a point of a tree list.</summary>
    public enum HitInfoType { None, Cell, RowIndicator, Column, Empty }

    /// <summary>What a tree list is doing.</summary>
    public enum TreeListState { Regular, Editing }

    /// <summary>How the focused row is marked.</summary>
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>When a cell editor opens.</summary>
    public enum TreeListEditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    #region Event arguments

    /// <summary>
    /// Arguments of FocusedNodeChanged: the node that had the focus and the one that has it.
    /// </summary>
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }

        /// <summary>The node that had the focus.</summary>
        public TreeListNode OldNode { get; }
        /// <summary>The node that has the focus.</summary>
        public TreeListNode Node { get; }
    }

    /// <summary>Handles FocusedNodeChanged.</summary>
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// Arguments of BeforeFocusNode: clearing CanFocus keeps the focus where it is.
    /// </summary>
    public class BeforeFocusNodeEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node)
        {
            OldNode = oldNode;
            Node = node;
        }

        /// <summary>The node that has the focus.</summary>
        public TreeListNode OldNode { get; }
        /// <summary>The node to get the focus.</summary>
        public TreeListNode Node { get; }
        /// <summary>The node may get the focus.</summary>
        public bool CanFocus { get; set; } = true;
    }

    /// <summary>Handles BeforeFocusNode.</summary>
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    /// <summary>
    /// Arguments of CompareNodeValues: two nodes' values in the sort column; Result is their
    /// order for an ascending sort (the list reverses it for a descending one).
    /// </summary>
    public class CompareNodeValuesEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, SortOrder sortOrder, int result)
        {
            Node1 = node1;
            Node2 = node2;
            NodeValue1 = value1;
            NodeValue2 = value2;
            Column = column;
            SortOrder = sortOrder;
            Result = result;
        }

        /// <summary>The first node.</summary>
        public TreeListNode Node1 { get; }
        /// <summary>The second node.</summary>
        public TreeListNode Node2 { get; }
        /// <summary>The first node's value.</summary>
        public object NodeValue1 { get; }
        /// <summary>The second node's value.</summary>
        public object NodeValue2 { get; }
        /// <summary>The sort column.</summary>
        public TreeListColumn Column { get; }
        /// <summary>The sort order.</summary>
        public SortOrder SortOrder { get; }
        /// <summary>Negative, zero or positive as the first node goes before, with or after the second.</summary>
        public int Result { get; set; }
    }

    /// <summary>Handles CompareNodeValues.</summary>
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    /// <summary>
    /// Arguments of CustomColumnSort, raised for a column whose SortMode is Custom.
    /// </summary>
    public class CustomColumnSortEventArgs : CompareNodeValuesEventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public CustomColumnSortEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, SortOrder sortOrder, int result)
            : base(node1, node2, value1, value2, column, sortOrder, result)
        {
        }
    }

    /// <summary>Handles CustomColumnSort.</summary>
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    /// <summary>
    /// Arguments of NodeCellStyle: a node, a column and the appearance to draw the cell with.
    /// </summary>
    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
        {
            Node = node;
            Column = column;
            Appearance = appearance;
        }

        /// <summary>The node.</summary>
        public TreeListNode Node { get; }
        /// <summary>The column.</summary>
        public TreeListColumn Column { get; }
        /// <summary>The appearance; a handler changes it.</summary>
        public AppearanceObject Appearance { get; }
    }

    /// <summary>Handles NodeCellStyle.</summary>
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    /// <summary>
    /// Arguments of ColumnChanged: the column.
    /// </summary>
    public class ColumnChangedEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public ColumnChangedEventArgs(TreeListColumn column)
        {
            Column = column;
        }

        /// <summary>The column.</summary>
        public TreeListColumn Column { get; }
    }

    /// <summary>Handles ColumnChanged.</summary>
    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);

    #endregion

    #region Options

    /// <summary>Behaviour settings of a tree list.</summary>
    public class TreeListOptionsBehavior
    {
        /// <summary>Cells can be edited.</summary>
        public bool Editable { get; set; } = true;
        /// <summary>Rows can be resized.</summary>
        public bool ResizeNodes { get; set; } = true;
        /// <summary>Typing finds a row.</summary>
        public bool AllowIncrementalSearch { get; set; }
        /// <summary>When a cell editor opens.</summary>
        public TreeListEditorShowMode EditorShowMode { get; set; }
    }

    /// <summary>Find settings of a tree list.</summary>
    public class TreeListOptionsFind
    {
        /// <summary>Typing finds a row.</summary>
        public bool AllowIncrementalSearch { get; set; }
    }

    /// <summary>Menu settings of a tree list.</summary>
    public class TreeListOptionsMenu
    {
        /// <summary>Column headers have a menu.</summary>
        public bool EnableColumnMenu { get; set; } = true;
        /// <summary>The footer has a menu.</summary>
        public bool EnableFooterMenu { get; set; } = true;
        /// <summary>Rows have a menu.</summary>
        public bool EnableNodeMenu { get; set; } = true;
    }

    /// <summary>Navigation settings of a tree list.</summary>
    public class TreeListOptionsNavigation
    {
        /// <summary>Tab moves between cells.</summary>
        public bool UseTabKey { get; set; } = true;
        /// <summary>A new row gets the focus.</summary>
        public bool AutoFocusNewNode { get; set; }
    }

    /// <summary>Selection settings of a tree list.</summary>
    public class TreeListOptionsSelection
    {
        private readonly TreeList m_oTreeList;
        private bool m_bMultiSelect;

        internal TreeListOptionsSelection(TreeList treeList)
        {
            m_oTreeList = treeList;
        }

        /// <summary>The focused cell is marked apart from its row.</summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        /// <summary>Selected rows show inverted.</summary>
        public bool InvertSelection { get; set; }

        /// <summary>More than one row can be selected.</summary>
        public bool MultiSelect
        {
            get { return m_bMultiSelect; }
            set { m_bMultiSelect = value; m_oTreeList.ApplyOptions(); }
        }
    }

    /// <summary>View settings of a tree list.</summary>
    public class TreeListOptionsView
    {
        private readonly TreeList m_oTreeList;
        private bool m_bShowColumns = true;

        internal TreeListOptionsView(TreeList treeList)
        {
            m_oTreeList = treeList;
        }

        /// <summary>Even rows have their own appearance.</summary>
        public bool EnableAppearanceEvenRow { get; set; }
        /// <summary>Odd rows have their own appearance.</summary>
        public bool EnableAppearanceOddRow { get; set; }
        /// <summary>How the focused row is marked.</summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>The row indicator shows.</summary>
        public bool ShowIndicator { get; set; } = true;
        /// <summary>Root lines show.</summary>
        public bool ShowRoot { get; set; } = true;
        /// <summary>Expand buttons show.</summary>
        public bool ShowButtons { get; set; } = true;

        /// <summary>Column headers show.</summary>
        public bool ShowColumns
        {
            get { return m_bShowColumns; }
            set { m_bShowColumns = value; m_oTreeList.ApplyOptions(); }
        }
    }

    /// <summary>
    /// The appearances of a tree list's parts.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        /// <summary>The rows.</summary>
        public AppearanceObject Row { get; } = new AppearanceObject();

        /// <summary>The column headers.</summary>
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    #endregion

    /// <summary>
    /// What is at a point of a tree list.
    /// </summary>
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node, TreeListColumn column)
        {
            HitInfoType = hitInfoType;
            Node = node;
            Column = column;
        }

        /// <summary>The kind of place.</summary>
        public HitInfoType HitInfoType { get; }
        /// <summary>The node there, or null.</summary>
        public TreeListNode Node { get; }
        /// <summary>The column there, or null.</summary>
        public TreeListColumn Column { get; }
    }

    /// <summary>
    /// The selected nodes of a tree list.
    /// </summary>
    public class TreeListMultiSelection : IEnumerable
    {
        private readonly TreeList m_oTreeList;
        private readonly List<TreeListNode> m_oNodes = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList treeList)
        {
            m_oTreeList = treeList;
        }

        /// <summary>The number of selected nodes.</summary>
        public int Count => m_oNodes.Count;

        /// <summary>A selected node.</summary>
        public TreeListNode this[int index] => m_oNodes[index];

        /// <summary>Selects a node.</summary>
        public void Add(TreeListNode node)
        {
            if (node != null && !m_oNodes.Contains(node))
            {
                if (!m_oTreeList.OptionsSelection.MultiSelect)
                {
                    m_oNodes.Clear();
                }
                m_oNodes.Add(node);
                m_oTreeList.OnSelectionChanged();
            }
        }

        /// <summary>Unselects a node.</summary>
        public void Remove(TreeListNode node)
        {
            if (m_oNodes.Remove(node))
            {
                m_oTreeList.OnSelectionChanged();
            }
        }

        /// <summary>Unselects every node.</summary>
        public void Clear()
        {
            m_oNodes.Clear();
            m_oTreeList.OnSelectionChanged();
        }

        /// <summary>The node is selected.</summary>
        public bool Contains(TreeListNode node) => m_oNodes.Contains(node);

        /// <inheritdoc/>
        public IEnumerator GetEnumerator() => m_oNodes.ToList().GetEnumerator();

        internal void Set(IEnumerable<TreeListNode> nodes)
        {
            List<TreeListNode> list = nodes.ToList();
            if (!list.SequenceEqual(m_oNodes))
            {
                m_oNodes.Clear();
                m_oNodes.AddRange(list);
                m_oTreeList.OnSelectionChanged();
            }
        }

        internal void Keep(Func<TreeListNode, bool> keep) => m_oNodes.RemoveAll(n => !keep(n));
    }

    /// <summary>
    /// The bounds of a column header.
    /// </summary>
    public class ColumnInfo
    {
        internal ColumnInfo(Rectangle bounds)
        {
            Bounds = bounds;
        }

        /// <summary>The header's bounds in the tree list.</summary>
        public Rectangle Bounds { get; }
    }

    /// <summary>
    /// The bounds of a row.
    /// </summary>
    public class RowInfo
    {
        internal RowInfo(Rectangle bounds)
        {
            Bounds = bounds;
        }

        /// <summary>The row's bounds in the tree list.</summary>
        public Rectangle Bounds { get; }
    }

    /// <summary>
    /// The bounds of a tree list's shown rows.
    /// </summary>
    public class RowsInfoCollection
    {
        private readonly TreeList m_oTreeList;

        internal RowsInfoCollection(TreeList treeList)
        {
            m_oTreeList = treeList;
        }

        /// <summary>A shown node's row, or null.</summary>
        public RowInfo this[TreeListNode node]
        {
            get
            {
                Rectangle? bounds = m_oTreeList.GetRowBounds(node);
                return bounds == null ? null : new RowInfo(bounds.Value);
            }
        }
    }

    /// <summary>
    /// The header bounds of a tree list's visible columns.
    /// </summary>
    public class ColumnsInfoCollection
    {
        private readonly TreeList m_oTreeList;

        internal ColumnsInfoCollection(TreeList treeList)
        {
            m_oTreeList = treeList;
        }

        /// <summary>A visible column's header, or null.</summary>
        public ColumnInfo this[TreeListColumn column]
        {
            get
            {
                int x = 0;
                int height = m_oTreeList.Font.Height + 8;
                foreach (TreeListColumn visible in m_oTreeList.VisibleColumns)
                {
                    if (visible == column)
                    {
                        return new ColumnInfo(new Rectangle(x, 0, column.Width, height));
                    }
                    x += visible.Width;
                }
                return null;
            }
        }
    }

    /// <summary>
    /// The layout of a tree list.
    /// </summary>
    public class TreeListViewInfo
    {
        internal TreeListViewInfo(TreeList treeList)
        {
            ColumnsInfo = new ColumnsInfoCollection(treeList);
            RowsInfo = new RowsInfoCollection(treeList);
        }

        /// <summary>The column headers.</summary>
        public ColumnsInfoCollection ColumnsInfo { get; }

        /// <summary>The shown rows.</summary>
        public RowsInfoCollection RowsInfo { get; }
    }

    /// <summary>
    /// A list of nodes with columns, on a list view in details view.
    /// </summary>
    public class TreeList : BaseControl
    {
        private readonly ListView m_oListView;
        private readonly Dictionary<TreeListNode, ListViewItem> m_oRows = new Dictionary<TreeListNode, ListViewItem>();
        private TreeListNode m_oFocusedNode;
        private int m_nUpdate;
        private int m_nNextId;
        private bool m_bSyncing;

        /// <summary>Creates the tree list.</summary>
        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Selection = new TreeListMultiSelection(this);
            OptionsSelection = new TreeListOptionsSelection(this);
            OptionsView = new TreeListOptionsView(this);
            ViewInfo = new TreeListViewInfo(this);
            m_oListView = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Dock = DockStyle.Fill };
            m_oListView.SelectedIndexChanged += ListView_SelectedIndexChanged;
            m_oListView.ColumnClick += ListView_ColumnClick;
            m_oListView.ColumnWidthChanged += ListView_ColumnWidthChanged;
            m_oListView.MouseDown += (sender, e) => OnMouseDown(e);
            m_oListView.MouseUp += (sender, e) => OnMouseUp(e);
            m_oListView.MouseMove += (sender, e) => OnMouseMove(e);
            m_oListView.MouseClick += (sender, e) => OnMouseClick(e);
            m_oListView.MouseDoubleClick += (sender, e) => OnMouseDoubleClick(e);
            m_oListView.Click += (sender, e) => OnClick(e);
            m_oListView.DoubleClick += (sender, e) => OnDoubleClick(e);
            m_oListView.KeyDown += (sender, e) => OnKeyDown(e);
            m_oListView.KeyUp += (sender, e) => OnKeyUp(e);
            m_oListView.KeyPress += (sender, e) => OnKeyPress(e);
            Appearance.Row.Changed += (sender, e) => Appearance.Row.ApplyTo(m_oListView);
            Controls.Add(m_oListView);
            Size = new Size(200, 150);
        }

        #region Events

        /// <summary>Raised when another node got the focus.</summary>
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        /// <summary>Raised before a node gets the focus; the focus can be refused.</summary>
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        /// <summary>Raised to compare two nodes while sorting.</summary>
        public event CompareNodeValuesEventHandler CompareNodeValues;
        /// <summary>Raised to compare two nodes while sorting by a column whose SortMode is Custom.</summary>
        public event CustomColumnSortEventHandler CustomColumnSort;
        /// <summary>Raised to get the appearance of a node's row.</summary>
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        /// <summary>Raised when a column's settings changed.</summary>
        public event ColumnChangedEventHandler ColumnChanged;
        /// <summary>Raised when the sort columns changed, before the rows are sorted.</summary>
        public event EventHandler StartSorting;
        /// <summary>Raised when the selected nodes changed.</summary>
        public event EventHandler SelectionChanged;

        #endregion

        #region Properties

        /// <summary>The columns.</summary>
        public TreeListColumnCollection Columns { get; }

        /// <summary>The top-level nodes.</summary>
        public TreeListNodes Nodes { get; }

        /// <summary>The selected nodes.</summary>
        public TreeListMultiSelection Selection { get; }

        /// <summary>The node with the focus, or null.</summary>
        public TreeListNode FocusedNode
        {
            get { return m_oFocusedNode; }
            set { SetFocusedNode(value); }
        }

        /// <summary>The column with the focus.</summary>
        public TreeListColumn FocusedColumn { get; set; }

        /// <summary>The index of the first row shown.</summary>
        public int TopVisibleNodeIndex
        {
            get { return m_oListView.TopItem?.Index ?? 0; }
            set
            {
                if (value >= 0 && value < m_oListView.Items.Count)
                {
                    m_oListView.TopItem = m_oListView.Items[value];
                }
            }
        }

        /// <summary>The nodes are added by code, not bound to a data source: always so here.</summary>
        public bool IsUnboundMode => true;

        /// <summary>What the list is doing: cells are never edited in place here.</summary>
        public TreeListState State => TreeListState.Regular;

        /// <summary>The number of columns the rows are sorted by.</summary>
        public int SortedColumnCount => SortColumns.Count;

        /// <summary>The border.</summary>
        public BorderStyles BorderStyle
        {
            get { return m_oListView.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { m_oListView.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
        }

        /// <summary>The appearances of the parts.</summary>
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        /// <summary>The layout.</summary>
        public TreeListViewInfo ViewInfo { get; }

        /// <summary>The bounds of the column customization form.</summary>
        public Rectangle CustomizationFormBounds { get; set; }

        /// <summary>The bar manager whose menus the list uses.</summary>
        public object MenuManager { get; set; }

        /// <summary>The settings items of the cell editors.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>Behaviour settings.</summary>
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        /// <summary>Find settings.</summary>
        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();
        /// <summary>Menu settings.</summary>
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        /// <summary>Navigation settings.</summary>
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        /// <summary>Selection settings.</summary>
        public TreeListOptionsSelection OptionsSelection { get; }
        /// <summary>View settings.</summary>
        public TreeListOptionsView OptionsView { get; }

        internal bool Contains(TreeListNode node) => Nodes.ContainsDeep(node);

        internal Rectangle? GetRowBounds(TreeListNode node)
        {
            return node != null && m_oRows.TryGetValue(node, out ListViewItem row) ? row.Bounds : (Rectangle?)null;
        }

        internal IEnumerable<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

        private List<TreeListColumn> SortColumns => Columns.Where(c => c.SortOrder != SortOrder.None).ToList();

        #endregion

        #region Methods

        /// <summary>Adds a node with values by column index under a parent node id (-1 for the top) and returns it.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeById(Nodes, parentNodeId));
        }

        /// <summary>Adds a node with values by column index under a parent node id (-1 for the top) and returns it; the list shows no node images.</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            return AppendNode(nodeData, parentNodeId);
        }

        /// <summary>Adds a node with values by column index under a parent node (null for the top) and returns it.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(m_nNextId++, this);
            if (nodeData is object[] values)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    node.SetValueQuiet(i, values[i]);
                }
            }
            (parentNode == null ? Nodes : parentNode.Nodes).AddNode(node);
            if (OptionsNavigation.AutoFocusNewNode)
            {
                SetFocusedNode(node);
            }
            return node;
        }

        /// <summary>The column rows are sorted by at an index of the sort columns.</summary>
        public TreeListColumn GetSortColumn(int index) => SortColumns[index];

        /// <summary>Gives a node the focus, unless BeforeFocusNode refuses it, and selects it alone.</summary>
        public void SetFocusedNode(TreeListNode node)
        {
            if (node == m_oFocusedNode)
            {
                return;
            }
            var before = new BeforeFocusNodeEventArgs(m_oFocusedNode, node);
            if (node != null)
            {
                BeforeFocusNode?.Invoke(this, before);
                if (!before.CanFocus)
                {
                    ShowSelection();
                    return;
                }
            }
            TreeListNode old = m_oFocusedNode;
            m_oFocusedNode = node;
            if (node != null && !Selection.Contains(node))
            {
                Selection.Set(new[] { node });
            }
            ShowSelection();
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
        }

        /// <summary>Scrolls a node into view.</summary>
        public void MakeNodeVisible(TreeListNode node)
        {
            if (node != null && m_oRows.TryGetValue(node, out ListViewItem row))
            {
                row.EnsureVisible();
            }
        }

        /// <summary>Gives the first row the focus.</summary>
        public void MoveFirst() => SetFocusedNode(VisibleNodes().FirstOrDefault());

        /// <summary>Gives the last row the focus.</summary>
        public void MoveLast() => SetFocusedNode(VisibleNodes().LastOrDefault());

        /// <summary>Ends a search typed into the list.</summary>
        public void StopIncrementalSearch()
        {
        }

        /// <summary>What is at a point of the list.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            ListViewHitTestInfo hit = m_oListView.HitTest(point);
            TreeListNode node = hit.Item?.Tag as TreeListNode;
            TreeListColumn column = null;
            if (hit.SubItem != null && hit.Item != null)
            {
                int index = hit.Item.SubItems.IndexOf(hit.SubItem);
                column = VisibleColumns.ElementAtOrDefault(index);
            }
            return new TreeListHitInfo(node == null ? HitInfoType.Empty : HitInfoType.Cell, node, column);
        }

        /// <summary>Holds the redrawing until EndUpdate.</summary>
        public void BeginUpdate() => m_nUpdate++;

        /// <summary>Redraws after a batch of changes.</summary>
        public void EndUpdate()
        {
            if (m_nUpdate > 0 && --m_nUpdate == 0)
            {
                RefreshView();
            }
        }

        /// <summary>Holds the redrawing while nodes are loaded.</summary>
        public void BeginUnboundLoad() => BeginUpdate();

        /// <summary>Redraws after nodes were loaded.</summary>
        public void EndUnboundLoad() => EndUpdate();

        /// <summary>Holds the redrawing while bound nodes are reloaded.</summary>
        public void LockReloadNodes() => BeginUpdate();

        /// <summary>Redraws after bound nodes were reloaded.</summary>
        public void UnlockReloadNodes() => EndUpdate();

        #endregion

        #region Internals

        internal void OnColumnChanged(TreeListColumn column)
        {
            ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(column));
            RefreshView();
        }

        internal void OnSortChanged()
        {
            StartSorting?.Invoke(this, EventArgs.Empty);
            RefreshView();
        }

        internal void OnNodesChanged()
        {
            Selection.Keep(n => n.TreeList == this);
            if (m_oFocusedNode != null && m_oFocusedNode.TreeList != this)
            {
                SetFocusedNode(null);
            }
            RefreshView();
        }

        internal void ApplyOptions()
        {
            m_oListView.MultiSelect = OptionsSelection.MultiSelect;
            m_oListView.HeaderStyle = OptionsView.ShowColumns ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None;
        }

        /// <summary>The shown nodes in row order.</summary>
        internal List<TreeListNode> VisibleNodes()
        {
            var rows = new List<TreeListNode>();
            AddVisible(Nodes, rows);
            return rows;
        }

        /// <summary>Shows the nodes and columns again.</summary>
        internal void RefreshView()
        {
            if (m_nUpdate > 0)
            {
                return;
            }
            List<TreeListColumn> columns = VisibleColumns.ToList();
            m_bSyncing = true;
            m_oListView.BeginUpdate();
            try
            {
                m_oListView.Columns.Clear();
                foreach (TreeListColumn column in columns)
                {
                    string mark = column.SortOrder == SortOrder.Ascending ? " \u25B2" : column.SortOrder == SortOrder.Descending ? " \u25BC" : string.Empty;
                    m_oListView.Columns.Add(string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption + mark, column.Width);
                }
                m_oListView.Items.Clear();
                m_oRows.Clear();
                foreach (TreeListNode node in VisibleNodes())
                {
                    var row = new ListViewItem(columns.Select((c, i) => (i == 0 ? new string(' ', node.Level * 4) : string.Empty) + c.GetDisplayText(node.GetValue(c.AbsoluteIndex))).DefaultIfEmpty(string.Empty).ToArray()) { Tag = node };
                    if (NodeCellStyle != null && columns.Count > 0)
                    {
                        var appearance = new AppearanceObject { Font = m_oListView.Font, ForeColor = m_oListView.ForeColor };
                        NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, columns[0], appearance));
                        row.Font = appearance.Font;
                        row.ForeColor = appearance.ForeColor;
                    }
                    m_oRows[node] = row;
                    m_oListView.Items.Add(row);
                }
            }
            finally
            {
                m_oListView.EndUpdate();
                m_bSyncing = false;
            }
            ShowSelection();
        }

        internal void OnSelectionChanged()
        {
            ShowSelection();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Marks the selected rows and the focused one in the list view.</summary>
        internal void ShowSelection()
        {
            m_bSyncing = true;
            try
            {
                foreach (KeyValuePair<TreeListNode, ListViewItem> pair in m_oRows)
                {
                    pair.Value.Selected = Selection.Contains(pair.Key);
                    pair.Value.Focused = pair.Key == m_oFocusedNode;
                }
            }
            finally
            {
                m_bSyncing = false;
            }
        }

        private void AddVisible(TreeListNodes nodes, List<TreeListNode> rows)
        {
            List<TreeListNode> ordered = nodes.Cast<TreeListNode>().ToList();
            TreeListColumn sortColumn = SortColumns.FirstOrDefault();
            if (sortColumn != null)
            {
                ordered = ordered.OrderBy(n => n, Comparer<TreeListNode>.Create((a, b) => CompareNodes(a, b, sortColumn))).ToList();
            }
            foreach (TreeListNode node in ordered)
            {
                if (!node.Visible)
                {
                    continue;
                }
                rows.Add(node);
                if (node.Expanded)
                {
                    AddVisible(node.Nodes, rows);
                }
            }
        }

        private int CompareNodes(TreeListNode node1, TreeListNode node2, TreeListColumn column)
        {
            object value1 = node1.GetValue(column.AbsoluteIndex);
            object value2 = node2.GetValue(column.AbsoluteIndex);
            int result;
            try
            {
                result = Comparer.Default.Compare(value1, value2);
            }
            catch (ArgumentException)
            {
                result = string.Compare(value1?.ToString(), value2?.ToString(), StringComparison.CurrentCulture);
            }
            if (column.SortMode == ColumnSortMode.Custom)
            {
                var custom = new CustomColumnSortEventArgs(node1, node2, value1, value2, column, column.SortOrder, result);
                CustomColumnSort?.Invoke(this, custom);
                result = custom.Result;
            }
            else
            {
                var compare = new CompareNodeValuesEventArgs(node1, node2, value1, value2, column, column.SortOrder, result);
                CompareNodeValues?.Invoke(this, compare);
                result = compare.Result;
            }
            return column.SortOrder == SortOrder.Descending ? -result : result;
        }

        private static TreeListNode FindNodeById(TreeListNodes nodes, int id)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Id == id)
                {
                    return node;
                }
                TreeListNode child = FindNodeById(node.Nodes, id);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bSyncing)
            {
                return;
            }
            if (Control.MouseButtons == MouseButtons.Right)
            {
                ShowSelection();
                return;
            }
            var selected = m_oListView.SelectedItems.Cast<ListViewItem>().Select(i => (TreeListNode)i.Tag).ToList();
            TreeListNode focused = m_oListView.FocusedItem?.Tag as TreeListNode;
            if (focused == null || !selected.Contains(focused))
            {
                focused = selected.LastOrDefault();
            }
            Selection.Set(selected);
            if (focused != null)
            {
                SetFocusedNode(focused);
            }
        }

        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            TreeListColumn column = VisibleColumns.ElementAtOrDefault(e.Column);
            if (column == null || !column.OptionsColumn.AllowSort)
            {
                return;
            }
            SortOrder order = column.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            column.SortOrder = order;
        }

        private void ListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (!m_bSyncing)
            {
                TreeListColumn column = VisibleColumns.ElementAtOrDefault(e.ColumnIndex);
                column?.SetWidthQuiet(m_oListView.Columns[e.ColumnIndex].Width);
            }
        }

        #endregion
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraTreeList.Columns;

    /// <summary>
    /// A row of a tree list: its values by column, its child nodes and its data.
    /// </summary>
    public class TreeListNode
    {
        private readonly Dictionary<int, object> m_oValues = new Dictionary<int, object>();
        private bool m_bVisible = true;
        private bool m_bExpanded = true;

        internal TreeListNode(int id, TreeList treeList)
        {
            Id = id;
            Owner = treeList;
            Nodes = new TreeListNodes(treeList, this);
        }

        /// <summary>The node's number.</summary>
        public int Id { get; }

        /// <summary>The tree list the node is in, or null once removed.</summary>
        public TreeList TreeList => Owner != null && Owner.Contains(this) ? Owner : null;

        /// <summary>The parent node, or null at the top.</summary>
        public TreeListNode ParentNode { get; internal set; }

        /// <summary>The child nodes.</summary>
        public TreeListNodes Nodes { get; }

        /// <summary>Data of the caller.</summary>
        public object Tag { get; set; }

        /// <summary>The depth: 0 at the top.</summary>
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        /// <summary>The node shows.</summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; Owner?.OnNodesChanged(); }
        }

        /// <summary>The child nodes show.</summary>
        public bool Expanded
        {
            get { return m_bExpanded; }
            set { m_bExpanded = value; Owner?.OnNodesChanged(); }
        }

        /// <summary>The node is selected.</summary>
        public bool Selected
        {
            get { return Owner != null && Owner.Selection.Contains(this); }
            set
            {
                if (value)
                {
                    Owner?.Selection.Add(this);
                }
                else
                {
                    Owner?.Selection.Remove(this);
                }
            }
        }

        /// <summary>The node has the focus.</summary>
        public bool Focused => Owner != null && Owner.FocusedNode == this;

        /// <summary>The next shown node, or null.</summary>
        public TreeListNode NextVisibleNode => Sibling(1);

        /// <summary>The previous shown node, or null.</summary>
        public TreeListNode PrevVisibleNode => Sibling(-1);

        /// <summary>A value by column index, column or field name.</summary>
        public object this[object column]
        {
            get { return GetValue(column); }
            set { SetValue(column, value); }
        }

        private TreeList Owner { get; }

        /// <summary>A value by column index, column or field name.</summary>
        public object GetValue(object column)
        {
            int index = IndexOf(column);
            return index >= 0 && m_oValues.TryGetValue(index, out object value) ? value : null;
        }

        /// <summary>Sets a value by column index, column or field name.</summary>
        public void SetValue(object column, object value)
        {
            int index = IndexOf(column);
            if (index >= 0)
            {
                m_oValues[index] = value;
                Owner?.RefreshView();
            }
        }

        internal void SetValueQuiet(int index, object value) => m_oValues[index] = value;

        private int IndexOf(object column)
        {
            switch (column)
            {
                case int index: return index;
                case TreeListColumn treeListColumn: return treeListColumn.AbsoluteIndex;
                case string fieldName: return Owner?.Columns[fieldName]?.AbsoluteIndex ?? -1;
                default: return -1;
            }
        }

        private TreeListNode Sibling(int step)
        {
            List<TreeListNode> rows = Owner?.VisibleNodes();
            int index = rows == null ? -1 : rows.IndexOf(this);
            if (index < 0 || index + step < 0 || index + step >= rows.Count)
            {
                return null;
            }
            return rows[index + step];
        }
    }

    /// <summary>
    /// The child nodes of a tree list or a node.
    /// </summary>
    public class TreeListNodes : IEnumerable
    {
        private readonly List<TreeListNode> m_oNodes = new List<TreeListNode>();
        private readonly TreeList m_oTreeList;
        private readonly TreeListNode m_oParent;

        internal TreeListNodes(TreeList treeList, TreeListNode parent)
        {
            m_oTreeList = treeList;
            m_oParent = parent;
        }

        /// <summary>The number of nodes.</summary>
        public int Count => m_oNodes.Count;

        /// <summary>A node.</summary>
        public TreeListNode this[int index] => m_oNodes[index];

        /// <summary>Removes a node.</summary>
        public void Remove(TreeListNode node)
        {
            if (m_oNodes.Remove(node))
            {
                m_oTreeList.OnNodesChanged();
            }
        }

        /// <summary>Removes every node.</summary>
        public void Clear()
        {
            m_oNodes.Clear();
            m_oTreeList.OnNodesChanged();
        }

        /// <inheritdoc/>
        public IEnumerator GetEnumerator() => m_oNodes.ToList().GetEnumerator();

        internal void AddNode(TreeListNode node)
        {
            node.ParentNode = m_oParent;
            m_oNodes.Add(node);
            m_oTreeList.OnNodesChanged();
        }

        internal bool ContainsDeep(TreeListNode node) => m_oNodes.Contains(node) || m_oNodes.Any(n => n.Nodes.ContainsDeep(node));
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList.Data;

    /// <summary>Column settings of a tree list column.</summary>
    public class TreeListOptionsColumn
    {
        /// <summary>Cells can be edited.</summary>
        public bool AllowEdit { get; set; } = true;
        /// <summary>Cells can take the focus.</summary>
        public bool AllowFocus { get; set; } = true;
        /// <summary>The column can be moved.</summary>
        public bool AllowMove { get; set; } = true;
        /// <summary>The column can be moved to the customization form.</summary>
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        /// <summary>The column can be resized.</summary>
        public bool AllowSize { get; set; } = true;
        /// <summary>A header click sorts by the column.</summary>
        public bool AllowSort { get; set; } = true;
        /// <summary>The column keeps its width.</summary>
        public bool FixedWidth { get; set; }
        /// <summary>Cells are read-only.</summary>
        public bool ReadOnly { get; set; }
        /// <summary>The column is listed in the customization form.</summary>
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>Filter settings of a tree list column.</summary>
    public class TreeListOptionsColumnFilter
    {
        /// <summary>The column can be filtered.</summary>
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>Image settings of a column header.</summary>
    public class TreeListColumnImageOptions
    {
        /// <summary>The image's alignment.</summary>
        public StringAlignment Alignment { get; set; }
    }

    /// <summary>
    /// A column of a tree list: the field it shows, its header, width, order and sorting.
    /// </summary>
    public class TreeListColumn
    {
        private string m_strCaption = string.Empty;
        private bool m_bVisible;
        private int m_nVisibleIndex = -1;
        private int m_nWidth = 75;
        private SortOrder m_eSortOrder;

        /// <summary>The tree list of the column.</summary>
        public TreeList TreeList { get; internal set; }

        /// <summary>The column's name.</summary>
        public string Name { get; set; }

        /// <summary>The field the column shows.</summary>
        public string FieldName { get; set; } = string.Empty;

        /// <summary>The header text; the field name when empty.</summary>
        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; Changed(); }
        }

        /// <summary>The column shows.</summary>
        public bool Visible
        {
            get { return m_bVisible; }
            set
            {
                m_bVisible = value;
                if (value && m_nVisibleIndex < 0)
                {
                    m_nVisibleIndex = TreeList == null ? 0 : TreeList.Columns.Count(c => c.Visible && c != this);
                }
                else if (!value)
                {
                    m_nVisibleIndex = -1;
                }
                Changed();
            }
        }

        /// <summary>The position among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return m_nVisibleIndex; }
            set { m_nVisibleIndex = value; m_bVisible = value >= 0; Changed(); }
        }

        /// <summary>The width.</summary>
        public int Width
        {
            get { return m_nWidth; }
            set { m_nWidth = value; Changed(); }
        }

        /// <summary>The index in the tree list's columns.</summary>
        public int AbsoluteIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);

        /// <summary>The sort order; setting it sorts the rows.</summary>
        public SortOrder SortOrder
        {
            get { return m_eSortOrder; }
            set
            {
                if (m_eSortOrder != value)
                {
                    m_eSortOrder = value;
                    TreeList?.OnSortChanged();
                }
            }
        }

        /// <summary>How the rows are compared: Custom raises CustomColumnSort.</summary>
        public ColumnSortMode SortMode { get; set; }

        /// <summary>The settings of the cell editor.</summary>
        public RepositoryItem ColumnEdit { get; set; }

        /// <summary>How values are shown.</summary>
        public FormatInfo Format { get; } = new FormatInfo();

        /// <summary>The kind of values of an unbound column.</summary>
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>Typing finds a row by this column.</summary>
        public bool AllowIncrementalSearch { get; set; } = true;

        /// <summary>The appearance of the cells.</summary>
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        /// <summary>The appearance of the header.</summary>
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        /// <summary>The header image settings.</summary>
        public TreeListColumnImageOptions ImageOptions { get; } = new TreeListColumnImageOptions();

        /// <summary>Column settings.</summary>
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        /// <summary>Filter settings.</summary>
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        internal string GetDisplayText(object value)
        {
            if (ColumnEdit is RepositoryItemImageComboBox imageCombo)
            {
                foreach (ImageComboBoxItem item in imageCombo.Items)
                {
                    if (Equals(item.Value, value))
                    {
                        return item.Description;
                    }
                }
            }
            return Format.GetDisplayText(value);
        }

        internal void SetWidthQuiet(int width) => m_nWidth = width;

        private void Changed() => TreeList?.OnColumnChanged(this);
    }

    /// <summary>
    /// The columns of a tree list.
    /// </summary>
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList m_oTreeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            m_oTreeList = treeList;
        }

        /// <summary>A column by field name, or null.</summary>
        public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        /// <summary>Adds columns.</summary>
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Items.Add(column);
                column.TreeList = m_oTreeList;
            }
            m_oTreeList.RefreshView();
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.TreeList = m_oTreeList;
            m_oTreeList.RefreshView();
        }
    }
}

namespace DevExpress.XtraTreeList.Data
{
    /// <summary>The kind of values of an unbound column.</summary>
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Menu
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Columns;

    /// <summary>
    /// The menu of a column header: sort ascending, descending, or clear the sorting.
    /// </summary>
    public class TreeListColumnMenu
    {
        private readonly TreeList m_oTreeList;
        private TreeListColumn m_oColumn;

        /// <summary>Creates the menu of a tree list.</summary>
        public TreeListColumnMenu(TreeList treeList)
        {
            m_oTreeList = treeList;
        }

        /// <summary>Sets the column the menu is for.</summary>
        public void Init(TreeListColumn column)
        {
            m_oColumn = column;
        }

        /// <summary>Shows the menu at a point of the tree list.</summary>
        public void Show(Point point)
        {
            if (m_oColumn == null)
            {
                return;
            }
            var menu = new ContextMenuStrip();
            menu.Items.Add("Sort Ascending", null, (sender, e) => m_oColumn.SortOrder = SortOrder.Ascending);
            menu.Items.Add("Sort Descending", null, (sender, e) => m_oColumn.SortOrder = SortOrder.Descending);
            menu.Items.Add("Clear Sorting", null, (sender, e) => m_oColumn.SortOrder = SortOrder.None);
            menu.Show(m_oTreeList, point);
        }
    }
}

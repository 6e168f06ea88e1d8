// Stand-in for the DevExpress control suite, written from the calls of this program: the grid
// control on a Windows Forms data grid view. Its grid view lists the rows of the data source
// (a list, or a list source such as a table) in its columns, filtered by a simple filter
// string, and gives unbound columns their values through CustomUnboundColumnData.
namespace DevExpress.XtraGrid
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>How a column's rows are compared when sorting.</summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>
    /// A grid: shows its main view's rows of the data source.
    /// </summary>
    public class GridControl : BaseControl
    {
        private object m_oDataSource;
        private BaseView m_oMainView;

        /// <summary>Creates the grid.</summary>
        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
            };
            Controls.Add(Grid);
        }

        /// <summary>The rows.</summary>
        public object DataSource
        {
            get { return m_oDataSource; }
            set { m_oDataSource = value; m_oMainView?.OnDataSourceChanged(); }
        }

        /// <summary>The view that shows the rows.</summary>
        public BaseView MainView
        {
            get { return m_oMainView; }
            set
            {
                m_oMainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                }
            }
        }

        /// <summary>The views of the grid.</summary>
        public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();

        internal DataGridView Grid { get; }
    }

    /// <summary>
    /// The views of a grid.
    /// </summary>
    public class BaseViewCollection : List<BaseView>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>When the filter panel shows.</summary>
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    /// <summary>
    /// Arguments of CustomUnboundColumnData: the column and row whose value is asked for.
    /// </summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        /// <summary>Creates the arguments.</summary>
        public CustomColumnDataEventArgs(DevExpress.XtraGrid.Columns.GridColumn column, int listSourceRowIndex, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Value = value;
            IsGetData = isGetData;
        }

        /// <summary>The column.</summary>
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
        /// <summary>The row's index in the data source.</summary>
        public int ListSourceRowIndex { get; }
        /// <summary>The value; a handler sets it when IsGetData.</summary>
        public object Value { get; set; }
        /// <summary>The value is asked for (not given back).</summary>
        public bool IsGetData { get; }
        /// <summary>The value is given back.</summary>
        public bool IsSetData => !IsGetData;
    }

    /// <summary>Handles CustomUnboundColumnData.</summary>
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>
    /// A view of a grid's rows.
    /// </summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl m_oGridControl;

        /// <summary>The grid of the view.</summary>
        public GridControl GridControl
        {
            get { return m_oGridControl; }
            set
            {
                if (m_oGridControl == value)
                {
                    return;
                }
                m_oGridControl = value;
                if (value != null)
                {
                    OnGridAttached(value);
                }
            }
        }

        /// <summary>The view's name.</summary>
        public string Name { get; set; }

        /// <summary>Called when the view is given its grid.</summary>
        protected virtual void OnGridAttached(GridControl grid)
        {
        }

        /// <summary>Called when the grid's data source changed.</summary>
        protected internal virtual void OnDataSourceChanged()
        {
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>Behaviour settings of a grid view.</summary>
    public class GridOptionsBehavior
    {
        /// <summary>Cells can be edited.</summary>
        public bool Editable { get; set; } = true;
    }

    /// <summary>Customization settings of a grid view.</summary>
    public class GridOptionsCustomization
    {
        /// <summary>The user can filter.</summary>
        public bool AllowFilter { get; set; } = true;
        /// <summary>The user can group.</summary>
        public bool AllowGroup { get; set; } = true;
        /// <summary>The user can sort.</summary>
        public bool AllowSort { get; set; } = true;
    }

    /// <summary>Filter settings of a grid view.</summary>
    public class GridOptionsFilter
    {
        /// <summary>The filter editor can open.</summary>
        public bool AllowFilterEditor { get; set; } = true;
    }

    /// <summary>Selection settings of a grid view.</summary>
    public class GridOptionsSelection
    {
        /// <summary>The focused cell is marked apart from its row.</summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    /// <summary>View settings of a grid view.</summary>
    public class GridOptionsView
    {
        private readonly GridView m_oView;
        private bool m_bColumnAutoWidth = true;
        private bool m_bShowColumnHeaders = true;

        internal GridOptionsView(GridView view)
        {
            m_oView = view;
        }

        /// <summary>Columns share the grid's width.</summary>
        public bool ColumnAutoWidth
        {
            get { return m_bColumnAutoWidth; }
            set { m_bColumnAutoWidth = value; m_oView.ApplyOptions(); }
        }

        /// <summary>Column headers show.</summary>
        public bool ShowColumnHeaders
        {
            get { return m_bShowColumnHeaders; }
            set { m_bShowColumnHeaders = value; m_oView.ApplyOptions(); }
        }

        /// <summary>Even rows have their own appearance.</summary>
        public bool EnableAppearanceEvenRow { get; set; }
        /// <summary>Detail buttons show.</summary>
        public bool ShowDetailButtons { get; set; } = true;
        /// <summary>When the filter panel shows.</summary>
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        /// <summary>The group panel shows.</summary>
        public bool ShowGroupPanel { get; set; } = true;
        /// <summary>Horizontal grid lines show.</summary>
        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
        /// <summary>The row indicator shows.</summary>
        public bool ShowIndicator { get; set; } = true;
    }

    /// <summary>
    /// A view of rows in columns. Row handles are the indexes of the rows the filter lets through.
    /// </summary>
    public class GridView : BaseView
    {
        private readonly List<int> m_oRows = new List<int>();
        private string m_strActiveFilterString;
        private int m_nRowHeight = -1;
        private bool m_bFilling;

        /// <summary>Creates the view.</summary>
        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsView = new GridOptionsView(this);
        }

        /// <summary>Raised to get (or give back) an unbound column's value.</summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        /// <summary>Raised when the grid is clicked.</summary>
        public event EventHandler Click;
        /// <summary>Raised when a key is released in the grid.</summary>
        public event KeyEventHandler KeyUp;

        /// <summary>The columns.</summary>
        public GridColumnCollection Columns { get; }

        /// <summary>Behaviour settings.</summary>
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        /// <summary>Customization settings.</summary>
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        /// <summary>Filter settings.</summary>
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        /// <summary>Selection settings.</summary>
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        /// <summary>View settings.</summary>
        public GridOptionsView OptionsView { get; }

        /// <summary>The number of rows the filter lets through.</summary>
        public int RowCount => m_oRows.Count;

        /// <summary>The row height; -1 for the default.</summary>
        public int RowHeight
        {
            get { return m_nRowHeight > 0 ? m_nRowHeight : (Grid?.RowTemplate.Height ?? 20); }
            set { m_nRowHeight = value; ApplyOptions(); }
        }

        /// <summary>The handle of the focused row, or -1.</summary>
        public int FocusedRowHandle
        {
            get { return Grid?.CurrentCell == null ? -1 : Grid.CurrentCell.RowIndex; }
            set
            {
                if (Grid != null && value >= 0 && value < Grid.Rows.Count && Grid.ColumnCount > 0)
                {
                    Grid.CurrentCell = Grid.Rows[value].Cells[Math.Max(0, FocusedColumnIndex)];
                }
            }
        }

        /// <summary>The focused column.</summary>
        public GridColumn FocusedColumn { get; set; }

        /// <summary>
        /// A filter of the form "[Field] = 'text'" or "[Field] LIKE 'text%'" (case-insensitive);
        /// null or empty shows every row.
        /// </summary>
        public string ActiveFilterString
        {
            get { return m_strActiveFilterString; }
            set { m_strActiveFilterString = value; Fill(); }
        }

        private DataGridView Grid => GridControl?.Grid;

        private IList Source => ListBindingHelper.GetList(GridControl?.DataSource) as IList;

        private int FocusedColumnIndex => FocusedColumn == null ? 0 : Columns.VisibleColumns.IndexOf(FocusedColumn);

        /// <summary>A cell value by row handle and column.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            IList source = Source;
            if (column == null || source == null || rowHandle < 0 || rowHandle >= m_oRows.Count)
            {
                return null;
            }
            int index = m_oRows[rowHandle];
            return GetValue(source[index], index, column);
        }

        /// <summary>A cell value by row handle and field name.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns[fieldName]);

        /// <summary>Focuses the next row.</summary>
        public void MoveNext() => FocusedRowHandle = Math.Min(FocusedRowHandle + 1, RowCount - 1);

        /// <summary>Focuses the previous row.</summary>
        public void MovePrev() => FocusedRowHandle = Math.Max(FocusedRowHandle - 1, 0);

        /// <summary>Sizes the columns to their contents.</summary>
        public void BestFitColumns() => Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

        /// <summary>What is at a point of the grid.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            DataGridView.HitTestInfo hit = Grid?.HitTest(point.X, point.Y);
            return new GridHitInfo(hit == null || hit.Type != DataGridViewHitTestType.Cell ? -1 : hit.RowIndex);
        }

        /// <inheritdoc/>
        protected override void OnGridAttached(GridControl grid)
        {
            grid.Grid.Click += (sender, e) => Click?.Invoke(this, e);
            grid.Grid.KeyUp += (sender, e) => KeyUp?.Invoke(this, e);
            grid.Grid.CurrentCellChanged += (sender, e) =>
            {
                if (!m_bFilling && Grid.CurrentCell != null)
                {
                    FocusedColumn = Columns.VisibleColumns.ElementAtOrDefault(Grid.CurrentCell.ColumnIndex);
                }
            };
            ApplyOptions();
            Fill();
        }

        /// <inheritdoc/>
        protected internal override void OnDataSourceChanged()
        {
            if (Columns.Count == 0)
            {
                AddSourceColumns();
            }
            Fill();
        }

        internal void ApplyOptions()
        {
            if (Grid == null)
            {
                return;
            }
            Grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            Grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (m_nRowHeight > 0)
            {
                Grid.RowTemplate.Height = m_nRowHeight;
            }
        }

        /// <summary>Shows the columns and the rows the filter lets through.</summary>
        internal void Fill()
        {
            DataGridView grid = Grid;
            if (grid == null)
            {
                return;
            }
            m_bFilling = true;
            try
            {
                List<GridColumn> columns = Columns.VisibleColumns;
                grid.Rows.Clear();
                grid.Columns.Clear();
                foreach (GridColumn column in columns)
                {
                    int index = grid.Columns.Add(column.FieldName, string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption);
                    grid.Columns[index].Width = column.Width;
                }
                m_oRows.Clear();
                IList source = Source;
                if (source == null || columns.Count == 0)
                {
                    return;
                }
                Func<int, bool> filter = ParseFilter();
                m_oRows.AddRange(Enumerable.Range(0, source.Count).Where(filter));
                GridColumn sortColumn = Columns.FirstOrDefault(c => c.SortOrder != DevExpress.Data.ColumnSortOrder.None);
                if (sortColumn != null)
                {
                    Func<int, object> key = i => sortColumn.SortMode == ColumnSortMode.DisplayText
                        ? GetValue(source[i], i, sortColumn)?.ToString() ?? string.Empty
                        : GetValue(source[i], i, sortColumn);
                    List<int> sorted = sortColumn.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending
                        ? m_oRows.OrderBy(key, Comparer<object>.Default).ToList()
                        : m_oRows.OrderByDescending(key, Comparer<object>.Default).ToList();
                    m_oRows.Clear();
                    m_oRows.AddRange(sorted);
                }
                foreach (int i in m_oRows)
                {
                    grid.Rows.Add(columns.Select(c => GetValue(source[i], i, c)).ToArray());
                }
            }
            finally
            {
                m_bFilling = false;
            }
        }

        private object GetValue(object row, int index, GridColumn column)
        {
            if (column.UnboundType != DevExpress.Data.UnboundColumnType.Bound)
            {
                var e = new CustomColumnDataEventArgs(column, index, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            if (row == null || column.FieldName == GridColumn.ListItemFieldName && IsSimple(row.GetType()))
            {
                return row;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
            return property?.GetValue(row);
        }

        private Func<int, bool> ParseFilter()
        {
            Match match = Regex.Match(m_strActiveFilterString ?? string.Empty, @"^\s*\[(.+?)\]\s*(=|LIKE)\s*'(.*)'\s*$", RegexOptions.IgnoreCase);
            GridColumn column = match.Success ? Columns[match.Groups[1].Value] : null;
            if (column == null)
            {
                return i => true;
            }
            string text = match.Groups[3].Value.Replace("''", "'");
            bool like = match.Groups[2].Value.Equals("LIKE", StringComparison.OrdinalIgnoreCase);
            string pattern = like ? "^" + Regex.Escape(text).Replace("%", ".*").Replace("_", ".") + "$" : "^" + Regex.Escape(text) + "$";
            var regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            IList source = Source;
            return i => regex.IsMatch(GetValue(source[i], i, column)?.ToString() ?? string.Empty);
        }

        private void AddSourceColumns()
        {
            object dataSource = GridControl?.DataSource;
            if (dataSource == null)
            {
                return;
            }
            Type itemType = ListBindingHelper.GetListItemType(dataSource);
            if (IsSimple(itemType))
            {
                Columns.Add(new GridColumn { FieldName = GridColumn.ListItemFieldName, Visible = true });
                return;
            }
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(dataSource))
            {
                Columns.Add(new GridColumn { FieldName = property.Name, Visible = true });
            }
        }

        private static bool IsSimple(Type type) => type == null || type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// What is at a point of a grid view.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        /// <summary>The handle of the row there, or -1.</summary>
        public int RowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using DevExpress.Data;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// A column of a grid view.
    /// </summary>
    public class GridColumn
    {
        internal const string ListItemFieldName = "Column";

        private bool m_bVisible;
        private int m_nVisibleIndex = -1;
        private string m_strCaption = string.Empty;
        private ColumnSortOrder m_eSortOrder;

        /// <summary>The view of the column.</summary>
        public GridView View { get; internal set; }

        /// <summary>The column's name.</summary>
        public string Name { get; set; }

        /// <summary>The field the column shows.</summary>
        public string FieldName { get; set; } = string.Empty;

        /// <summary>The header text; the field name when empty.</summary>
        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value ?? string.Empty; View?.Fill(); }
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
                    m_nVisibleIndex = View == null ? 0 : View.Columns.Count(c => c.Visible && c != this);
                }
                else if (!value)
                {
                    m_nVisibleIndex = -1;
                }
                View?.Fill();
            }
        }

        /// <summary>The position among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return m_nVisibleIndex; }
            set { m_nVisibleIndex = value; m_bVisible = value >= 0; View?.Fill(); }
        }

        /// <summary>The width.</summary>
        public int Width { get; set; } = 75;

        /// <summary>The index in the view's columns.</summary>
        public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);

        /// <summary>The kind of values of an unbound column; Bound for a data source field.</summary>
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>How rows are compared when sorting.</summary>
        public ColumnSortMode SortMode { get; set; }

        /// <summary>The sort order; setting it sorts the rows.</summary>
        public ColumnSortOrder SortOrder
        {
            get { return m_eSortOrder; }
            set { m_eSortOrder = value; View?.Fill(); }
        }
    }

    /// <summary>
    /// The columns of a grid view.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView m_oView;

        internal GridColumnCollection(GridView view)
        {
            m_oView = view;
        }

        /// <summary>A column by field name, or null.</summary>
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        /// <summary>Adds columns.</summary>
        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        internal List<GridColumn> VisibleColumns => this.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        /// <inheritdoc/>
        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = m_oView;
            m_oView.Fill();
        }
    }
}

namespace DevExpress.Data
{
    /// <summary>The kind of values of an unbound grid column.</summary>
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

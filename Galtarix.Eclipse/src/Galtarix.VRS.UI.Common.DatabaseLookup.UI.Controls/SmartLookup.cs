namespace Galtarix.VRS.UI.Common.DatabaseLookup.UI.Controls
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Data.Query;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;

    /// <summary>
    /// The editor of a database look-up field: a look-up list over the rows of a look-up table,
    /// either the whole table (read once) or, for a connection table, the rows starting with what
    /// is keyed (read as it is keyed). It keeps the values of the row of the chosen value.
    /// </summary>
    public class SmartLookup : LookupControl
    {
        /// <summary>
        /// How the drop-down list is sized.
        /// </summary>
        public enum PopupControlState
        {
            Normal,

            /// <summary>
            /// The list takes the width its columns need.
            /// </summary>
            AutoFit,
        }

        #region Fields

        private readonly SmartLookupProperties m_Properties;
        private readonly PopupContainerEdit m_PopupContainerEdit;
        private TableObject m_Table;
        private TableObject m_Storage;
        private LoadTableType m_LoadType;
        private PopupControlState m_PopupState;
        private SimplifiedDictionary<string, string> m_RowEditValue = new SimplifiedDictionary<string, string>();
        private string m_strEditValue;

        #endregion

        /// <summary>
        /// Raised when the editor is clicked.
        /// </summary>
        public event MouseEventHandler MouseClickEvent;

        /// <summary>
        /// An editor without table, and without an item chosen.
        /// </summary>
        public SmartLookup()
        {
            m_Properties = new SmartLookupProperties(this);
            m_PopupContainerEdit = Controls.OfType<PopupContainerEdit>().First();
            ItemIndex = -1;
            EditValueChanged += SmartLookup_EditValueChanged;
            m_PopupContainerEdit.MouseDown += PopupContainerEdit_MouseDown;
            m_PopupContainerEdit.TextChanged += PopupContainerEdit_TextChanged;
        }

        #region Properties

        /// <summary>
        /// The settings of the editor.
        /// </summary>
        public SmartLookupProperties Properties
        {
            get { return m_Properties; }
        }

        /// <summary>
        /// How the drop-down list is sized.
        /// </summary>
        public PopupControlState PopupState
        {
            get { return m_PopupState; }
            set { m_PopupState = value; }
        }

        /// <summary>
        /// How the look-up table is read.
        /// </summary>
        public LoadTableType LoadType
        {
            get { return m_LoadType; }
            set { m_LoadType = value; }
        }

        /// <summary>
        /// The whole look-up table listed; its rows are read when it has none yet. Its look-up
        /// column is shown and given as value unless DisplayMember and ValueMember say otherwise.
        /// </summary>
        public new TableObject DataSource
        {
            get { return m_Table; }
            set
            {
                m_Table = value;
                if (value == null)
                {
                    base.DataSource = null;
                    return;
                }
                if (value.Data == null && value.DataSource != null)
                {
                    try
                    {
                        DataObjectController.Instance().FillDataSource(value.DataSource, value.Name);
                    }
                    catch (Exception ex)
                    {
                        value.DataSource.ErrorMessage = ex.Message;
                    }
                }
                SetMembers(value);
                base.DataSource = value.Data;
            }
        }

        /// <summary>
        /// The values of the row holding the editor's value, column name to value; empty when no
        /// listed row holds it.
        /// </summary>
        public SimplifiedDictionary<string, string> RowEditValue
        {
            get { return m_RowEditValue; }
            set { m_RowEditValue = value ?? new SimplifiedDictionary<string, string>(); }
        }

        /// <summary>
        /// The value given to the editor, which it shows without raising EditValueChanged.
        /// </summary>
        public string EditValue
        {
            get { return m_strEditValue; }
            set
            {
                m_strEditValue = value;
                ForceChangingValue(value);
            }
        }

        /// <summary>
        /// The box the value is keyed in.
        /// </summary>
        public Control PopupContainerEdit
        {
            get { return m_PopupContainerEdit; }
        }

        /// <summary>
        /// The border of the box the value is keyed in.
        /// </summary>
        public new BorderStyles BorderStyle
        {
            get { return m_PopupContainerEdit.Properties.BorderStyle; }
            set { m_PopupContainerEdit.Properties.BorderStyle = value; }
        }

        /// <summary>
        /// The colour of that border.
        /// </summary>
        public Color BorderColor
        {
            get { return m_PopupContainerEdit.Properties.Appearance.BorderColor; }
            set { m_PopupContainerEdit.Properties.Appearance.BorderColor = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the editor the focus, with its text selected when selectText.
        /// </summary>
        public void Focus(bool selectText)
        {
            Focus();
            if (selectText)
            {
                m_PopupContainerEdit.SelectAll();
            }
        }

        /// <summary>
        /// The value was changed from outside: the row of the new value is found again.
        /// </summary>
        public void OnValueUpdated()
        {
            m_RowEditValue = FindRowValues(Value);
        }

        /// <summary>
        /// Lists a connection table: the rows of the table starting with what is keyed are read
        /// into the storage table, which the list shows.
        /// </summary>
        internal void AssignDataSources(TableObject table, TableObject storage)
        {
            m_Table = table;
            m_Storage = storage;
            if (storage.Data == null)
            {
                ReadMatchingRows(string.Empty);
            }
            base.DataSource = storage.Data;
        }

        /// <summary>
        /// Without a table there is no list to move through, so the arrow keys are left to the
        /// box the value is keyed in.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (base.DataSource == null && (keyData == Keys.Up || keyData == Keys.Down))
            {
                return false;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetMembers(TableObject table)
        {
            if (string.IsNullOrEmpty(DisplayMember))
            {
                DisplayMember = table.IndexField;
            }
            if (string.IsNullOrEmpty(ValueMember))
            {
                ValueMember = table.IndexField;
            }
        }

        private void ReadMatchingRows(string text)
        {
            DataSourceObject dataSource = m_Table.DataSource;
            if (dataSource == null)
            {
                return;
            }
            try
            {
                QueryBuilder builder = DataHelper.CreateQueryBuilder(dataSource);
                m_Storage.SetData(OdbcHelper.ExecuteDataTable(dataSource.Connection.ToString(), CommandType.Text,
                    builder.BuildSelectLikeQuery(m_Table.Name, m_Table.IndexField), text + "%"));
                dataSource.ErrorMessage = null;
            }
            catch (Exception ex)
            {
                dataSource.ErrorMessage = ex.Message;
            }
        }

        private SimplifiedDictionary<string, string> FindRowValues(string value)
        {
            TableObject table = m_Storage ?? m_Table;
            DataTable data = table == null ? null : table.Data;
            string column = string.IsNullOrEmpty(ValueMember) ? (table == null ? null : table.IndexField) : ValueMember;
            if (data != null && column != null && data.Columns.Contains(column))
            {
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    if (Convert.ToString(data.Rows[i][column]) == value)
                    {
                        return table.ExtractRowValue(i);
                    }
                }
            }
            return new SimplifiedDictionary<string, string>();
        }

        private void SmartLookup_EditValueChanged(object sender, EventArgs e)
        {
            m_strEditValue = Value;
            m_RowEditValue = FindRowValues(Value);
        }

        private void PopupContainerEdit_TextChanged(object sender, EventArgs e)
        {
            if (m_Storage != null && m_PopupContainerEdit.ContainsFocus)
            {
                ReadMatchingRows(m_PopupContainerEdit.Text);
                base.DataSource = m_Storage.Data;
            }
        }

        private void PopupContainerEdit_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseClickEvent != null)
            {
                MouseClickEvent(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// The settings of a SmartLookup.
        /// </summary>
        public class SmartLookupProperties
        {
            private readonly SmartLookup m_Owner;

            internal SmartLookupProperties(SmartLookup owner)
            {
                m_Owner = owner;
            }

            /// <summary>
            /// Lists the rows of the table that start with what is keyed, read into the storage
            /// table as it is keyed.
            /// </summary>
            public void AssignDataSources(TableObject table, TableObject storage)
            {
                m_Owner.AssignDataSources(table, storage);
            }
        }
    }
}

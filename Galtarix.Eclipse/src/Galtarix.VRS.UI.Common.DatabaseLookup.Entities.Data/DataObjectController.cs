namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Data.Query;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Reads the databases of the look-ups through ODBC: whether a connection opens, the tables and
    /// columns of a data source, and its rows.
    /// </summary>
    public class DataObjectController
    {
        #region Fields

        private static DataObjectController m_Instance;
        private IWin32Window m_Owner;

        #endregion

        /// <summary>
        /// Raised when a data source's database could not be reached.
        /// </summary>
        public event EventHandler ConnectFailed;

        protected DataObjectController()
        {
        }

        /// <summary>
        /// The controller that the look-ups share.
        /// </summary>
        public static DataObjectController Instance()
        {
            if (m_Instance == null)
            {
                m_Instance = new DataObjectController();
            }
            return m_Instance;
        }

        /// <summary>
        /// The window that the controller's messages show in front of; null for none.
        /// </summary>
        public IWin32Window Owner
        {
            get { return m_Owner; }
            set { m_Owner = value; }
        }

        #region Methods

        /// <summary>
        /// True when the connection opens. Else ConnectFailed is raised and, when asked, the reason
        /// is shown.
        /// </summary>
        public bool CheckConnection(ConnectionObject connection, bool showMessage)
        {
            try
            {
                OdbcHelper.TestConnection(connection.ToString());
                return true;
            }
            catch (Exception ex)
            {
                OnConnectFailed(ex, showMessage);
                return false;
            }
        }

        /// <summary>
        /// Reads the tables of the data source; a table it had keeps its look-up and description
        /// columns. When the database cannot be read, ConnectFailed is raised, and the reason is
        /// either shown (showMessage; false is returned) or thrown.
        /// </summary>
        public bool GenerateSchema(DataSourceObject dataSource, bool showMessage)
        {
            try
            {
                QueryBuilder builder = DataHelper.CreateQueryBuilder(dataSource);
                List<string> tableNames = OdbcHelper.ExecuteStringList(dataSource.Connection.ToString(), CommandType.Text, builder.BuildSelectTablesQuery());
                List<TableObject> previousTables = new List<TableObject>(dataSource.Tables);
                dataSource.Tables.Clear();
                foreach (string tableName in tableNames)
                {
                    TableObject table = previousTables.Find(item => string.Equals(item.Name, tableName, StringComparison.OrdinalIgnoreCase))
                        ?? new TableObject(tableName);
                    dataSource.AddTable(table);
                }
                dataSource.ErrorMessage = null;
                return true;
            }
            catch (Exception ex)
            {
                dataSource.ErrorMessage = ex.Message;
                OnConnectFailed(ex, showMessage);
                if (!showMessage)
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the columns of a table of the data source; a failure is shown or thrown as for
        /// GenerateSchema.
        /// </summary>
        public bool GenerateTableSchema(DataSourceObject dataSource, TableObject table, bool showMessage)
        {
            try
            {
                QueryBuilder builder = DataHelper.CreateQueryBuilder(dataSource);
                List<string> fields = OdbcHelper.ExecuteColumnNames(dataSource.Connection.ToString(), CommandType.Text, builder.BuildSelectColumnsQuery(table.Name));
                table.Fields.Clear();
                table.Fields.AddRange(fields);
                dataSource.ErrorMessage = null;
                return true;
            }
            catch (Exception ex)
            {
                dataSource.ErrorMessage = ex.Message;
                OnConnectFailed(ex, showMessage);
                if (!showMessage)
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the given columns (every column when none is given) of every row of a table into
        /// the data source's table of that name. With checkMaximum, a table holding more than
        /// maximumRows values in the first column is not read: error 133 tells how many it holds.
        /// </summary>
        public void FillDataSource(DataSourceObject dataSource, string tableName, bool checkMaximum, int maximumRows, params string[] fields)
        {
            TableObject table = dataSource.GetTable(tableName);
            if (table == null)
            {
                table = new TableObject(tableName);
                dataSource.AddTable(table);
            }
            try
            {
                QueryBuilder builder = DataHelper.CreateQueryBuilder(dataSource);
                string connectionString = dataSource.Connection.ToString();
                if (checkMaximum)
                {
                    string countedField = fields.Length > 0 ? fields[0] : table.IndexField;
                    int count = Convert.ToInt32(OdbcHelper.ExecuteScalar(connectionString, CommandType.Text, builder.BuildSelectCountQuery(tableName, countedField)));
                    if (count > maximumRows)
                    {
                        throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_CHOICE_LIST_OUT_OF_BOUNDS, count, maximumRows);
                    }
                }
                table.SetData(OdbcHelper.ExecuteDataTable(connectionString, CommandType.Text, builder.BuildSelectQuery(tableName, fields)));
                dataSource.ErrorMessage = null;
            }
            catch (EclipseCommonException)
            {
                throw;
            }
            catch (Exception ex)
            {
                dataSource.ErrorMessage = ex.Message;
                OnConnectFailed(ex, false);
                throw;
            }
        }

        /// <summary>
        /// Reads the given columns (every column when none is given) of every row of a table,
        /// however many there are.
        /// </summary>
        public void FillDataSource(DataSourceObject dataSource, string tableName, params string[] fields)
        {
            FillDataSource(dataSource, tableName, false, 0, fields);
        }

        /// <summary>
        /// The data source as an index field keeps it: its connection and its active table with
        /// that table's columns and look-up settings, without rows and without the other tables.
        /// </summary>
        public DataSourceObject CompactDataSource(DataSourceObject dataSource)
        {
            DataSourceObject compact = new DataSourceObject(dataSource.Type);
            foreach (string name in new[] { "dsn", "uid", "pwd", "systemdb" })
            {
                if (!string.IsNullOrEmpty(dataSource.Connection.GetProperty(name)))
                {
                    compact.Connection.AddProperty(name, dataSource.Connection.GetProperty(name));
                }
            }
            compact.ActiveTableName = dataSource.ActiveTableName;
            if (dataSource.ActiveTable != null)
            {
                TableObject activeTable = dataSource.ActiveTable.Clone();
                activeTable.SetData(null);
                compact.AddTable(activeTable);
            }
            return compact;
        }

        /// <summary>
        /// A copy of a kept data source with all the tables of its database, for setting it up
        /// again; its active table keeps its settings.
        /// </summary>
        public DataSourceObject ExpandDataSource(DataSourceObject dataSource)
        {
            DataSourceObject expanded = dataSource.Clone();
            GenerateSchema(expanded, false);
            return expanded;
        }

        private void OnConnectFailed(Exception exception, bool showMessage)
        {
            LogManager.GetInstance().Log(this, exception, LogLevel2.Error);
            if (ConnectFailed != null)
            {
                ConnectFailed(this, EventArgs.Empty);
            }
            if (showMessage)
            {
                EclipseMessageBox.ShowError(m_Owner, exception.Message);
            }
        }

        #endregion
    }
}

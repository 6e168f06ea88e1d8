namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    using System;
    using System.Collections.Generic;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// A data source of a look-up: its connection, its tables and the table a value is looked up
    /// in (the active table).
    /// </summary>
    public class DataSourceObject : ISerialize
    {
        #region Fields

        private DataSourceType m_Type;
        private ConnectionObject m_Connection = new ConnectionObject();
        private DataCollection<TableObject> m_Tables = new DataCollection<TableObject>();
        private string m_strActiveTableName = string.Empty;
        private string m_strErrorMessage;
        private Dictionary<string, TableObject> m_DuplicationStorages = new Dictionary<string, TableObject>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Constructors

        /// <summary>
        /// A data source for reading back.
        /// </summary>
        public DataSourceObject()
        {
        }

        /// <summary>
        /// A data source of the given kind without connection properties or tables.
        /// </summary>
        public DataSourceObject(DataSourceType type)
        {
            m_Type = type;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Where the data source reads from.
        /// </summary>
        public DataSourceType Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// The connection properties.
        /// </summary>
        public ConnectionObject Connection
        {
            get { return m_Connection; }
        }

        /// <summary>
        /// The tables read from the database.
        /// </summary>
        public DataCollection<TableObject> Tables
        {
            get { return m_Tables; }
        }

        /// <summary>
        /// Number of tables.
        /// </summary>
        public int TableCount
        {
            get { return m_Tables.Count; }
        }

        /// <summary>
        /// Name of the table a value is looked up in.
        /// </summary>
        public string ActiveTableName
        {
            get { return m_strActiveTableName; }
            set { m_strActiveTableName = value ?? string.Empty; }
        }

        /// <summary>
        /// The table a value is looked up in; null when no table has the active table's name.
        /// </summary>
        public TableObject ActiveTable
        {
            get { return GetTable(m_strActiveTableName); }
        }

        /// <summary>
        /// Why the last reading of the database failed; null when it did not.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
            set { m_strErrorMessage = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The table at the given position.
        /// </summary>
        public TableObject GetTable(int index)
        {
            return m_Tables[index];
        }

        /// <summary>
        /// The table of the given name, ignoring case; null when there is none.
        /// </summary>
        public TableObject GetTable(string name)
        {
            return m_Tables.Find(table => string.Equals(table.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds a table to the data source.
        /// </summary>
        public void AddTable(TableObject table)
        {
            table.DataSource = this;
            m_Tables.Add(table);
        }

        /// <summary>
        /// The table that the rows of the given table matching a keyed value are read into, with
        /// the same columns; one per table, kept with the data source.
        /// </summary>
        public TableObject GetDuplicationStorage(TableObject table)
        {
            TableObject storage;
            if (!m_DuplicationStorages.TryGetValue(table.Name, out storage))
            {
                storage = table.Clone();
                storage.SetData(null);
                storage.DataSource = this;
                m_DuplicationStorages.Add(table.Name, storage);
            }
            return storage;
        }

        /// <summary>
        /// A copy of the data source, with copies of its tables and rows.
        /// </summary>
        public DataSourceObject Clone()
        {
            DataSourceObject clone = new DataSourceObject(m_Type);
            clone.m_Connection = m_Connection.Clone();
            foreach (TableObject table in m_Tables)
            {
                clone.AddTable(table.Clone());
            }
            clone.m_strActiveTableName = m_strActiveTableName;
            clone.m_strErrorMessage = m_strErrorMessage;
            return clone;
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Type", m_Type);
            serializer.Write("Connection", m_Connection);
            serializer.Write("ActiveTableName", m_strActiveTableName);
            serializer.WriteList("Tables", m_Tables);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Type = deserializer.Read<DataSourceType>("Type");
            m_Connection = deserializer.Read<ConnectionObject>("Connection") ?? new ConnectionObject();
            m_strActiveTableName = deserializer.Read<string>("ActiveTableName") ?? string.Empty;
            m_Tables = new DataCollection<TableObject>();
            foreach (TableObject table in deserializer.ReadList<TableObject>("Tables") ?? new List<TableObject>())
            {
                AddTable(table);
            }
        }

        #endregion
    }
}

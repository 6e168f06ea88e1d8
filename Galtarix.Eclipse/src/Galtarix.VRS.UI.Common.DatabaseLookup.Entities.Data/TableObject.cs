namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;

    /// <summary>
    /// A table of a data source: its columns, the column a value is looked up in (IndexField), the
    /// column describing it (DescriptionField) and the rows read from it.
    /// </summary>
    public class TableObject : ISerialize
    {
        #region Fields

        private string m_strName = string.Empty;
        private List<string> m_Fields = new List<string>();
        private string m_strIndexField;
        private string m_strDescriptionField;
        private DataTable m_Data;
        private DataSourceObject m_DataSource;

        #endregion

        /// <summary>
        /// A table without name, for reading back.
        /// </summary>
        public TableObject()
        {
        }

        /// <summary>
        /// The table of the given name.
        /// </summary>
        public TableObject(string name)
        {
            m_strName = name;
        }

        #region Properties

        /// <summary>
        /// The table's name.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// The column names, in the table's order; empty until the table's schema was read.
        /// </summary>
        public List<string> Fields
        {
            get { return m_Fields; }
        }

        /// <summary>
        /// The column a value is looked up in.
        /// </summary>
        public string IndexField
        {
            get { return m_strIndexField; }
            set { m_strIndexField = value; }
        }

        /// <summary>
        /// The column shown beside the looked-up value; null for none.
        /// </summary>
        public string DescriptionField
        {
            get { return m_strDescriptionField; }
            set { m_strDescriptionField = value; }
        }

        /// <summary>
        /// The rows read from the table; null while none were read.
        /// </summary>
        public DataTable Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        /// <summary>
        /// The data source holding the table.
        /// </summary>
        public DataSourceObject DataSource
        {
            get { return m_DataSource; }
            internal set { m_DataSource = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Keeps the rows read; null drops them.
        /// </summary>
        public void SetData(DataTable data)
        {
            m_Data = data;
        }

        /// <summary>
        /// The values of one row by column name; empty when the table has no such row.
        /// </summary>
        public SimplifiedDictionary<string, string> ExtractRowValue(int rowIndex)
        {
            SimplifiedDictionary<string, string> values = new SimplifiedDictionary<string, string>();
            if (m_Data != null && rowIndex >= 0 && rowIndex < m_Data.Rows.Count)
            {
                foreach (DataColumn column in m_Data.Columns)
                {
                    object value = m_Data.Rows[rowIndex][column];
                    values.Add(column.ColumnName, value == DBNull.Value ? string.Empty : Convert.ToString(value));
                }
            }
            return values;
        }

        /// <summary>
        /// A copy of the table with a copy of its rows.
        /// </summary>
        public TableObject Clone()
        {
            TableObject clone = new TableObject(m_strName);
            clone.m_Fields.AddRange(m_Fields);
            clone.m_strIndexField = m_strIndexField;
            clone.m_strDescriptionField = m_strDescriptionField;
            clone.m_Data = m_Data == null ? null : m_Data.Copy();
            return clone;
        }

        /// <summary>
        /// The table's name.
        /// </summary>
        public override string ToString()
        {
            return m_strName;
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Name", m_strName);
            serializer.WriteList("Fields", m_Fields);
            serializer.Write("IndexField", m_strIndexField);
            serializer.Write("DescriptionField", m_strDescriptionField);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strName = deserializer.Read<string>("Name") ?? string.Empty;
            m_Fields = deserializer.ReadList<string>("Fields") ?? new List<string>();
            m_strIndexField = deserializer.Read<string>("IndexField");
            m_strDescriptionField = deserializer.Read<string>("DescriptionField");
        }

        #endregion
    }
}

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The connection of a data source: its ODBC connection string properties (dsn, uid, pwd,
    /// systemdb…) in the order they were added.
    /// </summary>
    public class ConnectionObject : ISerialize
    {
        private List<string> m_Names = new List<string>();
        private List<string> m_Values = new List<string>();

        /// <summary>
        /// Sets a property; a property given again takes the new value.
        /// </summary>
        public void AddProperty(string name, string value)
        {
            int index = IndexOf(name);
            if (index < 0)
            {
                m_Names.Add(name);
                m_Values.Add(value);
            }
            else
            {
                m_Values[index] = value;
            }
        }

        /// <summary>
        /// The value of a property; empty when the connection has none.
        /// </summary>
        public string GetProperty(string name)
        {
            int index = IndexOf(name);
            return index < 0 ? string.Empty : m_Values[index];
        }

        /// <summary>
        /// A copy of the connection.
        /// </summary>
        public ConnectionObject Clone()
        {
            ConnectionObject clone = new ConnectionObject();
            clone.m_Names.AddRange(m_Names);
            clone.m_Values.AddRange(m_Values);
            return clone;
        }

        /// <summary>
        /// The ODBC connection string, e.g. "dsn=Vendors;uid=eclipse"; a value holding ';', '{' or
        /// '}' is put in braces.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < m_Names.Count; i++)
            {
                string value = m_Values[i] ?? string.Empty;
                if (value.IndexOfAny(new[] { ';', '{', '}' }) >= 0 || value.Trim() != value)
                {
                    value = "{" + value.Replace("}", "}}") + "}";
                }
                builder.Append(m_Names[i]).Append('=').Append(value).Append(';');
            }
            return builder.ToString();
        }

        private int IndexOf(string name)
        {
            return m_Names.FindIndex(item => string.Equals(item, name, StringComparison.OrdinalIgnoreCase));
        }

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.WriteList("Names", m_Names);
            serializer.WriteList("Values", m_Values);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Names = deserializer.ReadList<string>("Names") ?? new List<string>();
            m_Values = deserializer.ReadList<string>("Values") ?? new List<string>();
        }

        #endregion
    }
}

namespace Galtarix.VRS.UI.Common.DatabaseLookup.Data.Query
{
    using System.Text;

    /// <summary>
    /// Writes the SQL of the look-ups. Table and column names are quoted as the database wants
    /// them; values are never written into the SQL: a query that compares a column with a value
    /// takes the value as its ODBC parameter (?).
    /// </summary>
    public class QueryBuilder
    {
        private readonly string m_strOpenQuote;
        private readonly string m_strCloseQuote;

        /// <summary>
        /// A builder quoting names between the given marks, e.g. "[" and "]" for Microsoft Access,
        /// '"' and '"' for the SQL standard.
        /// </summary>
        public QueryBuilder(string openQuote, string closeQuote)
        {
            m_strOpenQuote = openQuote;
            m_strCloseQuote = closeQuote;
        }

        /// <summary>
        /// Counts the rows of a table that hold a value in the column.
        /// </summary>
        public string BuildSelectCountQuery(string tableName, string fieldName)
        {
            return string.Format("SELECT COUNT({0}) FROM {1}", Quote(fieldName), Quote(tableName));
        }

        /// <summary>
        /// Reads the given columns of every row of a table; every column when none is given.
        /// </summary>
        public string BuildSelectQuery(string tableName, params string[] fieldNames)
        {
            StringBuilder columns = new StringBuilder();
            foreach (string fieldName in fieldNames)
            {
                columns.Append(columns.Length > 0 ? ", " : string.Empty).Append(Quote(fieldName));
            }
            return string.Format("SELECT {0} FROM {1}", columns.Length > 0 ? columns.ToString() : "*", Quote(tableName));
        }

        /// <summary>
        /// Reads the rows of a table whose column equals the query's parameter.
        /// </summary>
        public string BuildSelectMatchingQuery(string tableName, string fieldName)
        {
            return string.Format("SELECT * FROM {0} WHERE {1} = ?", Quote(tableName), Quote(fieldName));
        }

        /// <summary>
        /// Reads the rows of a table whose column is like the query's parameter (a LIKE pattern).
        /// </summary>
        public string BuildSelectLikeQuery(string tableName, string fieldName)
        {
            return string.Format("SELECT * FROM {0} WHERE {1} LIKE ? ORDER BY {1}", Quote(tableName), Quote(fieldName));
        }

        /// <summary>
        /// Reads no row, only the columns of a table.
        /// </summary>
        public string BuildSelectColumnsQuery(string tableName)
        {
            return string.Format("SELECT * FROM {0} WHERE 1 = 0", Quote(tableName));
        }

        /// <summary>
        /// Lists the tables and views of the database, leaving out the database's own catalogs.
        /// </summary>
        public string BuildSelectTablesQuery()
        {
            return "SELECT table_name FROM information_schema.tables "
                + "WHERE table_schema NOT IN ('information_schema', 'pg_catalog') ORDER BY table_name";
        }

        private string Quote(string name)
        {
            return m_strOpenQuote + name.Replace(m_strCloseQuote, m_strCloseQuote + m_strCloseQuote) + m_strCloseQuote;
        }
    }
}

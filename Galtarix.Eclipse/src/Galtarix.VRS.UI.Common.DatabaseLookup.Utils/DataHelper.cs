namespace Galtarix.VRS.UI.Common.DatabaseLookup.Utils
{
    using System;
    using System.Data;
    using System.Text;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Common.Exceptions;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Data.Query;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc;

    /// <summary>
    /// What the look-ups do with the rows of a data source.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// A query builder quoting names as the data source's database wants them.
        /// </summary>
        public static QueryBuilder CreateQueryBuilder(DataSourceObject dataSource)
        {
            DsnDriverType driverType = DsnDriverType.Other;
            try
            {
                using (DsnProvider provider = DsnProvider.Instance())
                {
                    driverType = provider.GetByName(dataSource.Connection.GetProperty("dsn")).DsnDriverType;
                }
            }
            catch (DsnNotFoundException)
            {
            }
            return driverType == DsnDriverType.Access ? new QueryBuilder("[", "]") : new QueryBuilder("\"", "\"");
        }

        /// <summary>
        /// True when there is no data source or it has no table.
        /// </summary>
        public static bool DataSourceIsEmpty(DataSourceObject dataSource)
        {
            return dataSource == null || dataSource.TableCount == 0;
        }

        /// <summary>
        /// The rows of the data source's active table whose look-up column holds the value: from
        /// the rows read before when the whole table was read, else from the database. Null when
        /// no row holds it, or when the database cannot be read: the data source's ErrorMessage
        /// then tells why.
        /// </summary>
        public static DataTable GetExistedFieldDataTable(string value, DataSourceObject dataSource)
        {
            if (dataSource == null || dataSource.ActiveTable == null || string.IsNullOrEmpty(dataSource.ActiveTable.IndexField))
            {
                return null;
            }
            TableObject table = dataSource.ActiveTable;
            DataTable rows;
            if (table.Data != null && table.Data.Columns.Contains(table.IndexField))
            {
                rows = table.Data.Clone();
                foreach (DataRow row in table.Data.Rows)
                {
                    if (string.Equals(Convert.ToString(row[table.IndexField]), value))
                    {
                        rows.ImportRow(row);
                    }
                }
            }
            else
            {
                try
                {
                    rows = OdbcHelper.ExecuteDataTable(dataSource.Connection.ToString(), CommandType.Text,
                        CreateQueryBuilder(dataSource).BuildSelectMatchingQuery(table.Name, table.IndexField), value ?? string.Empty);
                    dataSource.ErrorMessage = null;
                }
                catch (Exception ex)
                {
                    dataSource.ErrorMessage = ex.Message;
                    return null;
                }
            }
            return rows.Rows.Count > 0 ? rows : null;
        }

        /// <summary>
        /// One line per row: the value of the first column, then ';' and the value of the second
        /// when two columns are given, e.g. "V001;Acme Paper".
        /// </summary>
        public static string ParseFromDataTableToString(DataTable data, string[] fields)
        {
            StringBuilder lines = new StringBuilder();
            if (data == null)
            {
                return string.Empty;
            }
            foreach (DataRow row in data.Rows)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    lines.Append(i > 0 ? ";" : string.Empty).Append(Convert.ToString(row[fields[i]]));
                }
                lines.Append(Environment.NewLine);
            }
            return lines.ToString();
        }
    }
}

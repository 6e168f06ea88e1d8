namespace Galtarix.VRS.UI.Common.DatabaseLookup.Utils
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Odbc;

    /// <summary>
    /// Runs a query on an ODBC connection opened for it and closed after.
    /// </summary>
    public static class OdbcHelper
    {
        /// <summary>
        /// The first column of the first row of the query's result.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params object[] parameters)
        {
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            using (OdbcCommand command = CreateCommand(connection, commandType, commandText, parameters))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The query's result as a table.
        /// </summary>
        public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params object[] parameters)
        {
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            using (OdbcCommand command = CreateCommand(connection, commandType, commandText, parameters))
            using (OdbcDataAdapter adapter = new OdbcDataAdapter(command))
            {
                DataTable table = new DataTable();
                connection.Open();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// The names of the columns of the query's result.
        /// </summary>
        public static List<string> ExecuteColumnNames(string connectionString, CommandType commandType, string commandText)
        {
            List<string> names = new List<string>();
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            using (OdbcCommand command = CreateCommand(connection, commandType, commandText))
            {
                connection.Open();
                using (OdbcDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        names.Add(reader.GetName(i));
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// The first column of every row of the query's result, as text.
        /// </summary>
        public static List<string> ExecuteStringList(string connectionString, CommandType commandType, string commandText)
        {
            List<string> values = new List<string>();
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            using (OdbcCommand command = CreateCommand(connection, commandType, commandText))
            {
                connection.Open();
                using (OdbcDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(reader.GetValue(0).ToString());
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// Opens and closes a connection, which fails when the database cannot be reached.
        /// </summary>
        public static void TestConnection(string connectionString)
        {
            using (OdbcConnection connection = new OdbcConnection(connectionString))
            {
                connection.Open();
            }
        }

        private static OdbcCommand CreateCommand(OdbcConnection connection, CommandType commandType, string commandText, params object[] parameters)
        {
            OdbcCommand command = new OdbcCommand(commandText, connection);
            command.CommandType = commandType;
            foreach (object parameter in parameters)
            {
                command.Parameters.AddWithValue("?", parameter);
            }
            return command;
        }
    }
}

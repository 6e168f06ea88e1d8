namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc
{
    using System;
    using System.IO;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Common.Exceptions;

    /// <summary>
    /// Reads the ODBC data source names that unixODBC knows: the user's (the file $ODBCINI, else
    /// ~/.odbc.ini) and then the system's (odbc.ini in $ODBCSYSINI, else /etc/odbc.ini).
    /// </summary>
    public class DsnProvider : IDisposable
    {
        private const string c_OdbcIniFileName = "odbc.ini";
        private const string c_UserOdbcIniFileName = ".odbc.ini";
        private const string c_SystemFolder = "/etc";
        private const string c_DriverKey = "Driver";

        /// <summary>
        /// A provider reading the data source names.
        /// </summary>
        public DsnProvider()
        {
        }

        /// <summary>
        /// A new provider, to be disposed of after use.
        /// </summary>
        public static DsnProvider Instance()
        {
            return new DsnProvider();
        }

        /// <summary>
        /// The data source names, the user's first; a name given twice counts once.
        /// </summary>
        public DataCollection<Dsn> GetDsnList()
        {
            DataCollection<Dsn> dsnList = new DataCollection<Dsn>();
            string userFile = Environment.GetEnvironmentVariable("ODBCINI");
            if (string.IsNullOrEmpty(userFile))
            {
                userFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), c_UserOdbcIniFileName);
            }
            string systemFolder = Environment.GetEnvironmentVariable("ODBCSYSINI");
            ReadDsnFile(userFile, dsnList);
            ReadDsnFile(Path.Combine(string.IsNullOrEmpty(systemFolder) ? c_SystemFolder : systemFolder, c_OdbcIniFileName), dsnList);
            return dsnList;
        }

        /// <summary>
        /// The data source of the given name, ignoring case.
        /// </summary>
        /// <exception cref="DsnNotFoundException">No data source has that name.</exception>
        public Dsn GetByName(string dsnName)
        {
            Dsn dsn = GetDsnList().Find(item => string.Equals(item.DsnName, dsnName, StringComparison.OrdinalIgnoreCase));
            if (dsn == null)
            {
                throw new DsnNotFoundException(dsnName);
            }
            return dsn;
        }

        /// <summary>
        /// Adds the data sources of one odbc.ini file: each section but [ODBC] and [ODBC Data
        /// Sources] is one, its driver given by its Driver line.
        /// </summary>
        private static void ReadDsnFile(string filePath, DataCollection<Dsn> dsnList)
        {
            if (!File.Exists(filePath))
            {
                return;
            }
            string dsnName = null;
            string driver = null;
            foreach (string rawLine in File.ReadAllLines(filePath))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    AddDsn(dsnList, dsnName, driver);
                    dsnName = line.Substring(1, line.Length - 2).Trim();
                    driver = null;
                }
                else if (dsnName != null && line.Contains("="))
                {
                    string key = line.Substring(0, line.IndexOf('=')).Trim();
                    if (string.Equals(key, c_DriverKey, StringComparison.OrdinalIgnoreCase))
                    {
                        driver = line.Substring(line.IndexOf('=') + 1).Trim();
                    }
                }
            }
            AddDsn(dsnList, dsnName, driver);
        }

        private static void AddDsn(DataCollection<Dsn> dsnList, string dsnName, string driver)
        {
            if (string.IsNullOrEmpty(dsnName)
                || string.Equals(dsnName, "ODBC", StringComparison.OrdinalIgnoreCase)
                || string.Equals(dsnName, "ODBC Data Sources", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Dsn dsn = new Dsn(dsnName, driver);
            if (!dsnList.Contains(dsn))
            {
                dsnList.Add(dsn);
            }
        }

        public void Dispose()
        {
        }
    }
}

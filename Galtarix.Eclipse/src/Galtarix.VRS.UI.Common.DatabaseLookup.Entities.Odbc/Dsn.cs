namespace Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc
{
    using System;

    /// <summary>
    /// An ODBC data source name: a name standing for a driver and the database it reaches.
    /// </summary>
    public class Dsn
    {
        #region Fields

        private string m_strDsnName;
        private string m_strDriver;

        #endregion

        /// <summary>
        /// The data source of the given name, reached through the given driver.
        /// </summary>
        public Dsn(string dsnName, string driver)
        {
            m_strDsnName = dsnName;
            m_strDriver = driver ?? string.Empty;
        }

        #region Properties

        /// <summary>
        /// The name of the data source.
        /// </summary>
        public string DsnName
        {
            get { return m_strDsnName; }
        }

        /// <summary>
        /// The driver, as the data source names it.
        /// </summary>
        public string Driver
        {
            get { return m_strDriver; }
        }

        /// <summary>
        /// The kind of database the driver reaches.
        /// </summary>
        public DsnDriverType DsnDriverType
        {
            get
            {
                return (m_strDriver.IndexOf("Access", StringComparison.OrdinalIgnoreCase) >= 0
                        || m_strDriver.IndexOf("mdb", StringComparison.OrdinalIgnoreCase) >= 0)
                    ? DsnDriverType.Access : DsnDriverType.Other;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The name, as lists show it and as a connection names it.
        /// </summary>
        public override string ToString()
        {
            return m_strDsnName;
        }

        /// <summary>
        /// Two data sources are the same when their names are, ignoring case.
        /// </summary>
        public override bool Equals(object obj)
        {
            Dsn other = obj as Dsn;
            return other != null && string.Equals(m_strDsnName, other.m_strDsnName, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(m_strDsnName);
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.DataContract
{
    using System;

    /// <summary>
    /// The owner of a batch as domain and user name; owners sort by user name, then domain.
    /// </summary>
    public class OwnerName : IComparable<OwnerName>, IComparable
    {
        private string m_strDomain;
        private string m_strName;

        /// <summary>
        /// Owner of the given domain and user name.
        /// </summary>
        public OwnerName(string domain, string name)
        {
            m_strDomain = domain ?? string.Empty;
            m_strName = name ?? string.Empty;
        }

        /// <summary>
        /// The owner's domain; empty when none.
        /// </summary>
        public string Domain
        {
            get { return m_strDomain; }
        }

        /// <summary>
        /// The owner's user name.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Compares by user name, then by domain, ignoring case.
        /// </summary>
        public int CompareTo(OwnerName other)
        {
            if (other == null)
            {
                return 1;
            }
            int result = string.Compare(m_strName, other.m_strName, StringComparison.CurrentCultureIgnoreCase);
            return result != 0 ? result : string.Compare(m_strDomain, other.m_strDomain, StringComparison.CurrentCultureIgnoreCase);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as OwnerName);
        }
    }
}

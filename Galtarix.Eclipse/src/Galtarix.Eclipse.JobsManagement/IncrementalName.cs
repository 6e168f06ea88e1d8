namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// A name read as a text followed by a number ("Batch 9", "Job 10", "12"): names sort by their
    /// text, then by their number, so "Batch 9" comes before "Batch 10".
    /// </summary>
    public class IncrementalName : IComparable<IncrementalName>, IComparable
    {
        #region Fields

        private string m_strName;
        private string m_strPrefix;
        private long m_nNumber = -1;

        #endregion

        /// <summary>
        /// Reads the name; a name without trailing digits has no number.
        /// </summary>
        public IncrementalName(string name)
        {
            m_strName = name ?? string.Empty;
            int start = m_strName.Length;
            while (start > 0 && char.IsDigit(m_strName[start - 1]))
            {
                start--;
            }
            m_strPrefix = m_strName.Substring(0, start);
            if (start < m_strName.Length && start > m_strName.Length - 18)
            {
                m_nNumber = long.Parse(m_strName.Substring(start), CultureInfo.InvariantCulture);
            }
            else
            {
                m_strPrefix = m_strName;
            }
        }

        #region Properties

        /// <summary>
        /// The whole name.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// The text before the number.
        /// </summary>
        public string Prefix
        {
            get { return m_strPrefix; }
        }

        /// <summary>
        /// The trailing number; -1 when the name has none.
        /// </summary>
        public long Number
        {
            get { return m_nNumber; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The name itself when no used name equals it (ignoring case), else the name with the next
        /// number no used name has: "Batch 3" gives "Batch 4", "Invoices" gives "Invoices 2".
        /// </summary>
        public static string GetFreeName(string name, IEnumerable<string> usedNames)
        {
            HashSet<string> used = new HashSet<string>(usedNames, StringComparer.OrdinalIgnoreCase);
            if (!used.Contains(name))
            {
                return name;
            }
            IncrementalName incrementalName = new IncrementalName(name);
            string prefix = incrementalName.Number < 0 ? name + " " : incrementalName.Prefix;
            long number = incrementalName.Number < 0 ? 2 : incrementalName.Number + 1;
            while (used.Contains(prefix + number.ToString(CultureInfo.InvariantCulture)))
            {
                number++;
            }
            return prefix + number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Compares the texts ignoring case, then the numbers; a name without number comes first.
        /// </summary>
        public int CompareTo(IncrementalName other)
        {
            if (other == null)
            {
                return 1;
            }
            int result = string.Compare(m_strPrefix, other.m_strPrefix, StringComparison.CurrentCultureIgnoreCase);
            if (result != 0)
            {
                return result;
            }
            result = m_nNumber.CompareTo(other.m_nNumber);
            return result != 0 ? result : string.Compare(m_strName, other.m_strName, StringComparison.CurrentCulture);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as IncrementalName);
        }

        public override string ToString()
        {
            return m_strName;
        }

        #endregion
    }
}

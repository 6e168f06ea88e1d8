namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    using System;

    /// <summary>
    /// A scan profile as lists show it: its name and when its file was last written.
    /// </summary>
    public class ProfileInfo
    {
        private readonly string m_strName;
        private readonly DateTime m_LastWriteTime;

        /// <summary>
        /// The profile of the given name, last written at the given time.
        /// </summary>
        public ProfileInfo(string name, DateTime lastWriteTime)
        {
            m_strName = name;
            m_LastWriteTime = lastWriteTime;
        }

        /// <summary>
        /// The profile's name.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// When the profile's file was last written.
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return m_LastWriteTime; }
        }

        /// <summary>
        /// The profile's name, as lists show it.
        /// </summary>
        public override string ToString()
        {
            return m_strName;
        }
    }
}

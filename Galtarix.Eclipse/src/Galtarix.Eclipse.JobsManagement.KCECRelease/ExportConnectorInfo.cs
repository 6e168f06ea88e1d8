namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    using System;
    using System.Reflection;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// An export connector: a release script of a connector package, a .NET assembly, by the
    /// assembly's file and the script's type.
    /// </summary>
    public class ExportConnectorInfo : ISerialize
    {
        #region Fields

        private string m_strAssemblyFile;
        private string m_strTypeName;
        private IReleaseScript m_ReleaseScript;

        #endregion

        #region Creating

        /// <summary>
        /// An empty connector, as the registration file is read.
        /// </summary>
        protected ExportConnectorInfo()
        {
        }

        /// <summary>
        /// The connector of a release script found in a package.
        /// </summary>
        public ExportConnectorInfo(string assemblyFile, IReleaseScript releaseScript)
        {
            m_strAssemblyFile = assemblyFile;
            m_strTypeName = releaseScript.GetType().FullName;
            m_ReleaseScript = releaseScript;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Full name of the package's assembly file.
        /// </summary>
        public string AssemblyFile
        {
            get { return m_strAssemblyFile; }
        }

        /// <summary>
        /// Full name of the release script's type in the package.
        /// </summary>
        public string TypeName
        {
            get { return m_strTypeName; }
        }

        /// <summary>
        /// Identifies the connector's release script; a job names its script by it.
        /// </summary>
        public Guid Id
        {
            get { return m_ReleaseScript.Id; }
        }

        /// <summary>
        /// The name the user sees: the release script's name.
        /// </summary>
        public string LocalizedName
        {
            get { return m_ReleaseScript.Name; }
        }

        /// <summary>
        /// The release script that exports through the connector.
        /// </summary>
        public IReleaseScript ReleaseScript
        {
            get { return m_ReleaseScript; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the release script from the package.
        /// </summary>
        internal void Load()
        {
            Type type = Assembly.LoadFrom(m_strAssemblyFile).GetType(m_strTypeName, true);
            m_ReleaseScript = (IReleaseScript)Activator.CreateInstance(type);
        }

        #endregion

        #region ISerialize Members

        /// <summary>
        /// Version of the connector's layout.
        /// </summary>
        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("AssemblyFile", m_strAssemblyFile);
            serializer.Write("TypeName", m_strTypeName);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strAssemblyFile = deserializer.Read<string>("AssemblyFile");
            m_strTypeName = deserializer.Read<string>("TypeName");
        }

        #endregion
    }
}

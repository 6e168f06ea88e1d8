namespace Galtarix.Eclipse.JobsManagement.KCECRelease
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The registered export connectors: release scripts of connector packages (.NET assemblies)
    /// that the user added, recorded in a file of the data folder. A job exports through a
    /// registered connector as through a built-in release script.
    /// </summary>
    public class KCECRegManager : ISerialize
    {
        #region Constants

        /// <summary>
        /// Name of the file of the registered connectors in the data folder.
        /// </summary>
        public const string c_ConnectorsFileName = "ExportConnectors.xml";

        private const string c_ConnectorsName = "ExportConnectors";

        #endregion

        #region Fields

        private static KCECRegManager m_instance = null;

        private Dictionary<Guid, ExportConnectorInfo> m_Connectors = new Dictionary<Guid, ExportConnectorInfo>();
        private List<ExportConnectorInfo> m_Registered = new List<ExportConnectorInfo>();

        #endregion

        #region Creating

        protected KCECRegManager()
        {
        }

        /// <summary>
        /// The KCECRegManager instance, with the registered connectors read.
        /// </summary>
        public static KCECRegManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new KCECRegManager();
                    m_instance.RefreshConnectors();
                }
                return m_instance;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the registered connectors were read afresh.
        /// </summary>
        public event EventHandler ConnectorsRefreshed;

        #endregion

        #region Properties

        /// <summary>
        /// The registered connectors that could be loaded, by their release script's id.
        /// </summary>
        public Dictionary<Guid, ExportConnectorInfo> Connectors
        {
            get { return m_Connectors; }
        }

        /// <summary>
        /// Full name of the file of the registered connectors.
        /// </summary>
        public static string ConnectorsFilePath
        {
            get { return Path.Combine(AppSettingsManager.DataPath, c_ConnectorsFileName); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The connectors a package holds: one per public release script type that can be created;
        /// a file that is no .NET assembly holds none.
        /// </summary>
        public List<ExportConnectorInfo> ListConnectors(string fileName)
        {
            string assemblyFile = Path.GetFullPath(fileName);
            List<ExportConnectorInfo> connectors = new List<ExportConnectorInfo>();
            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(assemblyFile);
            }
            catch (BadImageFormatException)
            {
                return connectors;
            }
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (typeof(IReleaseScript).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    connectors.Add(new ExportConnectorInfo(assemblyFile, (IReleaseScript)Activator.CreateInstance(type)));
                }
            }
            return connectors;
        }

        /// <summary>
        /// Registers a connector, replacing one of the same release script, and reads the
        /// connectors afresh.
        /// </summary>
        public void RegisterConnector(ExportConnectorInfo connector)
        {
            m_Registered.RemoveAll(item => item.AssemblyFile == connector.AssemblyFile && item.TypeName == connector.TypeName);
            m_Registered.Add(connector);
            Save();
        }

        /// <summary>
        /// Removes a connector's registration and reads the connectors afresh.
        /// </summary>
        public void UnRegisterConnector(ExportConnectorInfo connector)
        {
            m_Registered.RemoveAll(item => item.AssemblyFile == connector.AssemblyFile && item.TypeName == connector.TypeName);
            Save();
        }

        /// <summary>
        /// Reads the registered connectors from their file and loads their release scripts; a
        /// connector whose package cannot be loaded is logged and left out.
        /// </summary>
        public void RefreshConnectors()
        {
            m_Registered = new List<ExportConnectorInfo>();
            if (File.Exists(ConnectorsFilePath))
            {
                m_Registered = TextDeserializer.ReadStream<KCECRegManager>(File.OpenRead(ConnectorsFilePath), c_ConnectorsName, true).m_Registered;
            }
            Dictionary<Guid, ExportConnectorInfo> connectors = new Dictionary<Guid, ExportConnectorInfo>();
            foreach (ExportConnectorInfo connector in m_Registered)
            {
                try
                {
                    connector.Load();
                    connectors[connector.Id] = connector;
                }
                catch (Exception exception)
                {
                    LogManager.GetInstance().Log(this, exception, LogLevel2.Warning);
                }
            }
            m_Connectors = connectors;
            if (ConnectorsRefreshed != null)
            {
                ConnectorsRefreshed(this, EventArgs.Empty);
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(AppSettingsManager.DataPath);
            TextSerializer.WriteFile(ConnectorsFilePath, c_ConnectorsName, this);
            RefreshConnectors();
        }

        #endregion

        #region ISerialize Members

        /// <summary>
        /// Version of the file's layout.
        /// </summary>
        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.WriteList("Connectors", m_Registered);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Registered = deserializer.ReadList<ExportConnectorInfo>("Connectors") ?? new List<ExportConnectorInfo>();
        }

        #endregion
    }
}

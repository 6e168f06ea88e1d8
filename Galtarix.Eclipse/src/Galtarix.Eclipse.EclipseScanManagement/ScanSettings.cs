namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// A scan profile as it is kept in its file: its name and the values of its settings, written
    /// as text under the first name of each ScanSettingsID.
    /// </summary>
    public class ScanSettings : ISerialize
    {
        #region Fields

        /// <summary>
        /// Name of the root element of a scan profile file.
        /// </summary>
        internal const string c_ElementName = "ScanProfile";

        private string m_strName = string.Empty;
        private readonly Dictionary<ScanSettingsID, string> m_Values = new Dictionary<ScanSettingsID, string>();

        #endregion

        #region Constructors

        /// <summary>
        /// An empty profile, to be read from its file.
        /// </summary>
        private ScanSettings()
        {
        }

        /// <summary>
        /// A profile of the given name and values.
        /// </summary>
        public ScanSettings(string name, IDictionary<ScanSettingsID, string> values)
        {
            m_strName = name;
            foreach (KeyValuePair<ScanSettingsID, string> value in values)
            {
                m_Values[value.Key] = value.Value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The profile's name.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// The settings' values as text.
        /// </summary>
        public IDictionary<ScanSettingsID, string> Values
        {
            get { return m_Values; }
        }

        #endregion

        #region Load and save

        /// <summary>
        /// Reads a profile from its file.
        /// </summary>
        public static ScanSettings Load(string filePath)
        {
            return TextDeserializer.ReadStream<ScanSettings>(File.OpenRead(filePath), c_ElementName, true);
        }

        /// <summary>
        /// Writes the profile to a file.
        /// </summary>
        public void Save(string filePath)
        {
            TextSerializer.WriteFile(filePath, c_ElementName, this);
        }

        #endregion

        #region ISerialize Members

        /// <summary>
        /// Version of the profile layout.
        /// </summary>
        public int ClassVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Writes the name and the values.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("Name", m_strName);
            foreach (ScanSettingsID id in GetSettingsIDs())
            {
                string value;
                if (m_Values.TryGetValue(id, out value))
                {
                    serializer.Write(GetSettingsIDName(id), value);
                }
            }
        }

        /// <summary>
        /// Reads the name and the values.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strName = deserializer.Read<string>("Name") ?? string.Empty;
            foreach (ScanSettingsID id in GetSettingsIDs())
            {
                string value = deserializer.Read<string>(GetSettingsIDName(id));
                if (value != null)
                {
                    m_Values[id] = value;
                }
            }
        }

        #endregion

        #region Names of the settings

        /// <summary>
        /// The first name of a ScanSettingsID, which the profile files use.
        /// </summary>
        internal static string GetSettingsIDName(ScanSettingsID id)
        {
            foreach (FieldInfo field in typeof(ScanSettingsID).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if ((ScanSettingsID)field.GetValue(null) == id)
                {
                    return field.Name;
                }
            }
            return id.ToString();
        }

        /// <summary>
        /// Each setting once, whatever its number of names.
        /// </summary>
        internal static IEnumerable<ScanSettingsID> GetSettingsIDs()
        {
            List<ScanSettingsID> ids = new List<ScanSettingsID>();
            foreach (ScanSettingsID id in Enum.GetValues(typeof(ScanSettingsID)))
            {
                if (!ids.Contains(id))
                {
                    ids.Add(id);
                }
            }
            return ids;
        }

        #endregion
    }
}

namespace KfxConfigIO
{
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Galtarix.Eclipse.EclipseTools;

    /// <summary>
    /// The configuration store: named values by category, kept in one file of the data folder.
    /// </summary>
    public static class KCIOConfigParam
    {
        #region Constants

        /// <summary>
        /// Name of the configuration file in the data folder.
        /// </summary>
        public const string c_ConfigFileName = "Configuration.xml";

        private const string c_RootName = "Configuration";
        private const string c_CategoryName = "Category";
        private const string c_ParamName = "Param";
        private const string c_NameAttribute = "Name";
        private const string c_ValueAttribute = "Value";

        #endregion

        #region Properties

        /// <summary>
        /// Full name of the configuration file.
        /// </summary>
        public static string ConfigFilePath
        {
            get { return Path.Combine(AppSettingsManager.DataPath, c_ConfigFileName); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The value of a parameter; empty when the store has none.
        /// </summary>
        public static string GetConfigParamStr(string category, string name)
        {
            XmlElement param = FindParam(Load(), category, name, false);
            return param == null ? string.Empty : param.GetAttribute(c_ValueAttribute);
        }

        /// <summary>
        /// Stores the value of a parameter.
        /// </summary>
        public static void SetConfigParamStr(string category, string name, string value)
        {
            XmlDocument document = Load();
            FindParam(document, category, name, true).SetAttribute(c_ValueAttribute, value ?? string.Empty);
            Directory.CreateDirectory(AppSettingsManager.DataPath);
            document.Save(ConfigFilePath);
        }

        /// <summary>
        /// Stores a number as the value of a parameter.
        /// </summary>
        public static void SetConfigParamInt(string category, string name, int value)
        {
            SetConfigParamStr(category, name, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads the configuration file; an empty store when there is none.
        /// </summary>
        private static XmlDocument Load()
        {
            XmlDocument document = new XmlDocument();
            if (File.Exists(ConfigFilePath))
            {
                document.Load(ConfigFilePath);
            }
            else
            {
                document.AppendChild(document.CreateElement(c_RootName));
            }
            return document;
        }

        /// <summary>
        /// The element of a parameter, created with its category when asked; else null when missing.
        /// </summary>
        private static XmlElement FindParam(XmlDocument document, string category, string name, bool bCreate)
        {
            XmlElement categoryElement = FindChild(document.DocumentElement, c_CategoryName, category, bCreate);
            return categoryElement == null ? null : FindChild(categoryElement, c_ParamName, name, bCreate);
        }

        private static XmlElement FindChild(XmlElement parent, string elementName, string name, bool bCreate)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.Name == elementName && element.GetAttribute(c_NameAttribute) == name)
                {
                    return element;
                }
            }
            if (!bCreate)
            {
                return null;
            }
            XmlElement child = parent.OwnerDocument.CreateElement(elementName);
            child.SetAttribute(c_NameAttribute, name);
            parent.AppendChild(child);
            return child;
        }

        #endregion
    }
}

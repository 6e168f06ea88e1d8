namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// The settings of an exporter by name, written as one "name=value" line each.
    /// </summary>
    public class ExporterSettings
    {
        /// <summary>
        /// The name of the setting that names each exported document, {0} standing for the
        /// document's number.
        /// </summary>
        public const string DocumentNameFormat = "document_name_format";

        /// <summary>
        /// The name of the setting that gives the number of the current document.
        /// </summary>
        public const string CurrentDocumentNumber = "current_document_number";

        private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();

        /// <summary>
        /// The value of the named setting; null when it is not kept.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                return m_Settings.TryGetValue(name, out value) ? value : null;
            }
        }

        /// <summary>
        /// The name of the document of the number, made with the name format; null when the
        /// format makes no file name.
        /// </summary>
        public static string GetDocumentName(string format, int documentNumber)
        {
            try
            {
                string name = string.Format(CultureInfo.CurrentCulture, format ?? string.Empty, documentNumber).Trim();
                return name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ? null : name;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// The settings written in the text, as Serialize writes them.
        /// </summary>
        public static ExporterSettings FromText(string text)
        {
            ExporterSettings settings = new ExporterSettings();
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(text ?? string.Empty)))
            {
                settings.Deserialize(stream);
            }
            return settings;
        }

        /// <summary>
        /// Takes the given settings, keeping those not given.
        /// </summary>
        public void Setup(Dictionary<string, string> nameValuePairs)
        {
            foreach (KeyValuePair<string, string> pair in nameValuePairs)
            {
                m_Settings[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Writes the settings to the stream.
        /// </summary>
        public void Serialize(Stream stream)
        {
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            foreach (KeyValuePair<string, string> pair in m_Settings)
            {
                writer.WriteLine(pair.Key + "=" + pair.Value);
            }
            writer.Flush();
        }

        /// <summary>
        /// Reads the settings from the stream.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            m_Settings.Clear();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int index = line.IndexOf('=');
                if (index > 0)
                {
                    m_Settings[line.Substring(0, index)] = line.Substring(index + 1);
                }
            }
        }
    }
}

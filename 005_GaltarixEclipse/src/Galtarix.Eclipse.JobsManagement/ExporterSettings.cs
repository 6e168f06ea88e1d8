namespace Galtarix.Eclipse.JobsManagement
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// The settings of an exporter by name, written as one "name=value" line each.
    /// </summary>
    public class ExporterSettings
    {
        private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();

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

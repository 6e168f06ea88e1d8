namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The settings that exporters keep for a job's export, each as text, by exporter.
    /// </summary>
    public class ReleaseScriptData : ISerialize
    {
        private List<Guid> m_ExporterIds = new List<Guid>();
        private List<string> m_ExporterSettings = new List<string>();

        /// <summary>
        /// The settings kept for the exporter; empty when none are.
        /// </summary>
        public string GetExporterSettings(Guid exporterId)
        {
            int index = m_ExporterIds.IndexOf(exporterId);
            return index < 0 ? string.Empty : m_ExporterSettings[index];
        }

        /// <summary>
        /// Keeps the settings of the exporter.
        /// </summary>
        public void SetExporterSettings(Guid exporterId, string settings)
        {
            int index = m_ExporterIds.IndexOf(exporterId);
            if (index < 0)
            {
                m_ExporterIds.Add(exporterId);
                m_ExporterSettings.Add(settings);
            }
            else
            {
                m_ExporterSettings[index] = settings;
            }
        }

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.WriteList("ExporterIds", m_ExporterIds);
            serializer.WriteList("ExporterSettings", m_ExporterSettings);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_ExporterIds = deserializer.ReadList<Guid>("ExporterIds") ?? new List<Guid>();
            m_ExporterSettings = deserializer.ReadList<string>("ExporterSettings") ?? new List<string>();
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// A validation script of a job: C# source kept in the scripts folder under its id and
    /// project name, compiled to bin\{ProjectName}.dll beside it.
    /// </summary>
    public class ValidationScript : ISerialize
    {
        private string m_strScriptID = Guid.NewGuid().ToString();
        private string m_strProjectName = string.Empty;
        private ScriptType m_ScriptType;

        /// <summary>
        /// Script for reading back.
        /// </summary>
        public ValidationScript()
        {
        }

        /// <summary>
        /// New script of the given kind and project name.
        /// </summary>
        public ValidationScript(ScriptType scriptType, string projectName)
        {
            m_ScriptType = scriptType;
            m_strProjectName = projectName;
        }

        /// <summary>
        /// Identifies the script; its folder is named after it.
        /// </summary>
        public string ScriptID
        {
            get { return m_strScriptID; }
        }

        /// <summary>
        /// Name of the script's source and of its compiled assembly.
        /// </summary>
        public string ProjectName
        {
            get { return m_strProjectName; }
        }

        /// <summary>
        /// The kind of script.
        /// </summary>
        public ScriptType ScriptType
        {
            get { return m_ScriptType; }
        }

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("ScriptID", m_strScriptID);
            serializer.Write("ProjectName", m_strProjectName);
            serializer.Write("ScriptType", m_ScriptType);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_strScriptID = deserializer.Read<string>("ScriptID") ?? string.Empty;
            m_strProjectName = deserializer.Read<string>("ProjectName") ?? string.Empty;
            m_ScriptType = deserializer.Read<ScriptType>("ScriptType");
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// An index field of a job: the value every document of the job is indexed with.
    /// </summary>
    public class IndexField : ISerialize
    {
        #region Fields

        private Guid m_Id = Guid.NewGuid();
        private string m_strLabel = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Field for reading back.
        /// </summary>
        public IndexField()
        {
        }

        /// <summary>
        /// New field with the given label.
        /// </summary>
        public IndexField(string label)
        {
            m_strLabel = label;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identifies the field; documents keep their values by it.
        /// </summary>
        public Guid Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// The field's name, shown beside its value.
        /// </summary>
        public string Label
        {
            get { return m_strLabel; }
            set { m_strLabel = value ?? string.Empty; }
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Id", m_Id);
            serializer.Write("Label", m_strLabel);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Id = deserializer.Read<Guid>("Id");
            m_strLabel = deserializer.Read<string>("Label") ?? string.Empty;
        }

        #endregion
    }
}

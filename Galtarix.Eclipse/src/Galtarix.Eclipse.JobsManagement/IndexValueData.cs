namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Drawing;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The value a document holds for one index field, with the confidence it was read with.
    /// </summary>
    public class IndexValueData : ISerialize
    {
        #region Fields

        private Guid m_IndexFieldId;
        private string m_strValue;
        private int m_nConfidence;
        private Rectangle m_Zone = Rectangle.Empty;
        private string m_strErrorMessage;

        #endregion

        /// <summary>
        /// Value for reading back.
        /// </summary>
        public IndexValueData()
        {
        }

        /// <summary>
        /// No value yet for the field.
        /// </summary>
        public IndexValueData(Guid indexFieldId)
        {
            m_IndexFieldId = indexFieldId;
        }

        #region Properties

        /// <summary>
        /// The index field the value is for.
        /// </summary>
        public Guid IndexFieldId
        {
            get { return m_IndexFieldId; }
        }

        /// <summary>
        /// The value; null while none was set.
        /// </summary>
        public string Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }

        /// <summary>
        /// How sure the reading of the value was, 0 to 100; 100 for a keyed value.
        /// </summary>
        public int Confidence
        {
            get { return m_nConfidence; }
            set { m_nConfidence = value; }
        }

        /// <summary>
        /// Where the value is on the document's page, in pixels of the page image; empty for no
        /// zone of the document's own.
        /// </summary>
        public Rectangle Zone
        {
            get { return m_Zone; }
            set { m_Zone = value; }
        }

        /// <summary>
        /// Why the value is refused; null when it is not.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
            set { m_strErrorMessage = value; }
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("IndexFieldId", m_IndexFieldId);
            serializer.Write("Value", m_strValue);
            serializer.Write("Confidence", m_nConfidence);
            serializer.Write("Zone", m_Zone);
            serializer.Write("ErrorMessage", m_strErrorMessage);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_IndexFieldId = deserializer.Read<Guid>("IndexFieldId");
            m_strValue = deserializer.Read<string>("Value");
            m_nConfidence = deserializer.Read<int>("Confidence");
            m_Zone = deserializer.Read<Rectangle>("Zone");
            m_strErrorMessage = deserializer.Read<string>("ErrorMessage");
        }

        #endregion
    }
}

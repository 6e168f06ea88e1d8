namespace Galtarix.Eclipse.DataContract
{
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The status of a batch: a code and the message the batch list shows for it.
    /// </summary>
    public class BatchStatus : ISerialize
    {
        #region Fields

        private BatchStatusCode m_Code;
        private string m_strMessage;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty status.
        /// </summary>
        public BatchStatus() : this(BatchStatusCode.None, string.Empty)
        {
        }

        /// <summary>
        /// Status with the given code and message.
        /// </summary>
        public BatchStatus(BatchStatusCode code, string message)
        {
            m_Code = code;
            m_strMessage = message ?? string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The status code.
        /// </summary>
        public BatchStatusCode Code
        {
            get { return m_Code; }
        }

        /// <summary>
        /// The message shown for the status.
        /// </summary>
        public string Message
        {
            get { return m_strMessage; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when the status has the given code.
        /// </summary>
        public bool IsCode(BatchStatusCode code)
        {
            return m_Code == code;
        }

        /// <summary>
        /// Two statuses are equal when code and message are.
        /// </summary>
        public override bool Equals(object obj)
        {
            BatchStatus other = obj as BatchStatus;
            return other != null && other.m_Code == m_Code && other.m_strMessage == m_strMessage;
        }

        public override int GetHashCode()
        {
            return m_Code.GetHashCode() ^ m_strMessage.GetHashCode();
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Code", m_Code);
            serializer.Write("Message", m_strMessage);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Code = deserializer.Read<BatchStatusCode>("Code");
            m_strMessage = deserializer.Read<string>("Message") ?? string.Empty;
        }

        #endregion
    }
}

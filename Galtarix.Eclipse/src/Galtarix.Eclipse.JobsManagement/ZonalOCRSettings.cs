namespace Galtarix.Eclipse.JobsManagement
{
    using System.Collections.Generic;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.IOCR;

    /// <summary>
    /// How the zones of the index fields are read by OCR: the print and content of the text, the
    /// languages, the confidence a value needs, and whether zones are kept.
    /// </summary>
    public class ZonalOCRSettings : ISerialize
    {
        #region Fields

        private bool m_bFastMode;
        private OCRPrintType m_PrintType = OCRPrintType.Normal;
        private OCRContentType m_OCRContent = OCRContentType.Alphanumeric;
        private FieldMarkingType m_ICRType = FieldMarkingType.Boxes;
        private int m_nCellCount = 1;
        private int m_nPageMatchingConfidenceThreshold = 80;
        private int m_nIndexFieldConfidenceThreshold = 60;
        private bool m_bTemplateZones;
        private bool m_bMemorizeZones;
        private List<string> m_Languages = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// True to read faster and less carefully.
        /// </summary>
        public bool FastMode
        {
            get { return m_bFastMode; }
            set { m_bFastMode = value; }
        }

        /// <summary>
        /// How the text was put on the page.
        /// </summary>
        public OCRPrintType PrintType
        {
            get { return m_PrintType; }
            set { m_PrintType = value; }
        }

        /// <summary>
        /// Which characters the zones hold.
        /// </summary>
        public OCRContentType OCRContent
        {
            get { return m_OCRContent; }
            set { m_OCRContent = value; }
        }

        /// <summary>
        /// How the form marks hand-printed characters (ICR only).
        /// </summary>
        public FieldMarkingType ICRType
        {
            get { return m_ICRType; }
            set { m_ICRType = value; }
        }

        /// <summary>
        /// Number of character cells of a hand-printed field (ICR only).
        /// </summary>
        public int CellCount
        {
            get { return m_nCellCount; }
            set { m_nCellCount = value; }
        }

        /// <summary>
        /// How well, 0 to 100, a page must match the template for its zones to be read.
        /// </summary>
        public int PageMatchingConfidenceThreshold
        {
            get { return m_nPageMatchingConfidenceThreshold; }
            set { m_nPageMatchingConfidenceThreshold = value; }
        }

        /// <summary>
        /// The confidence, 0 to 100, below which a value read from a zone is marked for checking.
        /// </summary>
        public int IndexFieldConfidenceThreshold
        {
            get { return m_nIndexFieldConfidenceThreshold; }
            set { m_nIndexFieldConfidenceThreshold = value; }
        }

        /// <summary>
        /// True when the zones of the index fields are one template for every document; false
        /// when each document has its own.
        /// </summary>
        public bool TemplateZones
        {
            get { return m_bTemplateZones; }
            set { m_bTemplateZones = value; }
        }

        /// <summary>
        /// True to keep the zones when indexing ends; false to remove them each time it starts.
        /// </summary>
        public bool MemorizeZones
        {
            get { return m_bMemorizeZones; }
            set { m_bMemorizeZones = value; }
        }

        /// <summary>
        /// Internal names of the languages to read; empty for the engine's default.
        /// </summary>
        public List<string> Languages
        {
            get { return m_Languages; }
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("FastMode", m_bFastMode);
            serializer.Write("PrintType", m_PrintType);
            serializer.Write("OCRContent", m_OCRContent);
            serializer.Write("ICRType", m_ICRType);
            serializer.Write("CellCount", m_nCellCount);
            serializer.Write("PageMatchingConfidenceThreshold", m_nPageMatchingConfidenceThreshold);
            serializer.Write("IndexFieldConfidenceThreshold", m_nIndexFieldConfidenceThreshold);
            serializer.Write("TemplateZones", m_bTemplateZones);
            serializer.Write("MemorizeZones", m_bMemorizeZones);
            serializer.WriteList("Languages", m_Languages);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_bFastMode = deserializer.Read<bool>("FastMode");
            m_PrintType = deserializer.Read<OCRPrintType>("PrintType");
            m_OCRContent = deserializer.Read<OCRContentType>("OCRContent");
            m_ICRType = deserializer.Read<FieldMarkingType>("ICRType");
            m_nCellCount = deserializer.Read<int>("CellCount");
            m_nPageMatchingConfidenceThreshold = deserializer.Read<int>("PageMatchingConfidenceThreshold");
            m_nIndexFieldConfidenceThreshold = deserializer.Read<int>("IndexFieldConfidenceThreshold");
            m_bTemplateZones = deserializer.Read<bool>("TemplateZones");
            m_bMemorizeZones = deserializer.Read<bool>("MemorizeZones");
            m_Languages = deserializer.ReadList<string>("Languages") ?? new List<string>();
        }

        #endregion
    }
}

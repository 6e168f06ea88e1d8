namespace Galtarix.Eclipse.EclipseTools
{
    using System.Windows.Forms;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// How a column of the batch list shows: its place among the shown columns (-1 hidden), its
    /// width and its sort order.
    /// </summary>
    public class BatchesListColumnLayout : ISerialize
    {
        private int m_nVisibleIndex;
        private int m_nWidth;
        private SortOrder m_SortOrder;

        private BatchesListColumnLayout()
        {
        }

        /// <summary>
        /// Layout of a column.
        /// </summary>
        public BatchesListColumnLayout(int visibleIndex, int width, SortOrder sortOrder)
        {
            m_nVisibleIndex = visibleIndex;
            m_nWidth = width;
            m_SortOrder = sortOrder;
        }

        /// <summary>
        /// The column's place among the shown columns; -1 when hidden.
        /// </summary>
        public int VisibleIndex
        {
            get { return m_nVisibleIndex; }
        }

        /// <summary>
        /// The column's width.
        /// </summary>
        public int Width
        {
            get { return m_nWidth; }
        }

        /// <summary>
        /// The order the list is sorted in by the column.
        /// </summary>
        public SortOrder SortOrder
        {
            get { return m_SortOrder; }
        }

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("VisibleIndex", m_nVisibleIndex);
            serializer.Write("Width", m_nWidth);
            serializer.Write("SortOrder", m_SortOrder);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_nVisibleIndex = deserializer.Read<int>("VisibleIndex");
            m_nWidth = deserializer.Read<int>("Width");
            m_SortOrder = deserializer.Read<SortOrder>("SortOrder");
        }

        #endregion
    }
}

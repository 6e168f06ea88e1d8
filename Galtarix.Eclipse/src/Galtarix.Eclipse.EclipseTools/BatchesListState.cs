namespace Galtarix.Eclipse.EclipseTools
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The batch list's layout kept in the settings: one layout per column in the list's column
    /// order (state, job, batch, owner, workstation, documents, pages, status), the splitter
    /// between the list and the performance panel, the panel's width, and whether the list had the
    /// focus or was collapsed.
    /// </summary>
    public class BatchesListState : ISerialize
    {
        private List<BatchesListColumnLayout> m_ColumnLayouts = new List<BatchesListColumnLayout>();
        private bool m_bFocused;
        private int m_nSplitterPosition = 300;
        private bool m_bCollapsed;
        private int m_nWidth = 260;

        /// <summary>
        /// The layout of a new settings file: every column shown in its order, none sorted.
        /// </summary>
        public BatchesListState()
        {
            int[] widths = { 23, 80, 90, 80, 80, 50, 50, 100 };
            for (int i = 0; i < widths.Length; i++)
            {
                m_ColumnLayouts.Add(new BatchesListColumnLayout(i, widths[i], SortOrder.None));
            }
        }

        /// <summary>
        /// The layout of each column, in the list's column order.
        /// </summary>
        public List<BatchesListColumnLayout> ColumnLayouts
        {
            get { return m_ColumnLayouts; }
        }

        /// <summary>
        /// True when the list had the focus.
        /// </summary>
        public bool Focused
        {
            get { return m_bFocused; }
            set { m_bFocused = value; }
        }

        /// <summary>
        /// Height of the list above the performance panel.
        /// </summary>
        public int SplitterPosition
        {
            get { return m_nSplitterPosition; }
            set { m_nSplitterPosition = value; }
        }

        /// <summary>
        /// True when the list's panel is collapsed to its caption.
        /// </summary>
        public bool Collapsed
        {
            get { return m_bCollapsed; }
            set { m_bCollapsed = value; }
        }

        /// <summary>
        /// Width of the list's panel.
        /// </summary>
        public int Width
        {
            get { return m_nWidth; }
            set { m_nWidth = value; }
        }

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.WriteList("ColumnLayouts", m_ColumnLayouts);
            serializer.Write("Focused", m_bFocused);
            serializer.Write("SplitterPosition", m_nSplitterPosition);
            serializer.Write("Collapsed", m_bCollapsed);
            serializer.Write("Width", m_nWidth);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_ColumnLayouts = deserializer.ReadList<BatchesListColumnLayout>("ColumnLayouts") ?? m_ColumnLayouts;
            m_bFocused = deserializer.Read<bool>("Focused");
            m_nSplitterPosition = deserializer.Read<int>("SplitterPosition");
            m_bCollapsed = deserializer.Read<bool>("Collapsed");
            m_nWidth = deserializer.Read<int>("Width");
        }

        #endregion
    }
}

namespace Galtarix.Eclipse.Tools
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The list that drops down from the undo or the redo button: the actions that can be undone
    /// (or redone), the latest on top. Pointing at an entry selects it and every entry above it;
    /// a click raises ItemsSelected with the number selected. A click on the label under the list
    /// raises LabelClicked.
    /// </summary>
    public class UndoRedoMenu : UserControl
    {
        #region Nested classes

        /// <summary>
        /// Arguments of ItemsSelected: how many actions, from the top, were chosen.
        /// </summary>
        public class UndoRedoMenuActionArgs : EventArgs
        {
            /// <summary>
            /// Creates the arguments.
            /// </summary>
            public UndoRedoMenuActionArgs(int nItemCount)
            {
                ItemCount = nItemCount;
            }

            /// <summary>
            /// The number of actions chosen.
            /// </summary>
            public int ItemCount { get; }
        }

        /// <summary>
        /// Arguments of HeightChanged: the size that shows the list whole.
        /// </summary>
        public class UndoRedoListHeightArgs : EventArgs
        {
            /// <summary>
            /// Creates the arguments.
            /// </summary>
            public UndoRedoListHeightArgs(int nRecommendedHeight, int nMaxTextWidth)
            {
                RecommendedHeight = nRecommendedHeight;
                MaxTextWidth = nMaxTextWidth;
            }

            /// <summary>
            /// The height of the list with its label.
            /// </summary>
            public int RecommendedHeight { get; }

            /// <summary>
            /// The width of the longest entry.
            /// </summary>
            public int MaxTextWidth { get; }
        }

        #endregion

        #region Members

        private const int c_nMaxVisibleItems = 12;
        private const int c_nMinWidth = 160;

        private readonly bool m_bUndo;
        private readonly ListBox m_listBox = new ListBox { Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiSimple, IntegralHeight = false, BorderStyle = BorderStyle.None };
        private readonly Label m_label = new Label { Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };

        #endregion

        /// <summary>
        /// Creates the undo list (true) or the redo list (false).
        /// </summary>
        public UndoRedoMenu(bool bUndo)
        {
            m_bUndo = bUndo;
            m_label.Height = m_label.Font.Height + 8;
            Controls.Add(m_listBox);
            Controls.Add(m_label);
            m_listBox.MouseMove += (sender, e) => SelectTo(m_listBox.IndexFromPoint(e.Location));
            m_listBox.MouseClick += (sender, e) =>
            {
                SelectTo(m_listBox.IndexFromPoint(e.Location));
                OnItemsSelected();
            };
            m_listBox.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    OnItemsSelected();
                }
            };
            m_label.Click += (sender, e) => LabelClicked?.Invoke(this, EventArgs.Empty);
            SelectTo(-1);
        }

        #region Events

        /// <summary>
        /// Raised when entries are chosen.
        /// </summary>
        public event EventHandler<UndoRedoMenuActionArgs> ItemsSelected;

        /// <summary>
        /// Raised when the label under the list is clicked.
        /// </summary>
        public event EventHandler LabelClicked;

        /// <summary>
        /// Raised when entries were added or removed, with the size that shows them.
        /// </summary>
        public event EventHandler<UndoRedoListHeightArgs> HeightChanged;

        #endregion

        /// <summary>
        /// The height of one entry.
        /// </summary>
        public int ItemHeight
        {
            get { return m_listBox.ItemHeight; }
        }

        /// <summary>
        /// Puts actions on top of the list, each shown by its text; the last one ends on top.
        /// </summary>
        public void Add(IEnumerable actions)
        {
            foreach (object action in actions)
            {
                m_listBox.Items.Insert(0, action);
            }
            OnHeightChanged();
        }

        /// <summary>
        /// Takes a number of actions off the top of the list.
        /// </summary>
        public void Remove(int nCount)
        {
            for (int i = 0; i < nCount && m_listBox.Items.Count > 0; i++)
            {
                m_listBox.Items.RemoveAt(0);
            }
            OnHeightChanged();
        }

        /// <summary>
        /// Empties the list.
        /// </summary>
        public void Empty()
        {
            m_listBox.Items.Clear();
            OnHeightChanged();
        }

        /// <summary>
        /// The text that names undoing or redoing a number of actions.
        /// </summary>
        internal static string GetLabel(bool bUndo, int nCount)
        {
            return string.Format(nCount == 1 ? "{0} {1} Action" : "{0} {1} Actions", bUndo ? "Undo" : "Redo", nCount);
        }

        private void SelectTo(int nIndex)
        {
            m_listBox.BeginUpdate();
            for (int i = 0; i < m_listBox.Items.Count; i++)
            {
                m_listBox.SetSelected(i, i <= nIndex);
            }
            m_listBox.EndUpdate();
            m_label.Text = nIndex < 0 ? "Cancel" : GetLabel(m_bUndo, nIndex + 1);
        }

        private void OnItemsSelected()
        {
            int nCount = m_listBox.SelectedIndices.Count;
            if (nCount > 0)
            {
                ItemsSelected?.Invoke(this, new UndoRedoMenuActionArgs(nCount));
            }
            SelectTo(-1);
        }

        private void OnHeightChanged()
        {
            int nMaxTextWidth = c_nMinWidth;
            foreach (object action in m_listBox.Items)
            {
                nMaxTextWidth = Math.Max(nMaxTextWidth, TextRenderer.MeasureText(Convert.ToString(action), m_listBox.Font).Width + 2 * SystemInformation.VerticalScrollBarWidth);
            }
            int nRecommendedHeight = Math.Min(Math.Max(m_listBox.Items.Count, 1), c_nMaxVisibleItems) * ItemHeight + m_label.Height + 4;
            SelectTo(-1);
            HeightChanged?.Invoke(this, new UndoRedoListHeightArgs(nRecommendedHeight, nMaxTextWidth));
        }
    }
}

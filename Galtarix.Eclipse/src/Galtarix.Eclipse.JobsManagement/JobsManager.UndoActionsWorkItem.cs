namespace Galtarix.Eclipse.JobsManagement
{
    using Galtarix.Eclipse.Tools;

    public partial class JobsManager
    {
        /// <summary>
        /// Undoes the last actions done to a batch.
        /// </summary>
        public class UndoActionsWorkItem : WorkItem
        {
            private readonly UndoRedoManager m_UndoRedoManager;
            private readonly int m_nCount;

            /// <summary>
            /// Work undoing the given number of actions done to the batch.
            /// </summary>
            public UndoActionsWorkItem(DiskBatch batch, UndoRedoManager undoRedoManager, int count, string label) : base(batch, label)
            {
                m_UndoRedoManager = undoRedoManager;
                m_nCount = count;
            }

            internal override void Execute()
            {
                m_UndoRedoManager.Undo(m_nCount);
            }
        }
    }
}

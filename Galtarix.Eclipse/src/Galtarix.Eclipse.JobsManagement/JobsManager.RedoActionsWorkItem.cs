namespace Galtarix.Eclipse.JobsManagement
{
    using Galtarix.Eclipse.Tools;

    public partial class JobsManager
    {
        /// <summary>
        /// Redoes the last actions undone on a batch.
        /// </summary>
        public class RedoActionsWorkItem : WorkItem
        {
            private readonly UndoRedoManager m_UndoRedoManager;
            private readonly int m_nCount;

            /// <summary>
            /// Work redoing the given number of actions undone on the batch.
            /// </summary>
            public RedoActionsWorkItem(DiskBatch batch, UndoRedoManager undoRedoManager, int count, string label) : base(batch, label)
            {
                m_UndoRedoManager = undoRedoManager;
                m_nCount = count;
            }

            internal override void Execute()
            {
                m_UndoRedoManager.Redo(m_nCount);
            }
        }
    }
}

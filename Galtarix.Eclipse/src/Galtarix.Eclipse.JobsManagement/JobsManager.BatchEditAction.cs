namespace Galtarix.Eclipse.JobsManagement
{
    using Galtarix.Eclipse.Tools;

    public partial class JobsManager
    {
        /// <summary>
        /// An edit of the open batch's documents and pages: undoing it puts back the state before,
        /// redoing it the state after.
        /// </summary>
        public class BatchEditAction : UndoableAction
        {
            private readonly BatchState m_Before;
            private readonly BatchState m_After;

            /// <summary>
            /// The edit of the given description, between the two states of the batch.
            /// </summary>
            public BatchEditAction(string description, BatchState before, BatchState after) : base(description)
            {
                m_Before = before;
                m_After = after;
            }

            /// <inheritdoc/>
            public override void Undo()
            {
                GetInstance().RestoreBatchState(m_Before);
            }

            /// <inheritdoc/>
            public override void Redo()
            {
                GetInstance().RestoreBatchState(m_After);
            }
        }
    }
}

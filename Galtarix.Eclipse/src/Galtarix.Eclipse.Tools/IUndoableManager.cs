namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// A part that records actions in the UndoRedoManager and is told when they are undone, redone
    /// or dropped. A CompleteUndoableAction holds the whole state to go back to: its manager
    /// restores it when the undo starts and when the redo ends.
    /// </summary>
    public interface IUndoableManager
    {
        /// <summary>
        /// An undo of the action starts.
        /// </summary>
        void StartUndo(CompleteUndoableAction action);

        /// <summary>
        /// An undo of the action ended.
        /// </summary>
        void EndUndo(UndoableAction action);

        /// <summary>
        /// A redo of the action starts.
        /// </summary>
        void StartRedo(UndoableAction action);

        /// <summary>
        /// A redo of the action ended.
        /// </summary>
        void EndRedo(CompleteUndoableAction action);

        /// <summary>
        /// The action is dropped from the lists.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="done">True when it stays done, false when it stays undone.</param>
        void StartCleanup(CompleteUndoableAction action, bool done);

        /// <summary>
        /// The action was dropped from the lists.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="done">True when it stays done, false when it stays undone.</param>
        void EndCleanup(UndoableAction action, bool done);
    }
}

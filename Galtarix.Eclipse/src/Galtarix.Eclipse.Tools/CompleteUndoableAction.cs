namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// An action that holds the whole state to go back to; its manager restores that state when
    /// the undo starts and when the redo ends (IUndoableManager.StartUndo, EndRedo).
    /// </summary>
    public class CompleteUndoableAction : UndoableAction
    {
        /// <summary>
        /// Action of the given description.
        /// </summary>
        public CompleteUndoableAction(string strDescription) : base(strDescription)
        {
        }
    }
}

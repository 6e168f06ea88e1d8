namespace Galtarix.Eclipse.Tools
{
    /// <summary>
    /// Something done that can be undone and redone; the undo and redo lists show its
    /// description.
    /// </summary>
    public abstract class UndoableAction
    {
        private readonly string m_strDescription;

        /// <summary>
        /// Action of the given description.
        /// </summary>
        protected UndoableAction(string strDescription)
        {
            m_strDescription = strDescription ?? string.Empty;
        }

        /// <summary>
        /// What was done.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
        }

        /// <summary>
        /// The part that recorded the action and is told of its undo, redo and cleanup; null for
        /// none.
        /// </summary>
        public IUndoableManager Manager { get; internal set; }

        /// <summary>
        /// Goes back to the state before the action.
        /// </summary>
        public virtual void Undo()
        {
        }

        /// <summary>
        /// Does the action again.
        /// </summary>
        public virtual void Redo()
        {
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return m_strDescription;
        }
    }
}

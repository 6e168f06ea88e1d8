namespace Galtarix.Eclipse.Tools
{
    using System;
    using System.Collections.Generic;
    using Galtarix.Eclipse.JobsManagement;

    /// <summary>
    /// The lists of the actions done to the open batch that can be undone and redone. A new action
    /// drops the actions that were undone; another batch, or none, empties both lists.
    /// </summary>
    public class UndoRedoManager
    {
        #region Nested classes

        /// <summary>
        /// Arguments of the actions events: the actions, in the order they were done, undone or
        /// redone.
        /// </summary>
        public class ActionsEventArgs : EventArgs
        {
            private readonly List<UndoableAction> m_actions;

            /// <summary>
            /// Arguments carrying the actions.
            /// </summary>
            public ActionsEventArgs(List<UndoableAction> actions)
            {
                m_actions = actions;
            }

            /// <summary>
            /// The actions.
            /// </summary>
            public List<UndoableAction> Actions
            {
                get { return m_actions; }
            }
        }

        #endregion

        #region Members

        private static UndoRedoManager m_instance = null;

        private readonly List<UndoableAction> m_undoActions = new List<UndoableAction>();
        private readonly List<UndoableAction> m_redoActions = new List<UndoableAction>();
        private JobsManager m_jobsManager;

        #endregion

        protected UndoRedoManager()
        {
        }

        /// <summary>
        /// Returns the UndoRedoManager instance.
        /// </summary>
        public static UndoRedoManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new UndoRedoManager();
            }
            return m_instance;
        }

        #region Events

        /// <summary>
        /// Raised when an action was done.
        /// </summary>
        public event EventHandler<ActionsEventArgs> ActionsDone;

        /// <summary>
        /// Raised when actions were undone.
        /// </summary>
        public event EventHandler<ActionsEventArgs> ActionsUndone;

        /// <summary>
        /// Raised when actions were redone.
        /// </summary>
        public event EventHandler<ActionsEventArgs> ActionsRedone;

        /// <summary>
        /// Raised when both lists were emptied.
        /// </summary>
        public event EventHandler ActionsCleared;

        #endregion

        #region Properties

        /// <summary>
        /// True while an action can be undone.
        /// </summary>
        public bool IsUndoable
        {
            get { return m_undoActions.Count > 0; }
        }

        /// <summary>
        /// True while an action can be redone.
        /// </summary>
        public bool IsRedoable
        {
            get { return m_redoActions.Count > 0; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Empties the lists whenever another batch, or none, is open.
        /// </summary>
        public void Initialize(JobsManager jobsManager)
        {
            m_jobsManager = jobsManager;
            m_jobsManager.CurrentBatchChanged += new EventHandler(JobsManager_CurrentBatchChanged);
        }

        /// <summary>
        /// Stops following the open batch.
        /// </summary>
        public void Exit()
        {
            m_jobsManager.CurrentBatchChanged -= new EventHandler(JobsManager_CurrentBatchChanged);
        }

        /// <summary>
        /// Records an action that was done; the actions that were undone are dropped.
        /// </summary>
        /// <param name="manager">The part told of the action's undo, redo and cleanup; null for
        /// none.</param>
        /// <param name="action">The action.</param>
        public void Add(IUndoableManager manager, UndoableAction action)
        {
            Add(manager, action, true);
        }

        /// <summary>
        /// Records an action that was done; false records it as part of a change already told of,
        /// without raising ActionsDone.
        /// </summary>
        public void Add(IUndoableManager manager, UndoableAction action, bool bRaiseDone)
        {
            action.Manager = manager;
            Cleanup(m_redoActions, false);
            m_undoActions.Add(action);
            if (bRaiseDone)
            {
                ActionsDone?.Invoke(this, new ActionsEventArgs(new List<UndoableAction> { action }));
            }
        }

        /// <summary>
        /// Undoes the last actions done, the latest first.
        /// </summary>
        public void Undo(int nCount)
        {
            List<UndoableAction> undone = new List<UndoableAction>();
            while (undone.Count < nCount && m_undoActions.Count > 0)
            {
                UndoableAction action = m_undoActions[m_undoActions.Count - 1];
                m_undoActions.RemoveAt(m_undoActions.Count - 1);
                if (action.Manager != null && action is CompleteUndoableAction)
                {
                    action.Manager.StartUndo((CompleteUndoableAction)action);
                }
                action.Undo();
                action.Manager?.EndUndo(action);
                m_redoActions.Add(action);
                undone.Add(action);
            }
            if (undone.Count > 0)
            {
                ActionsUndone?.Invoke(this, new ActionsEventArgs(undone));
            }
        }

        /// <summary>
        /// Redoes the last actions undone, the latest undone first.
        /// </summary>
        public void Redo(int nCount)
        {
            List<UndoableAction> redone = new List<UndoableAction>();
            while (redone.Count < nCount && m_redoActions.Count > 0)
            {
                UndoableAction action = m_redoActions[m_redoActions.Count - 1];
                m_redoActions.RemoveAt(m_redoActions.Count - 1);
                action.Manager?.StartRedo(action);
                action.Redo();
                if (action.Manager != null && action is CompleteUndoableAction)
                {
                    action.Manager.EndRedo((CompleteUndoableAction)action);
                }
                m_undoActions.Add(action);
                redone.Add(action);
            }
            if (redone.Count > 0)
            {
                ActionsRedone?.Invoke(this, new ActionsEventArgs(redone));
            }
        }

        /// <summary>
        /// Empties both lists.
        /// </summary>
        public void Clear()
        {
            Cleanup(m_undoActions, true);
            Cleanup(m_redoActions, false);
            ActionsCleared?.Invoke(this, EventArgs.Empty);
        }

        private static void Cleanup(List<UndoableAction> actions, bool bDone)
        {
            foreach (UndoableAction action in actions)
            {
                if (action.Manager != null && action is CompleteUndoableAction)
                {
                    action.Manager.StartCleanup((CompleteUndoableAction)action, bDone);
                }
                action.Manager?.EndCleanup(action, bDone);
            }
            actions.Clear();
        }

        private void JobsManager_CurrentBatchChanged(object sender, EventArgs e)
        {
            Clear();
        }

        #endregion
    }
}

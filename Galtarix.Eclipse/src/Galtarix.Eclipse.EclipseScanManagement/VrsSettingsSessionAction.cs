namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using Galtarix.Eclipse.Tools;

    /// <summary>
    /// A change of the scan settings or corrections that can be undone, with the undo list of its
    /// session: the parts told of the session put there what is restored with the change (the
    /// ribbon puts the batch, the tab and the viewer as they were).
    /// </summary>
    public class VrsSettingsSessionAction : UndoableAction
    {
        #region Nested types

        /// <summary>
        /// The undo list of one session.
        /// </summary>
        private class Session : UndoRedoManager
        {
        }

        #endregion

        #region Fields

        private readonly UndoRedoManager m_UndoSession = new Session();
        private readonly Action m_Undo;
        private readonly Action m_Redo;

        #endregion

        #region Constructor

        /// <summary>
        /// A change of the given description, which undo and redo set back and again.
        /// </summary>
        public VrsSettingsSessionAction(string strDescription, Action undo, Action redo) : base(strDescription)
        {
            m_Undo = undo;
            m_Redo = redo;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The undo list of the session.
        /// </summary>
        public UndoRedoManager UndoSession
        {
            get { return m_UndoSession; }
        }

        #endregion

        #region UndoableAction Members

        /// <summary>
        /// Restores what the session recorded, then sets the values back.
        /// </summary>
        public override void Undo()
        {
            m_UndoSession.Undo(int.MaxValue);
            m_Undo();
        }

        /// <summary>
        /// Sets the values again, then restores what the session recorded.
        /// </summary>
        public override void Redo()
        {
            m_Redo();
            m_UndoSession.Redo(int.MaxValue);
        }

        #endregion
    }
}

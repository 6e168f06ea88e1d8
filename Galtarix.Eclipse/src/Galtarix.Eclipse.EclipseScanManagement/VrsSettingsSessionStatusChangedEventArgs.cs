namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using Galtarix.Eclipse.Tools;

    /// <summary>
    /// Arguments of a session of changes to the scan settings or corrections starting: the undo
    /// list the session's undo actions go in.
    /// </summary>
    public class VrsSettingsSessionStatusChangedEventArgs : EventArgs
    {
        private readonly UndoRedoManager m_undoSession;

        /// <summary>
        /// Arguments of a session recording its undo actions in the given list.
        /// </summary>
        public VrsSettingsSessionStatusChangedEventArgs(UndoRedoManager undoSession)
        {
            m_undoSession = undoSession;
        }

        /// <summary>
        /// The undo list of the session.
        /// </summary>
        public UndoRedoManager UndoSession
        {
            get { return m_undoSession; }
        }
    }
}

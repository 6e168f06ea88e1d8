namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseTools.Events;
    using Galtarix.Eclipse.Properties;
    using Galtarix.Eclipse.Tools;

    /// <summary>
    /// Undoing and redoing the edits of the open batch: the edits record the batch's state before
    /// and after in the UndoRedoManager, and undo and redo run as tasks.
    /// </summary>
    public partial class JobsManager
    {
        #region Fields

        private WorkItem m_RunningTask;

        #endregion

        #region Undo and redo

        /// <summary>
        /// Puts a batch's documents, pages and current page back as the state holds them.
        /// </summary>
        public void RestoreBatchState(BatchState batchState)
        {
            DiskDocument previous = batchState.Batch.CurrentDocument;
            batchState.Restore();
            if (batchState.Batch == CurrentBatch)
            {
                RaiseBatchEdited(previous);
            }
        }

        /// <summary>
        /// Runs a task on its batch; it does nothing when another batch is open by then.
        /// </summary>
        /// <exception cref="PendingActionException">Another task still runs.</exception>
        public void QueueUncountableTask(WorkItem workItem)
        {
            if (m_RunningTask != null)
            {
                throw new PendingActionException(string.Format(Resources.JobsManager_PendingAction, m_RunningTask.Label));
            }
            if (workItem.Batch == null || workItem.Batch != CurrentBatch)
            {
                return;
            }
            m_RunningTask = workItem;
            try
            {
                TaskEvents.FireTaskStatusTextEvent(this, new TaskEvents.TaskStatusTextEventArgs(workItem.Label));
                workItem.Execute();
            }
            finally
            {
                m_RunningTask = null;
                TaskEvents.FireTaskDoneEvent(this, new TaskEvents.TaskDoneEventArgs(TaskEvents.TaskDoneEventArgs.eTaskType.Operation));
            }
        }

        /// <summary>
        /// Makes an edit of the open batch's documents and pages and records it as an action that
        /// can be undone. Afterwards no page is chosen, and the page that was current stays current
        /// while it is left, else the page or document in its place.
        /// </summary>
        private void EditBatch(string description, Action edit)
        {
            DiskBatch batch = CurrentBatch;
            DiskDocument previousDocument = batch.CurrentDocument;
            DiskPage previousPage = CurrentPage;
            BatchState before = new BatchState(batch);
            edit();
            batch.SelectedPages.Clear();
            if (previousPage != null && batch.Documents.Contains(previousPage.OfDocument) && previousPage.OfDocument.Pages.Contains(previousPage))
            {
                batch.CurrentDocumentNumber = previousPage.OfDocument.Number;
                batch.CurrentPageNumber = previousPage.Number;
            }
            else
            {
                batch.CurrentDocumentNumber = batch.Documents.Contains(previousDocument) ? previousDocument.Number : Math.Min(batch.CurrentDocumentNumber, batch.DocumentCount);
                DiskDocument document = batch.CurrentDocument;
                batch.CurrentPageNumber = document == null ? 0 : Math.Min(Math.Max(batch.CurrentPageNumber, 1), document.PageCount);
            }
            UndoRedoManager.GetInstance().Add(null, new BatchEditAction(description, before, new BatchState(batch)));
            RaiseBatchEdited(previousDocument);
        }

        /// <summary>
        /// Tells that the open batch's documents and pages changed.
        /// </summary>
        private void RaiseBatchEdited(DiskDocument previousDocument)
        {
            DiskBatch batch = CurrentBatch;
            Raise(BatchDocumentCountChanged, new BatchDocumentCountChangedEventArgs(batch.DocumentCount));
            Raise(BatchPageCountChanged, new BatchPageCountChangedEventArgs(batch.PageCount));
            RaiseSelectionChanged(batch);
            Raise(CurrentDocumentChanged, new CurrentDocumentChangedEventArgs(previousDocument, batch.CurrentDocument));
            Raise(CurrentPageChanged);
        }

        #endregion
    }
}

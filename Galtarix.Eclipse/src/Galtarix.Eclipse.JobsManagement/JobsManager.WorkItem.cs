namespace Galtarix.Eclipse.JobsManagement
{
    public partial class JobsManager
    {
        /// <summary>
        /// A piece of work on a batch run by QueueUncountableTask, with no count of its progress;
        /// its label tells what runs.
        /// </summary>
        public abstract class WorkItem
        {
            private readonly DiskBatch m_Batch;
            private readonly string m_strLabel;

            /// <summary>
            /// Work on the batch, told by the label.
            /// </summary>
            protected WorkItem(DiskBatch batch, string label)
            {
                m_Batch = batch;
                m_strLabel = label ?? string.Empty;
            }

            /// <summary>
            /// The batch the work is for.
            /// </summary>
            public DiskBatch Batch
            {
                get { return m_Batch; }
            }

            /// <summary>
            /// What runs.
            /// </summary>
            public string Label
            {
                get { return m_strLabel; }
            }

            /// <summary>
            /// Does the work.
            /// </summary>
            internal abstract void Execute();
        }
    }
}

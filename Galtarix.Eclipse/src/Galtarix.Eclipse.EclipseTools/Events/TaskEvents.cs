namespace Galtarix.Eclipse.EclipseTools.Events
{
    using System;

    /// <summary>
    /// Events by which long operations report their status text, progress and end to the status bar.
    /// </summary>
    public static class TaskEvents
    {
        #region event arguments

        /// <summary>
        /// A status text to show.
        /// </summary>
        public class TaskStatusTextEventArgs : EventArgs
        {
            private readonly string m_strStatusText;

            /// <summary>
            /// Arguments carrying the text.
            /// </summary>
            public TaskStatusTextEventArgs(string statusText)
            {
                m_strStatusText = statusText;
            }

            /// <summary>
            /// The text to show.
            /// </summary>
            public string StatusText
            {
                get { return m_strStatusText; }
            }
        }

        /// <summary>
        /// Progress of an operation, told by its text.
        /// </summary>
        public class TaskProgressEventArgs : EventArgs
        {
            private string m_strText = string.Empty;

            /// <summary>
            /// Text telling the progress.
            /// </summary>
            public string Text
            {
                get { return m_strText; }
                set { m_strText = value; }
            }
        }

        /// <summary>
        /// The end of an operation.
        /// </summary>
        public class TaskDoneEventArgs : EventArgs
        {
            /// <summary>
            /// Kinds of operations.
            /// </summary>
            public enum eTaskType
            {
                /// <summary>
                /// Reserving the scanner.
                /// </summary>
                Reserve,

                /// <summary>
                /// Any other operation.
                /// </summary>
                Operation,
            }

            private readonly eTaskType m_taskType;

            /// <summary>
            /// Arguments for the end of an operation of the given kind.
            /// </summary>
            public TaskDoneEventArgs(eTaskType taskType)
            {
                m_taskType = taskType;
            }

            /// <summary>
            /// Kind of the operation that ended.
            /// </summary>
            public eTaskType TaskType
            {
                get { return m_taskType; }
            }
        }

        #endregion

        public delegate void TaskStatusTextHandler(object sender, TaskStatusTextEventArgs e);
        public delegate void TaskProgressHandler(object sender, TaskProgressEventArgs e);
        public delegate void TaskDoneHandler(object sender, TaskDoneEventArgs e);

        /// <summary>
        /// Raised with a status text.
        /// </summary>
        public static event TaskStatusTextHandler EventTaskStatusText;

        /// <summary>
        /// Raised with the progress of an operation.
        /// </summary>
        public static event TaskProgressHandler EventTaskProgress;

        /// <summary>
        /// Raised when an operation ended.
        /// </summary>
        public static event TaskDoneHandler EventTaskDone;

        /// <summary>
        /// Raises EventTaskStatusText.
        /// </summary>
        public static void FireTaskStatusTextEvent(object sender, TaskStatusTextEventArgs e)
        {
            TaskStatusTextHandler handler = EventTaskStatusText;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raises EventTaskProgress.
        /// </summary>
        public static void FireTaskProgressEvent(object sender, TaskProgressEventArgs e)
        {
            TaskProgressHandler handler = EventTaskProgress;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raises EventTaskDone.
        /// </summary>
        public static void FireTaskDoneEvent(object sender, TaskDoneEventArgs e)
        {
            TaskDoneHandler handler = EventTaskDone;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}

namespace Galtarix.VRS.UI.Common.Tools
{
    using System;
    using System.Globalization;
    using System.IO;
    using Galtarix.Eclipse.EclipseTools;

    /// <summary>
    /// The program's log: one text file in the log folder, one line per entry with its time, level
    /// and sender. Entries below LogLevel are left out.
    /// </summary>
    public class LogManager
    {
        /// <summary>
        /// Name of the log file in the log folder.
        /// </summary>
        public const string c_LogFileName = "Eclipse.log";

        private static readonly string[] m_LevelNames = { "Debug", "Info", "Warning", "Error", "Fatal" };
        private static LogManager m_instance = null;
        private readonly object m_lock = new object();
        private string m_strLogFilePath;
        private LogLevel2 m_logLevel = LogLevel2.SILENT_LOG_LEVEL;

        protected LogManager()
        {
            m_strLogFilePath = AppSettingsManager.DataPath;
        }

        /// <summary>
        /// Returns the LogManager instance.
        /// </summary>
        public static LogManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LogManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Folder of the log file.
        /// </summary>
        public string LogFilePath
        {
            get { return m_strLogFilePath; }
            set { m_strLogFilePath = value; }
        }

        /// <summary>
        /// Full name of the log file.
        /// </summary>
        public string LogFullFileName
        {
            get { return Path.Combine(m_strLogFilePath, c_LogFileName); }
        }

        /// <summary>
        /// The least level that is written.
        /// </summary>
        public LogLevel2 LogLevel
        {
            get { return m_logLevel; }
            set { m_logLevel = value; }
        }

        /// <summary>
        /// Writes a message at the Info level.
        /// </summary>
        public void Log(object sender, string message)
        {
            Log(sender, message, LogLevel2.Info);
        }

        /// <summary>
        /// Writes an exception at the Error level.
        /// </summary>
        public void Log(object sender, Exception exception)
        {
            Log(sender, exception, LogLevel2.Error);
        }

        /// <summary>
        /// Writes an exception, with its stack, at the given level.
        /// </summary>
        public void Log(object sender, Exception exception, LogLevel2 level)
        {
            Log(sender, exception == null ? string.Empty : exception.ToString(), level);
        }

        /// <summary>
        /// Writes a message at the given level.
        /// </summary>
        public void Log(object sender, string message, LogLevel2 level)
        {
            if (level < m_logLevel)
            {
                return;
            }
            string source = sender == null ? string.Empty : (sender as Type ?? sender.GetType()).Name;
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}",
                DateTime.Now, m_LevelNames[(int)level], source, message);
            lock (m_lock)
            {
                try
                {
                    Directory.CreateDirectory(m_strLogFilePath);
                    File.AppendAllText(LogFullFileName, line + Environment.NewLine);
                }
                catch (IOException)
                {
                    // A log that cannot be written must not stop the work being logged.
                }
            }
        }
    }
}

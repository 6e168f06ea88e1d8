namespace Galtarix.Eclipse.EclipseScanManagement
{
    /// <summary>
    /// The control that a settings manager binds to each of its settings: ControllerChanged hands
    /// it on in ChangedEventArgs.Control, so its handlers know which setting changed.
    /// </summary>
    public class EclipseController<T>
    {
        private readonly T m_SettingsType;

        /// <summary>
        /// The control of the given setting.
        /// </summary>
        public EclipseController(T settingsType)
        {
            m_SettingsType = settingsType;
        }

        /// <summary>
        /// The setting the control stands for.
        /// </summary>
        public T SettingsType
        {
            get { return m_SettingsType; }
        }
    }
}

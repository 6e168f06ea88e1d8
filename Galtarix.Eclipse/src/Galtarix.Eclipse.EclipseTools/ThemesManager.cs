namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DevExpress.LookAndFeel;

    /// <summary>
    /// The themes the program offers and the one in use. There is one theme, made of the system's
    /// font and colours.
    /// </summary>
    public class ThemesManager
    {
        private static ThemesManager m_instance = null;
        private readonly List<ThemeSettings> m_themesList = new List<ThemeSettings>();
        private ThemeSettings m_currentTheme;

        protected ThemesManager()
        {
            m_themesList.Add(new ThemeSettings(UserLookAndFeel.Default.SkinName, SystemFonts.MessageBoxFont, SystemColors.WindowText));
            m_currentTheme = m_themesList[0];
        }

        /// <summary>
        /// Returns the ThemesManager instance.
        /// </summary>
        public static ThemesManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new ThemesManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Raised when another theme is in use.
        /// </summary>
        public event EventHandler<EventArgs> ThemeChanged;

        /// <summary>
        /// The themes offered.
        /// </summary>
        public List<ThemeSettings> ThemesList
        {
            get { return m_themesList; }
        }

        /// <summary>
        /// The theme in use.
        /// </summary>
        public ThemeSettings CurrentTheme
        {
            get { return m_currentTheme; }
        }

        /// <summary>
        /// Uses the theme of the given name (the first theme for a name none has) and tells the
        /// subscribers.
        /// </summary>
        public void LoadTheme(string themeName)
        {
            m_currentTheme = m_themesList.Find(theme => theme.Name == themeName) ?? m_themesList[0];
            UserLookAndFeel.Default.SetSkinStyle(m_currentTheme.Name);
            if (ThemeChanged != null)
            {
                ThemeChanged(this, EventArgs.Empty);
            }
        }
    }
}

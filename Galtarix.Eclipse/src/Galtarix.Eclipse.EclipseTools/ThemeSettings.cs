namespace Galtarix.Eclipse.EclipseTools
{
    using System.Drawing;

    /// <summary>
    /// A theme: the skin it names, its font and its text colour.
    /// </summary>
    public class ThemeSettings
    {
        private string m_strName;
        private Font m_systemFont;
        private Color m_windowText;

        /// <summary>
        /// Theme of the given skin, font and text colour.
        /// </summary>
        public ThemeSettings(string name, Font systemFont, Color windowText)
        {
            m_strName = name;
            m_systemFont = systemFont;
            m_windowText = windowText;
        }

        /// <summary>
        /// Name of the theme, which is the name of its skin.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Font of the panels' texts.
        /// </summary>
        public Font SystemFont
        {
            get { return m_systemFont; }
        }

        /// <summary>
        /// Colour of the texts in lists.
        /// </summary>
        public Color WindowText
        {
            get { return m_windowText; }
        }
    }
}

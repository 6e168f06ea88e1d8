namespace Galtarix.VRS.UI.Common.OEMBase
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// What the product shows of itself: its name, version, copyright, legal notices, images and
    /// colours.
    /// </summary>
    public class OEMResourceManager
    {
        private static OEMResourceManager m_instance = null;
        private readonly Image m_blankImage = new Bitmap(1, 1);

        protected OEMResourceManager()
        {
        }

        /// <summary>
        /// Returns the OEMResourceManager instance.
        /// </summary>
        public static OEMResourceManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new OEMResourceManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Name of the product.
        /// </summary>
        public string ApplicationName
        {
            get { return Application.ProductName; }
        }

        /// <summary>
        /// Full version of the product.
        /// </summary>
        public string ProductVersion
        {
            get { return Application.ProductVersion; }
        }

        /// <summary>
        /// Major and minor version of the product.
        /// </summary>
        public string ProductVersionShort
        {
            get { return typeof(OEMResourceManager).Assembly.GetName().Version.ToString(2); }
        }

        /// <summary>
        /// Copyright line of the product.
        /// </summary>
        public string Copyright
        {
            get
            {
                AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)typeof(OEMResourceManager).Assembly.GetCustomAttribute(typeof(AssemblyCopyrightAttribute));
                return copyright == null ? string.Empty : copyright.Copyright;
            }
        }

        /// <summary>
        /// Legal notices of the product and of the outside programs it uses.
        /// </summary>
        public string LegalNotices
        {
            get
            {
                return ApplicationName + " " + ProductVersion + "\r\n" + Copyright + "\r\n\r\n" +
                    "Text recognition is done by Tesseract OCR, licensed under the Apache License, Version 2.0.";
            }
        }

        /// <summary>
        /// Background image of the splash screen.
        /// </summary>
        public Image SplashScreenImage
        {
            get { return m_blankImage; }
        }

        /// <summary>
        /// Background image of the about box.
        /// </summary>
        public Image AboutImage
        {
            get { return m_blankImage; }
        }

        /// <summary>
        /// Colour of the about box's texts.
        /// </summary>
        public Color AboutForeColor
        {
            get { return SystemColors.ControlText; }
        }

        /// <summary>
        /// Background colour of the about box.
        /// </summary>
        public Color AboutBackColor
        {
            get { return SystemColors.Control; }
        }

        /// <summary>
        /// Styles the splash screen's texts.
        /// </summary>
        public void InitSplashScreen(ISplashForm splashForm)
        {
            splashForm.SetVersionParams(SystemColors.ControlText, Point.Empty, ContentAlignment.TopLeft);
            splashForm.SetStatusParams(SystemColors.ControlText);
        }
    }
}

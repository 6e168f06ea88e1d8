namespace Galtarix.Eclipse.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The program's own strings, kept in Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager m_resourceManager = new ResourceManager("Galtarix.Eclipse.Properties.Resources", typeof(Resources).Assembly);

        internal static string FeatureNotAvailable
        {
            get { return GetString("FeatureNotAvailable"); }
        }

        internal static string Splash_LoadingSettings
        {
            get { return GetString("Splash_LoadingSettings"); }
        }

        internal static string Splash_LoadingScanSettings
        {
            get { return GetString("Splash_LoadingScanSettings"); }
        }

        internal static string Splash_CreatingMainWindow
        {
            get { return GetString("Splash_CreatingMainWindow"); }
        }

        private static string GetString(string name)
        {
            return m_resourceManager.GetString(name, CultureInfo.CurrentUICulture);
        }
    }
}

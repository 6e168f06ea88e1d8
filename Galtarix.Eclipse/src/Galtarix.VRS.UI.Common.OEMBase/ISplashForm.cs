namespace Galtarix.VRS.UI.Common.OEMBase
{
    using System.Drawing;

    /// <summary>
    /// A splash screen whose texts the OEM resources style.
    /// </summary>
    public interface ISplashForm
    {
        /// <summary>
        /// Styles the version and copyright texts.
        /// </summary>
        void SetVersionParams(Color foreColor, Point location, ContentAlignment textAlign);

        /// <summary>
        /// Styles the status text.
        /// </summary>
        void SetStatusParams(Color foreColor);
    }
}

// Stand-in for the image engine behind the image corrections: the colour modes it converts to.
namespace Galtarix.VRS.UI.Common.VRSCorrections
{
    /// <summary>
    /// The colour of the processed image.
    /// </summary>
    public enum VrsColorMode
    {
        /// <summary>The image keeps its colours.</summary>
        Unchanged = 0,
        /// <summary>Colour.</summary>
        Color = 1,
        /// <summary>Shades of grey.</summary>
        Gray = 2,
        /// <summary>Black and white, cut at the threshold.</summary>
        BlackWhite = 3,
    }
}

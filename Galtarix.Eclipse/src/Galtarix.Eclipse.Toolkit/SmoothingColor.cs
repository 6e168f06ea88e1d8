namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The smoothing of colour images.
    /// </summary>
    public enum SmoothingColor
    {
        /// <summary>No smoothing.</summary>
        InActive = 0,
        /// <summary>Smoothing.</summary>
        Active = 1,
        /// <summary>Smoothing of colour pages.</summary>
        COLOR = 2,
        /// <summary>Smoothing of brownish pages.</summary>
        BROWN = 3,
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// How a page image is turned.
    /// </summary>
    public enum Rotation
    {
        /// <summary>Not turned.</summary>
        None = 0,
        /// <summary>Same as None.</summary>
        NONE = None,
        /// <summary>A quarter turn to the right.</summary>
        Clockwise = 1,
        /// <summary>Same as Clockwise.</summary>
        RIGHT = Clockwise,
        /// <summary>A half turn.</summary>
        Flip = 2,
        /// <summary>Same as Flip.</summary>
        UPSIDE_DOWN = Flip,
        /// <summary>A quarter turn to the left.</summary>
        Counterclockwise = 3,
        /// <summary>Turned as the page's text needs.</summary>
        AUTO = 4,
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Licence level of this computer, as the licence manager holds it.
    /// </summary>
    public enum EclipseLicenseLevel
    {
        /// <summary>
        /// No licence is active.
        /// </summary>
        None = 0
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// How the licence server answered a request.
    /// </summary>
    public enum LicenseServerResult
    {
        /// <summary>
        /// The server answered and refused the request; the licence stays as it was.
        /// </summary>
        Refused,

        /// <summary>
        /// No licence server answered at the address of the setting.
        /// </summary>
        NoConnection
    }
}

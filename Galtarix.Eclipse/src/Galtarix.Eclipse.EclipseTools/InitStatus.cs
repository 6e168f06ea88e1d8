namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// How far the program's start has come. The names the code uses for "the start is over" are
    /// one value; the start ends as INIT_NO_SCANNER instead when no scanner can be used.
    /// </summary>
    public enum InitStatus
    {
        /// <summary>
        /// The program's parts are being created.
        /// </summary>
        NotInitialized,

        /// <summary>
        /// The main window has loaded and every part is ready.
        /// </summary>
        Initialized,
        Completed = Initialized,
        CompleteInitFormLoad = Initialized,
        InitOKAndFinished = Initialized,
        INIT_SUCCEED = Initialized,

        /// <summary>
        /// The start is over but no scanner can be used.
        /// </summary>
        INIT_NO_SCANNER,
    }
}

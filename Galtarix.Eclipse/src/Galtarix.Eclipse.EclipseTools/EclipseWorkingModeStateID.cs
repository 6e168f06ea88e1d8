namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// The viewer states kept for the working modes (EclipseViewersManager.WorkingModesList).
    /// </summary>
    public enum EclipseWorkingModeStateID
    {
        /// <summary>
        /// The state of the viewing mode.
        /// </summary>
        ViewingState1,

        /// <summary>
        /// The state of the indexing mode.
        /// </summary>
        IndexingState1,
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Handles the end of a batch's export.
    /// </summary>
    public delegate void ReleaseBatchStoppedEventHandler(object sender, ReleaseManager.ReleaseStopEventArgs e);
}

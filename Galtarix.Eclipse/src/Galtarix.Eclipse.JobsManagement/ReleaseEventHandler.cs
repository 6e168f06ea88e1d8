namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// Handles an event of a batch of the export queue.
    /// </summary>
    public delegate void ReleaseEventHandler(object sender, ReleaseManager.ReleaseEventArgs e);
}

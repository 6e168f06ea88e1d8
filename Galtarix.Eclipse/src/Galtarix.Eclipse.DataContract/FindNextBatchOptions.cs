namespace Galtarix.Eclipse.DataContract
{
    using System.Collections.Generic;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// Which batches may be opened next when the current one is closed.
    /// </summary>
    public class FindNextBatchOptions
    {
        /// <summary>
        /// The job to look in; empty for every job.
        /// </summary>
        public string JobName { get; set; }

        /// <summary>
        /// True to take batches of every user, false only unowned ones and the user's own.
        /// </summary>
        public bool AllUsers { get; set; }

        /// <summary>
        /// The states a batch may be in.
        /// </summary>
        public List<BatchState> States { get; set; }

        /// <summary>
        /// The licence level the program runs with.
        /// </summary>
        public EclipseLicenseLevel LicenseLevel { get; set; }
    }
}

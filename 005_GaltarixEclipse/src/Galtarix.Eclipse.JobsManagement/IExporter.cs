namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Makes one file of page images.
    /// </summary>
    public interface IExporter
    {
        /// <summary>
        /// Identifies the exporter.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Name of the exporter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Writes the page images, in order, to the file.
        /// </summary>
        void Export(IList<string> imageFiles, string fileName);
    }
}

namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Galtarix.EclipseModule;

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

        /// <summary>
        /// Writes the exporter's settings to the stream.
        /// </summary>
        void SerializeSettings(Stream stream);

        /// <summary>
        /// Reads the exporter's settings from the stream; an empty stream leaves none.
        /// </summary>
        void DeserializeSettings(Stream stream);
    }

    /// <summary>
    /// An exporter whose settings are set up before the documents are exported.
    /// </summary>
    public interface IExporterEx : IExporter
    {
        /// <summary>
        /// Sets the exporter up with the given settings by name, for the given documents.
        /// </summary>
        void Setup(Dictionary<string, string> nameValuePairs, List<IDocument> documents);
    }
}

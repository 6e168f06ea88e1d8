namespace Galtarix.Eclipse.Toolkit
{
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Reads an ISerialize object from an XML text document written by TextSerializer.
    /// </summary>
    public static class TextDeserializer
    {
        /// <summary>
        /// Reads the object from the stream. The root element must carry the given name.
        /// </summary>
        /// <param name="stream">Stream holding the document</param>
        /// <param name="name">Name of the root element</param>
        /// <param name="closeStream">True to close the stream after reading</param>
        public static T ReadStream<T>(Stream stream, string name, bool closeStream) where T : ISerialize
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(stream);
                if (document.DocumentElement == null || document.DocumentElement.Name != name)
                {
                    throw new InvalidDataException(string.Format("The document does not hold {0}.", name));
                }
                return Deserializer.ReadElement<T>(document.DocumentElement);
            }
            finally
            {
                if (closeStream)
                {
                    stream.Close();
                }
            }
        }
    }
}

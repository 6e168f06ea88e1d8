namespace Galtarix.Eclipse.Toolkit
{
    using System.IO;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Writes an ISerialize object as an XML text document whose root element has the given name.
    /// </summary>
    public static class TextSerializer
    {
        /// <summary>
        /// Writes the object to a file, replacing it.
        /// </summary>
        public static void WriteFile(string filePath, string name, ISerialize value)
        {
            using (Stream stream = File.Create(filePath))
            {
                Write(stream, name, value);
            }
        }

        /// <summary>
        /// Writes the object to a new stream, positioned at its start.
        /// </summary>
        public static Stream WriteStream(string name, ISerialize value)
        {
            MemoryStream stream = new MemoryStream();
            Write(stream, name, value);
            stream.Position = 0;
            return stream;
        }

        private static void Write(Stream stream, string name, ISerialize value)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(Serializer.CreateElement(document, name, value));

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                document.Save(writer);
            }
        }
    }
}

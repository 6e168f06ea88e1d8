namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// An object that writes itself to a Serializer and reads itself back from a Deserializer.
    /// </summary>
    public interface ISerialize
    {
        /// <summary>
        /// Version of the class layout, stored with the object and handed back to Deserialize.
        /// </summary>
        int ClassVersion { get; }

        /// <summary>
        /// Writes the object's values.
        /// </summary>
        void Serialize(Serializer serializer);

        /// <summary>
        /// Reads the object's values written by the given class version.
        /// </summary>
        void Deserialize(Deserializer deserializer, int classVersion);
    }
}
